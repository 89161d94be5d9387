/*
 * Defines the app's fixed color palette as Xamarin.Forms colors parsed from hex text. Two plain
 * hex strings without '#' are kept for HTML content. GetHexValue turns a Color back into text that
 * Android's Color.ParseColor can read, which is how MainActivity paints its native window.
 */
using Xamarin.Forms;

namespace MobileToken.Application.Data.Settings
{
    public static class GUIColor
    {
        public static Color ButtonBorderColor = Color.FromHex("dddddd");

        public static Color ButtonTextColor = Color.FromHex("dddddd");

        public static Color EntryPlaceholderColor = Color.FromHex("888888");

        public static Color EntryTextColor = Color.FromHex("FAFAFA");

        public static Color FrameOutlineColor = Color.FromHex("dddddd");

        public static Color HighlightedBorderColor = Color.FromHex("006DDB");

        public static Color InfoToastBackGroundColor = Color.FromHex("#f0f9ff");

        public static Color InfoToastTextColor = Color.FromHex("#50607f");

        public static Color LabelTextColor = Color.FromHex("dddddd");

        public static Color MainBackgroundColor = Color.FromHex("1d3b6d");
        /// <summary>
        /// Same hex as MainBackgroundColor, stored as a const string without '#', so it must be
        /// changed together with that field.
        /// </summary>
        public const string MainHtmlBackgroundColorHex = "1d3b6d";

        public static Color MenuBackgroundColor = Color.FromHex("041F4E");

        public static Color MenuSelectedItemBackgroundColor = Color.FromHex("024385");

        public static Color SuccesToastBackGroundColor = Color.FromHex("#f0fff0");

        public static Color SuccesToastTextColor = Color.FromHex("#507f50");

        public const string HtmlTextColorHex = "dddddd";

        /// <summary>
        /// Color stores each channel as a double from 0 to 1; scaling by 255 and casting truncates
        /// it back to a byte value.
        /// </summary>
        public static string GetHexValue(Color IN_Color)
        {
            string retVal = string.Empty;
            int red = (int)(IN_Color.R * 255);
            int green = (int)(IN_Color.G * 255);
            int blue = (int)(IN_Color.B * 255);
            int alpha = (int)(IN_Color.A * 255);
            // Alpha is written first, giving the #AARRGGBB form, so opaque white becomes
            // "#FFFFFFFF".
            retVal = string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", alpha, red, green, blue);
            return retVal;
        }
    }
}
