/*
 * Shows an Android toast described by a ToastConfig. Show turns the config's position and duration
 * into Android gravity and toast length. It then builds a TextView with the config's colors, text
 * and text size, and a height from _GetHeight. That view replaces the toast's default view before
 * the toast is shown. A null config shows nothing.
 */
using MobileToken.Application.UI.Interfaces;
using MobileToken.Application.UI.Model;
using Android.App;
using Android.Widget;
using Android.Views;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.Dependency(typeof(MobileToken.Application.Droid.Classes.ToastMessage))]

namespace MobileToken.Application.Droid.Classes
{
    /// <summary>
    /// Toast message.
    /// </summary>
    public class ToastMessage : IToastMessage
    {
        #region Private methods

        /// <summary>
        /// Gets the duration.
        /// </summary>
        /// <returns>The duration.</returns>
        /// <param name="IN_DurationType">I n_ duration type.</param>
        private ToastLength _GetDuration(ToastConfig.DurationType IN_DurationType)
        {
            // Long is the fallback. Only Short maps to ToastLength.Short; every other duration
            // value ends up as Long.
            ToastLength RetVal = ToastLength.Long;

            switch(IN_DurationType)
            {
                case ToastConfig.DurationType.Short:
                    RetVal = ToastLength.Short;
                    break;

                default:
                    RetVal = ToastLength.Long;
                    break;
            }
            return RetVal;
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        /// <returns>The height.</returns>
        private int _GetHeight()
        {
            int RetVal = 0;
            try
            {
                // The height is a tenth of the current main page's height, truncated to int, so an
                // 800-high page gives 80. Any exception here is swallowed and leaves 0.
                RetVal = (int)(Xamarin.Forms.Application.Current.MainPage.Height * 0.1);
            }
            catch
            {}

            // Floor of 120: the 80 from an 800-high page, or the 0 left after a failure, both
            // become 120, while a 1500-high page gives 150 and is kept.
            if(RetVal < 120)
                RetVal = 120;

            return RetVal;
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="IN_PositionType">I n_ position type.</param>
        private GravityFlags _GetPosition(ToastConfig.PostionType IN_PositionType)
        {
            GravityFlags RetVal;

            // Only Bottom and Center map directly; any other position value falls back to Top.
            switch(IN_PositionType)
            {
                case ToastConfig.PostionType.Bottom:
                    RetVal = GravityFlags.Bottom;
                    break;

                case ToastConfig.PostionType.Center:
                    RetVal = GravityFlags.Center;
                    break;

                default:
                    RetVal = GravityFlags.Top;
                    break;
            }

            // Left and Right are combined with every vertical choice, which makes the toast span
            // the screen width.
            return GravityFlags.Left | GravityFlags.Right | RetVal;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Show the specified IN_Config.
        /// </summary>
        /// <param name="IN_Config">I n_ config.</param>
        public void Show(ToastConfig IN_Config)
        {
            // A null config is skipped silently, with no toast and no exception.
            if(IN_Config != null)
            {
                using (Toast _Toast = new Toast(global::Android.App.Application.Context))
                {
                    // Zero offsets keep the toast flush with the edge or center chosen by the
                    // gravity.
                    _Toast.SetGravity(_GetPosition(IN_Config.Position), 0, 0);

                    _Toast.Duration = _GetDuration(IN_Config.Duration);

                    using (var _ToastView = new TextView(global::Android.App.Application.Context))
                    {
                        _ToastView.Gravity = GravityFlags.Center | GravityFlags.CenterVertical;

                        // Backgroundcolor
                        _ToastView.SetBackgroundColor(IN_Config.BackGroundColor.ToAndroid());

                        // Height
                        _ToastView.SetHeight(_GetHeight());

                        // Text
                        _ToastView.SetText(IN_Config.Message, TextView.BufferType.Normal);

                        // Textcolor
                        _ToastView.SetTextColor(IN_Config.TextColor.ToAndroid());

                        // Textsize
                        _ToastView.SetTextSize(global::Android.Util.ComplexUnitType.Dip, IN_Config.TextSize);

                        // Settings
                        _Toast.View = _ToastView;

                        // Show runs inside both using blocks, so the text view and the toast
                        // wrapper are disposed as soon as Show returns.
                        _Toast.Show();
                    }
                }
            }
        }
        #endregion
    }
}
