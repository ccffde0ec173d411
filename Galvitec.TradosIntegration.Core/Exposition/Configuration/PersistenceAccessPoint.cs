/*
 * Client-side access to IConfigurationService over a channel built from ConfigurationAccessPoint's
 * factory. Each getter opens a new channel, makes one call and disposes the channel when the call
 * returns.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using Galvitec.TradosIntegration.Core.Configuration;

namespace Galvitec.TradosIntegration.Core.Exposition.Configuration
{
    public class PersistenceAccessPoint
    {
        // Getting persistence data

        public LanguageMappingInfo[] getLanguageMappings()
        {
            IConfigurationService proxy = createConfigurationChannel();
            // The as-cast gives null for a channel that is not IDisposable, and using then skips
            // disposal without error.
            using (proxy as IDisposable)
            {
                return proxy.GetAllLanguageMappings();
            } // proxy is closed
        }

        public DriveMappingInfo[] getDriveMappings()
        {
            IConfigurationService proxy = createConfigurationChannel();
            using (proxy as IDisposable)
            {
                return proxy.GetAllDriveMappings();
            } // proxy is closed
        }
        
        /// <summary>
        /// The caller owns the returned channel and is responsible for closing it.
        /// </summary>
        public IConfigurationService createConfigurationChannel()
        {
            ConfigurationAccessPoint manager = new ConfigurationAccessPoint();
            return manager.getConfigurationServiceFactory().CreateChannel();
        }
    }
}
