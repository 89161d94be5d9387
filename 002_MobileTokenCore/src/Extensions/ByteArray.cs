using System.Linq;
using System.Text;

namespace MobileToken.Core.Extensions
{
    public static class ByteArray
    {
        /// <summary>
        /// Performs a byte [0]...[n] to a string hex 00..FF conversion. A leading 0 is added for values below 16.
        /// </summary>
        /// <param name="IN_Instance">The original byte array.</param>
        /// <returns>The hex string corresponding to the byte array.</returns>
        public static string ToHexString(this byte[] IN_Instance)
        {
            StringBuilder HexString = new StringBuilder();

            foreach (byte d in IN_Instance)
            {
                // Masking a byte with 0xFF leaves it unchanged, so v is always in the range 0 to
                // 255.
                int v = d & 0xFF;
                if (v < 16)
                {
                    // The leading zero keeps every byte at exactly two characters. Byte 10 gives
                    // "0A", not "A", so the output length is always twice the array length.
                    HexString.Append('0');
                }

                HexString.Append(v.ToString("X"));
            }

            return HexString.ToString();
        }
    }
}
