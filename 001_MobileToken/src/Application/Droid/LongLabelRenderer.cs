/*
 * Replaces the Android renderer for every Xamarin.Forms Label and raises the native control's line
 * limit to 1000.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Label), typeof(MobileToken.Application.Droid.LongLabelRenderer))]

namespace MobileToken.Application.Droid
{
    public class LongLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // This must follow the base call, which creates the native Control this line
            // configures.
            Control.SetMaxLines(1000);
        }
    }
}
