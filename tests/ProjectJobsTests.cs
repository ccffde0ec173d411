using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Galvitec.TradosIntegration.Core;
using Xunit;

namespace Galvitec.TradosIntegration.Tests
{
    [Collection("service")]
    public class ProjectJobsTests
    {
        private readonly AgentService agent;

        public ProjectJobsTests(AgentService agent)
        {
            this.agent = agent;
        }

        public static FileData Source(string name, string text, string folder = "")
        {
            return new FileData { filename = name, content = Encoding.UTF8.GetBytes(text), relativeDir = folder, resourceType = ResourceType.Source };
        }

        /// <summary>createProject as a caller sends it; resources and options may be left out.</summary>
        public static createProjectRequest Request(string token, FileData[] files, ResourceMetadata[] resources = null, MapItem[] options = null)
        {
            return new createProjectRequest(files, resources ?? new ResourceMetadata[0], "Project" + Guid.NewGuid().ToString("N").Substring(0, 6), null,
                null, "pm", "en-US", "de-DE", DateTime.Today.AddDays(7), "a test project", options ?? new MapItem[0], token)
            {
                externalTMs = new ResourceMetadata[0],
                externalTBs = new ResourceMetadata[0],
            };
        }

        public static tradosObjectId Id(string id) => new tradosObjectId { extId = id };

        /// <summary>Polls getProjectStatus until the project leaves Queued and DuringAnalysis.</summary>
        public static getProjectStatusResultType WaitForProject(AgentService agent, string token, tradosObjectId project)
        {
            for (int i = 0; i < 300; i++)
            {
                var status = agent.Trados.getProjectStatus(new getProjectStatusRequest(project, token)).content;
                if (status.status.status != projectStatusType.Queued && status.status.status != projectStatusType.DuringAnalysis)
                    return status;
                Thread.Sleep(200);
            }
            throw new TimeoutException("project " + project.extId + " stays queued");
        }

        /// <summary>A project made from the given files, once Ready; returns its id and uploaded files.</summary>
        public static (tradosObjectId project, FileDataResponse[] files) ReadyProject(AgentService agent, string token, params FileData[] files)
        {
            var project = agent.Trados.createProject(Request(token, files)).content.externalProjectId;
            Assert.Equal(projectStatusType.Ready, WaitForProject(agent, token, project).status.status);
            return (project, agent.Trados.createProjectEnd(new createOrUpdateProjectEndRequest(project, token)).content.uploadedFiles);
        }

        [Fact]
        public void ProjectIsCreatedInTheBackgroundAndItsFilesReturned()
        {
            string token = agent.NewToken();
            var project = agent.Trados.createProject(Request(token, new[] { Source("a.txt", "Hello world. Second one."), Source("b.txt", "Other text", "docs") })).content.externalProjectId;

            var status = WaitForProject(agent, token, project);
            Assert.Equal(projectStatusType.Ready, status.status.status);
            Assert.Contains(status.logs, l => l.content.Contains("Adding files to project"));
            Assert.Empty(agent.Trados.getProjectStatus(new getProjectStatusRequest(project, token)).content.logs ?? new LogEvent[0]);

            var files = agent.Trados.createProjectEnd(new createOrUpdateProjectEndRequest(project, token)).content.uploadedFiles;
            Assert.Equal(new[] { "a.txt", "b.txt" }, files.Select(f => f.filename));
            Assert.Equal("docs", files[1].relativeDir);
            Assert.All(files, f => Guid.Parse(f.fileId.extId));
        }
    }
}
