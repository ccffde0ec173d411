/*
 * Operation behavior applied as an attribute on single operations. On both the client and the
 * service side it registers the operation's fault contracts through RequestProxy. On the service
 * side it also wraps the operation's current invoker in a TMServerRequestProxyInvoker given the
 * operation name. Binding parameters and validation need nothing.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Galvitec.TradosIntegration.Core.Exposition.Proxy;

namespace Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy
{
    /// <summary>
    /// Puts <see cref="TMServerRequestProxyInvoker"/> in front of a marked ITMServer operation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class TMServerRequestProxy : Attribute, IOperationBehavior
    {
        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
            RequestProxy.AddFaultContracts(operationDescription, clientOperation.FaultContractInfos);
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            RequestProxy.AddFaultContracts(operationDescription, dispatchOperation.FaultContractInfos);
            // The fault contracts are added before the invoker is replaced, and both changes apply
            // to this operation only.
            dispatchOperation.Invoker = new TMServerRequestProxyInvoker(dispatchOperation.Invoker, operationDescription.Name);
        }

        public void Validate(OperationDescription operationDescription)
        {
        }
    }
}
