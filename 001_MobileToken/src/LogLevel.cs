namespace MobileToken
{
    /// <summary>
    /// Log level.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// The no log.
        /// </summary>
        NoLog,

        /// <summary>
        /// The Error.
        /// </summary>
        Error,

        /// <summary>
        /// The Error and warning.
        /// </summary>
        ErrorAndWarning,

        /// <summary>
        /// The e rror warning info.
        /// </summary>
        ErrorWarningInfo,

        /// <summary>
        /// The program analysis.
        /// </summary>
        ProgramAnalysis
    }
}
