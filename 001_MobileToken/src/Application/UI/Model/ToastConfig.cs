/*
 * Carries the text and look of a toast message. Only the message is required; unset values fall
 * back to a light gray background, black text of size 20, the top position, and Long duration
 * because it is the first DurationType member.
 */
using Xamarin.Forms;

namespace MobileToken.Application.UI.Model
{
    public class ToastConfig
    {
        public Color BackGroundColor { get; set; } = Color.LightGray;

        public DurationType Duration { get; set; }

        public PostionType Position { get; set; } = PostionType.Top;

        public Color TextColor { get; set; } = Color.Black;

        public int TextSize { get; set; } = 20;

        public string Message { get; set; }

        public ToastConfig(string IN_Message)
        {
            Message = IN_Message;
        }

        public enum DurationType
        {
            Long,
            Short,
        }

        public enum PostionType
        {
            Bottom,
            Center,
            Top
        }
    }
}
