namespace MobileToken.Application.Constants
{
    /// <summary>
    /// Web service responses.
    /// </summary>
    public static class WebServiceResponses
    {
        /// <summary>
        /// The delete registration account locked.
        /// </summary>
        public const string DeleteRegistrationAccountLocked = @"AccountLocked";

        /// <summary>
        /// The delete registration authentication error.
        /// </summary>
        public const string DeleteRegistrationAuthenticationError = @"AuthenticationError";

        /// <summary>
        /// The delete registration device not assigned.
        /// </summary>
        public const string DeleteRegistrationDeviceNotAssigned = @"DeviceNotAssigned";

        /// <summary>
        /// The delete registration error.
        /// </summary>
        public const string DeleteRegistrationError = @"Error";

        /// <summary>
        /// The delete registration succes.
        /// </summary>
        public const string DeleteRegistrationSucces = @"Success";

        /// <summary>
        /// The registration succeeded response.
        /// </summary>
        public const string RegistrationSucceededResponse = @"REG_OK";

        /// <summary>
        /// The registration failed response.
        /// </summary>
        public const string RegistrationFailedResponse = @"REG_not_allowed";
    }
}
