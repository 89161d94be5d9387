/*
 * Builds the side menu page: a label with the page title above a MenuListView, stacked with zero
 * spacing. The Menu property exposes the list so its selection can be changed from outside.
 */
using MobileToken.Application.Data;
using System.Collections.Generic;
using Xamarin.Forms;
using MobileToken.Application.UI;

namespace MobileToken.Application.UI.DefaultPages
{
    public class MenuPage : ContentPage
    {
        public MenuListView Menu { get; set; }
        public Label MenuLabel { get; set; }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public MenuPage(string IN_title)
        {
            Icon = string.Empty;
            Title = IN_title;
            BackgroundColor = Settings.GUIColor.MenuBackgroundColor;

            MenuLabel = Elements.GetGeneralLabel(IN_title);
            ContentView topText = new ContentView() { Padding = new Thickness(0, 0, 0, 0) };
            topText.Content = MenuLabel;

            Menu = new MenuListView()
            {
                BackgroundColor = Settings.GUIColor.MenuBackgroundColor,
                SeparatorVisibility = SeparatorVisibility.None,
                HeightRequest = 5000
            };


            var stack = new List<View>();
            stack.Add(topText);
            stack.Add(Menu);
            // GetGeneralStackLayout paints the stack in the main background colour, so only the
            // page itself and the list carry the menu colour.
            Content = Elements.GetGeneralStackLayout(stack, 0);
        }
    }
}
