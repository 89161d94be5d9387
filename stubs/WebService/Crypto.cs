// Stand-in for the web service: its side of the encryption that the app's Encrypt, Decrypt and
// ParameterManager use, each direction as the app has it, and the token check.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MobileToken;
using MobileToken.Application.Constants;
using MobileToken.Core;

namespace WebService
{
    public static class Crypto
    {
        #region Constants

        /// <summary>
        /// The key that Decrypt reads app links with.
        /// </summary>
        private const string _AppLinkKey = "REPLACE_WITH_KEY_24CHARS";

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads a parameter string that the app built with ParameterManager: hex of AES over
        /// UTF-16 "&lt;8 digits&gt;---key=value---…", the IV taken after a reset of the derived
        /// bytes, as Encrypt does. Null when it doesn't decrypt.
        /// </summary>
        public static Dictionary<string, string> ReadParameters(string IN_Hex)
        {
            try
            {
                byte[] tmpDerived = _DeriveBytes();
                string tmpText = Encoding.Unicode.GetString(_Transform(false, Convert.FromHexString(IN_Hex), tmpDerived[..32], tmpDerived[..16]));
                return tmpText.Split("---").Skip(1).Select(o => o.Split('=')).Where(o => o.Length == 2)
                    .GroupBy(o => o[0]).ToDictionary(o => o.Key, o => o.Last()[1].Replace("%space%", "="));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the parameters as a crypted parameter string that the app reads with Decrypt:
        /// the IV is the 16 derived bytes after the key.
        /// </summary>
        public static string WriteParameters(Dictionary<string, string> IN_Parameters)
        {
            byte[] tmpDerived = _DeriveBytes();
            string tmpText = RandomNumberGenerator.GetInt32(10000000, 100000000).ToString(CultureInfo.InvariantCulture)
                + string.Concat(IN_Parameters.Select(o => "---" + o.Key + "=" + o.Value.Replace("=", "%space%")));
            return Convert.ToHexString(_Transform(true, Encoding.Unicode.GetBytes(tmpText), tmpDerived[..32], tmpDerived[32..48]));
        }

        /// <summary>
        /// The app link of MainActivity's IntentFilter that carries IN_Address and IN_SecurityCode:
        /// "&lt;iv&gt;?&lt;cipher&gt;" in base64url, AES with Decrypt's key over
        /// "&lt;address&gt;?&lt;code&gt;".
        /// </summary>
        public static string GetAppLink(string IN_Address, string IN_SecurityCode)
        {
            byte[] tmpIV = RandomNumberGenerator.GetBytes(16);
            byte[] tmpCipher = _Transform(true, Encoding.UTF8.GetBytes(IN_Address + "?" + IN_SecurityCode), Encoding.UTF8.GetBytes(_AppLinkKey), tmpIV);
            return "bicube://links.app.example/?" + _Base64Url(tmpIV) + "?" + _Base64Url(tmpCipher);
        }

        /// <summary>
        /// True when IN_Token is the device's token, as MobileToken.Core.Token makes it, for the
        /// current or the previous 10-second window.
        /// </summary>
        public static bool IsToken(string IN_Token, string IN_DeviceId, string IN_Charset, int IN_Length)
        {
            return new[] { 0, 10 }.Any(o => new Token(IN_DeviceId, new ShiftedHashProvider(o)).Generate(IN_Charset, IN_Length) == IN_Token);
        }

        #endregion

        #region Methods

        private static byte[] _DeriveBytes()
        {
            return Rfc2898DeriveBytes.Pbkdf2(Cryptography.AesPassphrase, Cryptography.AesSalt, 1000, HashAlgorithmName.SHA1, 48);
        }

        private static byte[] _Transform(bool IN_Encrypt, byte[] IN_Data, byte[] IN_Key, byte[] IN_IV)
        {
            using (Aes tmpAes = Aes.Create())
            {
                tmpAes.Key = IN_Key;
                return IN_Encrypt ? tmpAes.EncryptCbc(IN_Data, IN_IV) : tmpAes.DecryptCbc(IN_Data, IN_IV);
            }
        }

        private static string _Base64Url(byte[] IN_Bytes)
        {
            return Convert.ToBase64String(IN_Bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// Hashes as the phone does (SHA512 of the ASCII bytes), with the time at the end of the
        /// input moved back by some seconds, so Token gives the token of an earlier window.
        /// </summary>
        private class ShiftedHashProvider : IHashProvider
        {
            private readonly int _Seconds;

            public ShiftedHashProvider(int IN_Seconds)
            {
                _Seconds = IN_Seconds;
            }

            public byte[] GetSha512ManagedHash(string IN_StringToHash)
            {
                int tmpTimeStart = IN_StringToHash.Length - 14;
                char[] tmpTime = DateTime.ParseExact(IN_StringToHash.Substring(tmpTimeStart), "yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                    .AddSeconds(-_Seconds).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToCharArray();
                tmpTime[13] = '0';
                return SHA512.HashData((IN_StringToHash.Substring(0, tmpTimeStart) + new string(tmpTime)).ToAsciiArray());
            }
        }

        #endregion
    }
}
