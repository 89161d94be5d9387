/*
 * Reads the mobile token's character set and length from data storage, using defaults when the
 * storage is null or holds no usable value.
 */
using MobileToken.Application.Data.Interfaces;
using MobileToken.Core;

namespace MobileToken.Application.Data.Settings
{
    public static class TokenConfiguration
    {
        public static string GetCharset(IDataStorage IN_Storage)
        {
            string retVal = string.Empty;
            if (IN_Storage != null)
            {
                retVal = IN_Storage.GetValueFromKey(Constants.URLParameter.MobileTokenCharset);
            }
            // A null storage, a missing value or a whitespace-only value all fall back to the
            // hexadecimal charset.
            if (string.IsNullOrWhiteSpace(retVal))
            {
                retVal = Token.Hexedecimal;
            }
            return retVal;
        }

        public static int GetLength(IDataStorage IN_Storage)
        {
            string stringLength = string.Empty;
            if (IN_Storage != null)
            {
                stringLength = IN_Storage.GetValueFromKey(Constants.URLParameter.MobileTokenLength);
            }
            int retVal = 0;
            // Only whole numbers from 1 to 40 are kept: "12" gives 12, while "0", "41", "abc" or
            // an empty string give the default of 8.
            if (!int.TryParse(stringLength, out retVal) || retVal < 1 || retVal > 40)
            {
                retVal = 8;
            }
            return retVal;
        }
    }
}
