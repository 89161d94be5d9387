/*
 * Keeps app-wide font sizes for labels, buttons and entries; they stay 0 until MainActivity
 * assigns them at startup.
 */
using Xamarin.Forms;

namespace MobileToken.Application.Data.Settings
{
    public class FontSize
    {
        public static double LabelFontSize { get; set; }
        public static double ButtonFontSize { get; set; }
        public static double EntryFontSize { get; set; }
    }
}
