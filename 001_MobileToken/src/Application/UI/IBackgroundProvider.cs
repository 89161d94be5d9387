namespace MobileToken.Application.UI
{
    using Xamarin.Forms;

    /// <summary>
    /// Background provider.
    /// </summary>
    public interface IBackgroundProvider
    {
        /// <summary>
        /// Gets centered view on background content.
        /// </summary>
        /// <returns>The centered on background content.</returns>
        /// <param name="IN_viewToCenter">I n_view to center.</param>
        View GetViewCenteredOnBackground(View IN_viewToCenter);
    }
}
