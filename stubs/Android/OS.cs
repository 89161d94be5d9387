// Stand-in for Android.OS, Android.Provider, Android.Net and Java.Util on the stand-in phone:
// the phone's one UI thread, its own names, its Android ID and its locale.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Threading;
using Android.Content;

namespace Android.OS
{
    public class Bundle
    {
    }

    /// <summary>
    /// The stand-in phone's own names.
    /// </summary>
    public static class Build
    {
        public static string Manufacturer { get; } = "console";

        public static string Model { get; } = "Console Phone";
    }

    /// <summary>
    /// The phone's UI thread: one thread that runs, in order, every action posted to it. Awaits
    /// on it come back to it, as on Android's main looper; an exception that escapes an action
    /// is written as "crash: ..." and the thread goes on.
    /// </summary>
    public static class UiThread
    {
        private static readonly BlockingCollection<Action> _Queue = new BlockingCollection<Action>();
        private static readonly Lazy<Thread> _Thread = new Lazy<Thread>(_Start);

        public static bool IsCurrent
        {
            get
            {
                return Thread.CurrentThread == _Thread.Value;
            }
        }

        public static void Post(Action IN_Action)
        {
            _ = _Thread.Value;
            _Queue.Add(IN_Action);
        }

        /// <summary>
        /// Runs the action on the UI thread and waits for it; its exception is thrown here.
        /// </summary>
        public static void Invoke(Action IN_Action)
        {
            if (IsCurrent)
            {
                IN_Action();
                return;
            }
            ExceptionDispatchInfo tmpError = null;
            using (var tmpDone = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        IN_Action();
                    }
                    catch (Exception ex)
                    {
                        tmpError = ExceptionDispatchInfo.Capture(ex);
                    }
                    tmpDone.Set();
                });
                tmpDone.Wait();
            }
            tmpError?.Throw();
        }

        private static Thread _Start()
        {
            var tmpThread = new Thread(_Run) { IsBackground = true, Name = "UI" };
            tmpThread.Start();
            return tmpThread;
        }

        private static void _Run()
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            foreach (Action tmpAction in _Queue.GetConsumingEnumerable())
            {
                try
                {
                    tmpAction();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("crash: " + ex);
                }
            }
        }

        private class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback IN_Callback, object IN_State)
            {
                UiThread.Post(() => IN_Callback(IN_State));
            }

            public override void Send(SendOrPostCallback IN_Callback, object IN_State)
            {
                UiThread.Invoke(() => IN_Callback(IN_State));
            }
        }
    }
}

namespace Android.Provider
{
    public class Settings
    {
        public class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// The Android ID: 16 hex digits made at random on the phone's first start and kept
            /// in its data folder.
            /// </summary>
            public static string GetString(ContentResolver IN_Resolver, string IN_Name)
            {
                string tmpFile = Path.Combine(Context.DataFolder, IN_Name);
                if (!File.Exists(tmpFile))
                {
                    File.WriteAllText(tmpFile, Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant());
                }
                return File.ReadAllText(tmpFile);
            }
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string _Text;

        private Uri(string IN_Text)
        {
            _Text = IN_Text;
        }

        public static Uri Parse(string IN_Text)
        {
            return new Uri(IN_Text);
        }

        public override string ToString()
        {
            return _Text;
        }
    }
}

namespace Java.Util
{
    /// <summary>
    /// The phone's locale, taken from the process's culture: de-DE gives "de_DE".
    /// </summary>
    public class Locale
    {
        private readonly string _Name;

        private Locale(string IN_Name)
        {
            _Name = IN_Name;
        }

        public static Locale Default
        {
            get
            {
                return new Locale(CultureInfo.CurrentCulture.Name.Replace('-', '_'));
            }
        }

        public override string ToString()
        {
            return _Name;
        }
    }
}
