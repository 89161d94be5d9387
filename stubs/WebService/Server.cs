// Stand-in for the web service (ws/bicubews.asmx): a SOAP 1.1 server on 127.0.0.1 that does the
// service's work from its data file. Registrations and failed logons are kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Xml.Linq;
using MobileToken.Core.Model;

namespace WebService
{
    public class Server : IDisposable
    {
        #region Definitions

        public class Account
        {
            public string Logon { get; set; }
            public string Password { get; set; }
            public List<string> SecurityCodes { get; set; } = new List<string>();
            public List<Message> Messages { get; set; } = new List<Message>();
        }

        public class Message
        {
            public PushInfoItem.InfoType Type { get; set; }
            public string Subject { get; set; }
            public string Description { get; set; }
            public string Identifier { get; set; }
            public DateTime Time { get; set; }
        }

        public class Data
        {
            public Dictionary<string, string> TokenConfiguration { get; set; } = new Dictionary<string, string>();
            public List<Account> Accounts { get; set; } = new List<Account>();
        }

        private class Registration
        {
            public Account Account;
            public Dictionary<string, string> DeviceInfos;
        }

        #endregion

        #region Constants

        private const string _Namespace = "de.beldeRen.biCube.Web.WS";

        /// <summary>
        /// How long the third failed logon in a row locks an account.
        /// </summary>
        private const int _LockSeconds = 300;

        #endregion

        #region Fields

        private readonly Data _Data;
        private readonly bool _Old;
        private readonly HttpListener _Listener = new HttpListener();
        private readonly HashSet<string> _UsedCodes = new HashSet<string>();
        private readonly Dictionary<string, Registration> _Registrations = new Dictionary<string, Registration>();
        private readonly Dictionary<Account, int> _Failures = new Dictionary<Account, int>();
        private readonly Dictionary<Account, DateTime> _LockedUntil = new Dictionary<Account, DateTime>();

        #endregion

        #region Constructors

        /// <summary>
        /// A server on 127.0.0.1:IN_Port with the data of IN_DataFile; IN_Old makes it an older one
        /// that doesn't know RegAndroid2.
        /// </summary>
        public Server(int IN_Port, string IN_DataFile, bool IN_Old = false)
        {
            var tmpOptions = new JsonSerializerOptions { Converters = { new JsonStringEnumConverter() } };
            _Data = JsonSerializer.Deserialize<Data>(File.ReadAllText(IN_DataFile), tmpOptions);
            _Old = IN_Old;
            Address = "http://127.0.0.1:" + IN_Port;
            _Listener.Prefixes.Add(Address + "/");
        }

        #endregion

        #region Properties

        public string Address { get; }

        #endregion

        #region Public Methods

        public void Start()
        {
            _Listener.Start();
            Task.Run(_Listen);
        }

        public void Dispose()
        {
            _Listener.Close();
        }

        /// <summary>
        /// For each unused security code, the app link that carries this server's address and
        /// the code.
        /// </summary>
        public IEnumerable<string> GetAppLinks()
        {
            lock (_Data)
            {
                return _Data.Accounts.SelectMany(o => o.SecurityCodes).Where(o => !_UsedCodes.Contains(o))
                    .Select(o => Crypto.GetAppLink(Address, o)).ToList();
            }
        }

        #endregion

        #region Methods

