namespace MobileToken
{
    /// <summary>
    /// Target Page.
    /// </summary>
    public enum TargetPage
    {
        /// <summary>
        /// Page not initialized.
        /// </summary>
        NotInitialized,

        /// <summary>
        /// Token page.
        /// </summary>
        TokenPage,

        /// <summary>
        /// The register page.
        /// </summary>
        RegisterPage,

        /// <summary>
        /// The help page.
        /// </summary>
        HelpPage,

        /// <summary>
        /// The imprint.
        /// </summary>
        Impressum,

        /// <summary>
        /// The settings page.
        /// </summary>
        SettingsPage,

        /// <summary>
        /// The privacy policy page.
        /// </summary>
        PrivacyPolicyPage,

        /// <summary>
        /// The deregister page.
        /// </summary>
        DeregisterPage
    }
}
