/*
 * Builds the token page content: a caption label, the token label, a progress bar, a time-left
 * label, a copy button and a web portal button. They are stacked vertically with spacing 20 and
 * padding 20 inside a scroll view inside a frame. Each GetTokenPageContent call creates new
 * controls and replaces the references kept in the properties.
 */
using MobileToken.Language;
using System.Collections.Generic;
using Xamarin.Forms;

namespace MobileToken.Application.UI.DefaultPages
{
    public class TokenPageProvider : ITokenPageProvider
    {
        #region Properties

        public Button CopyTokenButton { get; private set; }
        public Button OpenWebPortalButton { get; private set; }
        /// <summary>
        /// A plain settable value; nothing in this class reads it or ties it to TimeLeftLabel or
        /// the progress bar.
        /// </summary>
        public double TimeLeft { get; set; }
        public Label TimeLeftLabel { get; private set; }
        /// <summary>
        /// The only control property with a public setter; _InitContent creates it with no text.
        /// </summary>
        public Label TokenLabel { get; set; }
        public ProgressBar TokenValidProgressbar { get; private set; }
        #endregion

        #region Methods
        private View _InitContent()
        {
            TokenLabel = Elements.GetGeneralLabel(null, null, 2d);
            TokenLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            this.CopyTokenButton = Elements.GetGeneralButton(LocalizedResources.CopyTokenCaption);
            this.TokenValidProgressbar = new ProgressBar();
            var activeTokenLabel = Elements.GetGeneralLabel(LocalizedResources.ActiveTokenCaption);
            activeTokenLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            this.TimeLeftLabel = Elements.GetGeneralLabel();
            this.TimeLeftLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            this.OpenWebPortalButton = Elements.GetGeneralButton(LocalizedResources.WebportalName);


            var generalStackLayout = Elements.GetGeneralStackLayout(new List<View> { activeTokenLabel, TokenLabel, TokenValidProgressbar, TimeLeftLabel, CopyTokenButton, OpenWebPortalButton }, 20, StackOrientation.Vertical, new Thickness(20));
            var generalScrollView = Elements.GetGeneralScrollView(generalStackLayout);
            var generalFrame = Elements.GetGeneralFrame(generalScrollView);

            return generalFrame;
        }

        public View GetTokenPageContent()
        {
            return this._InitContent();
        }
        #endregion
    }
}
