namespace MobileToken.Application.Data.Interfaces
{
    /// <summary>
    /// Encrypt.
    /// </summary>
    interface IEncrypt
    {
        /// <summary>
        /// Encrypts the data.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="IN_Data">I n_ data.</param>
        /// <param name="IN_PW">I n_ pw.</param>
        /// <param name="IN_Salt">I n_ salt.</param>
        byte[] EncryptData(byte[] IN_Data, string IN_PW, byte[] IN_Salt);
    }
}
