namespace MobileToken.Application.Droid
{
    /// <summary>
    /// Implementation comes from another part of this partial class.
    /// </summary>
    internal class ClipboardService : IClipboardService
    {
    }
}
