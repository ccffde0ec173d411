/*
 * Holds the agent's settings as a plain object that XmlSerializer reads from and writes to the
 * configuration file. Any value the XML leaves out keeps the default set in the constructor. The
 * timeout is kept as text and becomes a TimeSpan only when ParseTradosTimeout is called.
 */
using System;

namespace Galvitec.TradosIntegration.Configuration {
    public class AgentConfiguration {
        public const string ConfigurationFileName = "GalvitecAgentConfiguration.xml";
        
        private const string DefaultProjectDirectory = @"c:\Project Folder";
        private const string DefaultTmsDirectory = @"c:\Resources";
        private const string DefaultTemplatesDirectory = @"c:\Project Folder\Templates";

        public string Password { get; set; }

        public string ProjetDirectory { get; set; }
        public string TmsDirectory { get; set; }
        public string TemplatesDirectory { get; set; }

        /// <summary>
        /// Kept in TimeSpan text form; the default "00:30:00" comes from
        /// TimeSpan.FromMinutes(30).ToString().
        /// </summary>
        public string TradosTimeout { get; set; }
        public int NumberOfWorkers { get; set; }

        public bool DeleteProjectWhenRequested { get; set; }
        public bool ScanNewFiles { get; set; }
        public bool GetAnalysesFromPackageProjects { get; set; }
        

        public AgentConfiguration() {
            TradosTimeout = TimeSpan.FromMinutes(30).ToString();
            // Defaults to one worker per logical processor, e.g. 8 on an eight-thread machine.
            NumberOfWorkers = Environment.ProcessorCount;
            DeleteProjectWhenRequested = true;
            ScanNewFiles = true;
            GetAnalysesFromPackageProjects = false;

            // No password is built in: a configuration that sets none gets one that nobody knows.
            Password = Guid.NewGuid().ToString();
            ProjetDirectory = DefaultProjectDirectory;
            TmsDirectory = DefaultTmsDirectory;
            TemplatesDirectory = DefaultTemplatesDirectory;
        }

        public TimeSpan ParseTradosTimeout() {
            // Throws FormatException if the stored text is not a valid TimeSpan, and
            // ArgumentNullException if it is null.
            return TimeSpan.Parse(TradosTimeout);
        }

        public int GetNumberOfWorkers() {
            return NumberOfWorkers;
        }
    }
}
