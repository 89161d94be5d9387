/*
 * Builds the help page body: a scroll view padded 10 on every side, holding a stack with one label
 * at 70% of the standard label font size. Each call creates new views and reloads LabelString from
 * a new HelpContent, replacing the previous ViewLabel.
 */
using System.Collections.Generic;
using MobileToken.Application.Data;
using Xamarin.Forms;
using MobileToken.Application.UI;

namespace MobileToken.Application.UI.DefaultPages
{
    public class HelpPageProvider : IHelpPageProvider
    {
        public Xamarin.Forms.FormattedString LabelString { get; private set; }

        public Label ViewLabel { get; private set; }

        public HelpPageProvider() { }

        private View _InitLayout()
        {
            ViewLabel = Elements.GetGeneralLabel(null, null, 0.70, true);
            HelpContent helpContent = new HelpContent();
            LabelString = helpContent.HelpContentLabel;

            var layout = Elements.GetGeneralScrollView(Elements.GetGeneralStackLayout(new List<View> { ViewLabel }), 10.0);

            return layout;
        }

        public View GetHelpPageContent()
        {
            return _InitLayout();
        }
    }
}
