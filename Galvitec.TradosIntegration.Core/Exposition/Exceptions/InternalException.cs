using System;
using Galvitec.TradosIntegration.Core.Exposition.WebService;


namespace Galvitec.TradosIntegration.Core.Exposition.Exceptions
{
     /// <summary>
    /// Used to send Internal exception as a fault.
    /// 
    /// Please pass the used Trados API stack trace and error message if the trados
    /// api is used to fetch the information.
    /// </summary>
    public class InternalException : Exception
    {

        /// <summary>
        /// Holds the message and stack trace of the wrapped error, so the fault can carry details
        /// of the failing call.
        /// </summary>
        string stringStackTrace;
        string stringExceptionMessage;

        public InternalException(String ownMessage)
            : base(ownMessage)
        {
            stringStackTrace = "";
            stringExceptionMessage = "";
        }

        /// <summary>
        /// Copies only the message and stack trace of the inner exception; it is not set as
        /// InnerException.
        /// </summary>
        public InternalException(String ownMessage, Exception innerException)
            : this(ownMessage, innerException.Message, innerException.StackTrace)
        {

        }
        public InternalException(String ownMessage, String exceptionMessage, String exceptionStackTrace)
            : base(ownMessage)
        {
            // Only the stack trace is sanitized for XML; the message is stored as given.
            stringStackTrace = Util.SanitizeXmlString(exceptionStackTrace);
            stringExceptionMessage = exceptionMessage;
        }

        public override string StackTrace
        {
            get
            {
                return stringStackTrace;
            }
        }

        public override string Message
        {
            get
            {
                // Example: "Save failed" with detail "disk full" reads "Save failed: disk full".
                return base.Message + ": " + stringExceptionMessage;
            }
        }

        public override String ToString()
        {
            return this.Message + "\n" + this.StackTrace;
        }

    }
}
