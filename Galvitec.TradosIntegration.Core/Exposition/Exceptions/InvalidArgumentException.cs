using System;
using Galvitec.TradosIntegration.Core.Exposition.Logs;

namespace Galvitec.TradosIntegration.Core.Exposition.Exceptions
{
     /// <summary>
    /// Used to send parameter according exceptions as a fault.
    /// </summary>
    public class InvalidArgumentException : Exception
    {
        /// <summary>
        /// Carries a message to be sent back as an invalid-argument fault.
        /// </summary>
        public InvalidArgumentException(String message)
            : base(message)
        {

        }

       

    }
}
