namespace MobileToken.Application.Data.Interfaces
{
    /// <summary>
    /// Data storage interface.
    /// </summary>
    public interface IDataStorage
    {
        /// <summary>
        /// Clears the storage.
        /// </summary>
        void ClearStorage();

        /// <summary>
        /// Deletes the value on key.
        /// </summary>
        /// <param name="IN_Key">I n_ key.</param>
        void DeleteValueOnKey(string IN_Key);

        /// <summary>
        /// Gets the value from key.
        /// </summary>
        /// <returns>The value from key.</returns>
        /// <param name="IN_Key">I n_ key.</param>
        string GetValueFromKey(string IN_Key);

        /// <summary>
        /// Sets the value on key.
        /// </summary>
        /// <param name="IN_Key">I n_ key.</param>
        /// <param name="IN_Value">I n_ value.</param>
        void SetValueOnKey(string IN_Key, string IN_Value);
    }
}
