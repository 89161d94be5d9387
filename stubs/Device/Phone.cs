// Stand-in for the phone's screen and touch: starts the app's main activity as Android does,
// prints the page shown and takes taps, typing and the back key as console commands. Everything
// that touches the app runs on the phone's one UI thread.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using MobileToken.Application;
using MobileToken.Application.UI.DefaultPages;
using Xamarin.Forms;

namespace ConsolePhone
{
    public class Phone
    {
        #region Properties

        public Activity Activity { get; private set; }

        public App App
        {
            get
            {
                return (App)Xamarin.Forms.Application.Current;
            }
        }

        /// <summary>
        /// How long the screen is given after a command before it is printed.
        /// </summary>
        public TimeSpan Settle { get; set; } = TimeSpan.FromSeconds(1);

        #endregion

        #region Methods

        /// <summary>
        /// Creates the activity that the Droid assembly marks as main launcher, with an Intent
        /// that carries the app link, if any, and calls OnCreate. Like Android's renderer, it
        /// raises Appearing on each detail page that the root page is given.
        /// </summary>
        public void Start(string IN_AppLink = null)
        {
            UiThread.Invoke(() =>
            {
                Type tmpType = Assembly.Load("MobileToken.Droid").GetTypes()
                    .Single(o => o.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                Activity = (Activity)Activator.CreateInstance(tmpType);
                if (IN_AppLink != null)
                {
                    Activity.Intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(IN_AppLink));
                }
                Activity.PerformCreate(null);
                RootPage tmpRootPage = App.RootPage;
                tmpRootPage.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(RootPage.Detail))
                    {
                        Page tmpDetail = tmpRootPage.Detail;
                        UiThread.Post(() => tmpDetail.SendAppearing());
                    }
                };
                tmpRootPage.Detail.SendAppearing();
            });
        }

        /// <summary>
        /// Runs one command and prints the screen; false when the program is to end.
        /// </summary>
        public bool Execute(string IN_Command)
        {
            string[] tmpParts = (IN_Command ?? "quit").Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string tmpVerb = tmpParts.Length > 0 ? tmpParts[0] : string.Empty;
            int tmpNumber = 0;
            bool tmpHasNumber = tmpParts.Length > 1 && int.TryParse(tmpParts[1], out tmpNumber);
            switch (tmpVerb)
            {
                case "quit":
                    return false;
                case "menu" when tmpParts.Length == 1:
                    UiThread.Invoke(() => App.RootPage.IsPresented = true);
                    Console.WriteLine(Menu());
                    return true;
                case "menu" when tmpHasNumber:
                    UiThread.Invoke(() => App.RootPage.MenuPage.Menu.NotifyRowTapped(tmpNumber - 1, null));
                    break;
                case "tap" when tmpHasNumber:
                    UiThread.Invoke(() => _Tap(Views().ElementAtOrDefault(tmpNumber - 1)));
                    break;
                case "type" when tmpHasNumber && tmpParts.Length == 3:
                    UiThread.Invoke(() =>
                    {
                        if (Views().ElementAtOrDefault(tmpNumber - 1) is Entry tmpEntry)
                        {
                            tmpEntry.Text = tmpParts[2];
                        }
                    });
                    break;
                case "back":
                    UiThread.Invoke(() => Activity.OnBackPressed());
                    if (Activity.IsFinishing)
                    {
                        Console.WriteLine("The app has been left.");
                        return false;
                    }
                    break;
                case "wait" when tmpHasNumber:
                    Thread.Sleep(TimeSpan.FromSeconds(tmpNumber));
                    break;
                default:
                    Console.WriteLine("Commands: menu | menu N | tap N | type N text | back | wait S | quit");
                    return true;
            }
            Thread.Sleep(Settle);
            Console.WriteLine(Screen());
            return true;
        }

        /// <summary>
        /// The menu's items, numbered, the selected one marked.
        /// </summary>
        public string Menu()
        {
            string tmpResult = null;
            UiThread.Invoke(() =>
            {
                MenuListView tmpMenu = App.RootPage.MenuPage.Menu;
                tmpResult = string.Join(Environment.NewLine, ((IEnumerable<MobileToken.Application.UI.DefaultPages.MenuItem>)tmpMenu.ItemsSource)
                    .Select((o, i) => (i + 1) + (o == tmpMenu.SelectedItem ? " * " : "   ") + o.Title));
            });
            return tmpResult;
        }

        /// <summary>
        /// The page shown and its visible views, numbered.
        /// </summary>
        public string Screen()
        {
            string tmpResult = null;
            UiThread.Invoke(() =>
            {
                tmpResult = "== " + App.RootPage.CurrentPage + " ==" + Environment.NewLine
                    + string.Join(Environment.NewLine, Views().Select((o, i) => (i + 1) + " " + _Describe(o)));
            });
            return tmpResult;
        }

        /// <summary>
        /// The visible labels, entries, buttons, switches, progress bars and running activity
        /// indicators of the detail page, in order. Call it on the UI thread.
        /// </summary>
        public List<View> Views()
        {
            var tmpViews = new List<View>();
            _Collect(((App.RootPage.Detail as NavigationPage)?.CurrentPage as ContentPage)?.Content, tmpViews);
            return tmpViews;
        }

        private static void _Collect(Element IN_Element, List<View> OUT_Views)
        {
            if (IN_Element is VisualElement tmpVisual && !tmpVisual.IsVisible)
            {
                return;
            }
            if (IN_Element is Label || IN_Element is Entry || IN_Element is Button || IN_Element is Switch
                || IN_Element is ProgressBar || (IN_Element is ActivityIndicator tmpIndicator && tmpIndicator.IsRunning))
            {
                OUT_Views.Add((View)IN_Element);
            }
            else if (IN_Element is Layout tmpLayout)
            {
                foreach (Element tmpChild in ((ILayoutController)tmpLayout).Children)
                {
                    _Collect(tmpChild, OUT_Views);
                }
            }
        }

        private static string _Describe(View IN_View)
        {
            switch (IN_View)
            {
                case Label tmpLabel:
                    return "label: " + (tmpLabel.FormattedText != null ? string.Concat(tmpLabel.FormattedText.Spans.Select(o => o.Text)) : tmpLabel.Text);
                case Entry tmpEntry:
                    return "entry (" + tmpEntry.Placeholder + "): " + (tmpEntry.IsPassword ? new string('*', tmpEntry.Text?.Length ?? 0) : tmpEntry.Text);
                case Button tmpButton:
                    return "button: " + tmpButton.Text + (tmpButton.IsEnabled ? string.Empty : " (disabled)");
                case Switch tmpSwitch:
                    return "switch: " + (tmpSwitch.IsToggled ? "on" : "off");
                case ProgressBar tmpProgress:
                    return "progress: " + tmpProgress.Progress.ToString("0.00", CultureInfo.InvariantCulture);
                default:
                    return "busy";
            }
        }

        /// <summary>
        /// A finger on the view: clicks an enabled button, toggles a switch, taps a label's tap
        /// recognizers.
        /// </summary>
        private static void _Tap(View IN_View)
        {
            switch (IN_View)
            {
                case Button tmpButton when tmpButton.IsEnabled:
                    tmpButton.SendClicked();
                    break;
                case Switch tmpSwitch:
                    tmpSwitch.IsToggled = !tmpSwitch.IsToggled;
                    break;
                case Label tmpLabel:
                    foreach (TapGestureRecognizer tmpRecognizer in tmpLabel.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    {
                        tmpRecognizer.SendTapped(tmpLabel);
                    }
                    break;
            }
        }

        #endregion
    }
}
