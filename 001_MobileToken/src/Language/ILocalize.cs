namespace MobileToken.Language
{
    using System.Globalization;

    /// <summary>
    /// Implemented per platform to tell the phone's language.
    /// </summary>
    public interface ILocalize
    {
        /// <summary>
        /// Gets the culture of the phone's locale.
        /// </summary>
        /// <returns>The current culture.</returns>
        CultureInfo GetCurrentCultureInfo();
    }
}
