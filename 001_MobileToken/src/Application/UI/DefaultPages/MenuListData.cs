/*
 * Builds the fixed list of six navigation menu entries. In display order they are token, register,
 * help, legal disclosure, settings and privacy policy, and each pairs a localized caption with an
 * icon file and a TargetPage.
 */
using System.Collections.Generic;
using MobileToken.Application.Constants;
using Xamarin.Forms;

namespace MobileToken.Application.UI.DefaultPages
{
    public class MenuListData : List<MenuItem>
    {
        private const string _SpacerText = "  ";

        public MenuListData()
        {
            // Captions are fetched once here, so a culture change after construction does not
            // update existing entries.
            Add(Elements.GetGeneralMenuItem(IN_Title: _GetTitleText(Language.LocalizedResources.TokenCaption), IN_Icon: FileName.TokenIcon, IN_Target: TargetPage.TokenPage));
            Add(Elements.GetGeneralMenuItem(IN_Title: _GetTitleText(Language.LocalizedResources.RegisterCaption), IN_Icon: FileName.RegisterIcon, IN_Target: TargetPage.RegisterPage));
            Add(Elements.GetGeneralMenuItem(IN_Title: _GetTitleText(Language.LocalizedResources.HelpCaption), IN_Icon: FileName.HelpIcon, IN_Target: TargetPage.HelpPage));
            Add(Elements.GetGeneralMenuItem(IN_Title: _GetTitleText(Language.LocalizedResources.LegalDisclosureCaption), IN_Icon: FileName.ImprintIcon, IN_Target: TargetPage.Impressum));
            Add(Elements.GetGeneralMenuItem(IN_Title: _GetTitleText(Language.LocalizedResources.SettingsCaption), IN_Icon: FileName.SettingsIcon, IN_Target: TargetPage.SettingsPage));
            Add(Elements.GetGeneralMenuItem(IN_Title: _GetTitleText(Language.LocalizedResources.PrivacyPolicyCaption), IN_Icon: FileName.SecurityIcon, IN_Target: TargetPage.PrivacyPolicyPage));
        }

        /// <summary>
        /// Returns its input unchanged; every caption passes through it.
        /// </summary>
        private string _GetTitleText(string IN_Text)
        {
            return IN_Text;
        }
    }
}
