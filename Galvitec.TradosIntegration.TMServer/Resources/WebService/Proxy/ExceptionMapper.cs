/*
 * Turns exceptions from the TM server into typed SOAP faults that the client can tell apart. The
 * two already-exists cases get their own fault types. Other StackTraceInvisibleExceptions become
 * an expected fault carrying only the message, and anything else becomes an unexpected fault that
 * also carries the stack trace.
 */
using System;
using System.ServiceModel;
using Galvitec.TradosIntegration.TMServer.Exceptions;

namespace Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy
{
    public class ExceptionMapper
    {
        public static Exception mapException(Exception e)
        {
            if (e is TranslationMemoryAlreadyExistsException)
            {
                return new FaultException<TranslationMemoryAlreadyExistsFault>(new TranslationMemoryAlreadyExistsFault() { message = e.Message });
            }
            else if (e is TermBaseAlreadyExistsException)
            {
                return new FaultException<TermBaseAlreadyExistsFault>(new TermBaseAlreadyExistsFault() { message = e.Message });
            }
            else if (e is StackTraceInvisibleException)
            {
                return new FaultException<TMServerExpectedFault>(new TMServerExpectedFault() { message = e.Message });
            }
            else
            {
                return new FaultException<TMServerUnexpectedFault>(new TMServerUnexpectedFault() { message = e.Message, stacktrace = e.StackTrace });
            }
        }
    }
}
