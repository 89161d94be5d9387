/*
 * Android launcher activity. It initialises Xamarin.Forms, the dialog library, data storage and
 * device info, then records an incoming deep link and sets font sizes and the window background.
 * Last, it builds and loads the shared App. Declaring orientation and screen-size changes makes
 * Android hand them to the activity instead of recreating it on rotation.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Graphics;
using MobileToken.Application.Data;
using MobileToken.Application.Data.Settings;
using MobileToken.Application.Droid.Classes;
using MobileToken.Application.Data.Interfaces;
using Xamarin.Forms;

namespace MobileToken.Application.Droid
{
    [Activity(Label = "bi-Cube Mobile Token"
       , Icon = "@drawable/icon", Theme = "@style/CustomTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.FullSensor)]
    [IntentFilter(new[] { global::Android.Content.Intent.ActionView }, Categories = new[] { global::Android.Content.Intent.CategoryDefault, global::Android.Content.Intent.CategoryBrowsable }, DataScheme = "bicube", DataHost = "links.app.example")]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        private App _app;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Forms.Init has to run before any Xamarin.Forms call made here, including
            // Device.GetNamedSize and creating the App.
            global::Xamarin.Forms.Forms.Init(this, bundle);
            Acr.UserDialogs.UserDialogs.Init(this);
            Classes.DataStorage.Init(this);
            DeviceInfo.Init(this.ContentResolver);
            // Intent.Data is null on a normal launcher start, so only a deep-link launch stores a
            // URI, converted from Android.Net.Uri to System.Uri.
            global::Android.Net.Uri uri = Intent.Data;
            if (uri != null)
            {
                ApplinkValues.SetApplinkObject(new System.Uri(uri.ToString()));
            }
            // Font sizes are assigned before the App is created, so the static FontSize values are
            // set by the time LoadApplication runs.
            _InitSettings();
            // GetHexValue's #AARRGGBB text is parsed back into an Android color, so the native
            // window matches MainBackgroundColor.
            Window.SetBackgroundDrawable(new ColorDrawable((global::Android.Graphics.Color.ParseColor(GUIColor.GetHexValue(GUIColor.MainBackgroundColor)))));
            Window.DecorView.SetBackgroundColor(global::Android.Graphics.Color.ParseColor(GUIColor.GetHexValue(GUIColor.MainBackgroundColor)));
            this._app = new App(new PageProvider(ProviderCheckMode.Flexible));
            LoadApplication(_app);
        }

        private void _InitSettings()
        {
            _InitFontSizeSettings();
        }

        private void _InitFontSizeSettings()
        {
            // Buttons and labels use the device's Large size and entries its Default size; these
            // device-dependent values are stored in the static FontSize class.
            FontSize.ButtonFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Xamarin.Forms.Button));
            FontSize.LabelFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Xamarin.Forms.Label));
            FontSize.EntryFontSize = Device.GetNamedSize(NamedSize.Default, typeof(Xamarin.Forms.Entry));
        }
    }
}
