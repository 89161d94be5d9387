/*
 * Holds one process-wide set of values read from an app link URI: the query is unescaped,
 * decrypted and split on '?' into a web portal address and a security key. SetApplinkObject
 * replaces the set, Invalidate clears it, and GetApplinkObject returns null until a set exists.
 */
using MobileToken.Language;
using System;

namespace MobileToken.Application.Data
{
    public class ApplinkValues
    {
        private static ApplinkValues _applinkValuesObject { get; set; }
        public Uri RawUri { get; private set; }
        public string WebPortalAdress { get; private set; }
        public string SecurityKey { get; private set; }
        public bool RegisterPageShown { get; set; }

        private ApplinkValues(Uri IN_RawUri)
        {
            this.RegisterPageShown = false;
            this.RawUri = IN_RawUri;
            this.WebPortalAdress = string.Empty;
            this.SecurityKey = string.Empty;

            // A null URI or a null query becomes an empty string before decryption.
            string tmpEncryptedQuery = this.RawUri?.Query?.Trim('?');
            tmpEncryptedQuery = tmpEncryptedQuery == null ? string.Empty : Uri.UnescapeDataString(tmpEncryptedQuery);
            Decrypt tmpDecrypt = new Decrypt(tmpEncryptedQuery);
            string tmpDecryptedText = tmpDecrypt.DecryptText();
            string[] tmpValues = tmpDecryptedText.Split('?');
            // With fewer than two parts both values stay empty; parts after the second are
            // ignored.
            if (tmpValues.Length > 1)
            {
                this.WebPortalAdress = tmpValues[0];
                this.SecurityKey = tmpValues[1];
            }
        }

        public static void SetApplinkObject(Uri IN_RawUri)
        {
            _applinkValuesObject = new ApplinkValues(IN_RawUri);
        }

        public static void Invalidate()
        {
            _applinkValuesObject = null;
        }

        public static ApplinkValues GetApplinkObject()
        {
            return _applinkValuesObject;
        }
    }
}
