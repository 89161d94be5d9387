/*
 * Holds the page and background providers the application uses, each a settable property. After
 * construction with a check mode, CheckProviders fills every unset provider with its default
 * implementation, but only in Flexible mode; otherwise properties stay exactly as assigned,
 * possibly null.
 */
using MobileToken.Application.UI;
using MobileToken.Application.UI.DefaultPages;

namespace MobileToken.Application.Data
{
    public class PageProvider
    {
        public IHelpPageProvider HelpPageProvider { get; set; }
        public IRegisterPageProvider RegisterPageProvider { get; set; }
        public ITokenPageProvider TokenPageProvider { get; set; }
        public ISettingsPageProvider SettingsPageProvider { get; set; }
        public IImprintPageProvider ImprintPageProvider { get; set; }
        public IPrivacyPolicyPageProvider PrivacyPolicyProvider { get; set; }
        public IBackgroundProvider BackgroundProvider { get; set; }

        /// <summary>
        /// Read on each CheckProviders call, so changing it after construction changes whether
        /// defaults are supplied.
        /// </summary>
        public ProviderCheckMode CheckMode { get; set; }

        public PageProvider(ProviderCheckMode IN_checkMode)
        {
            CheckMode = IN_checkMode;
        }

        public void CheckProviders()
        {
            if (CheckMode == ProviderCheckMode.Flexible) _FlexibleProviderCheck();
        }

        /// <summary>
        /// Only null properties are replaced, so providers assigned earlier survive, and a second
        /// call creates nothing new.
        /// </summary>
        private void _FlexibleProviderCheck()
        {
            //Add default providers if none are set
            if (HelpPageProvider == null) HelpPageProvider = new HelpPageProvider();
            if (RegisterPageProvider == null) RegisterPageProvider = new RegisterPageProvider();
            if (TokenPageProvider == null) TokenPageProvider = new TokenPageProvider();
            if (SettingsPageProvider == null) SettingsPageProvider = new SettingsPageProvider();
            if (ImprintPageProvider == null) ImprintPageProvider = new ImprintPageProvider();
            if (PrivacyPolicyProvider == null) PrivacyPolicyProvider = new PrivacyPolicyPageProvider();
            if (BackgroundProvider == null) BackgroundProvider = new BackgroundProvider();
        }
    }
}
