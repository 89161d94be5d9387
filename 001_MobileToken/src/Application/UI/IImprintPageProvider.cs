using Xamarin.Forms;

namespace MobileToken.Application.UI
{
    /// <summary>
    /// Imprint page provider.
    /// </summary>
    public interface IImprintPageProvider
    {
        /// <summary>
        /// Gets the imprint page content.
        /// </summary>
        /// <returns>The imprint page content.</returns>
        View GetImprintPageContent();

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
