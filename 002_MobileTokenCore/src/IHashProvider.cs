namespace MobileToken.Core
{
    /// <summary>
    /// Implementations must be deterministic. The same input string has to give the same bytes on
    /// every device, or generated tokens will not match.
    /// </summary>
    public interface IHashProvider
    {
        /// <summary>
        /// Get SHA512 hash as a byte array for the given string.
        /// </summary>
        /// <param name="IN_StringToHash">The string to hash.</param>
        /// <returns>The SHA512 hash as a byte array.</returns>
        byte[] GetSha512ManagedHash(string IN_StringToHash);
    }
}
