/*
 * Registered with DependencyService as the Android hash provider: it converts the input string
 * with ToAsciiArray and returns its 64-byte SHA-512 digest, disposing the algorithm after each
 * call.
 */
[assembly: Xamarin.Forms.Dependency(typeof(MobileToken.Application.Droid.Sha512ManagedProvider))]

namespace MobileToken.Application.Droid
{
    using MobileToken.Core;
    using System.Security.Cryptography;

    public class Sha512ManagedProvider : IHashProvider
    {
        public byte[] GetSha512ManagedHash(string IN_stringToHash)
        {
            using (HashAlgorithm hashAlgorithm = new SHA512Managed())
            {
                return hashAlgorithm.ComputeHash(IN_stringToHash.ToAsciiArray());
            }
        }
    }
}
