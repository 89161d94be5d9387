using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;

namespace MobileToken.Core
{
    /// <summary>
    /// Specifies the methods the MobileToken webservice is currently offering.
    /// </summary>
    public enum WebServiceMethods
    {
        /// <summary>
        /// The numeric values identify each operation, so keep existing numbers unchanged when
        /// adding new members.
        /// </summary>
        RegisterDevice = 0,
        RemoveDevice = 1,
        RegisterDevice2 = 2
    }
}
