using System;
using System.Linq;
using System.Net;

namespace MobileToken.Core
{
    /// <summary>
    /// This class contains additional information about errors in the webservice communication process.
    /// </summary>
    public class WebserviceErrorArgs : EventArgs
    {
        private string _ErrorMessage;
        private string _ErrorInFunction;
        private Exception _ex;

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
        }

        /// <summary>
        /// Gets the name of the function which caused the error.
        /// </summary>
        /// <value>
        /// _ErrorInFunction from ctor
        /// </value>
        public string ErrorInFunction
        {
            get
            {
                return _ErrorInFunction;
            }
        }

        /// <summary>
        /// Gets the original exception.
        /// </summary>
        /// <value>
        /// _ex from ctor.
        /// </value>
        public Exception Ex
        {
            get
            {
                return _ex;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebserviceErrorArgs"/> class.
        /// </summary>
        /// <param name="IN_ErrorMessage">The error message as string</param>
        /// <param name="IN_ErrorInFunction">Name of the function which caused this instance.</param>
        /// <param name="IN_Ex">The exception which caused this instance (if there is such an exception).</param>
        public WebserviceErrorArgs(string IN_ErrorMessage, string IN_ErrorInFunction, Exception IN_Ex)
        {
            _ErrorInFunction = IN_ErrorInFunction;
            _ex = IN_Ex;
            _ErrorMessage = IN_ErrorMessage;

            if (_ex != null)
            {
                // A blank caller message falls back to the exception's own message before the
                // status suffix is appended.
                if (string.IsNullOrWhiteSpace(_ErrorMessage) && _ex != null)
                {
                    _ErrorMessage = IN_Ex.Message;
                }

                // The match is on the exact type, so subclasses of WebException or
                // CustomWebserviceException get no status suffix.
                if (_ex.GetType() == typeof(WebException))
                {
                    WebException WE = (WebException)_ex;
                    // This appends the status name, for example "Timeout failed (Timeout)".
                    _ErrorMessage += " (" + WE.Status.ToString() + ")";
                }
                else if (_ex.GetType() == typeof(CustomWebserviceException))
                {
                    CustomWebserviceException CWE = (CustomWebserviceException)_ex;
                    // This appends the numeric HTTP code and a trailing period, for example "Not
                    // found (404).".
                    _ErrorMessage += " (" + ((int)CWE.Status).ToString() + ").";
                }
            }
        }
    }
}
