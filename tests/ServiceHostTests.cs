/*
 * Checks the hosting side of the shared AgentService. It covers endpoints opening and closing with
 * Start and Stop, the file server answering from its folder, configuration mappings surviving a
 * restart, and monitoring reporting the request queue. Tests reach the service through
 * AgentService channels typed by service interface, and reach files through plain HTTP GET.
 * Several tests restart the fixture with changed settings, and the last one sets NumberOfWorkers
 * back to 2.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Galvitec.TradosIntegration.Core;
using Galvitec.TradosIntegration.Core.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Monitoring;
using Xunit;

namespace Galvitec.TradosIntegration.Tests
{
    [Collection("service")]
    public class ServiceHostTests
    {
        private readonly AgentService agent;

        public ServiceHostTests(AgentService agent)
        {
            this.agent = agent;
        }

        /// <summary>
        /// Blocks on the async calls with Result. The body is read whatever the status code.
        /// </summary>
        private static HttpStatusCode Get(string url, out string body)
        {
            using (var client = new HttpClient())
            {
                var response = client.GetAsync(url).Result;
                body = response.Content.ReadAsStringAsync().Result;
                return response.StatusCode;
            }
        }

        [Fact]
        public void ServiceAnswersOnAllEndpointsUntilStopped()
        {
            int[] ports = { 8731, 8732, 8733, 8734, 8735 };
            // Each of the five ports must accept a connection while the service runs, and none may
            // after Stop.
            Assert.All(ports, port => Assert.True(AgentService.Answers(port), "port " + port));
            Assert.NotNull(agent.Trados.createToken(new createTokenRequest()).createTokenOutParam);

            agent.Stop();
            Assert.All(ports, port => Assert.False(AgentService.Answers(port), "port " + port));
            // Starting again with the same configuration brings the service back for later tests.
            agent.Start(agent.Configuration);
            Assert.True(AgentService.Channel<IMonitoringService>(AgentService.MonitoringUrl).IsApplicationRunning());
        }

        [Fact]
        public void FileServerServesTheFilesOfItsFolder()
        {
            string folder = Path.Combine(TestEnvironment.ExeFolder, "files");
            File.WriteAllText(Path.Combine(folder, "report.txt"), "served");

            string body;
            // The path some/path/report.txt is served from report.txt at the folder root, so the
            // leading segments do not pick the file. The same name with a trailing slash is not
            // found.
            Assert.Equal(HttpStatusCode.OK, Get(AgentService.FilesUrl + "some/path/report.txt", out body));
            Assert.Equal("served", body);
            Assert.Equal(HttpStatusCode.NotFound, Get(AgentService.FilesUrl + "missing.txt", out body));
            Assert.Equal(HttpStatusCode.NotFound, Get(AgentService.FilesUrl + "report.txt/", out body));
        }

        [Fact]
        public void MappingsAndSettingsAreStoredOverARestart()
        {
            // Deleting the configuration file first makes the single entries read back below
            // depend only on this test's calls.
            File.Delete(Path.Combine(TestEnvironment.ExeFolder, GalvitecConfigurationManager.ConfigurationFileName));
            var configuration = AgentService.Channel<IConfigurationService>(AgentService.ConfigurationUrl);
            configuration.AddDriveMapping(new DriveMappingInfo { SourceLocation = @"X:\share", TargetLocation = "/mnt/share" });
            configuration.AddDriveMapping(new DriveMappingInfo { SourceLocation = @"Y:\other", TargetLocation = "/mnt/other" });
            configuration.AddLanguageMapping(new LanguageMappingInfo { SourceLanguage = "en", TargetLanguage = "en-US" });
            configuration.UpdateGeneralConfig(new GeneralConfig { Name = "Mode", Value = "A" });
            // A second update with the same Name replaces the value instead of adding an entry, as
            // the single B after the restart shows.
            configuration.UpdateGeneralConfig(new GeneralConfig { Name = "Mode", Value = "B" });
            configuration.RemoveDriveMapping(@"Y:\other");

            // A new channel is opened after the restart, so the reads show that the data came back
            // from storage.
            agent.Restart();
            configuration = AgentService.Channel<IConfigurationService>(AgentService.ConfigurationUrl);
            var drive = Assert.Single(configuration.GetAllDriveMappings());
            Assert.Equal("/mnt/share", drive.TargetLocation);
            Assert.Equal("en-US", Assert.Single(configuration.GetAllLanguageMappings()).TargetLanguage);
            Assert.Equal("B", Assert.Single(configuration.GetAllGeneralConfig()).Value);

            // Language mappings are removed by their source language.
            configuration.RemoveLanguageMapping("en");
            Assert.Empty(configuration.GetAllLanguageMappings());
        }

        [Fact]
        public void MonitoringTellsTheQueueAndWhetherTheServiceRuns()
        {
            // A single worker makes later requests wait in the queue.
            agent.Restart(c => c.NumberOfWorkers = 1);
            var monitoring = AgentService.Channel<IMonitoringService>(AgentService.MonitoringUrl);
            Assert.True(monitoring.IsApplicationRunning());
            Assert.Equal(0, monitoring.GetRequestQueueSize());

            // The service takes one request at a time: a first project of many files keeps the one
            // worker busy while the next two are created.
            string token = agent.NewToken();
            var many = Enumerable.Range(0, 300).Select(i => ProjectJobsTests.Source("file" + i + ".txt", "Text " + i + ".")).ToArray();
            var projects = new[] { many, many.Take(1).ToArray(), many.Take(1).ToArray() }
                .Select(files => agent.Trados.createProject(ProjectJobsTests.Request(token, files)).content.externalProjectId).ToList();
            // The queue is expected to hold one or two requests at this point, before all three
            // projects are waited for.
            Assert.InRange(monitoring.GetRequestQueueSize(), 1, 2);
            projects.ForEach(p => ProjectJobsTests.WaitForProject(agent, token, p));
            Assert.Equal(0, monitoring.GetRequestQueueSize());
            // Sets the worker count back to two for the tests that follow.
            agent.Restart(c => c.NumberOfWorkers = 2);
        }
    }
}
