using System;
using System.Linq;
using System.Text;

namespace MobileToken.Core
{
    /// <summary>
    /// This class implements a token based on a legacy token algorithm.
    /// </summary>
    public class Token
    {
        /// <summary>
        /// The charset to use if no charset was provided to the <see cref="Generate"/> method.
        /// </summary>
        public const string Hexedecimal = "0123456789ABCDEF";

        /// <summary>
        /// Gets or sets the device datum.
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Instance of <see cref="IHashProvider"/> implementation.
        /// </summary>
        private IHashProvider _HashProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="Token" /> class.
        /// </summary>
        /// <param name="IN_DeviceId">The device datum.</param>
        public Token(string IN_DeviceId, IHashProvider IN_HashProvider)
        {
            DeviceId = IN_DeviceId;
            _HashProvider = IN_HashProvider;
        }

        /// <summary>
        /// Converts a byte array into a string. Every byte in the array will be inserted at as a ascii character at the position of byte % string length. 
        /// This method is not safe run against index out of range exceptions since it omits the index control.
        /// </summary>
        /// <param name="IN_Charset">A valid charset to insert bytes in.</param>
        /// <param name="IN_RawToken">The byte array to insert.</param>
        private string _ByteArrayToString(string IN_Charset, byte[] IN_RawToken)
        {
            StringBuilder Result = new StringBuilder();

            foreach (byte B in IN_RawToken)
            {
                // Each byte is mapped to a charset position by modulo. With charset "0123456789",
                // byte 200 gives 200 % 10 = 0, which is '0'. Each byte yields exactly one
                // character, so the output length equals the hash length.
                Result.Append(IN_Charset[B % IN_Charset.Length]);
            }

            return Result.ToString();
        }

        /// <summary>
        /// Gets the current date time in a special format. There is a legacy bug used which resolves in the character at position 13 always be set to 0, but with this bug the algorithm works :-)
        /// </summary>
        /// <returns>The temporary value corresponding to the current time.</returns>
        private string _GetUTCTime()
        {
            char[] Temp = DateTime.UtcNow.ToString("yyyyMMddHHmmss").ToCharArray();
            // This overwrites the last digit of the seconds, so the value only changes every 10
            // seconds. For example, 12:34:57 and 12:34:50 both give "...123450", and a token stays
            // the same for a 10-second window. The other side computing the code must do the same.
            Temp[13] = '0'; //Legacy bug is needed to make it work as expected :-).

            return new string(Temp);
        }

        /// <summary>
        /// Generates the specified token from the temporary hash value.
        /// </summary>
        /// <param name="IN_Charset">A valid charset or null</param>
        /// <param name="IN_Length">The length of the token.</param>
        public string Generate(string IN_Charset, int IN_Length)
        {
            string Result = string.Empty;

            if (string.IsNullOrWhiteSpace(IN_Charset))
            {
                IN_Charset = Hexedecimal;
            }

            // The device id and the time string are concatenated with no separator. Both sides
            // must build exactly the same input string.
            byte[] RawToken = _HashProvider.GetSha512ManagedHash(DeviceId + _GetUTCTime());

            if (IN_Charset != null && IN_Charset == Hexedecimal)
            {
                // The hex path turns each byte into two characters. A 64-byte SHA512 hash gives
                // 128 characters, while the charset path gives 64.
                Result = MobileToken.Core.Extensions.ByteArray.ToHexString(RawToken);
            }
            else
            {
                Result = _ByteArrayToString(IN_Charset, RawToken);
            }

            // The requested length is capped at the available characters. Asking for 200 with the
            // hex charset yields 128 characters.
            int TokenLength = Result.Length < IN_Length ? Result.Length : IN_Length;

            if (TokenLength == 0)
            {
                // A zero length returns the literal "ERROR" instead of an empty string. This
                // happens when IN_Length is 0 or when the hash is empty.
                Result = "ERROR";
            }
            else
            {
                // Upper-casing also applies to custom charsets, so lowercase charset characters
                // come out in upper case.
                Result = Result.ToUpperInvariant().Substring(0, TokenLength);
            }

            return Result;
        }
    }
}
