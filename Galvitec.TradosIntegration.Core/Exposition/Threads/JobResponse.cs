using System;
using System.Collections.Generic;
using Galvitec.TradosIntegration.Core.Exposition.Logs;

namespace Galvitec.TradosIntegration.Core.Exposition.Threads
{
    /// <summary>
    /// What a worker process sends back: the job's result, its log lines and the exception it ended
    /// with, if any.
    /// </summary>
    [Serializable]
    public class JobResponse
    {
        public object baseResponse;
        public List<LoggingEvent> Logs;

        public string message;
        public string exceptionMessage;
        public string stackTrace;

        public bool HasException
        {
            get { return message != null; }
        }

        public void AddException(string message)
        {
            AddException(message, message, "");
        }

        public void AddException(string message, string exceptionMessage, string stackTrace)
        {
            this.message = message;
            this.exceptionMessage = exceptionMessage;
            this.stackTrace = stackTrace;
        }
    }
}
