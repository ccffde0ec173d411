using System.ServiceModel;
using Galvitec.TradosIntegration.Core.Exposition.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Monitoring;

namespace Galvitec.TradosIntegration.Core.Configuration
{
    /// <summary>
    /// Channel factories for the service's configuration and monitoring endpoints, from the client
    /// endpoints named ConfigurationService and MonitoringService in the calling program's App.config.
    /// </summary>
    public class ConfigurationAccessPoint
    {
        public ChannelFactory<IConfigurationService> getConfigurationServiceFactory()
        {
            return new ChannelFactory<IConfigurationService>("ConfigurationService");
        }

        public ChannelFactory<IMonitoringService> getMonitoringServiceFactory()
        {
            return new ChannelFactory<IMonitoringService>("MonitoringService");
        }
    }
}
