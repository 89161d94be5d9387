namespace MobileToken.Application.Constants
{
    /// <summary>
    /// General.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// The application version.
        /// </summary>
        public const string AppVersion = "9.0.0";

        /// <summary>
        /// The copyright year.
        /// </summary>
        public const string CopyrightYear = "2018";

        /// <summary>
        /// The timer interval seconds.
        /// </summary>
        public const int TimerIntervalSeconds = 1;

        /// <summary>
        /// The token valid time in seconds.
        /// </summary>
        public const int TokenValidTime = 60;

        /// <summary>
        /// The web service relative path.
        /// </summary>
        public const string WebServiceRelativePath = @"/ws/bicubews.asmx";
    }
}
