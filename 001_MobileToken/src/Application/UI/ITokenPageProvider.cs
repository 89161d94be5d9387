using Xamarin.Forms;

namespace MobileToken.Application.UI
{
    /// <summary>
    /// Interface ITokenPageProvider
    /// </summary>
    public interface ITokenPageProvider
    {
        /// <summary>
        /// Token valid progressbar.
        /// </summary>
        /// <value>The token valid progressbar.</value>
        ProgressBar TokenValidProgressbar { get; }

        /// <summary>
        /// Copy token button.
        /// </summary>
        /// <value>The copy token button.</value>
        Button CopyTokenButton { get; }

        /// <summary>
        /// Open web portal button.
        /// </summary>
        /// <value>The open web portal button.</value>
        Button OpenWebPortalButton { get; }

        /// <summary>
        /// Gets or sets the token label.
        /// </summary>
        /// <value>The token label.</value>
        Label TokenLabel { get; set; }

        /// <summary>
        /// Gets the time left label.
        /// </summary>
        /// <value>The time left label.</value>
        Label TimeLeftLabel { get; }

        /// <summary>
        /// Gets or sets the time left.
        /// </summary>
        /// <value>The time left.</value>
        double TimeLeft { get; set; }

        /// <summary>
        /// Gets the token page content.
        /// </summary>
        /// <returns>The token page content.</returns>
        View GetTokenPageContent();
    }
}