        private async Task _Listen()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext tmpContext;
                try
                {
                    tmpContext = await _Listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => _Answer(tmpContext));
            }
        }

        /// <summary>
        /// Tells the call by its SOAPAction and answers it in a SOAP envelope; an unknown call,
        /// or one the server doesn't know, gets HTTP 500 as an ASMX service answers.
        /// </summary>
        private void _Answer(HttpListenerContext IN_Context)
        {
            string tmpCall = (IN_Context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            tmpCall = tmpCall.StartsWith(_Namespace + "/") ? tmpCall.Substring(_Namespace.Length + 1) : string.Empty;
            string tmpResult = null;
            if (IN_Context.Request.HttpMethod == "POST" && IN_Context.Request.Url.AbsolutePath == "/ws/bicubews.asmx")
            {
                XDocument tmpRequest;
                using (var tmpReader = new StreamReader(IN_Context.Request.InputStream))
                {
                    tmpRequest = XDocument.Parse(tmpReader.ReadToEnd());
                }
                Func<string, string> tmpParameter = IN_Name => tmpRequest.Descendants().FirstOrDefault(o => o.Name.LocalName == IN_Name)?.Value ?? string.Empty;
                lock (_Data)
                {
                    tmpResult = _Call(tmpCall, tmpParameter);
                }
            }
            IN_Context.Response.StatusCode = tmpResult == null ? 500 : 200;
            IN_Context.Response.ContentType = "text/xml; charset=utf-8";
            XNamespace tmpSoap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace tmpWs = _Namespace;
            // The fault carries only a faultstring. An ASMX service also sends the faultcode that
            // SOAP 1.1 requires.
            var tmpBody = tmpResult == null
                ? new XElement(tmpSoap + "Fault", new XElement("faultstring", "Unknown call: " + tmpCall))
                : new XElement(tmpWs + (tmpCall + "Response"), new XElement(tmpWs + (tmpCall + "Result"), tmpResult));
            byte[] tmpBytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + new XElement(tmpSoap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", tmpSoap), new XElement(tmpSoap + "Body", tmpBody))
                    .ToString(SaveOptions.DisableFormatting));
            IN_Context.Response.OutputStream.Write(tmpBytes, 0, tmpBytes.Length);
            IN_Context.Response.Close();
        }

        private string _Call(string IN_Call, Func<string, string> IN_Parameter)
        {
            switch (IN_Call)
            {
                case "RegAndroid2" when !_Old:
                    return _Register(IN_Parameter("CC_Key"), Crypto.ReadParameters(IN_Parameter("OE_Key"))?.GetValueOrDefault("mdid"),
                        Crypto.ReadParameters(IN_Parameter("IN_DeviceInfos")));
                case "RegAndroid":
                    return _Register(IN_Parameter("CC_Key"), IN_Parameter("OE_Key"), null);
                case "DeleteDeviceRegistration":
                    return _DeleteDeviceRegistration(Crypto.ReadParameters(IN_Parameter("IN_cryptedParameters")));
                case "GetMobileTokenConfiguration":
                    return Crypto.WriteParameters(_Data.TokenConfiguration);
                case "GetPushMessages":
                    return _GetPushMessages(IN_Parameter("IN_AuthenticationToken"), DateTime.Parse(IN_Parameter("IN_LastRequestTime"), CultureInfo.InvariantCulture,
                        DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal),
                        int.Parse(IN_Parameter("IN_LanguageId")));
                default:
                    return null;
            }
        }

        /// <summary>
        /// A security code that one account holds and that has not been used assigns the device to
        /// that account.
        /// </summary>
        private string _Register(string IN_SecurityCode, string IN_DeviceId, Dictionary<string, string> IN_DeviceInfos)
        {
            Account tmpAccount = _Data.Accounts.SingleOrDefault(o => o.SecurityCodes.Contains(IN_SecurityCode));
            if (tmpAccount == null || _UsedCodes.Contains(IN_SecurityCode) || string.IsNullOrWhiteSpace(IN_DeviceId))
            {
                return "REG_not_allowed";
            }
            _UsedCodes.Add(IN_SecurityCode);
            _Registrations[IN_DeviceId] = new Registration { Account = tmpAccount, DeviceInfos = IN_DeviceInfos };
            Console.WriteLine("registered: " + IN_DeviceId + " for " + tmpAccount.Logon
                + (IN_DeviceInfos == null ? string.Empty : " (" + string.Join(", ", IN_DeviceInfos.Select(o => o.Key + "=" + o.Value)) + ")"));
            return "REG_OK";
        }

        /// <summary>
        /// An unknown logon or a wrong password is an AuthenticationError, and the third in a row
        /// locks the account; a device not assigned to the account is DeviceNotAssigned.
        /// </summary>
        private string _DeleteDeviceRegistration(Dictionary<string, string> IN_Parameters)
        {
            if (IN_Parameters == null)
            {
                return "Error";
            }
            Account tmpAccount = _Data.Accounts.FirstOrDefault(o => o.Logon == IN_Parameters.GetValueOrDefault("logon"));
            if (tmpAccount == null)
            {
                return "AuthenticationError";
            }
            if (_LockedUntil.TryGetValue(tmpAccount, out DateTime tmpUntil) && tmpUntil > DateTime.UtcNow)
            {
                return "AccountLocked;" + (int)Math.Ceiling((tmpUntil - DateTime.UtcNow).TotalSeconds);
            }
            if (tmpAccount.Password != IN_Parameters.GetValueOrDefault("password"))
            {
                _Failures[tmpAccount] = _Failures.GetValueOrDefault(tmpAccount) + 1;
                if (_Failures[tmpAccount] < 3)
                {
                    return "AuthenticationError";
                }
                _Failures[tmpAccount] = 0;
                _LockedUntil[tmpAccount] = DateTime.UtcNow.AddSeconds(_LockSeconds);
                return "AccountLocked;" + _LockSeconds;
            }
            _Failures[tmpAccount] = 0;
            string tmpDeviceId = IN_Parameters.GetValueOrDefault("mdid") ?? string.Empty;
            if (!_Registrations.TryGetValue(tmpDeviceId, out Registration tmpRegistration) || tmpRegistration.Account != tmpAccount)
            {
                return "DeviceNotAssigned";
            }
            _Registrations.Remove(tmpDeviceId);
            Console.WriteLine("removed: " + tmpDeviceId);
            return "Success";
        }

        /// <summary>
        /// The token must be that of a registered device for the current or the previous
        /// 10-second window; then the messages of its account newer than IN_LastRequestTime.
        /// </summary>
        private string _GetPushMessages(string IN_Token, DateTime IN_LastRequestTime, int IN_LanguageId)
        {
            string tmpCharset = _Data.TokenConfiguration.GetValueOrDefault("MTCHARSET");
            int tmpLength = int.Parse(_Data.TokenConfiguration.GetValueOrDefault("MTLENGTH") ?? "8");
            Registration tmpRegistration = _Registrations.Where(o => Crypto.IsToken(IN_Token, o.Key, tmpCharset, tmpLength))
                .Select(o => o.Value).FirstOrDefault();
            if (tmpRegistration == null)
            {
                return string.Empty;
            }
            return new PushInfos(tmpRegistration.Account.Messages.Where(o => o.Time > IN_LastRequestTime)
                .Select(o => new PushInfoItem(o.Type, o.Subject, o.Description, o.Identifier)).ToList(), IN_LanguageId, DateTime.UtcNow).ToJson();
        }

        #endregion
    }
}
