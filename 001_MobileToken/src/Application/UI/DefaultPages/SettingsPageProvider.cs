/*
 * Builds the settings page form: a user name entry, a web portal address entry and a save button,
 * stacked vertically with spacing 20 and padding 20 inside a scroll view inside a frame. Each
 * GetSettingsPageContent call creates new controls and replaces the references exposed by the
 * properties.
 */
using MobileToken.Language;
using Xamarin.Forms;

namespace MobileToken.Application.UI.DefaultPages
{
    public class SettingsPageProvider : ISettingsPageProvider
    {
        #region Properties

        public Button SaveSettingsButton { get; private set; }
        public Entry UserNameInput { get; private set; }

        public Entry WebPortalAddressInput { get; private set; }

        #endregion

        #region Methods
        private View _InitLayout()
        {
            this.WebPortalAddressInput = Elements.GetGeneralEntry(LocalizedResources.ServerAddressCaption);
            this.UserNameInput = Elements.GetGeneralEntry(LocalizedResources.UserNameCaption);
            this.SaveSettingsButton = Elements.GetGeneralButton(LocalizedResources.SaveCaption);


            // The shown order is user name, address, button, which differs from the assignment
            // order above.
            var generalStackLayout = Elements.GetGeneralStackLayout(new System.Collections.Generic.List<View> { UserNameInput, WebPortalAddressInput, SaveSettingsButton }, 20, StackOrientation.Vertical, new Thickness(20));
            var generalScrollView = Elements.GetGeneralScrollView(generalStackLayout);
            var generalFrame = Elements.GetGeneralFrame(generalScrollView);

            return generalFrame;

        }

        public View GetSettingsPageContent()
        {
            return this._InitLayout();
        }
        #endregion
    }
}
