/*
 * Exposes drive mappings, language mappings and general configuration through
 * IConfigurationService. Each method creates a new GalvitecConfigurationManager, calls Initialize,
 * and delegates a single query or update to it. The service therefore keeps no state between
 * calls, and every call pays the cost of initialization.
 */
using System;
using Galvitec.TradosIntegration.Core.Configuration;


namespace Galvitec.TradosIntegration.Core.Exposition.Configuration
{
    public class ConfigurationService : IConfigurationService
    {
        public DriveMappingInfo[] GetAllDriveMappings()
        {
            // Initialize is called before every manager call in this class, and no manager is
            // reused across methods.
            GalvitecConfigurationManager manager = new GalvitecConfigurationManager();
            manager.Initialize();
            return manager.GetAllDriveMapping();
        }

        public void AddDriveMapping(DriveMappingInfo driveMapping)
        {
            GalvitecConfigurationManager manager = new GalvitecConfigurationManager();
            manager.Initialize();
            manager.AddMapping(driveMapping);
        }

        /// <summary>
        /// The mapping to delete is identified by its source location string.
        /// </summary>
        public void RemoveDriveMapping(String sourceLocation)
        {
            GalvitecConfigurationManager manager = new GalvitecConfigurationManager();
            manager.Initialize();
            manager.DeleteMapping(sourceLocation);
        }


        public LanguageMappingInfo[] GetAllLanguageMappings()
        {
            GalvitecConfigurationManager manager = new GalvitecConfigurationManager();
            manager.Initialize();
            return manager.GetAllLanguageMapping();
        }

        public void AddLanguageMapping(LanguageMappingInfo langMapping)
        {
            GalvitecConfigurationManager manager = new GalvitecConfigurationManager();
            manager.Initialize();
            manager.AddLanguage(langMapping);
        }

        /// <summary>
        /// The mapping to delete is identified by its source language string.
        /// </summary>
        public void RemoveLanguageMapping(String sourceLang)
        {
            GalvitecConfigurationManager manager = new GalvitecConfigurationManager();
            manager.Initialize();
            manager.DeleteLanguageMapping(sourceLang);
        }

        public GeneralConfig[] GetAllGeneralConfig()
        {
            GalvitecConfigurationManager manager = new GalvitecConfigurationManager();
            manager.Initialize();
            return manager.GetAllGeneralConfiguration();
        }


        /// <summary>
        /// Replaces a general configuration entry through a freshly initialized manager, like the
        /// other operations here.
        /// </summary>
        public void UpdateGeneralConfig(GeneralConfig config)
        {
            GalvitecConfigurationManager manager = new GalvitecConfigurationManager();
            manager.Initialize();
            manager.UpdateGeneralConfig(config);
        }
    }
}
