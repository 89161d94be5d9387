/*
 * Turns a key/value dictionary into an encrypted, URL-safe hex string and back. Encoding joins a
 * random number and the key=value pairs with URLParameter.ParameterDelimiter, replaces '=' inside
 * values, and encrypts the UTF-16 bytes. Decoding decrypts, splits and rebuilds the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MobileToken.Application.Constants;
using MobileToken.Application.Data;
using System.Text.RegularExpressions;

namespace MobileToken.Application.Utils
{
    public static class ParameterManager
    {
        /// <summary>
        /// Replaces '=' inside values so that the split on '=' during decoding sees exactly one
        /// separator per pair.
        /// </summary>
        private const string _PlaceHolderEqualSign = "%space%";

        public static string GetCryptedParameterString(Dictionary<string, string> IN_Parameters)
        {
            string resultString = string.Empty;

            if (IN_Parameters != null && IN_Parameters.Count > 0)
            {
                Random rnd = new Random();
                // Next excludes its upper bound, so the prefix is always eight digits, from
                // 10000000 to 99999998.
                int iRamdomNr = rnd.Next(10000000, 99999999);

                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(iRamdomNr.ToString(System.Globalization.CultureInfo.InvariantCulture));

                stringBuilder.Append(URLParameter.ParameterDelimiter);
                // Pairs are written in the dictionary's enumeration order. Keys are written as-is,
                // so they must not contain '=' or the delimiter to survive decoding.
                stringBuilder.Append(IN_Parameters.ElementAt(0).Key);
                stringBuilder.Append("=");
                stringBuilder.Append(IN_Parameters.ElementAt(0).Value.Replace("=", _PlaceHolderEqualSign));

                for (Int32 iParameters = 1; iParameters < IN_Parameters.Count; iParameters++)
                {
                    stringBuilder.Append(URLParameter.ParameterDelimiter);
                    stringBuilder.Append(IN_Parameters.ElementAt(iParameters).Key);
                    stringBuilder.Append("=");
                    stringBuilder.Append(IN_Parameters.ElementAt(iParameters).Value.Replace("=", _PlaceHolderEqualSign));
                }

                // Encoding.Unicode gives two little-endian bytes per character before encryption.
                // A null or empty dictionary skips all of this and returns an empty string.
                byte[] clearParameterValues = Encoding.Unicode.GetBytes(stringBuilder.ToString());
                resultString = Encrypt.EncryptByteArray(clearParameterValues).ToUrlEncodedHexString();
            }

            return resultString;
        }

        public static Dictionary<string, string> GetParametersFromCryptedString(string IN_ParameterString)
        {
            var tempParameter = new Dictionary<string, string>();

            if (!string.IsNullOrWhiteSpace(IN_ParameterString))
            {
                Decrypt dec = new Decrypt(IN_ParameterString);

                string decryptString = dec.DecryptBiCubeGoString();

                if (decryptString.Length > 2)
                {
                    // Drops the first three characters, then splits using the delimiter as a
                    // regular expression. Any piece without exactly one '=', such as a leftover of
                    // the random prefix, is skipped by the two-part check below.
                    string[] parameters = Regex.Split(decryptString.Substring(3), URLParameter.ParameterDelimiter);

                    foreach (string parameter in parameters)
                    {
                        var parameterParts = Regex.Split(parameter, @"=");

                        if (parameterParts.Length == 2)
                        {
                            var key = parameterParts[0];
                            var value = parameterParts[1].Replace(_PlaceHolderEqualSign, "=");

                            // For a duplicate key, the last value seen is kept.
                            if (tempParameter.ContainsKey(key))
                            {
                                tempParameter.Remove(key);
                            }

                            tempParameter.Add(key, value);
                        }
                    }
                }
            }

            return tempParameter;
        }
    }
}
