/*
 * Drives page navigation for the root page and wires the button and gesture handlers of each page.
 * NavigateTo first calls StopLogic to unhook the handlers of the current page. It redirects to the
 * privacy policy page while acceptance is missing, builds the new detail page and then runs the
 * matching page-init method. Deferred navigations are kept in _NextPage and carried out by a short
 * timer that moves the work to the main thread. The token page runs a one-second countdown that
 * regenerates the token on expiry, and the register, remove and configuration actions send
 * encrypted parameter strings to the web service.
 */
using MobileToken.Application.Constants;
using MobileToken.Application.Data;
using MobileToken.Application.Data.Settings;
using MobileToken.Application.UI;
using MobileToken.Application.UI.DefaultPages;
using MobileToken.Application.Utils;
using MobileToken.Core;
using MobileToken.Language;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MobileToken.Application.Logic
{
    public class PageController
    {
        private App _App;
        private TapGestureRecognizer _MenuLabelGestureRecognizer = null;
        /// <summary>
        /// Created on first use and re-armed later by _StartNavigationHelpTimer; its callback
        /// disables it after each run, so each arming fires once.
        /// </summary>
        private System.Threading.Timer _NavigationHelpTimer = null;
        /// <summary>
        /// Target to reach after a short delay; TargetPage.NotInitialized means nothing is pending.
        /// NavigateTo sets it when it redirects to the privacy page, the privacy handlers set it
        /// too, and it is reset on the main thread once that navigation runs.
        /// </summary>
        private TargetPage _NextPage;

        private RootPage _RootPage = null;
        private System.Threading.Timer _TokenIntervalTimer;
        /// <summary>
        /// Starts at DateTime.MinValue so the first click on the web portal button always passes
        /// the five-second check.
        /// </summary>
        private DateTime _OpenWebPortalLastClicked = DateTime.MinValue;
        /// <summary>
        /// Pages left by NavigateTo, in the order they were left; NavigateTo only appends, and the
        /// withdrawal handler clears it.
        /// </summary>
        public List<TargetPage> NavigationStack { get; private set; }

        /// <summary>
        /// The menu label tap is hooked once for the controller's lifetime; StopLogic does not
        /// unhook it.
        /// </summary>
        public PageController(App IN_app, RootPage IN_rootPage)
        {
            this.NavigationStack = new List<TargetPage>();
            this._App = IN_app;
            this._RootPage = IN_rootPage;
            this._MenuLabelGestureRecognizer = new TapGestureRecognizer();
            this._MenuLabelGestureRecognizer.Tapped += this._MenuLabelTapRecognizer_Tapped;
            this._RootPage.MenuPage.MenuLabel.GestureRecognizers.Add(this._MenuLabelGestureRecognizer);
        }

        /// <summary>
        /// If the user confirms, storage, navigation history and the app link values are cleared.
        /// In either case the privacy page is then scheduled through the help timer, which does
        /// nothing if that page is already shown.
        /// </summary>
        private async void _AcceptPrivacyPolicyWithDrawalButton_Clicked(object sender, EventArgs e)
        {
            if (await NotificationHandler.ShowConfirm(LocalizedResources.PrivacyPolicyRemovePopUpText1 + Environment.NewLine + Environment.NewLine + LocalizedResources.PrivacyPolicyRemovePopUpText2))
            {
                this._App.DataStorage?.ClearStorage();
                this.NavigationStack?.Clear();
                ApplinkValues.Invalidate();
            }
            this._NextPage = TargetPage.PrivacyPolicyPage;
            this._StartNavigationHelpTimer();
        }

        /// <summary>
        /// Copies the token shown in the label, not a newly generated one.
        /// </summary>
        private void _CopyTokenButton_Clicked(object sender, EventArgs e)
        {
            DependencyService.Get<IClipboardService>().CopyToClipBoard(this._App.PageProvider.TokenPageProvider.TokenLabel.Text);
            NotificationHandler.ShowInfoToast(LocalizedResources.CopyNotification);
        }

        /// <summary>
        /// Runs on a thread-pool thread about 100 ms after arming. It navigates only when a target
        /// is pending and differs from the current page, doing the UI work on the main thread. It
        /// then always disables the timer.
        /// </summary>
        private void _ExecuteNavigationHelpTimer(object state)
        {
            if (this._NextPage != TargetPage.NotInitialized && this._RootPage.CurrentPage != this._NextPage)
            {
                try
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        this.NavigateTo(this._NextPage);
                        this._NextPage = TargetPage.NotInitialized;
                    });
                }
                catch { }
            }
            this._NavigationHelpTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Packs the device id, logon and password into one encrypted parameter string for the
        /// remove request.
        /// </summary>
        private string _GenerateDeleteDeviceParameterString(string IN_deviceID, string IN_logon, string IN_password)
        {
            Dictionary<string, string> tmpParameter = new Dictionary<string, string>();
            tmpParameter.Add(URLParameter.MobileDeviceIdKey, IN_deviceID); //Mobile Device Id
            tmpParameter.Add(URLParameter.LogonKey, IN_logon); // Account Name
            tmpParameter.Add(URLParameter.PasswordKey, IN_password); // Account Password

            return ParameterManager.GetCryptedParameterString(tmpParameter);
        }

        /// <summary>
        /// Builds the encrypted value that is added to the web portal address. It holds a token
        /// from a separate Token.Generate call, using the stored charset and length, plus the
        /// stored user name.
        /// </summary>
        private string _GenerateUrlParamString()
        {
            //Prepare AppInfo String for token

            Dictionary<string, string> tmpParameter = new Dictionary<string, string>();
            tmpParameter.Add(URLParameter.TokenKey, this._App.Token.Generate(TokenConfiguration.GetCharset(this._App.DataStorage), TokenConfiguration.GetLength(this._App.DataStorage)));
            tmpParameter.Add(URLParameter.LogonKey, this._App.DataStorage.GetValueFromKey(Constants.DataStorage.UserName));
            return (ParameterManager.GetCryptedParameterString(tmpParameter));
        }

        /// <summary>
        /// Fetches the token configuration after a successful registration. A null or blank answer
        /// changes nothing. Otherwise the answer is decrypted into key/value pairs, and only the
        /// length and charset entries are written to storage under the same keys; any other key is
        /// ignored.
        /// </summary>
        private async void _HandleConfigurationRequest(string IN_Url)
        {
            //The createt webservice object is necessary to kee the task running through the operation
            using (WebSerivceHandler tmpWebService = new WebSerivceHandler(IN_Url))
            {
                string tmpResult = await tmpWebService.GetMobileTokenConfiguration(this._App.HttpClientProvider);
                if (!string.IsNullOrWhiteSpace(tmpResult))
                {
                    Dictionary<string, string> tmpConfigurationParams = ParameterManager.GetParametersFromCryptedString(tmpResult);
                    foreach (var tmpConfigEntry in tmpConfigurationParams)
                    {
                        switch (tmpConfigEntry.Key)
                        {
                            case URLParameter.MobileTokenLength:
                                this._App.DataStorage.SetValueOnKey(URLParameter.MobileTokenLength, tmpConfigEntry.Value);
                                break;

                            case URLParameter.MobileTokenCharset:
                                this._App.DataStorage.SetValueOnKey(URLParameter.MobileTokenCharset, tmpConfigEntry.Value);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes whichever register page buttons exist, since each is null-checked, and then
        /// fills the fields; _StopRegisterPageLogic removes the same three handlers.
        /// </summary>
        private void _InitRegisterPageLogic()
        {
            if (this._App.PageProvider.RegisterPageProvider.RegistrationStartButton != null)
            {
                this._App.PageProvider.RegisterPageProvider.RegistrationStartButton.Clicked += this._RegistrationStartButton_Clicked;
            }
            if (this._App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton != null)
            {
                this._App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton.Clicked += this.RemoveRigisteredDeviceButton_Clicked;
            }
            if (this._App.PageProvider.RegisterPageProvider.AcceptPrivacyPolicyWithDrawalButton != null)
            {
                this._App.PageProvider.RegisterPageProvider.AcceptPrivacyPolicyWithDrawalButton.Clicked += this._AcceptPrivacyPolicyWithDrawalButton_Clicked;
            }
            // This method returns at its first await, so the fields are filled after NavigateTo
            // has assigned the new detail page.
            this._SetRegisterPageValues();
        }

        /// <summary>
        /// Hooks the save button and preloads both inputs from storage: the user name, and the web
        /// portal address as read through GeneralStorage.
        /// </summary>
        private void _InitSettingsPageLogic()
        {
            ISettingsPageProvider tmpSettingProvider = this._App.PageProvider.SettingsPageProvider;

            tmpSettingProvider.SaveSettingsButton.Clicked += this._SaveSettingsButton_Clicked;
            tmpSettingProvider.UserNameInput.Text = this._App.DataStorage.GetValueFromKey(Constants.DataStorage.UserName);
            tmpSettingProvider.WebPortalAddressInput.Text = GeneralStorage.GetWebPortalAdress(this._App.DataStorage);
        }

        /// <summary>
        /// Shows a fresh token, starts the countdown and hooks the copy, open-portal and label-tap
        /// handlers.
        /// </summary>
        private void _InitTokenPageLogic()
        {
            //Initialize Token
            this._UpdateToken();

            //Start Timer to update Token Time
            this._TokenIntervalTimer = new System.Threading.Timer(this._TokenTimerIntervalTick, null, 1000, 1000);

            if (this._App.PageProvider.TokenPageProvider.OpenWebPortalButton != null)
            {
                this._App.PageProvider.TokenPageProvider.OpenWebPortalButton.Clicked += this._OpenWebPortalButton_Clicked;
            }
            if (this._App.PageProvider.TokenPageProvider.CopyTokenButton != null)
            {
                this._App.PageProvider.TokenPageProvider.CopyTokenButton.Clicked += this._CopyTokenButton_Clicked;
            }

            // A new recognizer is added each time the token page is built; tapping the label
            // regenerates the token at once.
            TapGestureRecognizer tmpTokenLabelGestureRecognizer = new TapGestureRecognizer();
            tmpTokenLabelGestureRecognizer.Tapped += this.TokenTappedGestureRecognizer_Tapped;
            this._App.PageProvider.TokenPageProvider.TokenLabel.GestureRecognizers.Add(tmpTokenLabelGestureRecognizer);
        }

        private void _MenuLabelTapRecognizer_Tapped(object sender, EventArgs e)
        {
            this._RootPage.HideMenu();
        }

        /// <summary>
        /// Allows one open per five seconds: a click 3 s after a successful open is ignored, and a
        /// click 6 s after it goes through. The timestamp is set only after Device.OpenUri returns,
        /// so after a missing address or a failed URI the next click runs at once.
        /// </summary>
        private void _OpenWebPortalButton_Clicked(object sender, EventArgs e)
        {
            if (DateTime.UtcNow.Subtract(this._OpenWebPortalLastClicked).TotalSeconds > 5)
            {
                String tmpWebPortalAdress = GeneralStorage.GetWebPortalAdress(this._App.DataStorage);
                //Check if WebPortalAdress is stored
                if (String.IsNullOrWhiteSpace(tmpWebPortalAdress))
                {
                    //Navigate to Settings Page where User can add WebPortal Adress
                    this.NavigateTo(TargetPage.SettingsPage);
                    return;
                }

                try
                {
                    // The URI is the portal address, then '?', the token parameter name and the
                    // encrypted string. A malformed address makes the Uri constructor throw
                    // UriFormatException, which derives from FormatException and is caught below.
                    Device.OpenUri(new Uri(tmpWebPortalAdress + "?" + URLParameter.TokenParameterName + this._GenerateUrlParamString()));
                    this._OpenWebPortalLastClicked = DateTime.UtcNow;
                }
                catch (FormatException ex)
                {
                    NotificationHandler.ShowDialog(LocalizedResources.InvalidUrlInfo, ex.Message);
                }
                catch (Exception ex)
                {
                    NotificationHandler.ShowErrorDialog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Turning the switch on stores the lowercase text "true" under the acceptance key; turning
        /// it off schedules the deregister page. Either way the help timer runs next and carries
        /// out any target that NavigateTo kept in _NextPage.
        /// </summary>
        private void _PrivacyPolicyAcceptSwitchToggled(object sender, ToggledEventArgs e)
        {
            if (e.Value)
            {
                this._App.DataStorage?.SetValueOnKey(Constants.DataStorage.PrivacyPolicyAccepted, e.Value.ToString().ToLowerInvariant());
            }
            else
            {
                this._NextPage = TargetPage.DeregisterPage;
            }
            this._StartNavigationHelpTimer();
        }

        /// <summary>
        /// Returns true only for the success response, which lets the caller go on to request the
        /// configuration. On success the URL is stored as the web service address and shown in the
        /// remove field, and the app link values are dropped so later register pages use the stored
        /// address. A failure, an unknown answer or null shows an error dialog.
        /// </summary>
        private bool _ProcessRegistrationWebServiceResult(string IN_result, string IN_URL)
        {
            bool tmpSuccess = false;
            if (IN_result != null)
            {
                switch (IN_result)
                {
                    case WebServiceResponses.RegistrationFailedResponse:
                        NotificationHandler.ShowErrorDialog(LocalizedResources.RegisterFailureInfo);
                        break;

                    case WebServiceResponses.RegistrationSucceededResponse:
                        this._App.DataStorage.SetValueOnKey(Constants.DataStorage.WebserviceAdress, IN_URL);
                        this._App.PageProvider.RegisterPageProvider.RemoveUrl.Text = IN_URL;
                        ApplinkValues.Invalidate();
                        NotificationHandler.ShowSuccesToast(LocalizedResources.RegisterSuccessInfo);
                        tmpSuccess = true;
                        break;

                    default:
                        NotificationHandler.ShowErrorDialog(LocalizedResources.UnexpectedResponseText);
                        break;
                }
            }
            else
            {
                NotificationHandler.ShowErrorDialog(LocalizedResources.UnexpectedResponseText);
            }
            return tmpSuccess;
        }

        /// <summary>
        /// Maps a remove-device answer to a toast or a dialog; null is treated as empty and ends in
        /// the default branch.
        /// </summary>
        private void _ProcessRemoveDeviceResult(string IN_Result, string IN_Url)
        {
            if (IN_Result == null)
            {
                IN_Result = string.Empty;
            }

            switch (IN_Result)
            {
                case WebServiceResponses.DeleteRegistrationSucces:
                    NotificationHandler.ShowSuccesToast(LocalizedResources.RemoveRegistrationSuccessMessage);
                    break;

                case WebServiceResponses.DeleteRegistrationDeviceNotAssigned:
                    NotificationHandler.ShowInfoToast(LocalizedResources.RemoveRegistrationDeviceNotAssigned);
                    break;

                case WebServiceResponses.DeleteRegistrationAuthenticationError:
                    NotificationHandler.ShowErrorDialog(LocalizedResources.RemoveRegistrationAuthErrorMessage);
                    break;

                case WebServiceResponses.DeleteRegistrationError:
                    NotificationHandler.ShowErrorDialog(LocalizedResources.RemoveRegistrationErrorMessage);
                    break;

                default:
                    // The ';' check ensures that Split yields an index 1. For "prefix;120" the
                    // dialog shows the prefix and ": 120s"; text that does not parse leaves
                    // tmpSeconds at 0.
                    if (IN_Result.StartsWith(WebServiceResponses.DeleteRegistrationAccountLocked) && IN_Result.Contains(";"))
                    {
                        int tmpSeconds = 0;

                        int.TryParse(IN_Result.Split(';')[1], out tmpSeconds);

                        NotificationHandler.ShowErrorDialog(WebServiceResponses.DeleteRegistrationAccountLocked + ": "
                            + tmpSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture) + "s");
                    }
                    else
                    {
                        NotificationHandler.ShowErrorDialog(LocalizedResources.UnknownResult + ": " + IN_Result);
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows the busy indicator and disables the button for the whole request, and reads the
        /// address and security code only after the 500 ms pause. The device id goes into its own
        /// encrypted string and also into the master data string, along with manufacturer, model
        /// and OS. The button is re-enabled whatever the answer; a blank answer is ignored.
        /// </summary>
        private async void _RegistrationStartButton_Clicked(object sender, EventArgs e)
        {
            this._App.PageProvider.RegisterPageProvider.RegistrationRunningIndicator.IsRunning = true;
            this._App.PageProvider.RegisterPageProvider.RegistrationRunningIndicator.IsVisible = true;
            this._App.PageProvider.RegisterPageProvider.RegistrationStartButton.IsEnabled = false;
            await Task.Delay(500);
            string tmpUrl = this._App.PageProvider.RegisterPageProvider.ServerAdressInput.Text;
            string tmpSecCode = this._App.PageProvider.RegisterPageProvider.SecurityCodeInput.Text;
            string tmpResult = String.Empty;
            //Wait for request to operate in webservice object

            //The createt webservice object is necessary to kee the task running through the operation
            using (WebSerivceHandler tmpWebService = new WebSerivceHandler(tmpUrl))
            {
                // The error handler is attached only for this request and removed before the
                // handler object is disposed.
                tmpWebService.OnError += this._TmpWebService_OnError;

                //DeviceParameter
                Dictionary<string, string> tmpDeviceParams = new Dictionary<string, string>();
                tmpDeviceParams.Add(URLParameter.MobileDeviceIdKey, this._App.Token.DeviceId); //Mobile Device Unique Identification

                //MasterDataParameter
                Dictionary<string, string> tmpMasterDataParams = new Dictionary<string, string>();
                tmpMasterDataParams.Add(URLParameter.MobileDeviceIdKey, this._App.Token.DeviceId); //Mobile Device Unique Identification
                tmpMasterDataParams.Add(URLParameter.DeviceInfoDeviceManufacturer, this._App.DeviceInfos.GetDeviceManufacturer()); //Mobile Device Manufacturer
                tmpMasterDataParams.Add(URLParameter.DeviceInfoDeviceModel, this._App.DeviceInfos.GetDeviceModel()); //Mobile Device Name
                tmpMasterDataParams.Add(URLParameter.DeviceInfoDeviceOS, this._App.DeviceInfos.GetDeviceOS()); //Mobile Device OS
                tmpResult = await tmpWebService.RegisterDevice(this._App.HttpClientProvider, tmpSecCode, this._App.Token.DeviceId,
                    ParameterManager.GetCryptedParameterString(tmpDeviceParams), ParameterManager.GetCryptedParameterString(tmpMasterDataParams));
                tmpWebService.OnError -= this._TmpWebService_OnError;
            }

            this._App.PageProvider.RegisterPageProvider.RegistrationRunningIndicator.IsRunning = false;
            this._App.PageProvider.RegisterPageProvider.RegistrationRunningIndicator.IsVisible = false;
            this._App.PageProvider.RegisterPageProvider.RegistrationStartButton.IsEnabled = true;

            if (!string.IsNullOrWhiteSpace(tmpResult))
            {
                //determine action based on result string
                if (this._ProcessRegistrationWebServiceResult(tmpResult, tmpUrl))
                {
                    //Request Mobile Token Configuration from Webservice
                    this._HandleConfigurationRequest(tmpUrl);
                }
            }
        }

        private void _SaveSettingsButton_Clicked(object sender, EventArgs e)
        {
            //Saved in Storage without a check
            this._App.DataStorage.SetValueOnKey(Constants.DataStorage.UserName, this._App.PageProvider.SettingsPageProvider.UserNameInput.Text);

            //Check if WebPortalAdress contains valid URI
            try
            {
                Uri tmpWebPortalAdress = new Uri(this._App.PageProvider.SettingsPageProvider.WebPortalAddressInput.Text);
                this._App.DataStorage.SetValueOnKey(Constants.DataStorage.WebPortalAdress, this._App.PageProvider.SettingsPageProvider.WebPortalAddressInput.Text);
            }
            catch (Exception ex)
            {
                NotificationHandler.ShowErrorDialog(ex.Message + " " + LocalizedResources.ExampleURIText + " " + LocalizedResources.ServerAddressPlaceholder);
                return;
            }
            NotificationHandler.ShowInfoToast(LocalizedResources.SettingsSavedNotification);
        }

        /// <summary>
        /// The fields default to the stored web service address and an empty security code. A
        /// pending app link overrides both, even with empty values when its query held fewer than
        /// two parts, and is marked as shown. Each field is set only if its control exists.
        /// </summary>
        private async void _SetRegisterPageValues()
        {
            string tmpSecuritycode = string.Empty;
            string tmpWebportaladress = GeneralStorage.GetWebserviceAdress(this._App.DataStorage);
            ApplinkValues tmpApplink = ApplinkValues.GetApplinkObject();
            if (tmpApplink != null)
            {
                tmpSecuritycode = tmpApplink.SecurityKey;
                tmpWebportaladress = tmpApplink.WebPortalAdress;
                tmpApplink.RegisterPageShown = true;
            }

            // At this point NavigateTo has resumed after this method's first await and assigned
            // the new detail page.
            await Task.Delay(500);
            if (this._App.PageProvider.RegisterPageProvider.ServerAdressInput != null)
            {
                this._App.PageProvider.RegisterPageProvider.ServerAdressInput.Text = tmpWebportaladress;
            }
            if (this._App.PageProvider.RegisterPageProvider.SecurityCodeInput != null)
            {
                this._App.PageProvider.RegisterPageProvider.SecurityCodeInput.Text = tmpSecuritycode;
            }
            if (this._App.PageProvider.RegisterPageProvider.RemoveUrl != null)
            {
                this._App.PageProvider.RegisterPageProvider.RemoveUrl.Text = tmpWebportaladress;
            }
            if (this._App.PageProvider.RegisterPageProvider.Logon != null)
            {
                this._App.PageProvider.RegisterPageProvider.Logon.Text = this._App.DataStorage.GetValueFromKey(Constants.DataStorage.UserName);
            }
        }

        /// <summary>
        /// Arms the shared timer for 100 ms and creates it on first use; re-arming it while it is
        /// armed restarts the 100 ms wait.
        /// </summary>
        private void _StartNavigationHelpTimer()
        {
            int tmpTime = 100;
            if (this._NavigationHelpTimer != null)
            {
                this._NavigationHelpTimer.Change(tmpTime, tmpTime);
            }
            else
            {
                this._NavigationHelpTimer = new System.Threading.Timer(this._ExecuteNavigationHelpTimer, null, tmpTime, tmpTime);
            }
        }

        private void _StopRegisterPageLogic()
        {
            if (this._App.PageProvider.RegisterPageProvider.RegistrationStartButton != null)
            {
                this._App.PageProvider.RegisterPageProvider.RegistrationStartButton.Clicked -= this._RegistrationStartButton_Clicked;
            }
            if (this._App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton != null)
            {
                this._App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton.Clicked -= this.RemoveRigisteredDeviceButton_Clicked;
            }
            if (this._App.PageProvider.RegisterPageProvider.AcceptPrivacyPolicyWithDrawalButton != null)
            {
                this._App.PageProvider.RegisterPageProvider.AcceptPrivacyPolicyWithDrawalButton.Clicked -= this._AcceptPrivacyPolicyWithDrawalButton_Clicked;
            }
        }

        /// <summary>
        /// Unhooks the save button and removes all gesture recognizers from the token label.
        /// </summary>
        private void _StopSettingsPageLogic()
        {
            if (this._App.PageProvider.SettingsPageProvider.SaveSettingsButton != null)
            {
                this._App.PageProvider.SettingsPageProvider.SaveSettingsButton.Clicked -= this._SaveSettingsButton_Clicked;
            }
            if (this._App.PageProvider.TokenPageProvider.TokenLabel != null)
            {
                this._App.PageProvider.TokenPageProvider.TokenLabel.GestureRecognizers.Clear();
            }
        }

        private void _StopTokenPageLogic()
        {
            // Disposing stops further ticks; the field keeps the disposed instance until
            // _InitTokenPageLogic assigns a new timer.
            if (this._TokenIntervalTimer != null)
            {
                this._TokenIntervalTimer.Dispose();
            }
            if (this._App.PageProvider.TokenPageProvider.CopyTokenButton != null)
            {
                this._App.PageProvider.TokenPageProvider.CopyTokenButton.Clicked -= this._CopyTokenButton_Clicked;
            }
            if (this._App.PageProvider.TokenPageProvider.OpenWebPortalButton != null)
            {
                this._App.PageProvider.TokenPageProvider.OpenWebPortalButton.Clicked -= this._OpenWebPortalButton_Clicked;
            }
        }

        private void _TmpWebService_OnError(object sender, WebserviceErrorArgs myArgs)
        {
            NotificationHandler.ShowErrorDialog(myArgs.ErrorMessage);
        }

        /// <summary>
        /// Runs on a thread-pool thread and moves the countdown to the main thread. Each tick
        /// subtracts General.TimerIntervalSeconds, whatever time has really passed.
        /// </summary>
        private void _TokenTimerIntervalTick(object state)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this._UpdateTokenTimeLeft(General.TimerIntervalSeconds);
                });
            }
            catch { }
        }

        /// <summary>
        /// Resets the countdown to General.TokenValidTime and starts refilling the bar over 850 ms
        /// without waiting for it. It then fades the label out over 300 ms, writes a token
        /// generated with the stored charset and length, and fades it back in over 500 ms.
        /// Exceptions are discarded.
        /// </summary>
        private async Task _UpdateToken()
        {
            try
            {
                this._App.PageProvider.TokenPageProvider.TimeLeft = General.TokenValidTime;
                this._App.PageProvider.TokenPageProvider.TimeLeftLabel.Text = General.TokenValidTime.ToString();
                this._App.PageProvider.TokenPageProvider.TokenValidProgressbar.ProgressTo(1.0, 850, Easing.SinOut);
                string tmpTokenCharset = TokenConfiguration.GetCharset(this._App.DataStorage);
                int tmpTokenLength = TokenConfiguration.GetLength(this._App.DataStorage);
                await this._App.PageProvider.TokenPageProvider.TokenLabel.FadeTo(0.0, 300, Easing.SinOut);
                string tmpToken = this._App.Token.Generate(tmpTokenCharset, tmpTokenLength);
                this._App.PageProvider.TokenPageProvider.TokenLabel.Text = tmpToken;
                await this._App.PageProvider.TokenPageProvider.TokenLabel.FadeTo(1.0, 500, Easing.SinOut);
            }
            catch { }
        }

        /// <summary>
        /// Subtracts the step from the remaining time. While the result is at least zero, the label
        /// and bar are updated, and the bar animation runs 200 ms shorter than the step: a 1-second
        /// step gives 800 ms. Below zero a new token replaces the old one. With a valid time of 30
        /// and a step of 1, the 31st tick reaches -1 and triggers the new token.
        /// </summary>
        private async Task _UpdateTokenTimeLeft(double IN_substractAmount)
        {
            try
            {
                double tmpTimeLeft = this._App.PageProvider.TokenPageProvider.TimeLeft - IN_substractAmount;
                this._App.PageProvider.TokenPageProvider.TimeLeft = tmpTimeLeft;
                if (tmpTimeLeft >= 0)
                {
                    this._App.PageProvider.TokenPageProvider.TimeLeftLabel.Text = tmpTimeLeft.ToString();
                    uint tmpAnimationTime = (uint)((1000.0 * IN_substractAmount) - 200);
                    await this._App.PageProvider.TokenPageProvider.TokenValidProgressbar.ProgressTo(tmpTimeLeft / General.TokenValidTime, tmpAnimationTime, Easing.SinOut);
                }
                else
                {
                    await this._UpdateToken();
                }
            }
            catch { }
        }

        /// <summary>
        /// Disables the button while it works and re-enables it on every exit. A missing logon or
        /// password returns after a dialog, and any exception shows the generic removal error. The
        /// request goes to the address in the remove field; a blank answer shows nothing beyond
        /// what the error event reports.
        /// </summary>
        private async void RemoveRigisteredDeviceButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                this._App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton.IsEnabled = false;
                string tmpLogon = this._App.PageProvider.RegisterPageProvider.Logon.Text;

                if (string.IsNullOrWhiteSpace(tmpLogon))
                {
                    NotificationHandler.ShowErrorDialog(LocalizedResources.NoUserName);
                    this._App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton.IsEnabled = true;
                    return;
                }

                string tmpPassword = this._App.PageProvider.RegisterPageProvider.Password.Text;

                if (string.IsNullOrWhiteSpace(tmpPassword))
                {
                    NotificationHandler.ShowErrorDialog(LocalizedResources.NoPassword);
                    this._App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton.IsEnabled = true;
                    return;
                }

                string tmpParamString = this._GenerateDeleteDeviceParameterString(this._App.Token.DeviceId, tmpLogon, tmpPassword);
                string tmpUrl = this._App.PageProvider.RegisterPageProvider.RemoveUrl.Text;

                using (WebSerivceHandler tmpWebService = new WebSerivceHandler(tmpUrl))
                {
                    tmpWebService.OnError += this._TmpWebService_OnError;
                    //Remove Device from mobiletoken service
                    string tmpResult = await tmpWebService.RemoveDevice(this._App.HttpClientProvider, tmpParamString);
                    this._App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton.IsEnabled = true;
                    if (!string.IsNullOrWhiteSpace(tmpResult))
                    {
                        this._ProcessRemoveDeviceResult(tmpResult, tmpUrl);
                    }
                    tmpWebService.OnError -= this._TmpWebService_OnError;
                }
            }
            catch
            {
                NotificationHandler.ShowErrorDialog(LocalizedResources.RemoveRegistrationErrorMessage);
                this._App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Regenerates the token at once; the countdown also restarts, because _UpdateToken resets
        /// TimeLeft.
        /// </summary>
        private void TokenTappedGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            this._UpdateToken();
        }

        /// <summary>
        /// Does nothing when the target is already shown. Otherwise the handlers of the current
        /// page are released first, so the init methods below can subscribe again without doubling
        /// up.
        /// </summary>
        public void NavigateTo(TargetPage IN_TargetPage, bool IN_UpdateNavigationStack = true)
        {
            if (IN_TargetPage != this._RootPage.CurrentPage)
            {
                this.StopLogic();

                // Without stored acceptance, every target except the privacy page is redirected
                // there and kept in _NextPage. The notice is skipped on the very first navigation,
                // when no page has been shown yet.
                if (IN_TargetPage != TargetPage.PrivacyPolicyPage && !GeneralStorage.PrivacyPolicyAccepted(this._App.DataStorage))
                {
                    if (this._RootPage.CurrentPage != TargetPage.NotInitialized)
                    {
                        NotificationHandler.ShowDialog(LocalizedResources.AttentionTitle, LocalizedResources.PrivacyPolicyPopUpText);
                    }
                    this._NextPage = IN_TargetPage;
                    IN_TargetPage = TargetPage.PrivacyPolicyPage;
                }

                PageProvider tmpProvider = this._App.PageProvider;
                ContentPage tmpTargetPage = new ContentPage();
                Label tmpLabel = null;
                FormattedString tmpLabelString = null;
                switch (IN_TargetPage)
                {
                    case TargetPage.TokenPage:
                        tmpTargetPage.Content = tmpProvider.BackgroundProvider.GetViewCenteredOnBackground(tmpProvider.TokenPageProvider.GetTokenPageContent());
                        this._InitTokenPageLogic();
                        break;

                    case TargetPage.DeregisterPage:
                        tmpTargetPage.Content = tmpProvider.BackgroundProvider.GetViewCenteredOnBackground(tmpProvider.RegisterPageProvider.GetRegisterPageContent(true));
                        this._InitRegisterPageLogic();
                        break;

                    case TargetPage.RegisterPage:
                        tmpTargetPage.Content = tmpProvider.BackgroundProvider.GetViewCenteredOnBackground(tmpProvider.RegisterPageProvider.GetRegisterPageContent(false));
                        this._InitRegisterPageLogic();
                        break;

                    case TargetPage.HelpPage:
                        tmpTargetPage.Content = tmpProvider.HelpPageProvider.GetHelpPageContent();
                        tmpLabel = tmpProvider.HelpPageProvider.ViewLabel;
                        tmpLabelString = tmpProvider.HelpPageProvider.LabelString;
                        break;

                    case TargetPage.Impressum:
                        tmpTargetPage.Content = tmpProvider.ImprintPageProvider.GetImprintPageContent();
                        tmpLabel = tmpProvider.ImprintPageProvider.ViewLabel;
                        tmpLabelString = tmpProvider.ImprintPageProvider.LabelString;
                        break;

                    case TargetPage.SettingsPage:
                        tmpTargetPage.Content = tmpProvider.BackgroundProvider.GetViewCenteredOnBackground(tmpProvider.SettingsPageProvider.GetSettingsPageContent());
                        this._InitSettingsPageLogic();
                        break;

                    case TargetPage.PrivacyPolicyPage:
                        tmpTargetPage.Content = tmpProvider.PrivacyPolicyProvider.GetPrivacyPolicyPageContent(
                            GeneralStorage.PrivacyPolicyAccepted(this._App.DataStorage), this._PrivacyPolicyAcceptSwitchToggled);
                        tmpLabel = tmpProvider.PrivacyPolicyProvider.ViewLabel;
                        tmpLabelString = tmpProvider.PrivacyPolicyProvider.LabelString;
                        break;
                }

                // Each navigation replaces the detail with a new NavigationPage, so the history
                // kept is only what NavigationStack holds.
                this._RootPage.Detail = new NavigationPage(tmpTargetPage)
                {
                    BackgroundColor = Data.Settings.GUIColor.MainBackgroundColor,
                    BarTextColor = Data.Settings.GUIColor.LabelTextColor,
                    BarBackgroundColor = Data.Settings.GUIColor.MainBackgroundColor
                };
                // Formatted text for the help, imprint and privacy labels is applied when the page
                // appears; for other pages both locals stay null.
                this._RootPage.Detail.Appearing += (object s, EventArgs e) =>
                {
                    if (tmpLabel != null && tmpLabelString != null)
                    {
                        tmpLabel.FormattedText = tmpLabelString;
                    }
                };

                // Records the page being left, unless it is the deregister page, no page was shown
                // yet, or the caller passed false.
                switch (this._RootPage.CurrentPage)
                {
                    case TargetPage.DeregisterPage:
                    case TargetPage.NotInitialized:
                        break;

                    default:
                        if (IN_UpdateNavigationStack)
                        {
                            this.NavigationStack.Add(this._RootPage.CurrentPage);
                        }
                        break;
                }

                // CurrentPage is set last, because StopLogic and the history step above read the
                // old value.
                this._RootPage.CurrentPage = IN_TargetPage;
                this._RootPage.MenuPage.Menu.SetSelectedItem(IN_TargetPage);
                this._RootPage.HideMenu();
            }
        }

        /// <summary>
        /// Releases the handlers and timer of the current page; the help, imprint and privacy pages
        /// hold none here.
        /// </summary>
        public void StopLogic()
        {
            switch (this._RootPage.CurrentPage)
            {
                case TargetPage.TokenPage:
                    this._StopTokenPageLogic();
                    break;

                case TargetPage.RegisterPage:
                case TargetPage.DeregisterPage:
                    this._StopRegisterPageLogic();
                    break;

                case TargetPage.SettingsPage:
                    this._StopSettingsPageLogic();
                    break;

                case TargetPage.HelpPage:
                case TargetPage.Impressum:
                case TargetPage.PrivacyPolicyPage:
                    break;

                default:
                    break;
            }
        }
    }
}
