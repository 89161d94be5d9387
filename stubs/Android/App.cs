// Stand-in for Android.App and Android.Content.PM on the stand-in phone: only the members that
// the Android head calls, plus the phone's own start of an activity.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// A screen of the app. The phone creates it, gives it its Intent and calls OnCreate.
    /// </summary>
    public class Activity : Context
    {
        public Intent Intent { get; set; } = new Intent(Intent.ActionMain);

        public Window Window { get; } = new Window();

        /// <summary>
        /// True once the activity has been left.
        /// </summary>
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle IN_SavedInstanceState)
        {
        }

        /// <summary>
        /// The back key: by default it leaves the activity.
        /// </summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
        }

        /// <summary>
        /// The phone's start of the activity.
        /// </summary>
        public void PerformCreate(Bundle IN_SavedInstanceState)
        {
            OnCreate(IN_SavedInstanceState);
        }
    }

    /// <summary>
    /// The app's process.
    /// </summary>
    public class Application : Context
    {
        /// <summary>
        /// The application context.
        /// </summary>
        public static Context Context { get; } = new Application();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] IN_Actions)
        {
        }

        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum ScreenOrientation
    {
        FullSensor = 10
    }
}
