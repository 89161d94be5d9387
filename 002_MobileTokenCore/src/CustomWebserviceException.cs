using System;
using System.Net;

namespace MobileToken.Core
{
    /// <summary>
    /// This class contains an error message and the corresponding HTTP statuscode.
    /// </summary>
    public class CustomWebserviceException : Exception
    {
        /// <summary>
        /// The message is stored here rather than passed to the base constructor, so only the
        /// overridden Message property returns it.
        /// </summary>
        private string _message;

        /// <summary>
        /// Gets the HTTP statuscode.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public HttpStatusCode Status { get; private set; }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public override string Message
        {
            get
            {
                return _message;
            }
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="CustomWebserviceException"/> class.
        /// </summary>
        /// <param name="IN_Message">The error message.</param>
        /// <param name="IN_Statuscode">The statuscode.</param>
        public CustomWebserviceException(string IN_Message, HttpStatusCode IN_Statuscode)
        {
            _message = IN_Message;
            // Status is kept as the enum. WebserviceErrorArgs formats it as its numeric code, for
            // example 404.
            Status = IN_Statuscode;
        }
    }
}
