/*
 * Builds the registration page content in one of two modes and exposes the created controls
 * through properties with private setters. With IN_OnlyDeregistration false, the page stacks the
 * registration inputs, a reset-mode switch and a hidden deregistration section that the switch
 * shows and hides. With true, only the deregistration section is built, already visible, plus a
 * withdrawal button. Each GetRegisterPageContent call builds fresh controls and replaces the
 * earlier references.
 */
using System;
using System.Collections.Generic;
using MobileToken.Language;
using Xamarin.Forms;
namespace MobileToken.Application.UI.DefaultPages
{
    public class RegisterPageProvider : IRegisterPageProvider
    {
        #region Properties

        /// <summary>
        /// Section views are kept as fields so the switch handler can reach the deregistration
        /// section after the layout is built.
        /// </summary>
        private View _AlwaysShownPartialView = null;
        private View _RegisterPartialView = null;
        private View _ResetModePartialView = null;

        /// <summary>
        /// The withdrawal button is assigned only in deregistration-only mode, and the registration
        /// controls only in the other mode. On a fresh provider, the controls for the mode not
        /// built stay null.
        /// </summary>
        public Button AcceptPrivacyPolicyWithDrawalButton { get; private set; }
        public Entry Logon { get; private set; }
        public Entry Password { get; private set; }
        public ActivityIndicator RegistrationRunningIndicator { get; private set; }
        public Button RegistrationStartButton { get; private set; }
        public Button RemoveRegisteredDeviceButton { get; private set; }
        public Entry RemoveUrl { get; private set; }
        public Entry SecurityCodeInput { get; private set; }
        public Entry ServerAdressInput { get; private set; }

        #endregion

        #region Methods

        private View _InitAlwaysShownPartialView()
        {
            #region Switch um diese zu löschen

            // The switch starts off, which matches the deregistration section that _InitLayout
            // creates hidden in this mode. The handler flips visibility on every toggle rather
            // than reading the new value, so the two stay in step only from that shared starting
            // state.
            return Elements.GetSwitchWithText(LocalizedResources.ResetModeName, false, _resetModeSwitch_Toggled);

            #endregion
        }

        private View _InitLayout(bool IN_OnlyDeregistration)
        {
            // Built first because both modes need it. Its visibility equals the mode flag, so it
            // starts visible only in deregistration-only mode and otherwise waits for the switch.
            this._ResetModePartialView = this._InitResetModePartialView(IN_OnlyDeregistration);
            this._ResetModePartialView.IsVisible = IN_OnlyDeregistration;
            var viewsToRegisterSide = new List<View>();
            if (!IN_OnlyDeregistration)
            {

                #region Registry / Activation Part

                this._RegisterPartialView = this._InitRegisterPartialView();

                #endregion


                #region Always shown Part

                this._AlwaysShownPartialView = this._InitAlwaysShownPartialView();

                #endregion

                // Added top to bottom: registration inputs, then the switch, with the
                // deregistration section appended below both.
                viewsToRegisterSide.Add(this._RegisterPartialView);
                viewsToRegisterSide.Add(this._AlwaysShownPartialView);

            }

            #region Remove registration part

            viewsToRegisterSide.Add(this._ResetModePartialView);

            #endregion

            var generalStackPanelRegisterSite = Elements.GetGeneralStackLayout(viewsToRegisterSide, 20, StackOrientation.Vertical, new Thickness(20));
            var registerScrollView = Elements.GetGeneralScrollView(generalStackPanelRegisterSite);
            var generalFrame = Elements.GetGeneralFrame(registerScrollView);

            return generalFrame;
        }

        private View _InitRegisterPartialView()
        {
            this.RegistrationStartButton = Elements.GetGeneralButton(LocalizedResources.StartRegisterCaption);
            this.SecurityCodeInput = Elements.GetGeneralEntry(LocalizedResources.SecurityCodeCaption);
            this.ServerAdressInput = Elements.GetGeneralEntry(LocalizedResources.ServerAddressCaption);
            this.RegistrationRunningIndicator = new ActivityIndicator() { IsRunning = false };
            this.RegistrationRunningIndicator.IsVisible = false;


            var registerStackLayout = Elements.GetGeneralStackLayout(new List<View>() {
                ServerAdressInput,SecurityCodeInput, RegistrationStartButton, RegistrationRunningIndicator });

            return registerStackLayout;
        }

        private View _InitResetModePartialView(bool IN_OnlyDeregistration)
        {
            RemoveUrl = Elements.GetGeneralEntry(LocalizedResources.ServerAddressPlaceholder);
            Logon = Elements.GetGeneralEntry(LocalizedResources.UserNameCaption);
            Password = Elements.GetGeneralEntry(LocalizedResources.PasswordCaption, true);
            RemoveRegisteredDeviceButton = Elements.GetGeneralButton(LocalizedResources.RemoveRegistration);

            var resetModeDescription = LocalizedResources.ResetModeDescription;
            if (IN_OnlyDeregistration)
            {
                // In deregistration-only mode the description is two localized parts separated by
                // a blank line, instead of the single reset-mode text.
                resetModeDescription = LocalizedResources.ResetTextPart1 + Environment.NewLine + Environment.NewLine + LocalizedResources.ResetTextPart2;
            }

            var deregisterViews = new List<View>() { Elements.GetGeneralLabel(resetModeDescription, null, 0.7), RemoveUrl, Logon, Password, RemoveRegisteredDeviceButton };

            if (IN_OnlyDeregistration)
            {
                // This button is appended after the remove-registration button.
                AcceptPrivacyPolicyWithDrawalButton = Elements.GetGeneralButton(LocalizedResources.WithdrawButtonText);
                deregisterViews.Add(AcceptPrivacyPolicyWithDrawalButton);
            }

            var deregisterStackLayout = Elements.GetGeneralStackLayout(deregisterViews);

            return deregisterStackLayout;
        }

        private void _resetModeSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            this._ResetModePartialView.IsVisible = !this._ResetModePartialView.IsVisible;
        }

        public View GetRegisterPageContent(bool IN_OnlyDeregistration)
        {
            return _InitLayout(IN_OnlyDeregistration);
        }

        #endregion
    }
}
