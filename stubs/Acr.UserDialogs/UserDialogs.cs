// Stand-in for the Acr.UserDialogs package, which is not served here: the phone's dialogs on the
// console. Only what the app calls is here.
using System;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    /// <summary>
    /// An alert with one button.
    /// </summary>
    public class AlertConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
    }

    /// <summary>
    /// A question with an OK and a Cancel button.
    /// </summary>
    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
    }

    /// <summary>
    /// The dialogs of the phone, in Instance once Init has run.
    /// </summary>
    public class UserDialogs
    {
        public static UserDialogs Instance { get; private set; }

        /// <summary>
        /// Called by the activity at its start.
        /// </summary>
        public static void Init(object IN_Activity)
        {
            Instance = new UserDialogs();
        }

        /// <summary>
        /// Writes title and message; the alert needs no answer.
        /// </summary>
        public void Alert(AlertConfig IN_Config)
        {
            Console.WriteLine("dialog: " + IN_Config.Title + ": " + IN_Config.Message + " [" + IN_Config.OkText + "]");
        }

        /// <summary>
        /// Writes the question and takes the next input line as the answer: the OK text or "ok"
        /// confirms, anything else cancels.
        /// </summary>
        public Task<bool> ConfirmAsync(ConfirmConfig IN_Config)
        {
            Console.WriteLine("confirm: " + IN_Config.Title + ": " + IN_Config.Message + " [" + IN_Config.OkText + " / " + IN_Config.CancelText + "]");
            string tmpAnswer = (Console.ReadLine() ?? string.Empty).Trim();
            return Task.FromResult(string.Equals(tmpAnswer, IN_Config.OkText, StringComparison.OrdinalIgnoreCase)
                || string.Equals(tmpAnswer, "ok", StringComparison.OrdinalIgnoreCase));
        }

        public void ShowLoading()
        {
            Console.WriteLine("loading...");
        }

        public void HideLoading()
        {
        }
    }
}
