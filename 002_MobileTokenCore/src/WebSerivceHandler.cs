/*
 * Sends SOAP 1.1 requests over HttpClient to a fixed service path under a configurable base URL,
 * and returns the text of one result element from each response. Each public method first calls
 * _HandleExecutionStandard, which checks the provider and URL and resets the shared error flag. It
 * then builds an envelope with _GetXmlContent, posts it through _SendRequest with a SOAPAction
 * header, classifies the reply with _GetRequestResult and extracts the value with
 * _GetReturnValueFromXml. Failures are raised through the OnError event instead of being thrown,
 * and the built-in handler sets _ErrorOccured so the public method returns an empty string. An
 * HTTP 500 reply becomes a sentinel value that lets device registration fall back to an older
 * service method.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace MobileToken.Core
{
    /// <summary>
    /// One instance holds one base URL and reports every failure through OnError; public methods
    /// return an empty string whenever a call fails. _ErrorOccured is per-instance state that each
    /// public call resets, so calls that overlap on one instance share the flag.
    /// </summary>
    public class WebSerivceHandler : IDisposable
    {
        #region Constructors
        /// <summary>
        /// Constructor for Class WebSerivceHandler
        /// </summary>
        /// <param name="IN_Url">String with the URL to construct the UrlString</param>
        public WebSerivceHandler(string IN_Url)
        {
            // Subscribing the default handler first means every OnError raise sets _ErrorOccured.
            // It also gives the event a subscriber from construction on, so the direct
            // this.OnError(...) invocations below have a target.
            this.OnError += DefaultErrorFunction;
            // Stored as given; the first validated call appends the service path and writes the
            // result back.
            _Url = IN_Url;
        }
        #endregion
        #region Constants

        /// <summary>
        /// String constant for fixed webservice path
        /// </summary>
        private const string _BicubeWs = "ws/bicubews.asmx";

        /// <summary>
        /// String constant for deleting device registration
        /// </summary>
        private const string _DeleteDeviceRegistration = "de.beldeRen.biCube.Web.WS/DeleteDeviceRegistration";

        /// <summary>
        /// String constant for deleting device registration result
        /// </summary>
        private const string _DeleteDeviceRegistrationResult = "deletedeviceregistrationresult";

        /// <summary>
        /// String constant for push messages
        /// </summary>
        private const string _GetPushMessages = "de.beldeRen.biCube.Web.WS/GetPushMessages";

        /// <summary>
        /// String constant for push messages result
        /// </summary>
        private const string _GetPushMessagesResult = "getpushmessagesresult";

        /// <summary>
        /// STring constant for http
        /// </summary>
        private const string _Http = "http";

        /// <summary>
        /// String constant for https
        /// </summary>
        private const string _Https = "https";

        /// <summary>
        /// String constant for method not found
        /// </summary>
        private const string _MethodNotFound = "biCubeInternalErrorMethodNotFound";

        /// <summary>
        /// Placeholder for functionname in soap request
        /// </summary>
        private const string _PlaceHolderFunctioName = "%FUNCTIONNAME%";

        /// <summary>
        /// Placeholder for parameters in soap request
        /// </summary>
        private const string _PlaceHolderParameters = "%PARAMETERS%";

        /// <summary>
        /// String constant for legacy webservice method
        /// </summary>
        private const string _RegAndroid = "de.beldeRen.biCube.Web.WS/RegAndroid";

        /// <summary>
        /// STring constant for legacy webservice result
        /// </summary>
        private const string _RegAndroidResult = "regandroidresult";

        /// <summary>
        /// String constant for extended webservice method
        /// </summary>
        private const string _RegAndroid2 = "de.beldeRen.biCube.Web.WS/RegAndroid2";

        /// <summary>
        /// String constant for extended webservice result
        /// </summary>
        private const string _RegAndroid2Result = "regandroid2result";

        /// <summary>
        /// String constant for SOAP-Header
        /// </summary>
        private const string _SoapAction = "SOAPAction";

        /// <summary>
        /// String constant for token configuration
        /// </summary>
        private const string _TokenConfiguration = "de.beldeRen.biCube.Web.WS/GetMobileTokenConfiguration";

        /// <summary>
        /// String constant for tokenconfiguration result
        /// </summary>
        private const string _TokenConfigurationResult = "getmobiletokenconfigurationresult";
        #endregion
        #region Definitions

        /// <summary>
        /// Enum with possible RequestResults
        /// </summary>
        private enum RequestResult
        {
            /// <summary>
            /// Request is Running in Error
            /// </summary>
            Error,

            /// <summary>
            /// Request is completed but without success. (Webserveice Method not available)
            /// </summary>
            MethodNotFound,

            /// <summary>
            /// Request is completed with success.
            /// </summary>
            Succes
        }

        /// <summary>
        /// Every raise in this class builds WebserviceErrorArgs from an empty string, a context
        /// label such as "_SendRequest()" and an exception describing the failure.
        /// </summary>
        public delegate void WebserviceErrorHandler(object sender, WebserviceErrorArgs myArgs);
        #endregion
        #region Events
        /// <summary>
        /// Raised for validation, transport, HTTP-status and XML failures; external handlers run
        /// alongside DefaultErrorFunction.
        /// </summary>
        public event WebserviceErrorHandler OnError;
        #endregion
        #region Fields
        /// <summary>
        /// Read by Dispose(bool) to decide whether cleanup runs.
        /// </summary>
        private bool _Disposed;

        /// <summary>
        /// Set only by DefaultErrorFunction and cleared by _HandleExecutionStandard.
        /// _GetRequestResult reads it, so any failure reported since the current public call began
        /// turns that call's result into RequestResult.Error.
        /// </summary>
        private bool _ErrorOccured;
        /// <summary>
        /// After the first validated call this holds the full endpoint, because
        /// _HandleExecutionStandard stores the output of _GetFullUrl here.
        /// </summary>
        private string _Url;
        #endregion

        #region Methods
        /// <summary>
        /// The parameter string is embedded unchanged as the IN_cryptedParameters element of a
        /// DeleteDeviceRegistration call.
        /// </summary>
        private string _GetDeleteDeviceRegistrationXmlContent(string IN_ParameterString)
        {
            return _GetXmlContent(
                "DeleteDeviceRegistration", "<IN_cryptedParameters>" + IN_ParameterString + "</IN_cryptedParameters>");
        }

        private string _GetFullUrl(string IN_Url)
        {
            if (!string.IsNullOrWhiteSpace(IN_Url))
            {
                if (!IN_Url.EndsWith("/" + _BicubeWs))
                {
                    // Adds a separator only when one is missing, so a trailing slash is not
                    // doubled.
                    if (!IN_Url.EndsWith("/"))
                    {
                        IN_Url += "/";
                    }

                    IN_Url += _BicubeWs;
                }
            }

            return IN_Url;
        }

        /// <summary>
        /// Empty parameters make _GetXmlContent emit a self-closing operation element.
        /// </summary>
        private string _GetMobileTokenConfigurationContent()
        {
            return this._GetXmlContent("GetMobileTokenConfiguration", string.Empty);
        }

        private string _GetPushMessagesContent(string IN_AuthenticationToken,
                                               DateTime IN_LastRequestTime, int IN_LanguageId)
        {
            // The time uses the round-trip "o" format (ISO 8601 with fractional seconds and a kind
            // or offset marker). The language id is formatted with the invariant culture, so the
            // text does not depend on the device culture.
            return this._GetXmlContent(
                "GetPushMessages",
                "<IN_AuthenticationToken>" + IN_AuthenticationToken + "</IN_AuthenticationToken>"
                + "<IN_LastRequestTime>" + IN_LastRequestTime.ToString("o") + "</IN_LastRequestTime>"
                + "<IN_LanguageId>" + IN_LanguageId.ToString(CultureInfo.InvariantCulture) + "</IN_LanguageId>");
        }

        /// <summary>
        /// Legacy registration body carrying the plain device id; RegisterDevice sends it only
        /// after the RegAndroid2 request comes back as MethodNotFound.
        /// </summary>
        [Obsolete("Bitte RegAndroid2 nutzen. Aus Abwärtskompatibilität noch enthalten. Sobald JALSAZA auf 8.9.2 kann dass entfernt werden.")]
        private string _GetRegAndroidXmlContent(string IN_SecurityCode, string IN_DeviceId)
        {
            return this._GetXmlContent(
                "RegAndroid",
                "<CC_Key>" + IN_SecurityCode + "</CC_Key>" + "<OE_Key>" + IN_DeviceId + "</OE_Key>");
        }

        /// <summary>
        /// Extended registration body carrying the encrypted device id and the device info text,
        /// each inserted without escaping.
        /// </summary>
        private string _GetRegAndroid2XmlContent(string IN_SecurityCode, string IN_EncryptedDeviceId,
                                                 string IN_DeviceInfos)
        {
            return this._GetXmlContent(
                "RegAndroid2",
                "<CC_Key>" + IN_SecurityCode + "</CC_Key>" + "<OE_Key>" + IN_EncryptedDeviceId + "</OE_Key>"
                + "<IN_DeviceInfos>" + IN_DeviceInfos + "</IN_DeviceInfos>");
        }


        /// <summary>
        /// Order matters here. The error flag is checked first, so a call that raised OnError
        /// counts as Error even if its text equals the sentinel. The sentinel comparison is exact
        /// and case-sensitive. Anything else, including an empty body with no reported error,
        /// counts as success.
        /// </summary>
        private RequestResult _GetRequestResult(string IN_Response)
        {
            if (_ErrorOccured)
            {
                return RequestResult.Error;
            }

            if (IN_Response == _MethodNotFound)
            {
                return RequestResult.MethodNotFound;
            }

            return RequestResult.Succes;
        }

        /// <summary>
        /// Returns the text of the first element anywhere in the response whose local name matches
        /// IN_ResultName, ignoring case. For example, a GetMobileTokenConfigurationResult element
        /// in the service namespace matches "getmobiletokenconfigurationresult". Value joins all
        /// descendant text nodes. Blank input returns an empty string without raising OnError.
        /// </summary>
        private string _GetReturnValueFromXml(string IN_XMLString, string IN_ResultName)
        {
            string returnValue = string.Empty;

            if (!string.IsNullOrWhiteSpace(IN_XMLString))
            {
                try
                {
                    XDocument tmpDocument = null;

                    try
                    {
                        // On a parse failure the catch reports a FormatException and tmpDocument
                        // stays null, so the lookup below is skipped and the empty string is
                        // returned.
                        tmpDocument = XDocument.Parse(IN_XMLString);
                    }
                    catch
                    {
                        WebserviceErrorArgs tmpArgs = new WebserviceErrorArgs(string.Empty, "_GetReturnvalueFromXml()",
                                                                              new FormatException("Invalid Response"));
                        this.OnError(this, tmpArgs);
                    }

                    if (tmpDocument != null)
                    {
                        // Descendants walks in document order, so the earliest matching element
                        // wins and namespaces are ignored.
                        XElement tmpElement =
                            tmpDocument.Descendants().FirstOrDefault(
                                o => String.Compare(o.Name.LocalName, IN_ResultName, StringComparison.OrdinalIgnoreCase) == 0);

                        // A missing result element is reported, and the return value stays empty.
                        if (tmpElement == null)
                        {
                            WebserviceErrorArgs tmpArgs = new WebserviceErrorArgs(string.Empty,
                                                                                  "_GetReturnvalueFromXml()",
                                                                                  new NullReferenceException(
                                                                                      "No Resultentry found."));
                            this.OnError(this, tmpArgs);
                        }
                        else
                        {
                            returnValue = tmpElement.Value;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Any exception that escapes the steps above is reported here, and the empty
                    // return value is kept.
                    WebserviceErrorArgs tmpArgs = new WebserviceErrorArgs(string.Empty, "_GetReturnvalueFromXml()", Ex);
                    this.OnError(this, tmpArgs);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Wraps one call in a SOAP 1.1 envelope. Blank parameters give a self-closing element,
        /// e.g. &lt;GetMobileTokenConfiguration xmlns="de.beldeRen.biCube.Web.WS" /&gt;. Parameter
        /// text is inserted as given, so callers pass content that is already valid XML.
        /// </summary>
        private string _GetXmlContent(string IN_FunctionName, string IN_Parameters)
        {
            // The envelope is assembled first and the placeholders are replaced afterwards. The
            // function name replaces both placeholder occurrences (opening and closing tag), then
            // the parameter placeholder is replaced. For example, "RegAndroid" with
            // "<CC_Key>a</CC_Key>" gives <RegAndroid
            // xmlns="de.beldeRen.biCube.Web.WS"><CC_Key>a</CC_Key></RegAndroid> inside soap:Body.
            return   ("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                    + "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                    + "<soap:Body>"
                    + (string.IsNullOrWhiteSpace(IN_Parameters)
                           ? "<" + WebSerivceHandler._PlaceHolderFunctioName + " xmlns=\"de.beldeRen.biCube.Web.WS\" />"
                           :
                               "<" + WebSerivceHandler._PlaceHolderFunctioName + " xmlns=\"de.beldeRen.biCube.Web.WS\">"
                               + WebSerivceHandler._PlaceHolderParameters + "</"
                               + WebSerivceHandler._PlaceHolderFunctioName + ">")
                    + "</soap:Body>"
                    + "</soap:Envelope>").Replace(
                        WebSerivceHandler._PlaceHolderFunctioName,
                        IN_FunctionName).Replace(
                            _PlaceHolderParameters, IN_Parameters);
        }

        /// <summary>
        /// Every public method runs this first and sends nothing when it returns false; each
        /// failing check raises OnError, which sets the error flag again.
        /// </summary>
        private bool _HandleExecutionStandard(IHttpClientProvider IN_HttpClientProvider)
        {
            // Cleared here so that a failure from an earlier call does not mark this call as
            // failed.
            _ErrorOccured = false;

            if (IN_HttpClientProvider == null)
            {
                WebserviceErrorArgs tmpArgs =
                    new WebserviceErrorArgs(
                    string.Empty,
                    "Check HttpClientProvider",
                    new NullReferenceException("HttpClientProvider is not set."));
                this.OnError(this, tmpArgs);
                return false;
            }

            if (string.IsNullOrWhiteSpace(_Url))
            {
                WebserviceErrorArgs tmpArgs =
                    new WebserviceErrorArgs(
                    string.Empty, "Check URL", new NullReferenceException("URL is not set."));
                this.OnError(this, tmpArgs);
                return false;
            }

            // Writing the expanded URL back means later calls skip the append, since _GetFullUrl
            // leaves it unchanged.
            _Url = this._GetFullUrl(_Url);

            return true;
        }

        /// <summary>
        /// Returns the response body, the method-not-found sentinel for HTTP 500, or an empty
        /// string when both attempts fail or an exception is caught. It disposes the HttpClient it
        /// receives on every path, which is why each request asks the provider for a client through
        /// GetHttpClient.
        /// </summary>
        private async Task<string> _SendRequest(HttpClient IN_HttpClient,
                                                Dictionary<string, string> IN_SoapHeaders, string IN_XmlContent)
        {
            var result = string.Empty;

            try
            {
                // A malformed _Url throws here; the general catch below reports it, and the result
                // stays empty.
                var tmpUri = new Uri(_Url);
                // Removes headers left on this client by earlier use, so the accept and SOAPAction
                // headers added next are not duplicated.
                IN_HttpClient.DefaultRequestHeaders?.Clear();

                // Sets the base address, the 10-second timeout, the accept header and the SOAP
                // headers before posting.
                IN_HttpClient = _SetBasePropertiesOnHttpClient(tmpUri, IN_HttpClient, IN_SoapHeaders);

                using (var tmpContent = new StringContent(IN_XmlContent,
                    Encoding.UTF8,
                    "text/xml"))
                {
                    using (var tmpResponse = await IN_HttpClient.PostAsync(
                        tmpUri, tmpContent))
                    {

                        // Only a 2xx status yields the body directly.
                        if (tmpResponse.IsSuccessStatusCode)
                        {
                            result = await tmpResponse.Content.ReadAsStringAsync();
                        }
                        else if (tmpResponse.StatusCode == HttpStatusCode.InternalServerError)
                        {
                            // HTTP 500 becomes the sentinel, which _GetRequestResult maps to
                            // MethodNotFound; this is what triggers the RegAndroid fallback in
                            // RegisterDevice.
                            IN_HttpClient.CancelPendingRequests();
                            IN_HttpClient.DefaultRequestHeaders.Clear();
                            result = WebSerivceHandler._MethodNotFound;
                        }
                        else
                        {
                            // Any other failing status gets one more attempt. An http URL is
                            // rebuilt with https, an https URL is posted again unchanged, and the
                            // same content object is passed to the second PostAsync.
                            string tmpScheme = tmpUri.Scheme.ToLowerInvariant();
                            switch (tmpScheme)
                            {
                                case _Http:
                                    tmpUri = new Uri(_Url.Replace(WebSerivceHandler._Http, WebSerivceHandler._Https));
                                    break;
                                case _Https:
                                    break;
                            }

                            using (var tmpRetryResponse = await IN_HttpClient.PostAsync(
                                tmpUri, tmpContent))
                            {
                                if (tmpRetryResponse.IsSuccessStatusCode)
                                {
                                    result = await tmpRetryResponse.Content.ReadAsStringAsync();
                                }
                                else
                                {
                                    // When the second attempt fails, its status code travels in
                                    // CustomWebserviceException and the result stays empty.
                                    WebserviceErrorArgs tmpArgs = new WebserviceErrorArgs(
                                        string.Empty,
                                        "_SendRequest()",
                                        new CustomWebserviceException(
                                            "Error in establishing the connection: " +
                                            tmpRetryResponse.StatusCode.ToString(), tmpRetryResponse.StatusCode));
                                    this.OnError(this, tmpArgs);
                                }
                            }
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                // HttpClient throws TaskCanceledException when the Timeout set in
                // _SetBasePropertiesOnHttpClient elapses; it is reported as a WebException with
                // Timeout status.
                WebserviceErrorArgs tmpArgs = new WebserviceErrorArgs(
                    string.Empty,
                    "_SendRequest()",
                    new WebException("The request timed out.", WebExceptionStatus.Timeout));
                this.OnError(this, tmpArgs);
                IN_HttpClient.CancelPendingRequests();
            }
            catch (Exception ex)
            {
                WebserviceErrorArgs tmpArgs = new WebserviceErrorArgs(string.Empty, "_SendRequest()", ex);
                this.OnError(this, tmpArgs);
                IN_HttpClient.CancelPendingRequests();
            }

            // Runs after the try block and after either catch, so the client is disposed once the
            // request completes, fails or times out.
            IN_HttpClient.Dispose();
            return result;
        }

        private HttpClient _SetBasePropertiesOnHttpClient(
            Uri IN_Url,
            HttpClient IN_HttpClient,
            Dictionary<string, string> IN_SoapHeaders)
        {
            IN_HttpClient.BaseAddress = new Uri(IN_Url.Scheme + "://" + IN_Url.Host);
            // Ten seconds per PostAsync attempt, so a call with one retry can take up to about
            // twenty seconds.
            IN_HttpClient.Timeout = TimeSpan.FromMilliseconds(10000);
            IN_HttpClient.DefaultRequestHeaders.Add("accept", "text/xml");

            // A null or empty dictionary adds no SOAP headers.
            if (IN_SoapHeaders != null && IN_SoapHeaders.Count > 0)
            {
                foreach (var kvp in IN_SoapHeaders)
                {
                    IN_HttpClient.DefaultRequestHeaders.Add(kvp.Key, kvp.Value);
                }
            }

            return IN_HttpClient;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Sends GetMobileTokenConfiguration with an empty body and returns the text of its result
        /// element, or an empty string on any failure.
        /// </summary>
        public async Task<string> GetMobileTokenConfiguration(IHttpClientProvider IN_HttpClientProvider)
        {
            string returnValue = string.Empty;

            if (_HandleExecutionStandard(IN_HttpClientProvider))
            {
                Dictionary<string, string> tmpSoapHeaders = new Dictionary<string, string>();
                tmpSoapHeaders.Add(WebSerivceHandler._SoapAction, _TokenConfiguration);

                string tmpResponse = await this._SendRequest(IN_HttpClientProvider.GetHttpClient(), tmpSoapHeaders,
                                                             this._GetMobileTokenConfigurationContent());

                // Both Error and MethodNotFound yield an empty string.
                if (_GetRequestResult(tmpResponse) == RequestResult.Succes)
                {
                    returnValue = _GetReturnValueFromXml(tmpResponse, _TokenConfigurationResult);
                }
                else
                {
                    returnValue = string.Empty;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Sends the token, last request time and language id and returns the text of the push
        /// messages result element, or an empty string on failure.
        /// </summary>
        public async Task<string> GetPushMessages(IHttpClientProvider IN_HttpClientProvider,
                                                  string IN_AuthenticationToken, DateTime IN_LastRequestTime,
                                                  int IN_LanguageId)
        {
            string returnValue = string.Empty;

            if (_HandleExecutionStandard(IN_HttpClientProvider))
            {
                Dictionary<string, string> tmpSoapHeaders = new Dictionary<string, string>();
                tmpSoapHeaders.Add(WebSerivceHandler._SoapAction, _GetPushMessages);

                string tmpResponse = await this._SendRequest(IN_HttpClientProvider.GetHttpClient(), tmpSoapHeaders,
                                  this._GetPushMessagesContent(IN_AuthenticationToken, IN_LastRequestTime,
                                                                IN_LanguageId));

                if (_GetRequestResult(tmpResponse) == RequestResult.Succes)
                {
                    returnValue = _GetReturnValueFromXml(tmpResponse, _GetPushMessagesResult);
                }
                else
                {
                    returnValue = string.Empty;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Tries RegAndroid2 with the encrypted device id first. IN_DeviceId is used only by the
        /// legacy RegAndroid fallback.
        /// </summary>
        public async Task<string> RegisterDevice(IHttpClientProvider IN_HttpClientProvider,
                                                 string IN_SecurityCode, string IN_DeviceId,
                                                 string IN_CryptedDeviceId, string IN_DeviceInfos)
        {
            string returnValue = string.Empty;

            if (_HandleExecutionStandard(IN_HttpClientProvider))
            {
                // Checked after _HandleExecutionStandard, so a missing provider or URL is reported
                // first and this check never runs in that case.
                if (string.IsNullOrWhiteSpace(IN_SecurityCode))
                {
                    WebserviceErrorArgs tmpArgs = new WebserviceErrorArgs(
                        string.Empty,
                        "Check Security Code",
                        new NullReferenceException("Securitycode is not set."));
                    this.OnError(this, tmpArgs);
                    return returnValue;
                }

                Dictionary<string, string> tmpSoapHeaders = new Dictionary<string, string>();
                tmpSoapHeaders.Add(WebSerivceHandler._SoapAction, _RegAndroid2);

                string tmpResponse =
                    await _SendRequest(IN_HttpClientProvider.GetHttpClient(),
                                        tmpSoapHeaders,
                                        _GetRegAndroid2XmlContent(
                                        IN_SecurityCode,
                                            IN_CryptedDeviceId,
                                        IN_DeviceInfos));

                // Success reads the RegAndroid2 result element. MethodNotFound (HTTP 500) retries
                // with the legacy method. Error returns an empty string.
                switch (_GetRequestResult(tmpResponse))
                {
                    case RequestResult.MethodNotFound:
                        // A new dictionary holds the legacy SOAPAction, so only one action header
                        // is sent.
                        tmpSoapHeaders = new Dictionary<string, string>();
                        tmpSoapHeaders.Add(WebSerivceHandler._SoapAction, _RegAndroid);

                        tmpResponse =
                            await
                                _SendRequest(IN_HttpClientProvider.GetHttpClient(),
                                               tmpSoapHeaders,
                                                    _GetRegAndroidXmlContent(IN_SecurityCode,
                                                                            IN_DeviceId));

                        if (_GetRequestResult(tmpResponse) == RequestResult.Succes)
                        {
                            // The legacy reply is read from its own result element name.
                            returnValue = _GetReturnValueFromXml(tmpResponse, _RegAndroidResult);
                        }
                        else
                        {
                            returnValue = string.Empty;
                        }
                        break;
                    case RequestResult.Succes:
                        returnValue = _GetReturnValueFromXml(tmpResponse, _RegAndroid2Result);
                        break;
                    // Reached for RequestResult.Error, meaning a failure was already reported
                    // through OnError.
                    default:
                        returnValue = string.Empty;
                        break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Sends the parameter string in a DeleteDeviceRegistration call and returns the text of
        /// its result element, or an empty string on failure.
        /// </summary>
        public async Task<string> RemoveDevice(IHttpClientProvider IN_HttpClientProvider, string IN_ParameterString)
        {
            string returnValue = string.Empty;

            if (this._HandleExecutionStandard(IN_HttpClientProvider))
            {
                Dictionary<string, string> tmpSoapHeaders = new Dictionary<string, string>();
                tmpSoapHeaders.Add(WebSerivceHandler._SoapAction, _DeleteDeviceRegistration);

                string tmpResponse = await _SendRequest(IN_HttpClientProvider.GetHttpClient(),
                                                        tmpSoapHeaders,
                                                        _GetDeleteDeviceRegistrationXmlContent(IN_ParameterString));

                if (this._GetRequestResult(tmpResponse) == RequestResult.Succes)
                {
                    returnValue = _GetReturnValueFromXml(tmpResponse, _DeleteDeviceRegistrationResult);
                }
                else
                {
                    returnValue = string.Empty;
                }
            }

            return returnValue;
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// The built-in handler whose flag _GetRequestResult reads. An override that does not call
        /// this base method leaves _ErrorOccured unset, and failed calls would then be classified
        /// by their response text alone.
        /// </summary>
        protected virtual void DefaultErrorFunction(object sender, WebserviceErrorArgs IN_Args)
        {
            _ErrorOccured = true;
        }

        /// <summary>
        /// The finalizer runs the same cleanup through Dispose(false).
        /// </summary>
        ~WebSerivceHandler()
        {
            Dispose(false);
        }


        /// <summary>
        /// Method to release all the resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running the cleanup a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method to release all the resources
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The body runs the same cleanup whether disposing is true or false.
            if (!_Disposed)
            {
                _Url = null;
                this.OnError -= DefaultErrorFunction;
                // After this line OnError has no subscribers, including external ones.
                this.OnError = null;
            }
        }
        #endregion
    }
}
