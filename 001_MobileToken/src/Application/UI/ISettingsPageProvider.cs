/*
 * Exposes the settings page's web portal and user name entries, save button and content view.
 */
namespace MobileToken.Application.UI
{
    using Xamarin.Forms;

    public interface ISettingsPageProvider
    {
        Entry WebPortalAddressInput { get; }

        Entry UserNameInput { get; }

        Button SaveSettingsButton { get; }

        View GetSettingsPageContent();
    }
}
