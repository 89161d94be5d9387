namespace MobileToken.Application.Data.Interfaces
{
    /// <summary>
    /// Device info.
    /// </summary>
    public interface IDeviceInfo
    {
        /// <summary>
        /// Gets the device I.
        /// </summary>
        /// <returns>The device I.</returns>
        string GetDeviceID();

        /// <summary>
        /// Gets the device manufacturer.
        /// </summary>
        /// <returns>The device manufacturer.</returns>
        string GetDeviceManufacturer();

        /// <summary>
        /// Gets the device model.
        /// </summary>
        /// <returns>The device model.</returns>
        string GetDeviceModel();

        /// <summary>
        /// Gets the device OS.
        /// </summary>
        /// <returns>The device OS.</returns>
        string GetDeviceOS();
    }
}
