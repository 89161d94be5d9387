/*
 * Registers an Android HTTP client factory with DependencyService; each call builds a new
 * HttpClient over ModernHttpClient's native message handler.
 */
[assembly: Xamarin.Forms.Dependency(typeof(MobileToken.Application.Droid.HttpClientProvider))]

namespace MobileToken.Application.Droid
{
    using MobileToken.Core;
    using System.Net.Http;

    public class HttpClientProvider : IHttpClientProvider
    {
        public HttpClient GetHttpClient()
        {
            return new HttpClient(new ModernHttpClient.NativeMessageHandler());
        }
    }
}
