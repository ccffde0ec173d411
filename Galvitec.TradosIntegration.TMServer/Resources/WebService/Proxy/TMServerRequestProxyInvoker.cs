/*
 * Wraps a WCF operation invoker so that every synchronous call gets per-thread log4net context
 * values and a log line, and any exception is logged and rethrown as a mapped fault. Input
 * allocation, the IsSynchronous flag and the begin/end pair all pass straight to the wrapped
 * invoker. Each instance serves one operation, and operationName is used only in log text.
 */
using log4net;
using System;
using System.ServiceModel.Dispatcher;
using Galvitec.TradosIntegration.Core.Exposition.Proxy;

namespace Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy
{
    class TMServerRequestProxyInvoker : IOperationInvoker
    {
        private IOperationInvoker originalInvoker;
        private string operationName;
        private static ILog log = LogManager.GetLogger(typeof(TMServerRequestProxyInvoker));
        /// <summary>
        /// Exactly five characters long, so the Substring in setLoggingProjectContext keeps it
        /// whole.
        /// </summary>
        private static string DEFAULT_PROJECT_ID_LOGGING_CONTEXT = "-----";

        public TMServerRequestProxyInvoker(IOperationInvoker originalInvoker, string operationName)
        {
            this.originalInvoker = originalInvoker;
            this.operationName = operationName;
        }
        public object[] AllocateInputs()
        {
            return originalInvoker.AllocateInputs();
        }

        public object Invoke(object instance, object[] inputs, out object[] outputs)
        {
            // log4net thread properties persist on a reused dispatcher thread, so both are reset
            // on every call before the first log line, or that line would carry values from a
            // previous request.
            this.setLoggingProjectContext(DEFAULT_PROJECT_ID_LOGGING_CONTEXT);
            this.setThreadLoggingContext();
            log.Info("TMServer webservice: " + operationName + " called");
            try
            {
                return originalInvoker.Invoke(instance, inputs, out outputs);
            }
            catch (Exception e)
            {
                log.Error("Exception when calling operation " + operationName + ": ", e);
                // Throws the mapped fault in place of the original exception, so its stack trace
                // reaches the client only through the fault's stacktrace field.
                // The original invoker may wrap the method's exception in TargetInvocationException.
                throw RequestProxy.ForDispatcher(
                    ExceptionMapper.mapException(e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e));
            }
        }

        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state)
        {
            log.Info("Before method 1");
            IAsyncResult ret = originalInvoker.InvokeBegin(instance, inputs, callback, state);
            log.Info("After method 1");
            return ret;
        }

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result)
        {
            log.Info("Before method 2");
            object ret = originalInvoker.InvokeEnd(instance, out outputs, result);
            log.Info("After method 2");
            return ret;
        }

        public bool IsSynchronous
        {
            get { return originalInvoker.IsSynchronous; }
        }

        /// <summary>
        /// The context must have at least five characters: Substring(0, 5) throws
        /// ArgumentOutOfRangeException for anything shorter, and longer values are cut to their
        /// first five.
        /// </summary>
        public void setLoggingProjectContext(string context)
        {
            log4net.ThreadContext.Properties["projectGuid"] = context.Substring(0, 5);
        }

        public void setThreadLoggingContext()
        {
            // A GUID string starts with eight hex digits, so this gives a five-digit tag that
            // marks every log line of one call on this thread.
            log4net.ThreadContext.Properties["randomGuid"] = Guid.NewGuid().ToString().Substring(0, 5);
        }
    }
}
