namespace MobileToken.Application.Constants
{
    /// <summary>
    /// URL parameter.
    /// </summary>
    public static class URLParameter
    {
        /// <summary>
        /// The device info device manufacturer.
        /// </summary>
        public const string DeviceInfoDeviceManufacturer = @"mdc";

        /// <summary>
        /// The device info device model.
        /// </summary>
        public const string DeviceInfoDeviceModel = @"mdm";

        /// <summary>
        /// The device info device os.
        /// </summary>
        public const string DeviceInfoDeviceOS = @"mdos";

        /// <summary>
        /// The logon key.
        /// </summary>
        public const string LogonKey = @"logon";

        /// <summary>
        /// The mobile device ID.
        /// </summary>
        public const string MobileDeviceIdKey = @"mdid";

        /// <summary>
        /// The mobile token charset.
        /// </summary>
        public const string MobileTokenCharset = @"MTCHARSET";

        /// <summary>
        /// The mobile token length.
        /// </summary>
        public const string MobileTokenLength = @"MTLENGTH";

        /// <summary>
        /// The parameter delimiter.
        /// </summary>
        public const string ParameterDelimiter = @"---";

        /// <summary>
        /// The password key.
        /// </summary>
        public const string PasswordKey = @"password";

        /// <summary>
        /// The token key.
        /// </summary>
        public const string TokenKey = @"appToken";

        /// <summary>
        /// The name of the token parameter.
        /// </summary>
        public const string TokenParameterName = @"mtParams=";
    }
}
