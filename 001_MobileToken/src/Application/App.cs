/*
 * Bootstraps the Xamarin.Forms application. It resolves the platform services through
 * DependencyService, sets the UI culture, loads or creates a stored device ID, builds the Token
 * from that ID and installs RootPage as the main page. Both the constructor and OnResume call
 * CheckAndNavigateApplink, which sends the user to the register page while a pending applink has
 * not yet shown it.
 */
using MobileToken.Application.Data;
using MobileToken.Application.Data.Interfaces;
using MobileToken.Application.UI.DefaultPages;
using MobileToken.Core;
using MobileToken.Language;
using System;
using Xamarin.Forms;

namespace MobileToken.Application
{
    public class App : Xamarin.Forms.Application
    {
        public IDataStorage DataStorage { get; private set; }

        public IDeviceInfo DeviceInfos { get; }

        public IHttpClientProvider HttpClientProvider { get; }

        public PageProvider PageProvider { get; }

        public RootPage RootPage { get; private set; }

        public Token Token { get; }

        public App(PageProvider IN_pageProvider)
        {
            // This flag is set before anything else, including the null check, so it is already in
            // place when the pages below are built.
            Settings.Programm.IsDesktopOrTablet = Xamarin.Forms.Device.Idiom == TargetIdiom.Tablet || Device.Idiom == TargetIdiom.Desktop;

            if (IN_pageProvider == null)
            {
                throw new ArgumentNullException(nameof(IN_pageProvider));
            }

            DataStorage = Xamarin.Forms.DependencyService.Get<IDataStorage>();
            HttpClientProvider = Xamarin.Forms.DependencyService.Get<IHttpClientProvider>();
            DeviceInfos = Xamarin.Forms.DependencyService.Get<IDeviceInfo>();
            IN_pageProvider.CheckProviders();
            LocalizedResources.Culture = Xamarin.Forms.DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
            // The device ID is read from storage first. It is generated and saved only when the
            // stored value is missing or whitespace, so later starts reuse the same ID for the
            // Token.
            string deviceID = DataStorage.GetValueFromKey(Constants.DataStorage.DeviceId);

            if (string.IsNullOrWhiteSpace(deviceID))
            {
                deviceID = DeviceInfos.GetDeviceID();
                DataStorage.SetValueOnKey(Constants.DataStorage.DeviceId, deviceID);
            }

            Token = new Token(deviceID, Xamarin.Forms.DependencyService.Get<IHashProvider>());
            // Assigned before RootPage is created, so it is already set when the root page
            // receives this instance.
            PageProvider = IN_pageProvider;

            RootPage = new RootPage(this);

            MainPage = RootPage;

            CheckAndNavigateApplink();
        }

        protected override void OnSleep()
        {
            base.OnSleep();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnResume()
        {
            CheckAndNavigateApplink();
            base.OnResume();
        }

        public void CheckAndNavigateApplink()
        {
            // Navigation happens only when an applink object exists and its RegisterPageShown flag
            // is still false.
            if (ApplinkValues.GetApplinkObject() != null && !ApplinkValues.GetApplinkObject().RegisterPageShown)
            {
                RootPage.PageController.NavigateTo(TargetPage.RegisterPage, false);
            }
        }
    }
}
