using System.Net.Http;

namespace MobileToken.Core
{
    /// <summary>
    /// This interface defines methods to get <see cref="HttpClient"/> instance.
    /// </summary>
    public interface IHttpClientProvider
    {
        /// <summary>
        /// Get a HttpClient instance.
        /// </summary>
        HttpClient GetHttpClient();
    }
}
