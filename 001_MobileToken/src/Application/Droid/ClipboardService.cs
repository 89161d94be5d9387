[assembly: Xamarin.Forms.Dependency(typeof(MobileToken.Application.Droid.ClipboardService))]

namespace MobileToken.Application.Droid
{
    /// <summary>
    /// Implementation comes from another part of this partial class.
    /// </summary>
    internal partial class ClipboardService : IClipboardService
    {
    }
}
