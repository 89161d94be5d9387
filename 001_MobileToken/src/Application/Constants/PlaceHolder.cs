namespace MobileToken.Application.Constants
{
    /// <summary>
    /// Place holder.
    /// </summary>
    public static class PlaceHolder
    {
        /// <summary>
        /// The background color placeholder.
        /// </summary>
        public const string BackgroundColorPlaceholder = @"%bgcolor%";

        /// <summary>
        /// The text color placeholder.
        /// </summary>
        public const string TextColorPlaceholder = @"%textcolor%";
    }
}
