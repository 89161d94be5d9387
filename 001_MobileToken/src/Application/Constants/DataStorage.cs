namespace MobileToken.Application.Constants
{
    /// <summary>
    /// Data storage.
    /// </summary>
    public static class DataStorage
    {
        /// <summary>
        /// The device identifier.
        /// </summary>
        public const string DeviceId = @"DEVICEID";

        /// <summary>
        /// The privacy policy accepted.
        /// </summary>
        public const string PrivacyPolicyAccepted = @"PRIVACYPOLICYACCEPTED";

        /// <summary>
        /// The name of the user.
        /// </summary>
        public const string UserName = @"username";

        /// <summary>
        /// The value dictionary.
        /// </summary>
        public const string ValueDictionary = @"MTValueDictionary";

        /// <summary>
        /// The web portal address.
        /// </summary>
        public const string WebPortalAdress = @"webportaladress";

        /// <summary>
        /// The webservice adress.
        /// </summary>
        public const string WebserviceAdress = @"WEBSERVICEADRESS";
    }
}
