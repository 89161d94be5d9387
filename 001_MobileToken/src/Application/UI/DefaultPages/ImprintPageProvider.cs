/*
 * Builds the imprint page body: a scroll view padded 10 on every side, holding a stack with one
 * label at 70% of the standard label font size. Each call creates new views and reloads
 * LabelString from a new ImprintContent, replacing the previous ViewLabel.
 */
using System.Collections.Generic;
using MobileToken.Application.Data;
using Xamarin.Forms;

namespace MobileToken.Application.UI.DefaultPages
{
    public class ImprintPageProvider : IImprintPageProvider
    {
        public Xamarin.Forms.FormattedString LabelString { get; private set; }

        public Label ViewLabel { get; private set; }

        public ImprintPageProvider() { }

        private View _InitLayout()
        {
            ViewLabel = Elements.GetGeneralLabel(null, null, 0.70, true);
            ImprintContent imprintContent = new ImprintContent();
            LabelString = imprintContent.ImprintContentLabel;

            var layout = Elements.GetGeneralScrollView(Elements.GetGeneralStackLayout(new List<View> { ViewLabel }), 10.0);

            return layout;
        }

        public View GetImprintPageContent()
        {
            return _InitLayout();
        }
    }
}
