/*
 * Drives the app end to end through TestPhone. Each test starts a fresh app, sends menu and back
 * commands or sets controls, then checks three things: the shown page, the values read back
 * through Stored, and the lines the app writes to the captured console output. Every read or write
 * of a control goes through Ui so it runs on the UI thread. Results the app produces later, such
 * as a new token or a page change, are polled with WaitFor, WaitForPage or _WaitForToken instead
 * of being asserted at once. Tests that need the main pages start from Accepted, so the privacy
 * policy gate is already passed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MenuItem = MobileToken.Application.UI.DefaultPages.MenuItem;
using WebService;
using Xamarin.Forms;
using Xunit;

namespace MobileToken.Tests.App
{
    /// <summary>
    /// The app's jobs on the stand-in phone, started through MainActivity.OnCreate and used through
    /// its own pages, buttons and switches.
    /// </summary>
    public class AppJobTests
    {
        #region Helpers

        /// <summary>
        /// Returns the text a label shows: its joined span texts when FormattedText is set,
        /// otherwise its plain Text. The help, legal notice and privacy pages are read through
        /// FormattedText, so their content would be missed by Text alone.
        /// </summary>
        private static string _Text(Label IN_Label)
        {
            return IN_Label.FormattedText != null ? string.Concat(IN_Label.FormattedText.Spans.Select(o => o.Text)) : IN_Label.Text;
        }

        private static void _WaitForToken(TestPhone IN_Phone, string IN_Pattern = "^[0-9A-F]{8}$")
        {
            // The token label has no text before the first token arrives, so null is replaced by
            // an empty string for Regex.IsMatch. The default pattern accepts eight upper-case hex
            // digits, the form the charset test also expects when it falls back to defaults.
            IN_Phone.WaitFor(() => Regex.IsMatch(IN_Phone.App.PageProvider.TokenPageProvider.TokenLabel.Text ?? string.Empty, IN_Pattern), "a token like " + IN_Pattern);
        }

        #endregion

        /// <summary>
        /// The first start has nothing stored, so the app stays on the privacy policy page. The
        /// second start reuses the same data folder, checking that the stored device id is kept
        /// even though the phone now reports another one.
        /// </summary>
        [Fact]
        public void Start_ShowsThePrivacyPolicyAndStoresTheDeviceIdOnce()
        {
            string tmpFolder;
            string tmpDeviceId;
            using (var tmpPhone = new TestPhone())
            {
                tmpFolder = tmpPhone.DataFolder;
                // The id the phone reports is read from the android_id file in the data folder, so
                // the app's stored DEVICEID can be compared with it.
                tmpDeviceId = File.ReadAllText(Path.Combine(tmpFolder, "android_id"));

                Assert.Equal(TargetPage.PrivacyPolicyPage, tmpPhone.Ui(() => tmpPhone.App.RootPage.CurrentPage));
                Assert.Equal(tmpDeviceId, tmpPhone.Stored("DEVICEID"));
                // The window background is compared with a fixed ARGB value. unchecked lets the
                // constant, which is above int.MaxValue, convert to its negative int form.
                Assert.Equal(unchecked((int)0xFF1D3B6D), tmpPhone.Phone.Activity.Window.DecorView.BackgroundColor.Argb);
                // The menu titles in order. The other tests open pages by 1-based position in this
                // list: menu 2 is Register, menu 3 Help, menu 5 Settings and menu 6 Privacy
                // policy.
                Assert.Equal(new[] { "Token", "Register", "Help", "Legal notice", "Settings", "Privacy policy" },
                    tmpPhone.Ui(() => ((IEnumerable<MenuItem>)tmpPhone.App.RootPage.MenuPage.Menu.ItemsSource).Select(o => o.Title).ToList()));
            }
            // Overwriting android_id after the first run makes the phone report a different id.
            // The second run can then only pass if the app keeps the DEVICEID it stored instead of
            // reading the id again.
            File.WriteAllText(Path.Combine(tmpFolder, "android_id"), "0000000000000000");
            // Passing the old folder keeps the first run's stored values, and no acceptance is
            // stored, so the privacy policy is still the start page.
            using (var tmpPhone = new TestPhone(IN_DataFolder: tmpFolder))
            {
                Assert.Equal(tmpDeviceId, tmpPhone.Ui(() => tmpPhone.App.Token.DeviceId));
                Assert.Equal(TargetPage.PrivacyPolicyPage, tmpPhone.Ui(() => tmpPhone.App.RootPage.CurrentPage));
            }
        }

        [Theory]
        [InlineData("en-US", "Register")]
        [InlineData("de-DE", "Registrieren")]
        [InlineData("es-ES", "Registrar")]
        [InlineData("fr-FR", "Register")]
        public void Start_TakesTheLanguageFromThePhonesLocale(string IN_Culture, string IN_RegisterCaption)
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted(), IN_Culture: IN_Culture))
            {
                // ElementAt(1) is the second menu entry, the Register item. The fr-FR row expects
                // the English caption, so a locale without its own caption shows English.
                Assert.Equal(IN_RegisterCaption, tmpPhone.Ui(() => ((IEnumerable<MenuItem>)tmpPhone.App.RootPage.MenuPage.Menu.ItemsSource).ElementAt(1).Title));
            }
        }

        /// <summary>
        /// Opening Settings before acceptance is refused with a dialog, and the app stays on the
        /// privacy page. Toggling the switch there both stores the acceptance and goes on to the
        /// page that was asked for.
        /// </summary>
        [Fact]
        public void AcceptingThePrivacyPolicy_GoesOnToTheWantedPage()
        {
            using (var tmpPhone = new TestPhone())
            {
                tmpPhone.Phone.Execute("menu 5");

                Assert.Contains("dialog: Attention: Please read and accept the privacy policy", tmpPhone.Output);
                Assert.Equal(TargetPage.PrivacyPolicyPage, tmpPhone.Ui(() => tmpPhone.App.RootPage.CurrentPage));

                // Single fails the test unless exactly one switch is in view, so the acceptance
                // switch must be the only one on the page.
                tmpPhone.Ui(() => tmpPhone.Phone.Views().OfType<Switch>().Single().IsToggled = true);

                tmpPhone.WaitForPage(TargetPage.SettingsPage);
                Assert.Equal("true", tmpPhone.Stored("PRIVACYPOLICYACCEPTED"));
            }
        }

        [Fact]
        public void TokenPage_CountsDownAndRenewsTheTokenAtTheEnd()
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                var tmpProvider = tmpPhone.App.PageProvider.TokenPageProvider;
                _WaitForToken(tmpPhone);
                // Waits until the countdown has visibly moved: TimeLeft is below 59, the label
                // shows the current TimeLeft, and the progress bar has dropped below full.
                tmpPhone.WaitFor(() => tmpProvider.TimeLeft < 59 && tmpProvider.TimeLeftLabel.Text == tmpProvider.TimeLeft.ToString()
                    && tmpProvider.TokenValidProgressbar.Progress < 1, "the countdown");

                tmpPhone.Ui(() =>
                {
                    // Setting TimeLeft to half a second makes the countdown end almost at once.
                    // Marking the label old means the next wait only passes once a fresh token has
                    // been written.
                    tmpProvider.TimeLeft = 0.5;
                    tmpProvider.TokenLabel.Text = "old";
                });

                _WaitForToken(tmpPhone);
                // After the renewal the countdown has started over, so at least 58 seconds are
                // left.
                Assert.True(tmpPhone.Ui(() => tmpProvider.TimeLeft) >= 58);
            }
        }

        [Fact]
        public void TappingTheToken_RenewsIt()
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                var tmpLabel = tmpPhone.App.PageProvider.TokenPageProvider.TokenLabel;
                _WaitForToken(tmpPhone);
                tmpPhone.Ui(() => tmpLabel.Text = "old");

                // SendTapped fires the label's only tap recognizer as a finger would, and the wait
                // then needs a new token in place of the old text.
                tmpPhone.Ui(() => tmpLabel.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(tmpLabel));

                _WaitForToken(tmpPhone);
            }
        }

        /// <summary>
        /// Rows: length 6 with a digit charset gives six digits. Length 41 lies outside 1 to 40 and
        /// the charset is empty, so both fall back, giving eight hex digits. The unreadable length
        /// x keeps the XY charset but uses the default length of eight.
        /// </summary>
        [Theory]
        [InlineData("6", "0123456789", "^[0-9]{6}$")]
        [InlineData("41", "", "^[0-9A-F]{8}$")]
        [InlineData("x", "XY", "^[XY]{8}$")]
        public void TokenPage_TakesTheStoredCharsetAndALengthFrom1To40(string IN_Length, string IN_Charset, string IN_Pattern)
        {
            // Accepted takes keys and values in pairs, so MTLENGTH and MTCHARSET are stored beside
            // the acceptance before the app starts.
            using (var tmpPhone = new TestPhone(TestPhone.Accepted("MTLENGTH", IN_Length, "MTCHARSET", IN_Charset)))
            {
                _WaitForToken(tmpPhone, IN_Pattern);
            }
        }

        [Fact]
        public void CopyToken_PutsTheTokenOnTheClipboard()
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                _WaitForToken(tmpPhone);
                // The token is read before the click so it can be found in the clipboard line the
                // copy writes to the output.
                string tmpToken = tmpPhone.Ui(() => tmpPhone.App.PageProvider.TokenPageProvider.TokenLabel.Text);

                tmpPhone.Ui(() => tmpPhone.App.PageProvider.TokenPageProvider.CopyTokenButton.SendClicked());

                Assert.Contains("clipboard: " + tmpToken, tmpPhone.Output);
                Assert.Contains("toast: The token has been copied to the clipboard.", tmpPhone.Output);
            }
        }

        [Fact]
        public void OpenWebPortal_WithoutAnAddress_GoesToTheSettings()
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                // With neither a portal nor a web service address stored, the button leads to
                // Settings, and no open line may appear in the output.
                tmpPhone.Ui(() => tmpPhone.App.PageProvider.TokenPageProvider.OpenWebPortalButton.SendClicked());

                tmpPhone.WaitForPage(TargetPage.SettingsPage);
                Assert.DoesNotContain("open:", tmpPhone.Output);
            }
        }

        [Theory]
        [InlineData("webportaladress", "https://portal.example.com/web", "https://portal.example.com/web")]
        [InlineData("WEBSERVICEADRESS", "http://ws.example.com/ws/bicubews.asmx", "http://ws.example.com/")]
        public void OpenWebPortal_OpensThePortalWithTheCryptedTokenAndLogon(string IN_Key, string IN_Address, string IN_Opened)
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted(IN_Key, IN_Address, "username", "alice")))
            {
                tmpPhone.Ui(() => tmpPhone.App.PageProvider.TokenPageProvider.OpenWebPortalButton.SendClicked());

                // The opened link is split into the address before ?mtParams= and the lower-case
                // hex parameter string after it.
                Match tmpOpened = Regex.Match(tmpPhone.Output, "open: (.*)\\?mtParams=([0-9a-f]+)");
                Assert.Equal(IN_Opened, tmpOpened.Groups[1].Value);
                // Crypto.ReadParameters decrypts the parameter string. It must hold a current
                // eight-hex-digit token as appToken and the stored user name as logon.
                Dictionary<string, string> tmpParameters = Crypto.ReadParameters(tmpOpened.Groups[2].Value);
                Assert.Matches("^[0-9A-F]{8}$", tmpParameters["appToken"]);
                Assert.Equal("alice", tmpParameters["logon"]);
            }
        }

        [Fact]
        public void Settings_ShowAndSaveUserNameAndPortalAddress()
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted("username", "bob", "webportaladress", "https://old.example.com")))
            {
                var tmpProvider = tmpPhone.App.PageProvider.SettingsPageProvider;
                tmpPhone.Phone.Execute("menu 5");
                // Settings opens with the stored user name and portal address already in its
                // inputs.
                Assert.Equal(("bob", "https://old.example.com"), tmpPhone.Ui(() => (tmpProvider.UserNameInput.Text, tmpProvider.WebPortalAddressInput.Text)));

                // The edits and the click run in one UI call, so the save sees both new texts.
                tmpPhone.Ui(() =>
                {
                    tmpProvider.UserNameInput.Text = "alice";
                    tmpProvider.WebPortalAddressInput.Text = "https://new.example.com/web";
                    tmpProvider.SaveSettingsButton.SendClicked();
                });

                Assert.Equal(("alice", "https://new.example.com/web"), (tmpPhone.Stored("username"), tmpPhone.Stored("webportaladress")));
                Assert.Contains("toast: The settings have been saved.", tmpPhone.Output);
            }
        }

        [Fact]
        public void Settings_RefuseAnInvalidAddressButKeepTheUserName()
        {
            // An address that is not a URI is refused with an error dialog showing an example. The
            // user name typed with it is still saved, no toast appears, and the old address stays
            // stored.
            using (var tmpPhone = new TestPhone(TestPhone.Accepted("webportaladress", "https://old.example.com")))
            {
                var tmpProvider = tmpPhone.App.PageProvider.SettingsPageProvider;
                tmpPhone.Phone.Execute("menu 5");

                tmpPhone.Ui(() =>
                {
                    tmpProvider.UserNameInput.Text = "alice";
                    tmpProvider.WebPortalAddressInput.Text = "no address";
                    tmpProvider.SaveSettingsButton.SendClicked();
                });

                Assert.Contains("dialog: Error: Invalid URI", tmpPhone.Output);
                Assert.Contains("Example: https://server.example.com [OK]", tmpPhone.Output);
                Assert.DoesNotContain("toast:", tmpPhone.Output);
                Assert.Equal(("alice", "https://old.example.com"), (tmpPhone.Stored("username"), tmpPhone.Stored("webportaladress")));
            }
        }

        [Theory]
        [InlineData("ok", "")]
        [InlineData("cancel", "alice")]
        public void WithdrawingConsent_ClearsAllStoredDataOnlyWhenConfirmed(string IN_Answer, string IN_UserNameAfter)
        {
            // IN_Answers feeds one line to the confirm dialog. With ok, the stored user name reads
            // back empty and the navigation stack is empty. With cancel, both are kept. The app
            // ends on the privacy policy page either way.
            using (var tmpPhone = new TestPhone(TestPhone.Accepted("username", "alice"), IN_Answers: IN_Answer + "\n"))
            {
                tmpPhone.Phone.Execute("menu 6");
                // Switching the consent off on the privacy page leads to the deregister page,
                // whose withdrawal button asks for confirmation.
                tmpPhone.Ui(() => tmpPhone.Phone.Views().OfType<Switch>().Single().IsToggled = false);
                tmpPhone.WaitForPage(TargetPage.DeregisterPage);

                tmpPhone.Ui(() => tmpPhone.App.PageProvider.RegisterPageProvider.AcceptPrivacyPolicyWithDrawalButton.SendClicked());

                Assert.Contains("confirm: Please confirm: Do you really want to withdraw your consent", tmpPhone.Output);
                tmpPhone.WaitForPage(TargetPage.PrivacyPolicyPage);
                Assert.Equal(IN_UserNameAfter, tmpPhone.Stored("username"));
                Assert.Equal(IN_UserNameAfter != string.Empty, tmpPhone.Ui(() => tmpPhone.App.RootPage.PageController.NavigationStack.Any()));
            }
        }

        /// <summary>
        /// The es-ES row expects the English privacy heading, while its help and legal notice texts
        /// are Spanish.
        /// </summary>
        [Theory]
        [InlineData("en-US", "How to operate and use your bi-Cube Mobile Token App", "Legal notice", "Privacy policy: ")]
        [InlineData("de-DE", "bi-Cube Mobile Token App Inbetriebnahme und Nutzung", "Impressum", "Datenschutzerklärung zu App")]
        [InlineData("es-ES", "La forma de operar y utilizar su bi-Cube Mobile Token App", "Aviso legal", "Privacy policy: ")]
        public void HelpLegalNoticeAndPrivacyPages_ShowTheirTextsInTheUiLanguage(string IN_Culture, string IN_Help, string IN_LegalNotice, string IN_Privacy)
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted(), IN_Culture: IN_Culture))
            {
                var tmpProviders = tmpPhone.App.PageProvider;
                tmpPhone.Phone.Execute("menu 3");
                // Each page fills its label later, so the wait holds until FormattedText is set
                // before _Text reads it.
                tmpPhone.WaitFor(() => tmpProviders.HelpPageProvider.ViewLabel.FormattedText != null, "the help text");
                Assert.StartsWith(IN_Help, tmpPhone.Ui(() => _Text(tmpProviders.HelpPageProvider.ViewLabel)));

                tmpPhone.Phone.Execute("menu 4");
                tmpPhone.WaitFor(() => tmpProviders.ImprintPageProvider.ViewLabel.FormattedText != null, "the legal notice");
                Assert.StartsWith(IN_LegalNotice, tmpPhone.Ui(() => _Text(tmpProviders.ImprintPageProvider.ViewLabel)));
                // The legal notice must name the same company in every language.
                Assert.Contains("Contoso Solutions GmbH", tmpPhone.Ui(() => _Text(tmpProviders.ImprintPageProvider.ViewLabel)));

                tmpPhone.Phone.Execute("menu 6");
                tmpPhone.WaitFor(() => tmpProviders.PrivacyPolicyProvider.ViewLabel.FormattedText != null, "the privacy policy");
                Assert.StartsWith(IN_Privacy, tmpPhone.Ui(() => _Text(tmpProviders.PrivacyPolicyProvider.ViewLabel)));
            }
        }

        [Fact]
        public void BackKey_ClosesTheMenuThenGoesBackAlongTheStackThenLeavesTheApp()
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                // The token page's layout is taken from the navigation page before leaving it.
                // With the menu open, it is expected to hold two images.
                var tmpTokenLayout = tmpPhone.Ui(() => (RelativeLayout)((ContentPage)((NavigationPage)tmpPhone.App.RootPage.Detail).CurrentPage).Content);
                tmpPhone.Phone.Execute("menu 3");
                tmpPhone.Phone.Execute("menu 5");
                // The stack is now Token, Help, Settings, and the plain menu command opens the
                // menu over it.
                tmpPhone.Phone.Execute("menu");
                Assert.Equal(2, tmpPhone.Ui(() => tmpTokenLayout.Children.OfType<Image>().Count()));

                // The first back only closes the menu and stays on Settings; the next two pop
                // Settings and then Help.
                Assert.True(tmpPhone.Phone.Execute("back"));
                Assert.Equal((TargetPage.SettingsPage, false), tmpPhone.Ui(() => (tmpPhone.App.RootPage.CurrentPage, tmpPhone.App.RootPage.IsPresented)));
                Assert.True(tmpPhone.Phone.Execute("back"));
                Assert.Equal(TargetPage.HelpPage, tmpPhone.Ui(() => tmpPhone.App.RootPage.CurrentPage));
                Assert.True(tmpPhone.Phone.Execute("back"));
                Assert.Equal(TargetPage.TokenPage, tmpPhone.Ui(() => tmpPhone.App.RootPage.CurrentPage));

                // On the token page with nothing left to pop, back is not handled, so Execute
                // returns false and the activity finishes.
                Assert.False(tmpPhone.Phone.Execute("back"));
                Assert.True(tmpPhone.Phone.Activity.IsFinishing);
            }
        }
    }
}
