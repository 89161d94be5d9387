/*
 * Holds one navigation menu entry. MenuListView's item template binds Title, Text, DetailColor,
 * IconSource and TextColor by name, so renaming them breaks those bindings.
 */
using Xamarin.Forms;

namespace MobileToken.Application.UI.DefaultPages
{
    public class MenuItem
    {
        public string Title { get; set; }
        public string IconSource { get; set; }
        public TargetPage Target { get; set; }
        public Color TextColor { get; set; }
        public string Text { get; set; }
        public double FontSize { get; set; }
        public Color DetailColor { get; set; }
    }
}
