using Xamarin.Forms;

namespace MobileToken.Application.UI
{
    /// <summary>
    /// Help page provider.
    /// </summary>
    public interface IHelpPageProvider
    {
        /// <summary>
        /// Gets the help page content.
        /// </summary>
        /// <returns>The help page content.</returns>
        View GetHelpPageContent();

        /// <summary>
        /// Gets the label string.
        /// </summary>
        /// <value>The label string.</value>
        FormattedString LabelString { get; }

        /// <summary>
        /// Gets the view label.
        /// </summary>
        /// <value>The view label.</value>
        Label ViewLabel { get; }
    }
}
