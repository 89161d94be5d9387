namespace MobileToken
{
    /// <summary>
    /// Language abbreviations.
    /// </summary>
    public enum LanguageAbbreviations
    {
        /// <summary>
        /// The en.
        /// </summary>
        en,

        /// <summary>
        /// The de.
        /// </summary>
        de,

        /// <summary>
        /// The es.
        /// </summary>
        es
    };
}
