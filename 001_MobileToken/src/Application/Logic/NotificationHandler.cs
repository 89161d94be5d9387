/*
 * Static front end for user messages: confirm and alert dialogs and the loading indicator go
 * through Acr.UserDialogs, while colored toasts go through a platform IToastMessage taken from the
 * Xamarin.Forms DependencyService. Texts come from the localized resources and toast colors come
 * from Settings.GUIColor. Hideloading dismisses the indicator that ShowLoading puts up.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using MobileToken.Application.Data.Settings;
using MobileToken.Application.UI.Interfaces;
using Xamarin.Forms;

namespace MobileToken.Application.Logic
{
    public static class NotificationHandler
    {
        /// <summary>
        /// Shared by the two toast methods. A color argument left null keeps whatever default
        /// ToastConfig carries. When the DependencyService yields no IToastMessage, the
        /// null-conditional call shows no toast and raises no exception.
        /// </summary>
        private static void _ShowCustomToast(string IN_Message, Color? IN_BackGroundColor = null, Color? IN_TextColor = null)
        {
            var singleParam = new UI.Model.ToastConfig(IN_Message);
            if (IN_BackGroundColor != null)
            {
                singleParam.BackGroundColor = (Color)IN_BackGroundColor;
            }
            if (IN_TextColor != null)
            {
                singleParam.TextColor = (Color)IN_TextColor;
            }

            DependencyService.Get<IToastMessage>()?.Show(singleParam);
        }

        public static Task<bool> ShowConfirm(string IN_Message)
        {
            // Starts as an already completed false. With no UserDialogs instance, awaiting callers
            // therefore read the request as not confirmed instead of getting null. Otherwise the
            // result is true only when the OK button is chosen.
            var _result = Task.FromResult(false);

            if (Acr.UserDialogs.UserDialogs.Instance != null)
            {
                var confirmConfig = new ConfirmConfig()
                {
                    CancelText = Language.LocalizedResources.CancelButtonText,
                    Message = IN_Message,
                    OkText = Language.LocalizedResources.ConfirmButtonText,
                    Title = Language.LocalizedResources.ValidationTitle
                };

                _result = Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(confirmConfig);
            }

            return _result;
        }

        public static void ShowDialog(string IN_Title, string IN_Message, string IN_CancelText = null)
        {
            if (UserDialogs.Instance != null)
            {
                var config = new AlertConfig();
                config.Message = IN_Message;
                config.Title = IN_Title;
                // The alert's single button is labelled by IN_CancelText. A null, empty or
                // whitespace value falls back to the localized OK text, so ShowDialog("T", "M")
                // shows an OK button.
                if (string.IsNullOrWhiteSpace(IN_CancelText))
                {
                    IN_CancelText = Language.LocalizedResources.OkButtonText;
                }
                config.OkText = IN_CancelText;

                UserDialogs.Instance.Alert(config);
            }
        }

        public static void ShowErrorDialog(string IN_Message)
        {
            ShowDialog(Language.LocalizedResources.ErrorCaption, IN_Message);
        }

        public static void ShowInfoToast(string IN_Message)
        {
            _ShowCustomToast(IN_Message, Settings.GUIColor.InfoToastBackGroundColor, Settings.GUIColor.InfoToastTextColor);
        }

        public static void ShowSuccesToast(string IN_Message)
        {
            _ShowCustomToast(IN_Message, Settings.GUIColor.SuccesToastBackGroundColor, Settings.GUIColor.SuccesToastTextColor);
        }

        public static void ShowLoading()
        {
            Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
        }

        public static void Hideloading()
        {
            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
        }
    }
}
