using MobileToken.Application.Data.Interfaces;
using Android.Content;
using Android.OS;
using Android.Provider;

[assembly: Xamarin.Forms.Dependency(typeof(MobileToken.Application.Droid.Classes.DeviceInfo))]

namespace MobileToken.Application.Droid.Classes
{
    /// <summary>
    /// Device info.
    /// </summary>
    public class DeviceInfo : IDeviceInfo
    {
        #region Private properties

        /// <summary>
        /// Gets the content resolver.
        /// </summary>
        /// <value>The content resolver.</value>
        private static ContentResolver _ContentResolver { get; set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets the device I.
        /// </summary>
        /// <returns>The device I.</returns>
        public string GetDeviceID()
        {
            // Returns the Android ID from secure settings; Init must have supplied the resolver
            // first, as it is a static set only there.
            return Settings.Secure.GetString(_ContentResolver, Settings.Secure.AndroidId);
        }

        /// <summary>
        /// Gets the device manufacturer.
        /// </summary>
        /// <returns>The device manufacturer.</returns>
        public string GetDeviceManufacturer()
        {
            // ToUpperFirstChar only raises the first letter of the build manufacturer string.
            return Build.Manufacturer.ToUpperFirstChar();
        }

        /// <summary>
        /// Gets the device model.
        /// </summary>
        /// <returns>The device model.</returns>
        public string GetDeviceModel()
        {
            return Build.Model;
        }

        /// <summary>
        /// Gets the device OS.
        /// </summary>
        /// <returns>The device OS.</returns>
        public string GetDeviceOS()
        {
            // Gives the Xamarin.Forms platform enum name, not the Android version number.
            return Xamarin.Forms.Device.OS.ToString();
        }
        #endregion

        #region Static methods

        /// <summary>
        /// Init the specified IN_Resolver.
        /// </summary>
        /// <param name="IN_Resolver">I n_ resolver.</param>
        public static void Init(ContentResolver IN_Resolver)
        {
            // Shared by every instance, so a later Init replaces the resolver for all of them.
            _ContentResolver = IN_Resolver;
        }
        #endregion

    }
}
