/*
 * Copies a string to the Android clipboard as a plain-text clip labelled "token", using the
 * clipboard service of the application context.
 */
using Android.Content;

namespace MobileToken.Application.Droid
{
    /// <summary>
    /// Puts the text on Android's clipboard.
    /// </summary>
    internal partial class ClipboardService
    {
        public void CopyToClipBoard(string IN_text)
        {
            var tmpClipboard = (ClipboardManager)global::Android.App.Application.Context.GetSystemService(Context.ClipboardService);
            // Assigning PrimaryClip replaces the clip that was there before.
            tmpClipboard.PrimaryClip = ClipData.NewPlainText("token", IN_text);
        }
    }
}
