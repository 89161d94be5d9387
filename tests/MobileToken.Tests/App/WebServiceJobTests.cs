/*
 * Runs the app against a local Server that listens on a free loopback port and answers from
 * data.json, so registration, removal and push requests reach a real HTTP endpoint. Most tests
 * start the server and then a TestPhone, and drive the register page through _Register and
 * _Remove. The web calls finish after the click returns, so the tests wait for the toast or dialog
 * lines the app writes to the captured output. The push test bypasses the UI and calls
 * WebSerivceHandler directly with a token from the app's own generator.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using MobileToken.Application.Droid;
using MobileToken.Core;
using MobileToken.Core.Model;
using WebService;
using Xunit;

namespace MobileToken.Tests.App
{
    /// <summary>
    /// Registering, removing the registration, the token configuration, the app link and the push
    /// messages, through the app on the stand-in phone against the web service stand-in.
    /// </summary>
    public class WebServiceJobTests
    {
        #region Helpers

        private static int _FreePort()
        {
            // Binding to port 0 lets the system pick an unused port, which is read and then
            // released when the listener is disposed. Nothing listens there afterwards, which the
            // connection error tests rely on.
            using (var tmpListener = new TcpListener(IPAddress.Loopback, 0))
            {
                tmpListener.Start();
                return ((IPEndPoint)tmpListener.LocalEndpoint).Port;
            }
        }

        private static Server _StartServer(bool IN_Old = false)
        {
            // IN_Old starts the server in its older mode, the one the RegAndroid test registers
            // against.
            var tmpServer = new Server(_FreePort(), Path.Combine(AppContext.BaseDirectory, "data.json"), IN_Old);
            tmpServer.Start();
            return tmpServer;
        }

        /// <summary>
        /// Fills the register page once it has its values and taps Register.
        /// </summary>
        private static void _Register(TestPhone IN_Phone, string IN_Address, string IN_SecurityCode)
        {
            var tmpProvider = IN_Phone.App.PageProvider.RegisterPageProvider;
            IN_Phone.Phone.Execute("menu 2");
            // Waits until the page has put its own value in the address input before the test
            // writes the address and code.
            IN_Phone.WaitFor(() => tmpProvider.ServerAdressInput.Text != null, "the register page's values");
            IN_Phone.Ui(() =>
            {
                tmpProvider.ServerAdressInput.Text = IN_Address;
                tmpProvider.SecurityCodeInput.Text = IN_SecurityCode;
                tmpProvider.RegistrationStartButton.SendClicked();
            });
        }

        private static void _Remove(TestPhone IN_Phone, string IN_Logon, string IN_Password, string IN_Answer)
        {
            var tmpProvider = IN_Phone.App.PageProvider.RegisterPageProvider;
            // Split gives one piece more than the answer's occurrences; with none it gives 1,
            // after the first answer 2. Waiting for a higher count lets the same answer be awaited
            // several times in a row.
            int tmpCount = IN_Phone.Output.Split(IN_Answer).Length;
            IN_Phone.Ui(() =>
            {
                tmpProvider.Logon.Text = IN_Logon;
                tmpProvider.Password.Text = IN_Password;
                tmpProvider.RemoveRegisteredDeviceButton.SendClicked();
            });
            IN_Phone.WaitFor(() => IN_Phone.Output.Split(IN_Answer).Length > tmpCount, IN_Answer);
        }

        #endregion

        [Fact]
        public void Register_WithAGoodCode_StoresTheAddressAndTheServedTokenConfiguration()
        {
            using (Server tmpServer = _StartServer())
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                _Register(tmpPhone, tmpServer.Address, "4711-0815");

                tmpPhone.WaitForOutput("toast: The device has been registered.");
                // The served charset is stored after the toast appears, so it is polled. Together
                // with the stored length of 6, it makes the token page show six digits.
                tmpPhone.WaitFor(() => tmpPhone.App.DataStorage.GetValueFromKey("MTCHARSET") == "0123456789", "the served charset");
                Assert.Equal(tmpServer.Address, tmpPhone.Stored("WEBSERVICEADRESS"));
                Assert.Equal("6", tmpPhone.Stored("MTLENGTH"));
                tmpPhone.Phone.Execute("menu 1");
                tmpPhone.WaitFor(() => System.Text.RegularExpressions.Regex.IsMatch(
                    tmpPhone.App.PageProvider.TokenPageProvider.TokenLabel.Text ?? string.Empty, "^[0-9]{6}$"), "a 6-digit token");
            }
        }

        [Fact]
        public void Register_WithAWrongCode_ShowsTheRefusal()
        {
            using (Server tmpServer = _StartServer())
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                _Register(tmpPhone, tmpServer.Address, "0000-0000");

                tmpPhone.WaitForOutput("dialog: Error: The registration was refused.");
                // A refused registration leaves the stored web service address empty.
                Assert.Equal(string.Empty, tmpPhone.Stored("WEBSERVICEADRESS"));
            }
        }

        [Fact]
        public void Register_AgainstAnOlderServer_GoesThroughRegAndroid()
        {
            using (Server tmpServer = _StartServer(IN_Old: true))
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                _Register(tmpPhone, tmpServer.Address, "9999-0001");

                tmpPhone.WaitForOutput("toast: The device has been registered.");
                Assert.Equal(tmpServer.Address, tmpPhone.Stored("WEBSERVICEADRESS"));
            }
        }

        [Fact]
        public void Register_WithoutAServer_ShowsTheConnectionError()
        {
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                // A free port with nothing listening gives a refused connection. The register
                // button must be enabled again afterwards, and no success toast may appear.
                _Register(tmpPhone, "http://127.0.0.1:" + _FreePort(), "4711-0815");

                tmpPhone.WaitForOutput("dialog: Error: Connection refused");
                tmpPhone.WaitFor(() => tmpPhone.App.PageProvider.RegisterPageProvider.RegistrationStartButton.IsEnabled, "the button enabled again");
                Assert.DoesNotContain("toast:", tmpPhone.Output);
            }
        }

        /// <summary>
        /// Expected answers in order: the first removal succeeds and the second finds the device no
        /// longer registered. Two wrong passwords are refused, and the third locks the account for
        /// 300 s. After that, even the right password gets the lock answer, checked only by its
        /// prefix so any remaining time passes.
        /// </summary>
        [Fact]
        public void RemoveRegistration_AnswersEveryOutcomeAndLocksAfterThreeWrongPasswords()
        {
            using (Server tmpServer = _StartServer())
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                _Register(tmpPhone, tmpServer.Address, "4711-0815");
                tmpPhone.WaitForOutput("toast: The device has been registered.");
                // Removal goes to RemoveUrl, which the registration fills, so the test waits until
                // it equals the server address.
                tmpPhone.WaitFor(() => tmpPhone.App.PageProvider.RegisterPageProvider.RemoveUrl.Text == tmpServer.Address, "the remove address");

                _Remove(tmpPhone, "alice", "alice-secret", "toast: The registration has been removed.");
                _Remove(tmpPhone, "alice", "alice-secret", "toast: This device is not registered to this user.");
                _Remove(tmpPhone, "alice", "wrong", "dialog: Error: The user name or the password is wrong.");
                _Remove(tmpPhone, "alice", "wrong", "dialog: Error: The user name or the password is wrong.");
                _Remove(tmpPhone, "alice", "wrong", "dialog: Error: AccountLocked: 300s");
                _Remove(tmpPhone, "alice", "alice-secret", "dialog: Error: AccountLocked: ");
            }
        }

        [Theory]
        [InlineData("", "secret", "dialog: Error: Please enter your user name.")]
        [InlineData("alice", " ", "dialog: Error: Please enter your password.")]
        public void RemoveRegistration_RefusesAnEmptyLogonOrPasswordBeforeAnyRequest(string IN_Logon, string IN_Password, string IN_Dialog)
        {
            // The stored address points at a port with nothing listening, so any request would add
            // a connection error dialog. Exactly one dialog line proves the empty check, which
            // also treats a blank password as empty, stops before a request is made.
            using (var tmpPhone = new TestPhone(TestPhone.Accepted("WEBSERVICEADRESS", "http://127.0.0.1:" + _FreePort())))
            {
                tmpPhone.Phone.Execute("menu 2");

                _Remove(tmpPhone, IN_Logon, IN_Password, IN_Dialog);

                Assert.Single(tmpPhone.Output.Split('\n'), o => o.StartsWith("dialog:"));
                // The remove button must stay enabled after the refusal.
                Assert.True(tmpPhone.Ui(() => tmpPhone.App.PageProvider.RegisterPageProvider.RemoveRegisteredDeviceButton.IsEnabled));
            }
        }

        [Fact]
        public void AppLink_OpensTheRegisterPageWithTheServerAddressAndSecurityCode()
        {
            using (Server tmpServer = _StartServer())
            using (var tmpPhone = new TestPhone(TestPhone.Accepted(), IN_AppLink: tmpServer.GetAppLinks().First()))
            {
                var tmpProvider = tmpPhone.App.PageProvider.RegisterPageProvider;

                tmpPhone.WaitForPage(TargetPage.RegisterPage);
                tmpPhone.WaitFor(() => tmpProvider.ServerAdressInput.Text == tmpServer.Address && tmpProvider.SecurityCodeInput.Text == "4711-0815",
                    "the link's address and code");
            }
        }

        [Fact]
        public async Task GetPushMessages_GivesTheMessagesOnlyForTheCurrentTokenOfARegisteredDevice()
        {
            using (Server tmpServer = _StartServer())
            using (var tmpPhone = new TestPhone(TestPhone.Accepted()))
            {
                _Register(tmpPhone, tmpServer.Address, "4711-0815");
                tmpPhone.WaitForOutput("toast: The device has been registered.");
                // Generates a token with the six-digit charset the server configured, so the
                // server can take it as the device's current token.
                string tmpToken = tmpPhone.App.Token.Generate("0123456789", 6);
                var tmpSince = new DateTime(2026, 12, 5, 0, 0, 0, DateTimeKind.Utc);

                using (var tmpWebService = new WebSerivceHandler(tmpServer.Address))
                {
                    // The same language id 1031 is sent and must come back in the answer, with one
                    // message for the current token.
                    PushInfos tmpInfos = PushInfos.GetPushInfosFromJson(await tmpWebService.GetPushMessages(new HttpClientProvider(), tmpToken, tmpSince, 1031));
                    // A token that cannot be the current one: 111111 if the current token is
                    // 000000, otherwise 000000. The server answers it with an empty string.
                    string tmpNothing = await tmpWebService.GetPushMessages(new HttpClientProvider(), tmpToken == "000000" ? "111111" : "000000", tmpSince, 1031);

                    Assert.Equal(1031, tmpInfos.LanguageId);
                    Assert.Equal(new[] { "M-1" }, tmpInfos.MessageItems.Select(o => o.Identifier));
                    Assert.Equal(string.Empty, tmpNothing);
                }
            }
        }
    }
}
