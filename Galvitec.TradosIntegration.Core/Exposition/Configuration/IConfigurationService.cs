/*
 * WCF contract of the configuration endpoint: reading, adding and removing drive and language
 * mappings, and reading and updating general settings. Mappings are removed by their source value
 * alone. Clients reach it through a channel factory on the endpoint named ConfigurationService.
 */
namespace Galvitec.TradosIntegration.Core.Exposition.Configuration {
    /// <summary>
    /// ConfigurationName is what an endpoint's contract attribute in App.config must name, so
    /// changing it breaks the lookup of the configured client endpoint.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IConfigurationService")]
    public interface IConfigurationService {
        
        [System.ServiceModel.OperationContractAttribute()]
        Galvitec.TradosIntegration.Core.Configuration.DriveMappingInfo[] GetAllDriveMappings();
        
        [System.ServiceModel.OperationContractAttribute()]
        void AddDriveMapping(Galvitec.TradosIntegration.Core.Configuration.DriveMappingInfo driveMapping);
        
        [System.ServiceModel.OperationContractAttribute()]
        void RemoveDriveMapping(string sourceLocation);
        
        [System.ServiceModel.OperationContractAttribute()]
        Galvitec.TradosIntegration.Core.Configuration.LanguageMappingInfo[] GetAllLanguageMappings();
        
        [System.ServiceModel.OperationContractAttribute()]
        void AddLanguageMapping(Galvitec.TradosIntegration.Core.Configuration.LanguageMappingInfo driveMapping);
        
        [System.ServiceModel.OperationContractAttribute()]
        void RemoveLanguageMapping(string sourceLang);
        
        [System.ServiceModel.OperationContractAttribute()]
        Galvitec.TradosIntegration.Core.Configuration.GeneralConfig[] GetAllGeneralConfig();
        
        [System.ServiceModel.OperationContractAttribute()]
        void UpdateGeneralConfig(Galvitec.TradosIntegration.Core.Configuration.GeneralConfig config);
    }
}
