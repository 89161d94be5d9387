/*
 * Drives WebSerivceHandler's SOAP calls against a fake IHttpClientProvider. Its message handler
 * records each request's address, SOAPAction header and body, then returns a scripted answer. Each
 * test builds an answer function and a handler whose OnError messages go into a list. It then
 * calls one web method and checks the returned string, the recorded requests and the errors.
 * Together the tests pin the request format, the fallback from RegAndroid2 to RegAndroid on HTTP
 * 500, and the retry from http to https. They also pin that each failure gives an empty string
 * with one OnError message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MobileToken.Core;
using Xunit;

namespace MobileToken.Tests.Core
{
    /// <summary>
    /// The client's calls and the failures it reports through OnError, against answers that the
    /// test's own IHttpClientProvider gives.
    /// </summary>
    public class WebSerivceHandlerTests
    {
        #region Helpers

        /// <summary>
        /// Hands out a new client for each request, as the handler disposes it; records every
        /// request (address, SOAPAction, body) and answers through IN_Answer.
        /// </summary>
        private class AnsweringProvider : IHttpClientProvider
        {
            /// <summary>
            /// Chooses the reply for each request. Tests read the SOAPAction header or the scheme
            /// here to answer each call differently, or throw to simulate a failure.
            /// </summary>
            private readonly Func<HttpRequestMessage, HttpResponseMessage> _Answer;

            /// <summary>
            /// Filled in call order, so index 1 is the second request, such as the RegAndroid
            /// fallback or the https retry.
            /// </summary>
            public List<(Uri Uri, string Action, string Body)> Requests { get; } = new List<(Uri, string, string)>();

            public AnsweringProvider(Func<HttpRequestMessage, HttpResponseMessage> IN_Answer)
            {
                _Answer = IN_Answer;
            }

            /// <summary>
            /// Every client wraps a handler bound to this provider, so all requests land in the one
            /// Requests list whatever client the handler used.
            /// </summary>
            public HttpClient GetHttpClient()
            {
                return new HttpClient(new AnsweringHandler(this));
            }

            private class AnsweringHandler : HttpMessageHandler
            {
                private readonly AnsweringProvider _Provider;

                public AnsweringHandler(AnsweringProvider IN_Provider)
                {
                    _Provider = IN_Provider;
                }

                protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage IN_Request, CancellationToken IN_Token)
                {
                    // Single throws if the header was sent more than once, and a missing header is
                    // recorded as null.
                    string tmpAction = IN_Request.Headers.TryGetValues("SOAPAction", out var tmpValues) ? tmpValues.Single() : null;
                    // The body is read before the answer is built, so the record holds the exact
                    // XML the handler sent.
                    _Provider.Requests.Add((IN_Request.RequestUri, tmpAction, await IN_Request.Content.ReadAsStringAsync()));
                    return _Provider._Answer(IN_Request);
                }
            }
        }

        /// <summary>
        /// Wraps IN_Result in a SOAP 1.1 envelope as the element named after the call plus
        /// "Result", inside the call plus "Response", which is where the handler looks. For
        /// example, _Soap("RegAndroid2", "REG_OK") answers with REG_OK inside RegAndroid2Result.
        /// </summary>
        private static HttpResponseMessage _Soap(string IN_Call, string IN_Result)
        {
            return _Reply("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + IN_Call + "Response xmlns=\"de.beldeRen.biCube.Web.WS\"><" + IN_Call + "Result>" + IN_Result + "</" + IN_Call + "Result></"
                + IN_Call + "Response></soap:Body></soap:Envelope>");
        }

        /// <summary>
        /// The status defaults to 200. Passing another status sends the handler down its HTTP error
        /// path.
        /// </summary>
        private static HttpResponseMessage _Reply(string IN_Body, HttpStatusCode IN_Status = HttpStatusCode.OK)
        {
            return new HttpResponseMessage(IN_Status) { Content = new StringContent(IN_Body) };
        }

        /// <summary>
        /// The default URL has no path, so these tests also rely on the handler adding the service
        /// path itself.
        /// </summary>
        private static WebSerivceHandler _Handler(List<string> OUT_Errors, string IN_Url = "http://ws.test")
        {
            var tmpHandler = new WebSerivceHandler(IN_Url);
            // Only ErrorMessage is kept, so assertions compare plain strings in the order the
            // errors were raised.
            tmpHandler.OnError += (s, e) => OUT_Errors.Add(e.ErrorMessage);
            return tmpHandler;
        }

        #endregion

        [Fact]
        public async Task GetMobileTokenConfiguration_PostsTheCallAndReturnsItsResult()
        {
            var tmpErrors = new List<string>();
            var tmpProvider = new AnsweringProvider(r => _Soap("GetMobileTokenConfiguration", "ABC123"));

            // A base URL with a port still gets "/ws/bicubews.asmx" appended, as the address check
            // below shows.
            string tmpResult = await _Handler(tmpErrors, "http://ws.test:8080").GetMobileTokenConfiguration(tmpProvider);

            Assert.Equal("ABC123", tmpResult);
            Assert.Empty(tmpErrors);
            var tmpRequest = tmpProvider.Requests.Single();
            Assert.Equal("http://ws.test:8080/ws/bicubews.asmx", tmpRequest.Uri.ToString());
            Assert.Equal("de.beldeRen.biCube.Web.WS/GetMobileTokenConfiguration", tmpRequest.Action);
            Assert.Contains("<soap:Body><GetMobileTokenConfiguration xmlns=\"de.beldeRen.biCube.Web.WS\" /></soap:Body>", tmpRequest.Body);
        }

        [Fact]
        public async Task RegisterDevice_SendsRegAndroid2WithTheCryptedIdAndDeviceInfos()
        {
            var tmpErrors = new List<string>();
            var tmpProvider = new AnsweringProvider(r => _Soap("RegAndroid2", "REG_OK"));

            // A URL that already ends in the service path is used unchanged, not extended a second
            // time.
            string tmpResult = await _Handler(tmpErrors, "http://ws.test/ws/bicubews.asmx").RegisterDevice(tmpProvider, "CODE1", "DEV", "CRYPTEDDEV", "INFOS");

            Assert.Equal("REG_OK", tmpResult);
            var tmpRequest = tmpProvider.Requests.Single();
            Assert.Equal("http://ws.test/ws/bicubews.asmx", tmpRequest.Uri.ToString());
            Assert.Equal("de.beldeRen.biCube.Web.WS/RegAndroid2", tmpRequest.Action);
            Assert.Contains("<CC_Key>CODE1</CC_Key><OE_Key>CRYPTEDDEV</OE_Key><IN_DeviceInfos>INFOS</IN_DeviceInfos>", tmpRequest.Body);
        }

        [Fact]
        public async Task RegisterDevice_FallsBackToRegAndroidWithThePlainIdOnHttp500()
        {
            var tmpErrors = new List<string>();
            // Only RegAndroid2 fails with HTTP 500, so the second request, the older RegAndroid
            // call, gets the real answer.
            var tmpProvider = new AnsweringProvider(r => r.Headers.GetValues("SOAPAction").Single().EndsWith("RegAndroid2")
                ? _Reply("unknown", HttpStatusCode.InternalServerError)
                : _Soap("RegAndroid", "REG_not_allowed"));

            string tmpResult = await _Handler(tmpErrors).RegisterDevice(tmpProvider, "CODE1", "DEV", "CRYPTEDDEV", "INFOS");

            Assert.Equal("REG_not_allowed", tmpResult);
            Assert.Empty(tmpErrors);
            Assert.Equal(2, tmpProvider.Requests.Count);
            Assert.Equal("de.beldeRen.biCube.Web.WS/RegAndroid", tmpProvider.Requests[1].Action);
            // The fallback call sends the plain device id, not the crypted one, and leaves out the
            // device infos.
            Assert.Contains("<CC_Key>CODE1</CC_Key><OE_Key>DEV</OE_Key></RegAndroid>", tmpProvider.Requests[1].Body);
        }

        [Fact]
        public async Task RegisterDevice_RefusesABlankSecurityCodeBeforeAnyRequest()
        {
            var tmpErrors = new List<string>();
            var tmpProvider = new AnsweringProvider(r => _Soap("RegAndroid2", "REG_OK"));

            // A code of only whitespace counts as blank, so the call returns an empty string and
            // no request is made.
            Assert.Equal(string.Empty, await _Handler(tmpErrors).RegisterDevice(tmpProvider, " ", "DEV", "CRYPTEDDEV", "INFOS"));

            Assert.Equal(new[] { "Securitycode is not set." }, tmpErrors);
            Assert.Empty(tmpProvider.Requests);
        }

        [Fact]
        public async Task RemoveDevice_SendsTheCryptedParameters()
        {
            var tmpErrors = new List<string>();
            var tmpProvider = new AnsweringProvider(r => _Soap("DeleteDeviceRegistration", "AccountLocked;300"));

            Assert.Equal("AccountLocked;300", await _Handler(tmpErrors).RemoveDevice(tmpProvider, "0a1b"));

            Assert.Equal("de.beldeRen.biCube.Web.WS/DeleteDeviceRegistration", tmpProvider.Requests.Single().Action);
            Assert.Contains("<IN_cryptedParameters>0a1b</IN_cryptedParameters>", tmpProvider.Requests.Single().Body);
        }

        [Fact]
        public async Task GetPushMessages_SendsTokenTimeAndLanguage()
        {
            var tmpErrors = new List<string>();
            var tmpProvider = new AnsweringProvider(r => _Soap("GetPushMessages", "{}"));
            var tmpTime = new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Utc);

            // The body assertion shows the time sent in round-trip form, with seven fraction
            // digits and a trailing Z for UTC.
            Assert.Equal("{}", await _Handler(tmpErrors).GetPushMessages(tmpProvider, "A1B2C3D4", tmpTime, 1031));

            Assert.Equal("de.beldeRen.biCube.Web.WS/GetPushMessages", tmpProvider.Requests.Single().Action);
            Assert.Contains("<IN_AuthenticationToken>A1B2C3D4</IN_AuthenticationToken><IN_LastRequestTime>2026-12-01T08:30:00.0000000Z</IN_LastRequestTime><IN_LanguageId>1031</IN_LanguageId>",
                tmpProvider.Requests.Single().Body);
        }

        [Fact]
        public async Task MissingProviderOrUrl_IsReportedWithoutARequest()
        {
            var tmpErrors = new List<string>();
            var tmpProvider = new AnsweringProvider(r => _Soap("GetMobileTokenConfiguration", "X"));

            // A null provider is rejected first, and a URL of a single space is treated as unset;
            // each gives exactly one message and no request.
            Assert.Equal(string.Empty, await _Handler(tmpErrors).GetMobileTokenConfiguration(null));
            Assert.Equal(string.Empty, await _Handler(tmpErrors, " ").RemoveDevice(tmpProvider, "0a"));

            Assert.Equal(new[] { "HttpClientProvider is not set.", "URL is not set." }, tmpErrors);
            Assert.Empty(tmpProvider.Requests);
        }

        [Fact]
        public async Task HttpError_IsRetriedOverHttpsThenReportedWithItsStatus()
        {
            var tmpErrors = new List<string>();
            var tmpProvider = new AnsweringProvider(r => _Reply("missing", HttpStatusCode.NotFound));

            // The first request gets 404 over http, and the retry over https gets 404 again. Only
            // then is a single error raised, naming the status and its number.
            Assert.Equal(string.Empty, await _Handler(tmpErrors).RemoveDevice(tmpProvider, "0a"));

            Assert.Equal(new[] { "http", "https" }, tmpProvider.Requests.Select(o => o.Uri.Scheme));
            Assert.Equal(new[] { "Error in establishing the connection: NotFound (404)." }, tmpErrors);
        }

        [Fact]
        public async Task HttpError_AnsweredOverHttps_GivesTheResult()
        {
            var tmpErrors = new List<string>();
            // Plain http is refused with 403 and only https answers, so the retry alone yields the
            // result and nothing is reported.
            var tmpProvider = new AnsweringProvider(r => r.RequestUri.Scheme == "https"
                ? _Soap("DeleteDeviceRegistration", "Success")
                : _Reply("moved", HttpStatusCode.Forbidden));

            Assert.Equal("Success", await _Handler(tmpErrors).RemoveDevice(tmpProvider, "0a"));
            Assert.Empty(tmpErrors);
        }

        [Fact]
        public async Task Timeout_IsReportedAsTimeout()
        {
            var tmpErrors = new List<string>();
            // A TaskCanceledException thrown while sending is reported as a timeout, not as a
            // connection error.
            var tmpProvider = new AnsweringProvider(r => throw new TaskCanceledException());

            Assert.Equal(string.Empty, await _Handler(tmpErrors).GetMobileTokenConfiguration(tmpProvider));
            Assert.Equal(new[] { "The request timed out. (Timeout)" }, tmpErrors);
        }

        /// <summary>
        /// Text that is not XML gives "Invalid Response". Well-formed XML with no element for this
        /// call's result gives "No Resultentry found." instead.
        /// </summary>
        [Theory]
        [InlineData("this is no xml", "Invalid Response")]
        [InlineData("<Envelope><Body><OtherResult>1</OtherResult></Body></Envelope>", "No Resultentry found.")]
        public async Task ReplyWithoutAResult_IsReported(string IN_Reply, string IN_Error)
        {
            var tmpErrors = new List<string>();
            var tmpProvider = new AnsweringProvider(r => _Reply(IN_Reply));

            Assert.Equal(string.Empty, await _Handler(tmpErrors).GetMobileTokenConfiguration(tmpProvider));
            Assert.Equal(new[] { IN_Error }, tmpErrors);
        }
    }
}
