using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Android.OS;
using ConsolePhone;
using MobileToken.Application.Data;
using Xunit;

namespace MobileToken.Tests.App
{
    /// <summary>
    /// The app started on the stand-in phone for one test, as a new process would start it: its
    /// own data folder, the phone's language, no app link left from before; the console is
    /// captured, and answers to dialogs come from IN_Answers.
    /// </summary>
    internal sealed class TestPhone : IDisposable
    {
        private readonly TextWriter _OldOut = Console.Out;
        private readonly TextReader _OldIn = Console.In;
        private readonly StringWriter _Output = new StringWriter();

        public TestPhone(Dictionary<string, string> IN_Stored = null, string IN_AppLink = null, string IN_Culture = "en-US",
                         string IN_DataFolder = null, string IN_Answers = "")
        {
            DataFolder = IN_DataFolder ?? Directory.CreateTempSubdirectory("phone").FullName;
            Environment.SetEnvironmentVariable("PHONE_DATA", DataFolder);
            if (IN_Stored != null)
            {
                File.WriteAllText(Path.Combine(DataFolder, "MTValueDictionary.json"), JsonSerializer.Serialize(IN_Stored));
            }
            Console.SetOut(TextWriter.Synchronized(_Output));
            Console.SetIn(new StringReader(IN_Answers));
            UiThread.Invoke(() =>
            {
                CultureInfo.CurrentCulture = new CultureInfo(IN_Culture);
                ApplinkValues.Invalidate();
            });
            Phone.Start(IN_AppLink);
        }

        /// <summary>
        /// The stored values of an accepted privacy policy.
        /// </summary>
        public static Dictionary<string, string> Accepted(params string[] IN_KeysAndValues)
        {
            var tmpStored = new Dictionary<string, string> { { "PRIVACYPOLICYACCEPTED", "true" } };
            for (int i = 0; i < IN_KeysAndValues.Length; i += 2)
            {
                tmpStored[IN_KeysAndValues[i]] = IN_KeysAndValues[i + 1];
            }
            return tmpStored;
        }

        public string DataFolder { get; }

        public Phone Phone { get; } = new Phone { Settle = TimeSpan.Zero };

        public MobileToken.Application.App App
        {
            get
            {
                return Phone.App;
            }
        }

        public string Output
        {
            get
            {
                return _Output.ToString();
            }
        }

        public string Stored(string IN_Key)
        {
            return Ui(() => App.DataStorage.GetValueFromKey(IN_Key));
        }

        public T Ui<T>(Func<T> IN_Function)
        {
            T tmpResult = default(T);
            UiThread.Invoke(() => tmpResult = IN_Function());
            return tmpResult;
        }

        public void Ui(Action IN_Action)
        {
            UiThread.Invoke(IN_Action);
        }

        /// <summary>
        /// Waits until the condition, checked on the UI thread, holds; fails after 15 s.
        /// </summary>
        public void WaitFor(Func<bool> IN_Condition, string IN_What)
        {
            var tmpWatch = Stopwatch.StartNew();
            while (!Ui(IN_Condition))
            {
                Assert.True(tmpWatch.Elapsed < TimeSpan.FromSeconds(15), "Waited in vain for " + IN_What + ". Output:\n" + Output);
                Thread.Sleep(50);
            }
        }

        public void WaitForOutput(string IN_Line)
        {
            WaitFor(() => Output.Contains(IN_Line), IN_Line);
        }

        public void WaitForPage(TargetPage IN_Page)
        {
            WaitFor(() => App.RootPage.CurrentPage == IN_Page, IN_Page.ToString());
        }

        /// <summary>
        /// Stops the token timer of this app and gives the console back.
        /// </summary>
        public void Dispose()
        {
            Ui(() => App.RootPage.PageController.StopLogic());
            Console.SetOut(_OldOut);
            Console.SetIn(_OldIn);
        }
    }
}
