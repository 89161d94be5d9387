namespace MobileToken.Application.Data.Interfaces
{
    /// <summary>
    /// Decrypt.
    /// </summary>
    interface IDecrypt
    {
        /// <summary>
        /// Decrypts the bi cube go data.
        /// </summary>
        /// <returns>The bi cube go data.</returns>
        /// <param name="IN_DataArray">I n_ data array.</param>
        byte[] DecryptBiCubeGoData(byte[] IN_DataArray);

        /// <summary>
        /// Decrypts the data.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="IN_DataArray">I n_ data array.</param>
        /// <param name="IN_Key">I n_ key.</param>
        /// <param name="IN_IV">I n_ I.</param>
        byte[] DecryptData(byte[] IN_DataArray, byte[] IN_Key, byte[] IN_IV);
    }
}
