namespace MobileToken.Language
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The app's texts, typed the way a resx designer class is: each property looks its name up in
    /// LocalizedResources.resx, or in its .de or .es satellite when Culture asks for that language.
    /// </summary>
    public class LocalizedResources
    {
        #region Fields

        private static readonly ResourceManager _ResourceManager =
            new ResourceManager("MobileToken.Language.LocalizedResources", typeof(LocalizedResources).Assembly);

        #endregion

        #region Properties

        /// <summary>
        /// The culture the texts are looked up for; null gives the current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Looks up a localized string similar to I accept the privacy policy
        /// </summary>
        public static string AcceptLabel
        {
            get
            {
                return _GetString("AcceptLabel");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Active token
        /// </summary>
        public static string ActiveTokenCaption
        {
            get
            {
                return _GetString("ActiveTokenCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Attention
        /// </summary>
        public static string AttentionTitle
        {
            get
            {
                return _GetString("AttentionTitle");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Cancel
        /// </summary>
        public static string CancelButtonText
        {
            get
            {
                return _GetString("CancelButtonText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to OK
        /// </summary>
        public static string ConfirmButtonText
        {
            get
            {
                return _GetString("ConfirmButtonText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The token has been copied to the clipboard.
        /// </summary>
        public static string CopyNotification
        {
            get
            {
                return _GetString("CopyNotification");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Copy token
        /// </summary>
        public static string CopyTokenCaption
        {
            get
            {
                return _GetString("CopyTokenCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Error
        /// </summary>
        public static string ErrorCaption
        {
            get
            {
                return _GetString("ErrorCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Example:
        /// </summary>
        public static string ExampleURIText
        {
            get
            {
                return _GetString("ExampleURIText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Help
        /// </summary>
        public static string HelpCaption
        {
            get
            {
                return _GetString("HelpCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Invalid address
        /// </summary>
        public static string InvalidUrlInfo
        {
            get
            {
                return _GetString("InvalidUrlInfo");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Legal notice
        /// </summary>
        public static string LegalDisclosureCaption
        {
            get
            {
                return _GetString("LegalDisclosureCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Menu
        /// </summary>
        public static string MenuCaption
        {
            get
            {
                return _GetString("MenuCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please enter your password.
        /// </summary>
        public static string NoPassword
        {
            get
            {
                return _GetString("NoPassword");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please enter your user name.
        /// </summary>
        public static string NoUserName
        {
            get
            {
                return _GetString("NoUserName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to OK
        /// </summary>
        public static string OkButtonText
        {
            get
            {
                return _GetString("OkButtonText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Password
        /// </summary>
        public static string PasswordCaption
        {
            get
            {
                return _GetString("PasswordCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Privacy policy
        /// </summary>
        public static string PrivacyPolicyCaption
        {
            get
            {
                return _GetString("PrivacyPolicyCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please read and accept the privacy policy before you use the app.
        /// </summary>
        public static string PrivacyPolicyPopUpText
        {
            get
            {
                return _GetString("PrivacyPolicyPopUpText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Do you really want to withdraw your consent to the privacy policy?
        /// </summary>
        public static string PrivacyPolicyRemovePopUpText1
        {
            get
            {
                return _GetString("PrivacyPolicyRemovePopUpText1");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to All data that the app has stored on this device will be erased.
        /// </summary>
        public static string PrivacyPolicyRemovePopUpText2
        {
            get
            {
                return _GetString("PrivacyPolicyRemovePopUpText2");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Register
        /// </summary>
        public static string RegisterCaption
        {
            get
            {
                return _GetString("RegisterCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The registration was refused. Please check the server address and the security code.
        /// </summary>
        public static string RegisterFailureInfo
        {
            get
            {
                return _GetString("RegisterFailureInfo");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The device has been registered.
        /// </summary>
        public static string RegisterSuccessInfo
        {
            get
            {
                return _GetString("RegisterSuccessInfo");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Remove registration
        /// </summary>
        public static string RemoveRegistration
        {
            get
            {
                return _GetString("RemoveRegistration");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The user name or the password is wrong.
        /// </summary>
        public static string RemoveRegistrationAuthErrorMessage
        {
            get
            {
                return _GetString("RemoveRegistrationAuthErrorMessage");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to This device is not registered to this user.
        /// </summary>
        public static string RemoveRegistrationDeviceNotAssigned
        {
            get
            {
                return _GetString("RemoveRegistrationDeviceNotAssigned");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The registration could not be removed.
        /// </summary>
        public static string RemoveRegistrationErrorMessage
        {
            get
            {
                return _GetString("RemoveRegistrationErrorMessage");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The registration has been removed.
        /// </summary>
        public static string RemoveRegistrationSuccessMessage
        {
            get
            {
                return _GetString("RemoveRegistrationSuccessMessage");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to To remove the registration of this device, enter the server address, your user name and your password.
        /// </summary>
        public static string ResetModeDescription
        {
            get
            {
                return _GetString("ResetModeDescription");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Deregister this device
        /// </summary>
        public static string ResetModeName
        {
            get
            {
                return _GetString("ResetModeName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to You have switched off your consent to the privacy policy.
        /// </summary>
        public static string ResetTextPart1
        {
            get
            {
                return _GetString("ResetTextPart1");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to If you wish, remove the registration of this device from the server first, then withdraw your consent.
        /// </summary>
        public static string ResetTextPart2
        {
            get
            {
                return _GetString("ResetTextPart2");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Save
        /// </summary>
        public static string SaveCaption
        {
            get
            {
                return _GetString("SaveCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Security code
        /// </summary>
        public static string SecurityCodeCaption
        {
            get
            {
                return _GetString("SecurityCodeCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Server address
        /// </summary>
        public static string ServerAddressCaption
        {
            get
            {
                return _GetString("ServerAddressCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to https://server.example.com
        /// </summary>
        public static string ServerAddressPlaceholder
        {
            get
            {
                return _GetString("ServerAddressPlaceholder");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Settings
        /// </summary>
        public static string SettingsCaption
        {
            get
            {
                return _GetString("SettingsCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The settings have been saved.
        /// </summary>
        public static string SettingsSavedNotification
        {
            get
            {
                return _GetString("SettingsSavedNotification");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Register device
        /// </summary>
        public static string StartRegisterCaption
        {
            get
            {
                return _GetString("StartRegisterCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Token
        /// </summary>
        public static string TokenCaption
        {
            get
            {
                return _GetString("TokenCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The server sent an unexpected response.
        /// </summary>
        public static string UnexpectedResponseText
        {
            get
            {
                return _GetString("UnexpectedResponseText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Unknown result
        /// </summary>
        public static string UnknownResult
        {
            get
            {
                return _GetString("UnknownResult");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to User name
        /// </summary>
        public static string UserNameCaption
        {
            get
            {
                return _GetString("UserNameCaption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Please confirm
        /// </summary>
        public static string ValidationTitle
        {
            get
            {
                return _GetString("ValidationTitle");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Open web portal
        /// </summary>
        public static string WebportalName
        {
            get
            {
                return _GetString("WebportalName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Withdraw consent
        /// </summary>
        public static string WithdrawButtonText
        {
            get
            {
                return _GetString("WithdrawButtonText");
            }
        }

        #endregion

        #region Methods

        private static string _GetString(string IN_Name)
        {
            return _ResourceManager.GetString(IN_Name, Culture);
        }

        #endregion
    }
}
