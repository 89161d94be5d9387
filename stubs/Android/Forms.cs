// Stand-in for Xamarin.Forms' Android platform on the stand-in phone: Forms.Init puts a platform
// into Device.PlatformServices that runs on the phone's UI thread and real timers; nothing is
// rendered.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context IN_Activity, Bundle IN_Bundle)
        {
            Device.SetIdiom(TargetIdiom.Phone);
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResourcesProvider>();
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type IN_Handler, Type IN_Target) : base(IN_Handler, IN_Target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The activity that holds a Xamarin.Forms application.
    /// </summary>
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        private Application _Application;

        /// <summary>
        /// Makes the app the current one and shows its main page.
        /// </summary>
        public void LoadApplication(Application IN_Application)
        {
            _Application = IN_Application;
            Application.Current = IN_Application;
            IN_Application.MainPage?.SendAppearing();
        }

        /// <summary>
        /// The page handles the back key first; when it doesn't, the activity is left.
        /// </summary>
        public override void OnBackPressed()
        {
            if (_Application?.MainPage == null || !_Application.MainPage.SendBackButtonPressed())
            {
                base.OnBackPressed();
            }
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
    }

    /// <summary>
    /// Draws a Label with a TextView.
    /// </summary>
    public class LabelRenderer
    {
        protected global::Android.Widget.TextView Control { get; } = new global::Android.Widget.TextView(global::Android.App.Application.Context);

        protected virtual void OnElementChanged(ElementChangedEventArgs<Label> IN_Args)
        {
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color IN_Color)
        {
            return new global::Android.Graphics.Color(((int)(IN_Color.A * 255) << 24) | ((int)(IN_Color.R * 255) << 16)
                | ((int)(IN_Color.G * 255) << 8) | (int)(IN_Color.B * 255));
        }
    }

    internal class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    /// <summary>
    /// Drives animations from a real timer on the UI thread.
    /// </summary>
    internal class TimerTicker : Ticker
    {
        private Timer _Timer;

        protected override void EnableTimer()
        {
            _Timer = new Timer(o => UiThread.Post(() => SendSignals()), null, 0, 16);
        }

        protected override void DisableTimer()
        {
            _Timer?.Dispose();
            _Timer = null;
        }
    }

    /// <summary>
    /// The platform as a phone without a screen: fixed font sizes, the UI thread, real timers;
    /// an opened link is written as "open: uri" and no browser is started.
    /// </summary>
    internal class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired
        {
            get
            {
                return !UiThread.IsCurrent;
            }
        }

        public OSAppTheme RequestedTheme
        {
            get
            {
                return OSAppTheme.Unspecified;
            }
        }

        public string RuntimePlatform
        {
            get
            {
                return Device.Android;
            }
        }

        public void BeginInvokeOnMainThread(Action IN_Action)
        {
            UiThread.Post(IN_Action);
        }

        public Ticker CreateTicker()
        {
            return new TimerTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public double GetNamedSize(NamedSize IN_Size, Type IN_TargetElementType, bool IN_UseOldSizes)
        {
            switch (IN_Size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                default:
                    return 14;
            }
        }

        public void OpenUriAction(Uri IN_Uri)
        {
            Console.WriteLine("open: " + IN_Uri);
        }

        public void StartTimer(TimeSpan IN_Interval, Func<bool> IN_Callback)
        {
            Timer tmpTimer = null;
            tmpTimer = new Timer(o => UiThread.Post(() =>
            {
                if (!IN_Callback())
                {
                    tmpTimer.Dispose();
                }
            }), null, IN_Interval, IN_Interval);
        }

        public SizeRequest GetNativeSize(VisualElement IN_View, double IN_WidthConstraint, double IN_HeightConstraint)
        {
            return new SizeRequest(Size.Zero);
        }

        public Color GetNamedColor(string IN_Name)
        {
            return Color.Default;
        }

        public string GetHash(string IN_Input)
        {
            throw new NotSupportedException();
        }

        public string GetMD5Hash(string IN_Input)
        {
            throw new NotSupportedException();
        }

        public Task<Stream> GetStreamAsync(Uri IN_Uri, CancellationToken IN_CancellationToken)
        {
            throw new NotSupportedException();
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException();
        }

        public void QuitApplication()
        {
            throw new NotSupportedException();
        }
    }
}

namespace ModernHttpClient
{
    /// <summary>
    /// Stand-in for ModernHttpClient's handler: hands on to .NET's own.
    /// </summary>
    public class NativeMessageHandler : System.Net.Http.HttpClientHandler
    {
    }
}
