/*
 * String helpers for byte conversion and casing: hex decoding, ASCII conversion and upper-casing
 * the first character.
 */
namespace MobileToken
{
    public static class StringExtensions
    {
        public static byte[] GetByteArrayFromHexString(this string IN_Instance)
        {
            byte[] byteArray = new byte[0];

            if (!string.IsNullOrWhiteSpace(IN_Instance))
            {
                byteArray = new byte[IN_Instance.Length / 2];
                for (int index = 0; index < byteArray.Length; index++)
                {
                    // Decodes a hex digit without branching. Subtracting 65 ('A') makes decimal
                    // digits negative, and the sign-derived & 7 adds 7 back, so '0' becomes
                    // -17+10+7 = 0, 'A' becomes 10 and 'F' becomes 15. Lowercase 'a' gives 42,
                    // whose extra bits are removed by the & 15 mask (low digit) or by the byte
                    // cast after shifting (high digit). An odd final character is ignored.
                    var byteValue = IN_Instance[(index * 2)] - 65;
                    byteValue += 10 + ((byteValue >> 31) & 7);
                    var lowValue = IN_Instance[(index * 2) + 1] - 65;
                    lowValue = lowValue + 10 + ((lowValue >> 31) & 7) & 15;
                    byteArray[index] = (byte)(lowValue | (byteValue << 4));
                }
            }

            return byteArray;
        }

        public static byte[] ToAsciiArray(this string IN_Instance)
        {
            byte[] tempEncryptHexBytes = new byte[IN_Instance.Length];

            for (int index = 0; index < IN_Instance.Length; index++)
            {
                char firstChar = IN_Instance[index];

                if (firstChar <= 127)
                {
                    tempEncryptHexBytes[index] = (byte)firstChar;
                }
                else
                {
                    // Characters above 127 become 63, the '?' character.
                    tempEncryptHexBytes[index] = 63;
                }
            }

            return tempEncryptHexBytes;
        }

        public static string ToUpperFirstChar(this string IN_Instance)
        {
            if (!string.IsNullOrWhiteSpace(IN_Instance))
            {
                // char.ToUpper uses the current culture. Null, empty or whitespace input is
                // returned unchanged.
                IN_Instance = char.ToUpper(IN_Instance[0]) + (IN_Instance.Length > 1 ? IN_Instance.Substring(1) : string.Empty);
            }

            return IN_Instance;
        }
    }
}
