/*
 * WCF contract reached through the client endpoint named MonitoringService: the number of queued
 * requests and whether the application is running.
 */
namespace Galvitec.TradosIntegration.Core.Exposition.Monitoring {
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IMonitoringService")]
    public interface IMonitoringService {
        
        [System.ServiceModel.OperationContractAttribute()]
        int GetRequestQueueSize();
        
        [System.ServiceModel.OperationContractAttribute()]
        bool IsApplicationRunning();
    }
}
