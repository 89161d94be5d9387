/*
 * Static factory for the app's standard controls. Each method builds a Xamarin.Forms control and
 * applies the shared colours from GUIColor and sizes from FontSize, so pages get a consistent
 * look. The helpers nest: GetSwitchWithText builds its row from GetGeneralLabel and
 * GetGeneralStackLayout, and the page providers wrap stacks in GetGeneralScrollView.
 */
using System;
using System.Collections.Generic;
using MobileToken.Application.Data;
using MobileToken.Application.Data.Settings;
using MobileToken.Application.UI.DefaultPages;
using Xamarin.Forms;

namespace MobileToken.Application.UI
{
    public static class Elements
    {
        private static int _GetTextPageLabelMargin()
        {
            return 0;
        }

        public static Xamarin.Forms.Button GetGeneralButton(string IN_Text)
        {
            return new Xamarin.Forms.Button
            {
                TextColor = GUIColor.ButtonTextColor,
                BorderColor = GUIColor.ButtonBorderColor,
                FontSize = FontSize.ButtonFontSize,
                Text = IN_Text
            };
        }

        public static Xamarin.Forms.Entry GetGeneralEntry(string IN_Placeholder = null, bool IN_IsPassword = false)
        {
            Xamarin.Forms.Entry entry = new Entry
            {
                TextColor = GUIColor.EntryTextColor,
                PlaceholderColor = GUIColor.EntryPlaceholderColor,
                FontSize = Settings.FontSize.EntryFontSize,
            };

            // Placeholder and IsPassword are assigned only when supplied, so otherwise the
            // control's own defaults stay in effect.
            if (IN_Placeholder != null)
            {
                entry.Placeholder = IN_Placeholder;
            }

            if (IN_IsPassword)
            {
                entry.IsPassword = IN_IsPassword;
            }

            return entry;
        }

        public static Frame GetGeneralFrame(View IN_Content)
        {
            return new Frame
            {
                BackgroundColor = GUIColor.MainBackgroundColor,
                Content = IN_Content,
                HasShadow = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                OutlineColor = GUIColor.FrameOutlineColor,
                Padding = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
        }

        public static Label GetGeneralLabel(string IN_Text = null, FormattedString IN_FormattedString = null, double IN_ScaleFactor = 1, bool IN_WithPlattformSpecificMargin = false)
        {
            Label label = new Label
            {
                FontSize = Settings.FontSize.LabelFontSize * IN_ScaleFactor,
                TextColor = GUIColor.LabelTextColor,
            };

            if (IN_Text != null)
            {
                label.Text = IN_Text;
            }

            // Both may be supplied; FormattedText is assigned after Text.
            if (IN_FormattedString != null)
            {
                label.FormattedText = IN_FormattedString;
            }

            return label;
        }

        public static DefaultPages.MenuItem GetGeneralMenuItem(string IN_Title, string IN_Icon, TargetPage IN_Target)
        {
            // Title and detail use the same label colour. Text and FontSize are left unset, so the
            // bound detail text stays null.
            return new DefaultPages.MenuItem
            {
                Title = IN_Title,
                IconSource = IN_Icon,
                DetailColor = GUIColor.LabelTextColor,
                Target = IN_Target,
                TextColor = GUIColor.LabelTextColor,
            };
        }

        /// <summary>
        /// Callers pass a double such as 10.0, which Xamarin.Forms converts implicitly to a uniform
        /// Thickness. The default is zero padding.
        /// </summary>
        public static ScrollView GetGeneralScrollView(View IN_Content, Thickness IN_Padding = default(Thickness))
        {
            return new ScrollView
            {
                BackgroundColor = GUIColor.MainBackgroundColor,
                Content = IN_Content,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsClippedToBounds = true,
                Padding = IN_Padding,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
        }

        /// <summary>
        /// Spacing defaults to 20 and orientation to vertical, and a null child list yields an
        /// empty layout. CenterAndExpand centres the stack in any spare vertical space.
        /// </summary>
        public static StackLayout GetGeneralStackLayout(List<View> IN_Children, int IN_Spacing = 20, StackOrientation IN_Orientation = StackOrientation.Vertical, Thickness IN_Padding = default(Thickness))
        {
            var stackLayout = new StackLayout
            {
                BackgroundColor = GUIColor.MainBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = IN_Orientation,
                Padding = IN_Padding,
                Spacing = IN_Spacing,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };

            if (IN_Children != null)
            {
                foreach (View view in IN_Children)
                {
                    stackLayout.Children.Add(view);
                }
            }

            return stackLayout;
        }

        public static View GetSwitchWithText(string IN_Text, bool IN_Selected = false, EventHandler<ToggledEventArgs> IN_ToggledEvent = null, Thickness IN_Padding = default (Thickness))
        {
            // IsToggled is set before the handler is attached, so the initial state does not raise
            // Toggled.
            var switchControl = new Xamarin.Forms.Switch
            {
                IsToggled = IN_Selected
            };
            // Adding a null handler leaves the event unchanged, so IN_ToggledEvent may be omitted.
            switchControl.Toggled += IN_ToggledEvent;

            // This invisible, zero-height box expands horizontally into the free width. That
            // pushes the switch to the far end and leaves the label at the start.
            var boxViewTextSwitch = new BoxView
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0,
                Opacity = 0,
                Color = Color.Transparent
            };

            return GetGeneralStackLayout(new List<View>
            {
                GetGeneralLabel(IN_Text),
                boxViewTextSwitch,
                switchControl
            }, 20, StackOrientation.Horizontal, IN_Padding);
        }
    }
}
