/*
 * Root master-detail page: the master side holds the localized menu, and the detail side is driven
 * by a PageController created with the app and this page. Menu selection, menu taps, the back
 * button and public NavigateTo calls all route to PageController.NavigateTo. Menu and public calls
 * pass true, while the constructor's first jump to the token page and back navigation pass false.
 * Opening the menu re-selects the current item without navigating.
 */
using MobileToken.Application.Constants;
using MobileToken.Application.Logic;
using MobileToken.Language;
using Xamarin.Forms;

namespace MobileToken.Application.UI.DefaultPages
{
    public class RootPage : MasterDetailPage
    {
        #region Fields

        private App _app;

        #endregion

        #region Properties

        public TargetPage CurrentPage { get; set; }

        public MenuPage MenuPage = new MenuPage(LocalizedResources.MenuCaption);

        public PageController PageController { get; private set; }

        /// <summary>
        /// Cleared while OnPropertyChanged re-assigns the menu selection, so the ItemSelected
        /// events raised by that re-assignment do not navigate.
        /// </summary>
        private bool _ExecuteNavigation = true;

        #endregion

        #region Constructors

        public RootPage(App IN_app)
        {
            this._app = IN_app;

            MenuPage = new MenuPage(LocalizedResources.MenuCaption);
            MenuPage.Menu.ItemSelected += Menu_ItemSelected;
            MenuPage.Menu.ItemTapped += Menu_ItemTapped;
            Master = MenuPage;
            MasterBehavior = MasterBehavior.SplitOnPortrait;
            Master.Icon = FileName.MenuIcon;
            this.PageController = new PageController(this._app, this);
            this.CurrentPage = TargetPage.NotInitialized;
            this.PageController.NavigateTo(TargetPage.TokenPage, false);
        }

        #endregion

        #region Methods

        private void Menu_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem is MenuItem && _ExecuteNavigation)
            {
                this.PageController.NavigateTo(((MenuItem)e.SelectedItem).Target, true);
            }
        }

        /// <summary>
        /// Nimmt bereuts geklickte Menüelemente, außerdem wird das %ausfahrende% Menü behandelt
        /// </summary>
        private void Menu_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (MenuPage != null && MenuPage.Menu != null)
            {
                // ListView raises ItemSelected only when the selection changes, so taps are
                // handled here too. Tapping the page already shown just closes the menu. Tapping
                // the still-selected item for another page navigates explicitly.
                if (this.CurrentPage == ((MenuItem)e.Item).Target)
                {
                    this.HideMenu();
                }
                else if (e.Item == MenuPage.Menu.SelectedItem)
                {
                    this.PageController.NavigateTo(((MenuItem)e.Item).Target, true);
                }
            }
        }

        protected override bool OnBackButtonPressed()
        {
            var ExecuteBase = true;
            // With the menu open, back only closes it. Otherwise the last NavigationStack entry is
            // removed and shown: for [TokenPage, SettingsPage] it navigates to SettingsPage and
            // leaves [TokenPage]. On an empty stack the logic stops and false is returned, which
            // leaves the back press to the platform.
            if (this.IsPresented)
            {
                this.HideMenu();
            }
            else
            {
                var count = this._app.RootPage.PageController.NavigationStack.Count;
                if (count > 0)
                {
                    var targetPage = this._app.RootPage.PageController.NavigationStack[count - 1];
                    this._app.RootPage.PageController.NavigationStack.RemoveAt(count - 1);
                    this._app.RootPage.PageController.NavigateTo(targetPage, false);
                }
                else
                {
                    this._app.RootPage.PageController.StopLogic();
                    ExecuteBase = false;
                }
            }

            return ExecuteBase;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Compared case-insensitively. When the menu opens, the selection is set to null and
            // back to the same item so the list shows it selected again.
            if ((propertyName?.ToLowerInvariant()) == "ispresented")
            {
                if (this.IsPresented)
                {
                    if (this.MenuPage != null && this.MenuPage.Menu != null)
                    {
                        this._ExecuteNavigation = false;
                        var selectedItem = MenuPage.Menu.SelectedItem;
                        this.MenuPage.Menu.SelectedItem = null;
                        this.MenuPage.Menu.SelectedItem = selectedItem;
                        this._ExecuteNavigation = true;
                    }
                }
            }
        }

        public void HideMenu()
        {
            this.IsPresented = false;
        }

        public void NavigateTo(TargetPage IN_Page)
        {
            this.PageController?.NavigateTo(IN_Page, true);
        }

        #endregion
    }
}
