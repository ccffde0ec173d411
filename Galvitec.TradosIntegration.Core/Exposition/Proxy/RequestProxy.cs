/*
 * Wraps marked WCF operations so that every call runs through one shared invoker on the service
 * side and faults keep their detail on Mono. RequestProxy, an operation behavior, registers the
 * operation's declared faults on client and dispatcher, and on the dispatcher replaces the invoker
 * with RequestProxyInvoker. That invoker clears the request context, sets logging properties,
 * prints each input and checks a public token field before calling the original invoker, and turns
 * each exception it catches into a FaultException. Its finally block releases the global lock's
 * resources and clears the request context again.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using log4net;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.Logs;
using Galvitec.TradosIntegration.Core.Exposition.WebService;

namespace Galvitec.TradosIntegration.Core.Exposition.Proxy
{
    /// <summary>
    /// Puts <see cref="RequestProxyInvoker"/> in front of a marked ITradosService operation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RequestProxy : Attribute, IOperationBehavior
    {
        public void AddBindingParameters(OperationDescription operationDescription, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
            // On the client, faults that share an action get an empty one; see AddFaultContracts.
            AddFaultContracts(operationDescription, clientOperation.FaultContractInfos, true);
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            AddFaultContracts(operationDescription, dispatchOperation.FaultContractInfos);
            // The original invoker is kept inside the new one, which calls it to run the operation
            // itself.
            dispatchOperation.Invoker = new RequestProxyInvoker(dispatchOperation.Invoker, operationDescription.Name);
        }

        public void Validate(OperationDescription operationDescription)
        {
        }

        /// <summary>
        /// The type Mono.Runtime exists only under Mono, so a non-null result means the process
        /// runs on Mono; checked once per process.
        /// </summary>
        private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Mono's dispatcher makes a fault message only of a TargetInvocationException thrown by the
        /// invoker (as its own invoker throws); any other exception loses the fault's detail.
        /// </summary>
        internal static Exception ForDispatcher(Exception fault)
        {
            return OnMono ? new TargetInvocationException(fault) : fault;
        }

        /// <summary>
        /// Mono's runtime leaves the operation's declared faults out, and then sends and reads every
        /// fault without its detail: hand them on. Mono's client picks a fault's type by its action
        /// first, so where several faults of an operation share one action, the client's copy has
        /// none and the type is told by the detail's element.
        /// </summary>
        internal static void AddFaultContracts(OperationDescription operationDescription, System.Collections.Generic.SynchronizedCollection<FaultContractInfo> faultContractInfos, bool client = false)
        {
            // For each declared fault, an entry with the same detail type is kept when its action
            // already matches, and otherwise replaced by a new one. With two faults sharing action
            // A, the client gives both the action "" and the dispatcher keeps A; a fault with its
            // own action B keeps B on both sides.
            foreach (FaultDescription fault in operationDescription.Faults)
            {
                // The count covers all the operation's faults, this one included, so more than one
                // means another fault has the same action.
                bool sharedAction = operationDescription.Faults.Count(f => f.Action == fault.Action) > 1;
                string action = client && sharedAction ? "" : fault.Action;
                var known = faultContractInfos.FirstOrDefault(info => info.Detail == fault.DetailType);
                if (known == null || known.Action != action)
                {
                    faultContractInfos.Remove(known);
                    faultContractInfos.Add(new FaultContractInfo(action, fault.DetailType));
                }
            }
        }
    }

    /// <summary>
    /// Per call: fresh request context, logging of the request, token check, and exceptions mapped to
    /// the operation's faults carrying the request's log lines.
    /// </summary>
    class RequestProxyInvoker : IOperationInvoker
    {
        private readonly IOperationInvoker originalInvoker;
        private readonly string operationName;
        private static readonly ILog log = LogManager.GetLogger(typeof(RequestProxyInvoker));
        private const string DEFAULT_PROJECT_ID_LOGGING_CONTEXT = "-----";

        public RequestProxyInvoker(IOperationInvoker originalInvoker, string operationName)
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
            // Drops any context left over before this request's logging starts.
            RequestContext.Clear();
            Util.setLoggingProjectContext(DEFAULT_PROJECT_ID_LOGGING_CONTEXT);
            // A five-character prefix of a new guid marks this call's log lines, so lines of calls
            // running at the same time can be told apart.
            log4net.ThreadContext.Properties["randomGuid"] = Guid.NewGuid().ToString().Substring(0, 5);
            log.Info("TradosService webservice: " + operationName + " called");
            try
            {
                foreach (var input in inputs)
                {
                    new HappyObjectPrinter(log).PrintObject(operationName, input);
                    // Reflection finds a public field named token on any input type, so each
                    // operation whose message has one is checked with no code of its own; inputs
                    // without it, and null inputs, pass.
                    FieldInfo tokenField = input?.GetType().GetField("token");
                    if (tokenField != null && !ConfigurationSingleton.Instance.ValidateToken((string)tokenField.GetValue(input)))
                    {
                        throw new AuthorizationFailedException("Invalid token");
                    }
                }
                return originalInvoker.Invoke(instance, inputs, out outputs);
            }
            catch (Exception caught)
            {
                // The original invoker may wrap the method's exception in TargetInvocationException.
                Exception e = caught is TargetInvocationException && caught.InnerException != null ? caught.InnerException : caught;
                log.Error("Exception when calling operation " + operationName + ": ", e);
                // The mapped fault goes through ForDispatcher so that Mono keeps its detail.
                throw RequestProxy.ForDispatcher(MapException(e));
            }
            finally
            {
                // Runs whether the call returned or threw, so the release and the second clear
                // happen on every exit.
                GlobalNotInterpreterLock.Instance.ReleaseResources();
                RequestContext.Clear();
            }
        }

        /// <summary>
        /// A FaultException passes unchanged; InvalidArgumentException becomes InvalidArgumentFault
        /// and any other exception InternalFault, both passed through RequestContext.PopulateTo,
        /// while AuthorizationFailedException becomes AccessDeniedFault without that step.
        /// </summary>
        private Exception MapException(Exception e)
        {
            if (e is FaultException)
            {
                return e;
            }
            if (e is InvalidArgumentException)
            {
                return RequestContext.PopulateTo(new FaultException<InvalidArgumentFault>(
                    new InvalidArgumentFault { content = new InvalidArgumentFaultType { message = e.Message } }, new FaultReason(e.Message)));
            }
            if (e is AuthorizationFailedException)
            {
                return new FaultException<AccessDeniedFault>(new AccessDeniedFault { message = e.Message }, new FaultReason(e.Message));
            }
            // The stack trace goes through Util.SanitizeXmlString before it is placed in the
            // fault's XML body.
            return RequestContext.PopulateTo(new FaultException<InternalFault>(new InternalFault
            {
                content = new InternalFaultType
                {
                    message = "Exception caught while executing operation " + operationName,
                    exception = e.Message,
                    stackTrace = Util.SanitizeXmlString(e.StackTrace)
                }
            }, new FaultReason(e.Message)));
        }

        /// <summary>
        /// Asynchronous calls go straight to the original invoker, with no context reset, token
        /// check or fault mapping.
        /// </summary>
        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state)
        {
            return originalInvoker.InvokeBegin(instance, inputs, callback, state);
        }

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result)
        {
            return originalInvoker.InvokeEnd(instance, out outputs, result);
        }

        public bool IsSynchronous
        {
            get { return originalInvoker.IsSynchronous; }
        }
    }
}
