// Stand-in for Android.Graphics, Android.Views, Android.Widget and Android.Util on the stand-in
// phone: views keep what they are given, and a toast writes "toast: text of its TextView".
using System;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int IN_Argb)
        {
            Argb = IN_Argb;
        }

        public int Argb { get; }

        /// <summary>
        /// Reads "#RRGGBB" or "#AARRGGBB".
        /// </summary>
        public static Color ParseColor(string IN_Color)
        {
            uint tmpValue = Convert.ToUInt32(IN_Color.TrimStart('#'), 16);
            // Only hex is read here: a color name such as "red", which Android accepts, throws a
            // FormatException in this stub.
            return new Color(unchecked((int)(IN_Color.Length == 7 ? tmpValue | 0xFF000000 : tmpValue)));
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
    }

    public class ColorDrawable : Drawable
    {
        /// <summary>
        /// The color is not kept in this stub, unlike Android's ColorDrawable, which draws it.
        /// </summary>
        public ColorDrawable(Android.Graphics.Color IN_Color)
        {
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1
    }
}

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 0x01,
        Left = 0x03,
        Right = 0x05,
        CenterVertical = 0x10,
        Top = 0x30,
        Bottom = 0x50,
        Center = 0x11
    }

    public class View : IDisposable
    {
        public Android.Graphics.Color BackgroundColor { get; private set; }

        public void SetBackgroundColor(Android.Graphics.Color IN_Color)
        {
            BackgroundColor = IN_Color;
        }

        public void Dispose()
        {
        }
    }

    public class Window
    {
        public View DecorView { get; } = new View();

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable IN_Drawable)
        {
        }
    }
}

namespace Android.Widget
{
    using Android.Content;
    using Android.Views;

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class TextView : View
    {
        public enum BufferType
        {
            Normal
        }

        public TextView(Context IN_Context)
        {
        }

        public string Text { get; private set; }
        public GravityFlags Gravity { get; set; }

        public void SetText(string IN_Text, BufferType IN_Type)
        {
            Text = IN_Text;
        }

        public void SetHeight(int IN_Pixels)
        {
        }

        public void SetMaxLines(int IN_MaxLines)
        {
        }

        public void SetTextColor(Android.Graphics.Color IN_Color)
        {
        }

        public void SetTextSize(Android.Util.ComplexUnitType IN_Unit, float IN_Size)
        {
        }
    }

    public class Toast : IDisposable
    {
        public Toast(Context IN_Context)
        {
        }

        public ToastLength Duration { get; set; }
        public View View { get; set; }

        public void SetGravity(GravityFlags IN_Gravity, int IN_XOffset, int IN_YOffset)
        {
        }

        /// <summary>
        /// Writes to the console instead of showing on screen; the duration, gravity and offsets
        /// are ignored, unlike Android.
        /// </summary>
        public void Show()
        {
            Console.WriteLine("toast: " + (View as TextView)?.Text);
        }

        public void Dispose()
        {
        }
    }
}
