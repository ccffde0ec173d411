using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
using Galvitec.TradosIntegration.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galvitec.TradosIntegration.Tests
{
    /// <summary>
    /// The configuration singletons read their XML beside the runner's exe: these helpers write those
    /// files and drop the cached instances, so that each test starts from the files it wrote.
    /// </summary>
    public static class TestEnvironment
    {
        public static string ExeFolder => Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);
        public static string AgentFile => Path.Combine(ExeFolder, AgentConfiguration.ConfigurationFileName);
        public static string EnginesFile => Path.Combine(ExeFolder, MtEnginesConfiguration.ConfigurationFileName);

        public static string NewFolder(string name)
        {
            var path = Path.Combine(Path.GetTempPath(), "galvitec-tests", name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Writes an agent configuration whose folders are new temporary ones.</summary>
        public static AgentConfiguration WriteAgentConfiguration(Action<AgentConfiguration> change = null)
        {
            var config = new AgentConfiguration
            {
                Password = "secret",
                ProjetDirectory = NewFolder("projects"),
                TmsDirectory = NewFolder("tms"),
                TemplatesDirectory = NewFolder("templates"),
                NumberOfWorkers = 2,
            };
            change?.Invoke(config);
            using (var writer = new StreamWriter(AgentFile))
                new System.Xml.Serialization.XmlSerializer(typeof(AgentConfiguration)).Serialize(writer, config);
            ResetSingletons();
            return config;
        }

        public static void ResetSingletons()
        {
            foreach (var type in new[] { typeof(ConfigurationSingleton), typeof(MtEnginesConfigurationSingleton) })
                type.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        /// <summary>The token a caller sends: SHA-256 of phrase + password, each byte as "X".</summary>
        public static string Token(string phrase, string password)
        {
            using (var sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.Default.GetBytes(phrase + password)).Select(b => b.ToString("X")));
        }
    }
}
