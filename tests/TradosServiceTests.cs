/*
 * Exercises the project side of the agent's web service through the shared "service" fixture. It
 * covers token checks, password-guarded server info, template listing and project removal under
 * both settings of DeleteProjectWhenRequested. Projects are built and awaited with the
 * ProjectJobsTests helpers. Assertions inspect both the replies and the files on disk: the project
 * folder, its .sdlproj file and projects.registry. Each restart changes the configuration, so a
 * fresh token is taken after it.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Galvitec.TradosIntegration.Core;
using Xunit;

namespace Galvitec.TradosIntegration.Tests
{
    [Collection("service")]
    public class TradosServiceTests
    {
        private readonly AgentService agent;

        public TradosServiceTests(AgentService agent)
        {
            this.agent = agent;
        }

        [Fact]
        public void TokensAreCheckedAndRemoved()
        {
            string token = agent.NewToken();
            // A token from NewToken is accepted. Below, an unknown token gets AccessDeniedFault
            // with "Invalid token", and once removeToken has run the former token is refused the
            // same way.
            Assert.NotNull(agent.Trados.listTemplates(new listTemplatesRequest(token)).templates);

            // A random project id is enough, because the refusal here does not depend on whether
            // the project exists.
            var project = new tradosObjectId { extId = Guid.NewGuid().ToString() };
            var refused = Assert.Throws<FaultException<AccessDeniedFault>>(() => agent.Trados.getProjectStatus(new getProjectStatusRequest(project, "wrong")));
            Assert.Equal("Invalid token", refused.Detail.message);

            agent.Trados.removeToken(new removeTokenRequest(token));
            Assert.Throws<FaultException<AccessDeniedFault>>(() => agent.Trados.getProjectStatus(new getProjectStatusRequest(project, token)));
        }

        [Fact]
        public void ServerInfoNeedsThePassword()
        {
            // getServerInfo takes the configured password instead of a token. buildRevision is the
            // service assembly's version, and buildDate is the date part of that assembly file's
            // last write time.
            var info = agent.Trados.getServerInfo(new getServerInfoRequest(agent.Configuration.Password)).content.serverStatus;
            Assert.Equal(agent.Configuration.ProjetDirectory, info.projectFolder);
            Assert.Equal(typeof(TradosService).Assembly.GetName().Version.ToString(), info.buildRevision);
            Assert.Equal(File.GetLastWriteTime(typeof(TradosService).Assembly.Location).Date, info.buildDate);

            Assert.Throws<FaultException<AccessDeniedFault>>(() => agent.Trados.getServerInfo(new getServerInfoRequest("wrong")));
        }

        [Fact]
        public void TemplatesAreListedByTheNameThatCreatesAProject()
        {
            Guid template = Guid.NewGuid();
            // Only the .sdltpl file is listed, by its name without extension, and notes.txt is
            // left out. The template holds nothing but a Guid attribute.
            File.WriteAllText(Path.Combine(agent.Configuration.TemplatesDirectory, "Legal.sdltpl"), "<ProjectTemplate Guid=\"" + template + "\" />");
            File.WriteAllText(Path.Combine(agent.Configuration.TemplatesDirectory, "notes.txt"), "");
            string token = agent.NewToken();

            var templates = agent.Trados.listTemplates(new listTemplatesRequest(token)).templates;
            Assert.Equal(new[] { "Legal" }, templates);

            var request = ProjectJobsTests.Request(token, new[] { ProjectJobsTests.Source("a.txt", "From a template.") });
            request.templateName = templates[0];
            var project = agent.Trados.createProject(request).content.externalProjectId;
            Assert.Equal(projectStatusType.Ready, ProjectJobsTests.WaitForProject(agent, token, project).status.status);
            // The project file sits at ProjetDirectory/<projectName>/<projectName>.sdlproj. One of
            // its first five lines must carry the template's GUID as ProjectTemplateGuid.
            string projectFile = Path.Combine(agent.Configuration.ProjetDirectory, request.projectName, request.projectName + ".sdlproj");
            Assert.Contains("ProjectTemplateGuid=\"" + template + "\"", File.ReadLines(projectFile).Take(5).First(l => l.Contains("ProjectTemplateGuid")));
        }
        [Fact]
        public void ProjectIsRemovedOnlyWhenTheConfigurationAllowsIt()
        {
            string token = agent.NewToken();
            var (project, _) = ProjectJobsTests.ReadyProject(agent, token, ProjectJobsTests.Source("a.txt", "Remove me."));
            // Finds the project folder: a directory under ProjetDirectory that holds a
            // projectState file and appears in projects.registry as extId, a tab, then its path.
            string folder = Directory.GetDirectories(agent.Configuration.ProjetDirectory).Single(d => Directory.GetFiles(d, "projectState").Any()
                && File.ReadAllText(Path.Combine(agent.Configuration.ProjetDirectory, "projects.registry")).Contains(project.extId + "\t" + d));

            // With deletion off, removeProject leaves the folder and the project still reports
            // Ready. With it on, the folder goes and status lookups fail with InternalFault.
            agent.Restart(c => c.DeleteProjectWhenRequested = false);
            token = agent.NewToken();
            agent.Trados.removeProject(new removeProjectRequest(project, token));
            Assert.True(Directory.Exists(folder));
            Assert.Equal(projectStatusType.Ready, agent.Trados.getProjectStatus(new getProjectStatusRequest(project, token)).content.status.status);

            agent.Restart(c => c.DeleteProjectWhenRequested = true);
            token = agent.NewToken();
            agent.Trados.removeProject(new removeProjectRequest(project, token));
            Assert.False(Directory.Exists(folder));
            Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.getProjectStatus(new getProjectStatusRequest(project, token)));
        }

        [Fact]
        public void ProjectNameUsedAgainLeavesOnlyTheNewProjectUnderIt()
        {
            string token = agent.NewToken();
            var first = ProjectJobsTests.Request(token, new[] { ProjectJobsTests.Source("a.txt", "First.") });
            var older = agent.Trados.createProject(first).content.externalProjectId;
            ProjectJobsTests.WaitForProject(agent, token, older);
            var second = ProjectJobsTests.Request(token, new[] { ProjectJobsTests.Source("b.txt", "Second.") });
            // The second project reuses the first one's name. After the older project is removed,
            // the newer one must still be Ready and must report only b.txt.
            second.projectName = first.projectName;
            var newer = agent.Trados.createProject(second).content.externalProjectId;
            ProjectJobsTests.WaitForProject(agent, token, newer);

            agent.Trados.removeProject(new removeProjectRequest(older, token));
            Assert.Equal(projectStatusType.Ready, agent.Trados.getProjectStatus(new getProjectStatusRequest(newer, token)).content.status.status);
            Assert.Equal("b.txt", Assert.Single(agent.Trados.createProjectEnd(new createOrUpdateProjectEndRequest(newer, token)).content.uploadedFiles).filename);
        }
    }
}
