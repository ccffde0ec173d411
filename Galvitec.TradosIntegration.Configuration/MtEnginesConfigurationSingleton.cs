/*
 * Keeps one process-wide MT engine configuration. On first access it reads the XML file beside the
 * executable and keeps only engines that are active, fully filled in and backed by a translation
 * provider factory that accepts their URI. UpdateConfiguration stores the object it is given
 * without that filtering and rewrites the file with it. GetAvailableMtEngines builds blank engine
 * entries, one per installed machine-translation provider, for a caller to fill in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using log4net;
using Sdl.LanguagePlatform.TranslationMemoryApi;

namespace Galvitec.TradosIntegration.Configuration
{
    public class MtEnginesConfigurationSingleton
    {
        /// <summary>
        /// volatile makes a fully built instance visible to threads that read it outside the lock
        /// in Instance.
        /// </summary>
        private static volatile MtEnginesConfigurationSingleton instance;
        private static readonly object syncRoot = new object();

        private MtEnginesConfiguration mtEnginesConfiguration;
        private readonly ILog logger = LogManager.GetLogger(typeof (MtEnginesConfigurationSingleton));

        private MtEnginesConfigurationSingleton()
        {
            // Filtering runs once on the loaded data. The file itself keeps every engine, and
            // DeserializeConfiguration still returns all of them.
            mtEnginesConfiguration = FindSupportedMtEngines(DeserializeConfiguration());
        }

        public static MtEnginesConfigurationSingleton Instance
        {
            get
            {
                // Threads that both see null queue on syncRoot, and only the first one builds the
                // instance. A constructor that throws leaves it null so a later read retries.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new MtEnginesConfigurationSingleton();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Filter all engine if
        /// have invalid TranslationProviderUri
        /// </summary>
        /// <remarks> 
        ///     The Translation Provider Uri string that uniquely identifies a translation provider. The URI includes a scheme name, which allows Studio to determine which translation provider implementation to use, including 3rd-party implementations.
        ///     Format: TranslationProviderScheme:///Path
        /// </remarks>
        private MtEnginesConfiguration FindSupportedMtEngines(MtEnginesConfiguration mtEngineConfig)
        {
            MtEnginesConfiguration retVal = new MtEnginesConfiguration();
            // MtEngineValidation runs first, so an inactive engine, or one missing its URI, Id,
            // Name or a valid credential, never reaches the URI checks.
            var enabledEngines = mtEngineConfig.MtEngines.FindAll(MtEngineValidation);
            foreach (var engine in enabledEngines)
            {
                // A null factory drops the engine, and a factory that exists must still confirm
                // that it supports this exact URI.
                var factory = TranslationProviderManager.GetTranslationProviderFactory(new Uri(engine.TranslationProviderUri));
                if (factory != null)
                {
                    if (factory.SupportsTranslationProviderUri(new Uri(engine.TranslationProviderUri)))
                    {
                        retVal.MtEngines.Add(engine);
                    }
                }
            }

            this.logger.Info($"Add Engines: {retVal.MtEngines.Count}");
            return retVal;
        }

        private List<TranslationProviderInfo> GetMachineTranslationProviders()
        {
            List<TranslationProviderInfo> retVal = new List<TranslationProviderInfo>();

            var translationProviderFactories = TranslationProviderManager.GetTranslationProviderFactories();
            foreach (var factory in translationProviderFactories)
            {
                try {
                    // Each factory is asked about a generic URI with empty state. One that throws
                    // is logged and skipped, so a single failing factory does not stop the scan.
                    var translationProviderInfo = factory.GetTranslationProviderInfo(new Uri("translationProvider:///"), "");
                    // Any other TranslationMethod value is left out.
                    if (translationProviderInfo.TranslationMethod == TranslationMethod.MachineTranslation)
                    {
                        retVal.Add(translationProviderInfo);
                    }
                }
                catch(Exception e) {
                    logger.Info($"Not supported: {e.Message}");
                }
            }

            return retVal;
        }

        private  bool MtEngineValidation(MtEnginesConfiguration.MtEngine mtEngine) {

            // An engine passes only if its URI, Id and Name are non-empty, it is active, and at
            // least one credential object exists and is valid. For example, a user credential
            // missing its password still passes when the API-key credential is complete.
            return (!string.IsNullOrEmpty(mtEngine.TranslationProviderUri) && 
                   !string.IsNullOrEmpty(mtEngine.Id) && 
                   !string.IsNullOrEmpty(mtEngine.Name) &&
                    mtEngine.Active) &&
                   ((mtEngine.CredentialByUser != null && mtEngine.CredentialByUser.IsValid()) ||
                    (mtEngine.CredentialByApiKey != null && mtEngine.CredentialByApiKey.IsValid()));
        }

        #region MT engines in configuration

        private void SerializeConfiguration()
        {
            try
            {
                // With no file present an empty one is created first; the StreamWriter below then
                // opens the path and overwrites its content.
                if (!File.Exists(ConfigurationFilePath()))
                {
                    CreateEmptyConfigFile();
                }

                var serializer = new XmlSerializer(typeof (MtEnginesConfiguration));
                using (var streamWriter = new StreamWriter(ConfigurationFilePath()))
                {

                    serializer.Serialize(streamWriter, mtEnginesConfiguration);
                }
            }
            catch (Exception e)
            {
                // Any failure, including creating the file, is rethrown wrapped as
                // ConfigurationPersistingException without being logged here.
                throw new ConfigurationPersistingException("Cannot serialize MT Engines Configuration", e);
            }
        }

        private void CreateEmptyConfigFile()
        {
            using (File.Create(ConfigurationFilePath()))
            {
            }
        }

        private String ConfigurationFilePath()
        {
            return Path.Combine(
                Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]),
                MtEnginesConfiguration.ConfigurationFileName);
        }

        public MtEnginesConfiguration DeserializeConfiguration()
        {
            try
            {
                // A missing file is not an error: a warning is logged and an empty configuration
                // is returned, so the agent starts with no engines.
                if (!File.Exists(ConfigurationFilePath()))
                {
                    logger.Warn("MT Engines configuration file not exists");
                    return new MtEnginesConfiguration();
                }

                var serializer = new XmlSerializer(typeof (MtEnginesConfiguration));
                using (var streamReader = new StreamReader(ConfigurationFilePath()))
                {
                    return (MtEnginesConfiguration) serializer.Deserialize(streamReader);
                }
            }
            catch (Exception e)
            {
                throw new ConfigurationPersistingException("Cannot deserialize MT Engines Configuration", e);
            }
        }

        public MtEnginesConfiguration MtEnginesConfiguration
        {
            get { return mtEnginesConfiguration; }
        }

        public void UpdateConfiguration(MtEnginesConfiguration newConfiguration)
        {
            mtEnginesConfiguration = newConfiguration;
            this.logger.Info("Update Configuration");
            SerializeConfiguration();
        }

        public List<MtEnginesConfiguration.MtEngine> GetAvailableMtEngines()
        {
            List<MtEnginesConfiguration.MtEngine> retVal = new List<MtEnginesConfiguration.MtEngine>();

            var providers = this.GetMachineTranslationProviders();
            // Ids start at 1 on every call and follow the provider order, independent of GetNextId
            // and of any Ids already saved.
            int index = 1;
            foreach (TranslationProviderInfo engine in providers)
            {
                // Each entry has an empty URI and empty credentials and starts inactive, so
                // MtEngineValidation rejects it until a caller fills it in.
                MtEnginesConfiguration.MtEngine mte = new MtEnginesConfiguration.MtEngine(
                     index.ToString(),
                     engine.Name,
                     string.Empty,
                     new MtEnginesConfiguration.CredentialByUser(string.Empty, string.Empty),
                     new MtEnginesConfiguration.CredentialByApiKey(string.Empty, string.Empty));
                retVal.Add(mte);
                index++;
            }
            return retVal;
        }
        #endregion
    }
}
