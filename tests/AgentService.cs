using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.Core;
using Galvitec.TradosIntegration.TMServer.Resources.WebService;
using Xunit;

namespace Galvitec.TradosIntegration.Tests
{
    /// <summary>
    /// The agent as its users run it: the README's start command, from the folder of the tests, with an
    /// agent configuration of temporary folders. Stopped with SIGTERM.
    /// </summary>
    public class AgentService : IDisposable
    {
        public const string TradosUrl = "http://localhost:8731/TradosService";
        public const string TmServerUrl = "http://localhost:8732/TMServer";
        public const string ConfigurationUrl = "http://localhost:8733/ConfigurationService";
        public const string MonitoringUrl = "http://localhost:8734/MonitoringService";
        public const string FilesUrl = "http://localhost:8735/files/";

        private Process process;
        public AgentConfiguration Configuration { get; private set; }
        /// <summary>Root of the stand-in TM and terminology servers (STANDIN_SERVERS_ROOT of the service).</summary>
        public string ServersRoot { get; } = TestEnvironment.NewFolder("servers");

        public AgentService()
        {
            File.Delete(TestEnvironment.EnginesFile);
            Start(TestEnvironment.WriteAgentConfiguration());
        }

        public void Start(AgentConfiguration configuration)
        {
            Configuration = configuration;
            var start = new ProcessStartInfo("mono", "Galvitec.TradosIntegration.MainApp.exe console")
            {
                WorkingDirectory = TestEnvironment.ExeFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["STANDIN_SERVERS_ROOT"] = ServersRoot;
            process = Process.Start(start);
            string line = process.StandardOutput.ReadLine();
            Assert.StartsWith("Service started", line);
        }

        public void Stop()
        {
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            Assert.True(process.WaitForExit(30000), "the service did not stop");
            process = null;
        }

        /// <summary>Stops the service, lets the test change its configuration, starts it again.</summary>
        public void Restart(Action<AgentConfiguration> change = null)
        {
            Stop();
            change?.Invoke(Configuration);
            using (var writer = new StreamWriter(TestEnvironment.AgentFile))
                new System.Xml.Serialization.XmlSerializer(typeof(AgentConfiguration)).Serialize(writer, Configuration);
            TestEnvironment.ResetSingletons();
            Start(Configuration);
        }

        public static bool Answers(int port)
        {
            try
            {
                using (var client = new TcpClient("localhost", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public static T Channel<T>(string url)
        {
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = 100 * 1024 * 1024, SendTimeout = TimeSpan.FromMinutes(5) };
            binding.ReaderQuotas.MaxArrayLength = 100 * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 100 * 1024 * 1024;
            return new ChannelFactory<T>(binding, new EndpointAddress(url)).CreateChannel();
        }

        public ITradosService Trados => Channel<ITradosService>(TradosUrl);

        public ITMServer TmServer => Channel<ITMServer>(TmServerUrl);

        /// <summary>
        /// A stand-in TM and terminology server named by its host, that knows user "pm" with password
        /// "pm-secret" and has the container "Main" of the organization "/Org"; returns its URL.
        /// </summary>
        public string NewServer()
        {
            string host = "tmserver" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".test";
            string folder = Path.Combine(ServersRoot, host);
            Directory.CreateDirectory(Path.Combine(folder, "termbases"));
            File.WriteAllText(Path.Combine(folder, "users.txt"), "pm\tpm-secret\n");
            File.WriteAllText(Path.Combine(folder, "containers.txt"), "Main\t/Org\n");
            return "http://" + host + "/";
        }

        public string ServerFolder(string url) => Path.Combine(ServersRoot, new Uri(url).Host);

        /// <summary>A token as a caller makes it: SHA-256 of the phrase from createToken and the password.</summary>
        public string NewToken()
        {
            string phrase = Trados.createToken(new createTokenRequest()).createTokenOutParam;
            return TestEnvironment.Token(phrase, Configuration.Password);
        }

        public void Dispose()
        {
            if (process != null)
                Stop();
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<AgentService>
    {
    }
}
