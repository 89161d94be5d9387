using System;
using Xamarin.Forms;

namespace MobileToken.Application.UI
{
    /// <summary>
    /// Privacy policy page provider.
    /// </summary>
    public interface IPrivacyPolicyPageProvider
    {
        /// <summary>
        /// Gets the privacy policy page content.
        /// </summary>
        /// <returns>The privacy policy page content.</returns>
        /// <param name="IN_PreSelected">I n_ pre selected.</param>
        /// <param name="IN_ToggleEvent">I n_ toggle event.</param>
        View GetPrivacyPolicyPageContent(bool IN_PreSelected, EventHandler<ToggledEventArgs> IN_ToggleEvent);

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
