/*
 * Groups the four RelativeLayout constraints for a view's position and size.
 */
using Xamarin.Forms;

namespace MobileToken.Application.Utils
{
    public class LayoutConstraints
    {
        public Constraint X;
        public Constraint Y;
        public Constraint Width;
        public Constraint Height;
    }
}
