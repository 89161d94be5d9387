/*
 * Builds the privacy policy page body: a vertical stack with spacing 5 holding a scrollable policy
 * label and, below it, an accept switch row. The caller supplies the switch's starting state and
 * its Toggled handler, so acceptance is handled outside this class.
 */
using System;
using System.Collections.Generic;
using MobileToken.Application.Data;
using MobileToken.Language;
using Xamarin.Forms;
using MobileToken.Application.UI;

namespace MobileToken.Application.UI.DefaultPages
{
    public class PrivacyPolicyPageProvider : IPrivacyPolicyPageProvider
    {
        public Xamarin.Forms.FormattedString LabelString { get; private set; }

        public Label ViewLabel { get; private set; }

        private View _InitLayout(bool IN_Preselected, EventHandler<ToggledEventArgs> IN_ToggleEvent)
        {
            ViewLabel = Elements.GetGeneralLabel(null, null, 0.70, true);
            PrivacyPolicyContent privacyPolicyContent = new PrivacyPolicyContent();
            LabelString = privacyPolicyContent.PrivacyPolicyContentLabel;

            var layout = Elements.GetGeneralStackLayout(
                new List<View>
                {
                    Elements.GetGeneralScrollView(Elements.GetGeneralStackLayout(new List<View> { ViewLabel }), 10.0),
                    Elements.GetSwitchWithText(LocalizedResources.AcceptLabel, IN_Preselected, IN_ToggleEvent, new Thickness(10, 0, 10, 5))
                }, 5);

            return layout;
        }

        public View GetPrivacyPolicyPageContent(bool IN_Preselected, EventHandler<ToggledEventArgs> IN_ToggleEvent)
        {
            return _InitLayout(IN_Preselected, IN_ToggleEvent);
        }
    }
}
