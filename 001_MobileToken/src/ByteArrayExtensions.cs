/*
 * Converts each byte to two lowercase hex digits, so {0x0A, 0xFF} gives "0aff". URL encoding
 * leaves hex digits unchanged.
 */
using System.Net;
using System.Text;

namespace MobileToken
{
    public static class ByteArrayExtensions
    {
        public static string ToUrlEncodedHexString(this byte[] IN_Instance)
        {
            StringBuilder sBuilder = new StringBuilder();

            foreach (byte byteValue in IN_Instance)
            {
                sBuilder.Append(string.Format("{0:x2}", byteValue));
            }

            return WebUtility.UrlEncode(sBuilder.ToString());
        }
    }
}
