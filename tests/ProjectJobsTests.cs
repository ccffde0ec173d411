/*
 * Drives the project endpoint of a running AgentService from start to finish. Each test takes a
 * fresh token and creates a project from in-memory files. It then polls the status until the
 * background setup ends, and only after that calls follow-up operations. Errors on the service
 * side reach the caller as FaultException<InternalFault>, and the tests match text from its
 * Detail. Results are checked through the returned data and through files the service writes under
 * ProjetDirectory, such as the project XML and projects.registry. ServiceHostTests reuses the
 * static helpers Source, Request and WaitForProject to queue work.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.IO.Compression;
using System.Xml.Linq;
using Galvitec.TradosIntegration.Core;
using Xunit;

namespace Galvitec.TradosIntegration.Tests
{
    /// <summary>
    /// The "service" collection makes xUnit run these tests one at a time alongside the other
    /// classes in that collection, all sharing one AgentService fixture. This matters because some
    /// tests restart that fixture with other settings.
    /// </summary>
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
            // Text is encoded as UTF-8. The default empty folder places the file at the project
            // root.
            return new FileData { filename = name, content = Encoding.UTF8.GetBytes(text), relativeDir = folder, resourceType = ResourceType.Source };
        }

        /// <summary>createProject as a caller sends it; resources and options may be left out.</summary>
        public static createProjectRequest Request(string token, FileData[] files, ResourceMetadata[] resources = null, MapItem[] options = null)
        {
            // Six hex characters from a new GUID give each call a distinct project name, and that
            // name also names the project folder. Languages are fixed to en-US as source and de-DE
            // as target, and the due date is a week away. The external TM and TB lists are empty
            // arrays rather than null.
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
            // At most 300 polls, 200 ms apart, gives about 60 seconds before the wait ends with
            // TimeoutException.
            for (int i = 0; i < 300; i++)
            {
                var status = agent.Trados.getProjectStatus(new getProjectStatusRequest(project, token)).content;
                // Any status other than the two busy ones ends the wait, Ready and Failed alike;
                // callers assert which one they got.
                if (status.status.status != projectStatusType.Queued && status.status.status != projectStatusType.DuringAnalysis)
                    return status;
                Thread.Sleep(200);
            }
            throw new TimeoutException("project " + project.extId + " stays queued");
        }

        /// <summary>A project made from the given files, once Ready; returns its id and uploaded files.</summary>
        public static (tradosObjectId project, FileDataResponse[] files) ReadyProject(AgentService agent, string token, params FileData[] files)
        {
            // createProject returns before setup finishes. Once the status is Ready,
            // createProjectEnd lists the files that were uploaded.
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
            // A second status call returns no logs, null or empty, so log entries already handed
            // out are not repeated.
            Assert.Empty(agent.Trados.getProjectStatus(new getProjectStatusRequest(project, token)).content.logs ?? new LogEvent[0]);

            var files = agent.Trados.createProjectEnd(new createOrUpdateProjectEndRequest(project, token)).content.uploadedFiles;
            // Files come back in request order, and b.txt keeps its folder as relativeDir.
            Assert.Equal(new[] { "a.txt", "b.txt" }, files.Select(f => f.filename));
            Assert.Equal("docs", files[1].relativeDir);
            // Each file id must parse as a GUID; Guid.Parse throws otherwise, which fails the
            // test.
            Assert.All(files, f => Guid.Parse(f.fileId.extId));
        }
        [Fact]
        public void ProjectWhoseSetupFailsTurnsFailed()
        {
            string token = agent.NewToken();
            // These three bytes, one of them zero, are content that setup is expected to reject.
            var binary = new FileData { filename = "image.bin", content = new byte[] { 1, 0, 2 }, relativeDir = "", resourceType = ResourceType.Source };
            var project = agent.Trados.createProject(Request(token, new[] { binary })).content.externalProjectId;

            var status = WaitForProject(agent, token, project);
            Assert.Equal(projectStatusType.Failed, status.status.status);
            // Once a project is Failed, createProjectEnd reports the setup error as a fault
            // instead of a file list. The analysis of the failed project is refused as well.
            var fault = Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.createProjectEnd(new createOrUpdateProjectEndRequest(project, token)));
            Assert.Contains("image.bin is empty or not in a supported text format", fault.Detail.content.exception);
            Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.getCatAnalysis(new getCatAnalysisRequest(project, null, "de-DE", token)));
        }

        [Fact]
        public void ProjectGetsLocalResourcesAnEngineAndOptions()
        {
            string token = agent.NewToken();
            string customer = "res" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // A customer name with a random suffix keeps this test's TM and termbase apart from
            // those of other runs.
            string tm = agent.TmServer.createResource(TMServerTests.Tm(token, "Memory", customer)).GUID;
            string tb = agent.TmServer.createResource(TMServerTests.Tb(token, "Glossary", customer, Encoding.UTF8.GetBytes(TMServerTests.Termbase))).GUID;
            // Engine 7 has a complete user credential, so it is kept despite the empty API-key
            // credential beside it. Its id can then be used as a MachineTranslation resource.
            ConfigurationTests.WriteEngines(ConfigurationTests.Engine("7", true, new Configuration.MtEnginesConfiguration.CredentialByUser("u", "p"), new Configuration.MtEnginesConfiguration.CredentialByApiKey()));
            var resources = new[]
            {
                new ResourceMetadata { id = tm, resourceType = ResourceType.TM },
                new ResourceMetadata { id = tb, resourceType = ResourceType.TermBase },
                new ResourceMetadata { id = "7", resourceType = ResourceType.MachineTranslation },
            };
            // Options are keyed as Group::SETTING_NAME in upper snake case. The assertions below
            // expect them in the project file under the PascalCase setting name, with values
            // converted: "false" becomes False and COPY_SOURCE_TO_TARGET becomes
            // CopySourceToTarget.
            var options = new[]
            {
                new MapItem { key = "PseudoTranslateSettings::APPEND_END_STRING", value = "<<" },
                new MapItem { key = "TranslationMemorySettings::TIMES_AUTO_LOCALIZATION_ENABLED", value = "false" },
                new MapItem { key = "TranslateTaskSettings::NO_TRANSLATION_MEMORY_MATCH_FOUND_ACTION", value = "COPY_SOURCE_TO_TARGET" },
            };
            var request = Request(token, new[] { Source("a.txt", "Text to translate.") }, resources, options);
            var project = agent.Trados.createProject(request).content.externalProjectId;
            Assert.Equal(projectStatusType.Ready, WaitForProject(agent, token, project).status.status);

            // The project file lies in a folder named after the project inside ProjetDirectory.
            var projectFile = XElement.Load(Path.Combine(agent.Configuration.ProjetDirectory, request.projectName, request.projectName + ".sdlproj"));
            // Providers for the de-DE target are read as their Uri attributes. The local TM shows
            // up by its file name and the engine by its URL with a trailing slash.
            var providers = projectFile.Elements("TranslationProviders").Single(p => (string)p.Attribute("Language") == "de-DE").Elements().Select(e => (string)e.Attribute("Uri")).ToList();
            Assert.Contains(providers, uri => uri.EndsWith("/Memory.sdltm"));
            Assert.Contains("mt://engine7/", providers);
            // The termbase's de-DE index is expected to be given as the language name German.
            Assert.Equal("German", projectFile.Element("Termbases").Elements("LanguageIndex").Single(i => (string)i.Attribute("Language") == "de-DE").Attribute("Index").Value);
            Func<string, string> setting = name => projectFile.Descendants("Setting").Where(e => (string)e.Attribute("Name") == name).Select(e => (string)e.Attribute("Value")).FirstOrDefault();
            Assert.Equal("<<", setting("AppendEndString"));
            Assert.Equal("False", setting("TimesAutoLocalizationEnabled"));
            Assert.Equal("CopySourceToTarget", setting("NoTranslationMemoryMatchFoundAction"));
        }

        [Fact]
        public void ProjectGetsServerMemoriesAndTermbases()
        {
            string token = agent.NewToken();
            // NewServer returns a server URL whose storage folder ServerFolder exposes. The
            // termbase is placed there directly as a file.
            string server = agent.NewServer();
            File.WriteAllText(Path.Combine(agent.ServerFolder(server), "termbases", "Glossary.xml"), TMServerTests.Termbase);
            // The external TM is registered with its server, organization and container, and the
            // project refers to it by the returned GUID. The termbase is referred to by name only.
            string tm = agent.TmServer.createExternalTM(new TMServer.Resources.WebService.CreateExternalTMRequest
            {
                Token = token, serverUrl = server, userName = "pm", password = "pm-secret", Organization = "/Org", Container = "Main",
                Resource = new TMServer.Resources.WebService.ResourceDescriptor { Name = "Shared", ResourceType = TMServer.Resources.WebService.ResourceType.TM, SourceLang = "en-US", TargetLang = "de-DE" }
            }).GUID;
            var request = Request(token, new[] { Source("a.txt", "Text.") });
            request.externalTMs = new[] { new ResourceMetadata { id = tm, resourceType = ResourceType.TM } };
            request.externalTBs = new[] { new ResourceMetadata { id = "Glossary", resourceType = ResourceType.TermBase } };
            // Setup uses the server URL and credentials on the request to reach those server
            // resources.
            request.apiUrl = server;
            request.userName = "pm";
            request.password = "pm-secret";
            var project = agent.Trados.createProject(request).content.externalProjectId;
            Assert.Equal(projectStatusType.Ready, WaitForProject(agent, token, project).status.status);

            var projectFile = XElement.Load(Path.Combine(agent.Configuration.ProjetDirectory, request.projectName, request.projectName + ".sdlproj"));
            // The server TM appears as an entry whose Uri carries its organization path and its
            // name.
            Assert.Contains(projectFile.Descendants("Entry"), e => ((string)e.Attribute("Uri")).Contains("orgPath=/Org&tmName=Shared"));
            Assert.Equal("Glossary", projectFile.Element("Termbases").Element("ServerTermbase").Attribute("Name").Value);
            Assert.Equal(2, projectFile.Element("Termbases").Elements("LanguageIndex").Count());

            // The same request object is reused. With a wrong password, createProject still
            // returns an id, and the failure only shows in the status.
            request.password = "wrong";
            var refused = agent.Trados.createProject(request).content.externalProjectId;
            Assert.Equal(projectStatusType.Failed, WaitForProject(agent, token, refused).status.status);

            request.password = "pm-secret";
            string unknown = Guid.NewGuid().ToString();
            // An unknown TM GUID also makes setup fail, and the fault from createProjectEnd names
            // that GUID.
            request.externalTMs = new[] { new ResourceMetadata { id = unknown, resourceType = ResourceType.TM } };
            var missing = agent.Trados.createProject(request).content.externalProjectId;
            Assert.Equal(projectStatusType.Failed, WaitForProject(agent, token, missing).status.status);
            Assert.Contains(unknown, Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.createProjectEnd(new createOrUpdateProjectEndRequest(missing, token))).Detail.content.exception);
        }

        [Fact]
        public void AutomatedActionsRunOnTheGivenFiles()
        {
            string token = agent.NewToken();
            var (project, files) = ReadyProject(agent, token, Source("a.txt", "One. Two."));
            // Reports are expected in a Reports folder beside the project file, whose path
            // projects.registry records.
            string reports = Path.Combine(Path.GetDirectoryName(ProjectFile(project)), "Reports");

            // Scan and Analysis run together are expected to leave exactly one file in the Reports
            // folder.
            agent.Trados.executeAutomatedActions(new executeAutomatedActionsRequest(project, files.Select(f => f.fileId).ToArray(),
                new[] { AutomatedActionType.Scan, AutomatedActionType.Analysis }, token));
            Assert.Single(Directory.GetFiles(reports));

            // A file id that was never uploaded to the project is rejected with a fault.
            var fault = Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.executeAutomatedActions(new executeAutomatedActionsRequest(project,
                new[] { Id(Guid.NewGuid().ToString()) }, new[] { AutomatedActionType.Analysis }, token)));
            Assert.Contains("is not part of the project", fault.Detail.content.exception);
        }

        /// <summary>
        /// Each line of projects.registry is split on tabs. The first field is the project id, and
        /// the second is the path of its project file. Single throws if the id is absent or listed
        /// twice.
        /// </summary>
        private string ProjectFile(tradosObjectId project)
        {
            return File.ReadAllLines(Path.Combine(agent.Configuration.ProjetDirectory, "projects.registry"))
                .Select(l => l.Split('\t')).Single(l => l[0] == project.extId)[1];
        }

        [Fact]
        public void StatisticsAreQueuedAndTheAnalysisReturned()
        {
            string token = agent.NewToken();
            var (project, files) = ReadyProject(agent, token, Source("a.txt", "One two three. Four five."), Source("b.txt", "Six seven"));

            // Statistics run in the background, so the test waits until the busy states are left
            // before it reads the analysis.
            agent.Trados.generateStatistics(new generateStatisticsRequest(project, files.Select(f => f.fileId).ToArray(), "de-DE", token));
            Assert.Equal(projectStatusType.Ready, WaitForProject(agent, token, project).status.status);

            var analysis = XElement.Parse(agent.Trados.getCatAnalysis(new getCatAnalysisRequest(project, null, "de-DE", token)).content.catAnalysis.catLog);
            Assert.Equal("analyse", analysis.Attribute("name").Value);
            var total = analysis.Element("batchTotal").Element("analyse").Element("total");
            // Totals cover both files: a.txt has 5 words in 2 segments and b.txt has 2 words in 1
            // segment, which gives 7 words and 3 segments.
            Assert.Equal("7", total.Attribute("words").Value);
            Assert.Equal("3", total.Attribute("segments").Value);
        }

        /// <summary>
        /// This is a property, so every use builds a new array; PackageOptions[0] below reuses its
        /// taskName item.
        /// </summary>
        private static MapItem[] PackageOptions => new[]
        {
            new MapItem { key = "taskName", value = "Translate" },
            new MapItem { key = "PROJECT_TRANSLATION_MEMORY", value = "DO_NOT_INCLUDE" },
        };

        private generatePackagesResultType Package(string token, tradosObjectId project, FileDataResponse[] files)
        {
            // Packages the given files for the de-DE target with PackageOptions. The content holds
            // the package file name and bytes.
            return agent.Trados.generatePackages(new generatePackagesRequest(project, files.Select(f => f.fileId).ToArray(), "translator",
                DateTime.Today.AddDays(3), null, "de-DE", null, null, null, PackageOptions, token)).content;
        }

        [Fact]
        public void PackageIsGeneratedAndAProjectCreatedFromIt()
        {
            string token = agent.NewToken();
            var (project, files) = ReadyProject(agent, token, Source("a.txt", "Package me."));

            var package = Package(token, project, files);
            Assert.EndsWith(".sdlppx", package.filename);
            // PROJECT_TRANSLATION_MEMORY accepts only known values, and an unrecognized one is
            // named in the fault.
            var wrongOption = new[] { PackageOptions[0], new MapItem { key = "PROJECT_TRANSLATION_MEMORY", value = "SOMETIMES" } };
            var refused = Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.generatePackages(new generatePackagesRequest(project,
                files.Select(f => f.fileId).ToArray(), "translator", DateTime.Today, null, "de-DE", null, null, null, wrongOption, token)));
            Assert.Contains("Wrong PROJECT_TRANSLATION_MEMORY option provided (SOMETIMES)", refused.Detail.content.exception);
            // The package is a zip whose entries sit under the target-language folder. At this
            // point the entry holds the untranslated source text.
            using (var zip = new ZipArchive(new MemoryStream(package.content)))
                Assert.Equal("Package me.", new StreamReader(zip.GetEntry("de-DE/a.txt").Open()).ReadToEnd());

            // A file of type Package creates the project from the package. Here the status is
            // checked once without polling and is already Ready.
            var fromPackage = agent.Trados.createProject(Request(token, new[] { new FileData { filename = package.filename, content = package.content, resourceType = ResourceType.Package } }))
                .content.externalProjectId;
            Assert.Equal(projectStatusType.Ready, agent.Trados.getProjectStatus(new getProjectStatusRequest(fromPackage, token)).content.status.status);
            var target = Assert.Single(agent.Trados.createProjectEnd(new createOrUpdateProjectEndRequest(fromPackage, token)).content.uploadedFiles);
            Assert.Equal("a.txt", target.filename);
        }

        private FileContent[] TargetFiles(string token, tradosObjectId project)
        {
            return agent.Trados.generateTargetFiles(new generateTargetFilesRequest(project, new MapItem[0], token)).content.targetFiles;
        }

        [Fact]
        public void ReturnPackageReplacesTargetFilesAndInvalidatesTheAnalysis()
        {
            string token = agent.NewToken();
            var (project, files) = ReadyProject(agent, token, Source("a.txt", "Hello."));
            agent.Trados.generateStatistics(new generateStatisticsRequest(project, files.Select(f => f.fileId).ToArray(), "de-DE", token));
            WaitForProject(agent, token, project);
            agent.Trados.getCatAnalysis(new getCatAnalysisRequest(project, null, "de-DE", token));

            // The return package is built by hand as a zip with a de-DE/a.txt entry. leaveOpen
            // true keeps the MemoryStream usable after disposing the archive, and disposing it is
            // what writes the entries out.
            var returned = new MemoryStream();
            using (var zip = new ZipArchive(returned, ZipArchiveMode.Create, true))
            using (var writer = new StreamWriter(zip.CreateEntry("de-DE/a.txt").Open()))
                writer.Write("Hallo.");
            agent.Trados.uploadPackages(new uploadPackagesRequest(project, new[] { new FileContent { filename = "return.sdlrpx", content = returned.ToArray() } }, null, null, null, null, token));

            // The uploaded translation replaces the target file, and the analysis made earlier is
            // no longer returned.
            Assert.Equal("Hallo.", Encoding.UTF8.GetString(Assert.Single(TargetFiles(token, project)).content));
            Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.getCatAnalysis(new getCatAnalysisRequest(project, null, "de-DE", token)));

            var foreign = new MemoryStream();
            // The only entry is for fr-FR, a language the project does not have, so the upload
            // must be refused.
            using (var zip = new ZipArchive(foreign, ZipArchiveMode.Create, true))
                zip.CreateEntry("fr-FR/other.txt");
            var fault = Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.uploadPackages(new uploadPackagesRequest(project,
                new[] { new FileContent { filename = "foreign.sdlrpx", content = foreign.ToArray() } }, null, null, null, null, token)));
            Assert.Contains("Error during package upload", fault.Detail.content.exception);
        }

        [Fact]
        public void TargetFilesAreNamedRelativeToTheirLanguageFolder()
        {
            string token = agent.NewToken();
            var (project, files) = ReadyProject(agent, token, Source("a.txt", "First."), Source("b.txt", "Second.", "docs"));

            var targets = TargetFiles(token, project).OrderBy(f => f.filename).ToArray();
            // Target names are relative to the language folder, keeping the source folder as a
            // prefix joined with a forward slash.
            Assert.Equal(new[] { "a.txt", "docs/b.txt" }, targets.Select(f => f.filename));
            Assert.Equal("Second.", Encoding.UTF8.GetString(targets[1].content));
        }

        [Fact]
        public void UserIsAssignedToAPhase()
        {
            string token = agent.NewToken();
            var (project, files) = ReadyProject(agent, token, Source("a.txt", "Review me."));

            // Assignment adds a single manual task to the project file, named after the phase and
            // with the user as assignee.
            agent.Trados.assignUserToPhase(new assignUserToPhaseRequest(project, "Review", files.Select(f => f.fileId).ToArray(), "reviewer", DateTime.Today, token));
            var task = XElement.Load(ProjectFile(project)).Element("ManualTasks").Elements().Single();
            Assert.Equal("Review", task.Attribute("Name").Value);
            Assert.Equal("reviewer", task.Attribute("Assignee").Value);
        }

        [Fact]
        public void ProjectIsPublishedAndCheckedOut()
        {
            string token = agent.NewToken();
            string server = agent.NewServer();
            var (project, files) = ReadyProject(agent, token, Source("a.txt", "Publish me."));

            // Publishing with a wrong password is refused before the attempt with the correct
            // password.
            Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.publishProject(new publishProjectRequest(project, server, "pm", "wrong", "/Org")));
            agent.Trados.publishProject(new publishProjectRequest(project, server, "pm", "pm-secret", "/Org"));
            string published = Path.Combine(agent.ServerFolder(server), "projects");
            // The published copy of the target file is found under the server's projects folder by
            // its de-DE path segment and is edited in place.
            string serverCopy = Directory.GetFiles(published, "a.txt", SearchOption.AllDirectories).Single(f => f.Contains("de-DE"));
            File.WriteAllText(serverCopy, "Veröffentlicht.");

            // checkoutProject brings the server copy back, so the local target file then holds the
            // edited text.
            agent.Trados.checkoutProject(new checkoutProjectRequest(project, files.Select(f => f.fileId).ToArray(), token) { apiUrl = server, userName = "pm", password = "pm-secret" });
            Assert.Equal("Veröffentlicht.", Encoding.UTF8.GetString(Assert.Single(TargetFiles(token, project)).content));
        }

        [Fact]
        public void ContainerIsValidated()
        {
            string token = agent.NewToken();
            string server = agent.NewServer();
            // A container that exists on the server validates without a fault; the missing one
            // below is reported by name.
            agent.Trados.validateContainer(new validateContainerRequest { containerName = "Main", serverUrl = server, userName = "pm", password = "pm-secret", token = token });

            var fault = Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.validateContainer(
                new validateContainerRequest { containerName = "Missing", serverUrl = server, userName = "pm", password = "pm-secret", token = token }));
            Assert.Contains("Cannot find TM Container: Missing", fault.Detail.content.exception);
        }
        [Fact]
        public void WorkerOverTheTimeoutIsKilledAndItsJobFails()
        {
            // A 10 ms timeout makes the worker overrun, and createProject itself then faults. The
            // expected text may sit in the message or the exception, so both are searched.
            agent.Restart(c => c.TradosTimeout = "00:00:00.010");
            try
            {
                string token = agent.NewToken();
                var fault = Assert.Throws<FaultException<InternalFault>>(() => agent.Trados.createProject(Request(token, new[] { Source("a.txt", "Slow.") })));
                // The timeout appears in its TimeSpan form, so "00:00:00.010" is reported as
                // 00:00:00.0100000.
                Assert.Contains("did not finish within 00:00:00.0100000", fault.Detail.content.message + fault.Detail.content.exception);
            }
            finally
            {
                // Restoring the timeout in finally stops a failed assertion from leaving the
                // shared fixture with the 10 ms timeout for later tests.
                agent.Restart(c => c.TradosTimeout = "00:30:00");
            }
        }
    }
}
