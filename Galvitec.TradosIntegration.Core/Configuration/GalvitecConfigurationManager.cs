/*
 * Keeps three lists of settings in memory and mirrors them to one XML file in the program's
 * directory. Initialize replaces the in-memory lists with the file's content when the file exists,
 * so it has to run before the getters or they see empty lists. Each Add, Delete or Update call
 * changes a list and then rewrites the whole file through Save. Reads and writes of the file take
 * one lock shared by all instances; the lists themselves are changed outside that lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Galvitec.TradosIntegration.Core.Configuration
{
    /// <summary>
    /// The drive mappings, language mappings and general settings, stored as XML beside the
    /// executable; an absent file means none.
    /// </summary>
    public class GalvitecConfigurationManager
    {
        public const string ConfigurationFileName = "GalvitecMappingsConfiguration.xml";

        /// <summary>
        /// Root of the XML file: XmlSerializer writes each list as an element named after its
        /// property, so renaming a property changes the file's format.
        /// </summary>
        public class StoredConfiguration
        {
            public List<DriveMappingInfo> DriveMappings { get; set; } = new List<DriveMappingInfo>();
            public List<LanguageMappingInfo> LanguageMappings { get; set; } = new List<LanguageMappingInfo>();
            public List<GeneralConfig> GeneralConfigs { get; set; } = new List<GeneralConfig>();
        }

        private static readonly object fileLock = new object();
        private StoredConfiguration stored = new StoredConfiguration();

        private static string FilePath()
        {
            // The directory of the first command-line argument, normally the executable's path, so
            // the file's place does not depend on the current working directory.
            return Path.Combine(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]), ConfigurationFileName);
        }

        public void Initialize()
        {
            lock (fileLock)
            {
                if (File.Exists(FilePath()))
                {
                    using (var reader = new StreamReader(FilePath()))
                    {
                        // Replaces the whole stored object; a list absent from the file keeps the
                        // empty default its initializer gives it.
                        stored = (StoredConfiguration)new XmlSerializer(typeof(StoredConfiguration)).Deserialize(reader);
                    }
                }
            }
        }

        private void Save()
        {
            lock (fileLock)
            {
                // StreamWriter creates or truncates the file, so each save writes the full current
                // state, not only the change.
                using (var writer = new StreamWriter(FilePath()))
                {
                    new XmlSerializer(typeof(StoredConfiguration)).Serialize(writer, stored);
                }
            }
        }

        public DriveMappingInfo[] GetAllDriveMapping()
        {
            return stored.DriveMappings.ToArray();
        }

        public void AddMapping(DriveMappingInfo mapping)
        {
            stored.DriveMappings.Add(mapping);
            Save();
        }

        public void DeleteMapping(string sourceLocation)
        {
            // Removes every mapping with that source location, duplicates included; an unknown
            // location removes nothing but still rewrites the file.
            stored.DriveMappings.RemoveAll(m => m.SourceLocation == sourceLocation);
            Save();
        }

        public LanguageMappingInfo[] GetAllLanguageMapping()
        {
            return stored.LanguageMappings.ToArray();
        }

        public void AddLanguage(LanguageMappingInfo mapping)
        {
            stored.LanguageMappings.Add(mapping);
            Save();
        }

        public void DeleteLanguageMapping(string sourceLanguage)
        {
            stored.LanguageMappings.RemoveAll(m => m.SourceLanguage == sourceLanguage);
            Save();
        }

        public GeneralConfig[] GetAllGeneralConfiguration()
        {
            return stored.GeneralConfigs.ToArray();
        }

        /// <summary>Sets the value of the setting of that name, adding it when it is new.</summary>
        public void UpdateGeneralConfig(GeneralConfig config)
        {
            // Removing before adding keeps at most one entry per name: updating Name "x" from "1"
            // to "2" leaves a single "x" with "2", now at the end of the list.
            stored.GeneralConfigs.RemoveAll(c => c.Name == config.Name);
            stored.GeneralConfigs.Add(config);
            Save();
        }
    }
}
