namespace MobileToken.Application.Constants
{
    /// <summary>
    /// File name.
    /// </summary>
    public static class FileName
    {
        /// <summary>
        /// The name of the ism logo file.
        /// </summary>
        public const string iSMLogo = "iSMLogo.png";

        /// <summary>
        /// The name of the back ground icon file.
        /// </summary>
        public const string BackgroundIcon = "bgIcon.png";

        /// <summary>
        /// The name of the background waves image file.
        /// </summary>
        public const string BackgroundWavesImage = "bgWave.png";

        /// <summary>
        /// The name of the help icon file.
        /// </summary>
        public const string HelpIcon = "helpicon.png";

        /// <summary>
        /// The name of the security icon file.
        /// </summary>
        public const string SecurityIcon = "securityicon.png";

        /// <summary>
        /// The name of the settings icon file.
        /// </summary>
        public const string SettingsIcon = "settingsicon.png";

        /// <summary>
        /// The name of the imprint icon file.
        /// </summary>
        public const string ImprintIcon = "imprinticon.png";

        /// <summary>
        /// The name of the token icon file.
        /// </summary>
        public const string TokenIcon = "tokenicon.png";

        /// <summary>
        /// The name of the register icon file.
        /// </summary>
        public const string RegisterIcon = "registericon.png";

        /// <summary>
        /// The name of the missing icon file.
        /// </summary>
        public const string MissingIcon = "missingicon.png";

        /// <summary>
        /// The menu icon.
        /// </summary>
        public const string MenuIcon = "menu.png";
    }
}
