/*
 * Holds a constant AES passphrase and a fixed 16-byte salt as shared, application-wide static
 * values.
 */
namespace MobileToken.Application.Constants
{
    public static class Cryptography
    {
        public const string AesPassphrase = "AES_PASSPHRASE_PLACEHOLDER";
        public static readonly byte[] AesSalt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
    }
}
