using Xamarin.Forms;

namespace MobileToken.Application.UI
{
    /// <summary>
    /// Interface IRegisterPageProvider
    /// </summary>
    public interface IRegisterPageProvider
    {
        /// <summary>
        /// Accept privacy policy with drawal button.
        /// </summary>
        /// <value>The accept privacy policy with drawal button.</value>
        Button AcceptPrivacyPolicyWithDrawalButton { get; }

        /// <summary>
        /// Logon.
        /// </summary>
        /// <value>The logon.</value>
        Entry Logon { get; }

        /// <summary>
        /// Password.
        /// </summary>
        /// <value>The password.</value>
        Entry Password { get; }

        /// <summary>
        /// Registration running indicator.
        /// </summary>
        /// <value>The registration running indicator.</value>
        ActivityIndicator RegistrationRunningIndicator { get; }

        /// <summary>
        /// Registration start button.
        /// </summary>
        /// <value>The registration start button.</value>
        Button RegistrationStartButton { get; }

        /// <summary>
        /// Remove registered device button.
        /// </summary>
        /// <value>The remove registered device button.</value>
        Button RemoveRegisteredDeviceButton { get; }

        /// <summary>
        /// Remove URL.
        /// </summary>
        /// <value>The remove URL.</value>
        Entry RemoveUrl { get; }

        /// <summary>
        /// Security code input.
        /// </summary>
        /// <value>The security code input.</value>
        Entry SecurityCodeInput { get; }

        /// <summary>
        /// Server adress input.
        /// </summary>
        /// <value>The server adress input.</value>
        Entry ServerAdressInput { get; }

        /// <summary>
        /// Gets the register page content.
        /// </summary>
        /// <returns>The register page content.</returns>
        /// <param name="IN_OnlyDeregistration">I n_ only deregistration.</param>
        View GetRegisterPageContent(bool IN_OnlyDeregistration);
    }
}
