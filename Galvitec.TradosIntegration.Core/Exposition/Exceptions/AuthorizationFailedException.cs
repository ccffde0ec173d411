using System;

namespace Galvitec.TradosIntegration.Core.Exposition.Exceptions
{
    /// <summary>
    /// A wrong password or token; sent to the caller as AccessDeniedFault.
    /// </summary>
    public class AuthorizationFailedException : Exception
    {
        public AuthorizationFailedException(string message)
            : base(message)
        {
        }
    }
}
