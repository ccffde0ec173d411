// Stand-in for the translation tool's file-based project (Sdl.ProjectAutomation.FileBased): a folder and
// an XML project file <Name>.sdlproj. Its tasks work on the project's files and compute their results
// from them; packages are zip files. Only the members the project calls. Not the real API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Sdl.Core.Globalization;
using Sdl.Core.Settings;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using Sdl.ProjectApi;
using Sdl.ProjectAutomation.Core;
using Sdl.ProjectAutomation.Settings;

namespace Sdl.ProjectAutomation.Core
{
    public class ProjectCredentials
    {
        internal Dictionary<string, string> Entries { get; } = new Dictionary<string, string>();

        public void AddCredential(Uri uri, string credential)
        {
            Entries[uri.ToString()] = credential;
        }
    }
}

namespace Sdl.ProjectAutomation.FileBased
{
    public class PublishProjectEventArgs : EventArgs
    {
        public PublicationStatus Status { get; set; }
        public string StatusMessage { get; set; }
        public int PercentComplete { get; set; }
    }

    public class FileBasedProject
    {
        private const string ProjectExtension = ".sdlproj";
        private ProjectInfo info;
        private Guid templateGuid;
        private readonly List<ProjectFile> files = new List<ProjectFile>();
        private readonly Dictionary<string, SettingsBundle> settings = new Dictionary<string, SettingsBundle>();
        private readonly Dictionary<string, TranslationProviderConfiguration> providers = new Dictionary<string, TranslationProviderConfiguration>();
        private TermbaseConfiguration termbases = new TermbaseConfiguration();
        private readonly List<XElement> manualTasks = new List<XElement>();
        private readonly Dictionary<Guid, string> reports = new Dictionary<Guid, string>();
        private readonly Dictionary<Guid, string> packages = new Dictionary<Guid, string>();
        private readonly List<Guid> returnPackageImports = new List<Guid>();
        private XElement publication;

        public FileBasedProject(ProjectInfo projectInfo)
        {
            info = projectInfo;
            if (info.Id == Guid.Empty)
            {
                info.Id = Guid.NewGuid();
            }
            Directory.CreateDirectory(info.LocalProjectFolder);
            FilePath = Path.Combine(info.LocalProjectFolder, info.Name + ProjectExtension);
        }

        /// <summary>A project from a template file: an XML file whose root carries the template's Guid.</summary>
        public FileBasedProject(ProjectInfo projectInfo, ProjectTemplateReference template)
            : this(projectInfo)
        {
            // Only the root's Guid attribute is read from the template and stored for Save. In
            // this stub the template's settings, languages and resources are not applied. In the
            // library, a project created from a template takes over the template's settings and
            // resources.
            templateGuid = Guid.Parse((string)XDocument.Load(template.FilePath).Root.Attribute("Guid"));
        }

        public FileBasedProject(string projectFilePath)
        {
            FilePath = Path.GetFullPath(projectFilePath);
            Load(XDocument.Load(FilePath).Root);
        }

        public string FilePath { get; private set; }

        public ProjectCredentials Credentials { get; } = new ProjectCredentials();

        private string Folder => Path.GetDirectoryName(FilePath);

        public ProjectInfo GetProjectInfo()
        {
            info.LocalProjectFolder = Folder;
            return info;
        }

        #region Files

        public ProjectFile[] AddFiles(string[] paths, string folderInProject)
        {
            string folder = NormalizeFolder(folderInProject);
            var added = paths.Select(path => new ProjectFile
            {
                Id = Guid.NewGuid(),
                Name = Path.GetFileName(path),
                Folder = folder,
                Role = FileRole.Unknown,
                Language = info.SourceLanguage,
            }).ToArray();
            for (int i = 0; i < paths.Length; i++)
            {
                added[i].LocalFilePath = LanguageFilePath(info.SourceLanguage, added[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(added[i].LocalFilePath));
                File.Copy(paths[i], added[i].LocalFilePath, true);
                files.Add(added[i]);
            }
            return added;
        }

        private static string NormalizeFolder(string folder)
        {
            folder = (folder ?? "").Replace('\\', '/').Trim('/');
            return folder.Length == 0 ? "" : folder + "/";
        }

        private string LanguageFilePath(Language language, ProjectFile file)
        {
            return Path.Combine(Folder, language.ToString(), file.Folder, file.Name);
        }

        public void SetFileRole(Guid[] fileIds, FileRole role)
        {
            foreach (var file in files.Where(f => fileIds.Contains(f.Id)))
            {
                file.Role = role;
            }
        }

        public ProjectFile[] GetSourceLanguageFiles()
        {
            return files.Where(f => f.Language.Equals(info.SourceLanguage)).ToArray();
        }

        public ProjectFile[] GetTargetLanguageFiles()
        {
            return files.Where(f => !f.Language.Equals(info.SourceLanguage)).ToArray();
        }

        public ProjectFile[] GetTargetLanguageFiles(Language language)
        {
            return files.Where(f => f.Language.Equals(language)).ToArray();
        }

        #endregion

        #region Automatic tasks

        private static readonly HashSet<string> KnownTaskIds = new HashSet<string>(
            typeof(AutomaticTaskIds).GetFields().Concat(typeof(AutomaticTaskTemplateIds).GetFields()).Select(f => (string)f.GetValue(null)));

        public TaskSequence RunAutomaticTasks(Guid[] fileIds, string[] taskIds)
        {
            var tasks = taskIds.Select(id => RunAutomaticTask(fileIds, id)).ToArray();
            return new TaskSequence
            {
                SubTasks = tasks,
                Status = tasks.All(t => t.Status == TaskStatus.Completed) ? TaskStatus.Completed : TaskStatus.Failed
            };
        }

        public AutomaticTask RunAutomaticTask(Guid[] fileIds, string taskId)
        {
            var task = new AutomaticTask();
            var messages = new List<ExecutionMessage>();
            var outputs = new List<TaskFile>();
            var taskFiles = new List<ProjectFile>();
            foreach (var id in fileIds)
            {
                var file = files.FirstOrDefault(f => f.Id == id);
                if (file == null)
                    messages.Add(Error(taskId, "File " + id + " is not part of the project."));
                else
                    taskFiles.Add(file);
            }

            if (!KnownTaskIds.Contains(taskId))
            {
                messages.Add(Error(taskId, "Unknown automatic task: " + taskId));
            }
            else if (messages.Count == 0)
            {
                switch (taskId)
                {
                    case AutomaticTaskIds.Scan:
                        foreach (var file in taskFiles.Where(f => !File.Exists(f.LocalFilePath)))
                            messages.Add(Error(taskId, "File " + file.Name + " cannot be found."));
                        break;
                    // In this stub, conversion only checks that each file is non-empty and holds
                    // no zero byte, and writes nothing. The library's conversion task turns source
                    // files into SDLXLIFF bilingual files that later tasks work on.
                    case AutomaticTaskIds.Conversion:
                        foreach (var file in taskFiles.Where(f => !IsText(File.ReadAllBytes(f.LocalFilePath))))
                            messages.Add(Error(taskId, "File " + file.Name + " is empty or not in a supported text format."));
                        break;
                    // Copies each file's raw bytes to a per-language path. The library's task
                    // instead creates target-language bilingual files from the converted source
                    // files.
                    case AutomaticTaskTemplateIds.CopyToTargetLanguages:
                        foreach (var source in taskFiles)
                            foreach (var language in info.TargetLanguages)
                                outputs.Add(new TaskFile { ProjectFileId = CopyToTarget(source, language).Id });
                        break;
                    // Counts whitespace-separated words, and segments split at line breaks or
                    // after . ! or ?, without looking at any translation memory. The library's
                    // analysis compares segments with the project's translation memories and
                    // reports match bands.
                    case AutomaticTaskIds.Analysis:
                        task.Reports = new[] { WriteAnalysisReport(task.Id, taskFiles) };
                        break;
                    // Only copies the source file where no target file exists yet, so nothing is
                    // translated. In the library this task writes native-format target files from
                    // the bilingual target files.
                    case AutomaticTaskIds.GenerateTargetTranslation:
                        foreach (var target in taskFiles.Where(f => !File.Exists(f.LocalFilePath)))
                            File.Copy(LanguageFilePath(info.SourceLanguage, target), target.LocalFilePath);
                        break;
                    case AutomaticTaskIds.ExportFiles:
                        string exportLocation = GetSettings().GetSettingsGroup<ExportFilesSettings>().ExportLocation.Value;
                        if (string.IsNullOrEmpty(exportLocation))
                        {
                            messages.Add(Error(taskId, "No export location is set."));
                            break;
                        }
                        foreach (var target in taskFiles)
                        {
                            string exported = Path.Combine(exportLocation, target.Language.ToString(), target.Folder, target.Name);
                            Directory.CreateDirectory(Path.GetDirectoryName(exported));
                            File.Copy(target.LocalFilePath, exported, true);
                        }
                        break;
                }
            }
            task.Messages = messages.ToArray();
            task.OutputFiles = outputs.ToArray();
            task.Status = messages.Any(m => m.Level == MessageLevel.Error) ? TaskStatus.Failed : TaskStatus.Completed;
            return task;
        }

        private static ExecutionMessage Error(string source, string message)
        {
            return new ExecutionMessage { Level = MessageLevel.Error, Source = source, Message = message };
        }

        private static bool IsText(byte[] content)
        {
            return content.Length > 0 && !content.Contains((byte)0);
        }

        private ProjectFile CopyToTarget(ProjectFile source, Language language)
        {
            var target = files.FirstOrDefault(f => f.Language.Equals(language) && f.Folder == source.Folder && f.Name == source.Name);
            if (target == null)
            {
                target = new ProjectFile { Id = Guid.NewGuid(), Name = source.Name, Folder = source.Folder, Language = language };
                target.LocalFilePath = LanguageFilePath(language, target);
                files.Add(target);
            }
            target.Role = source.Role;
            Directory.CreateDirectory(Path.GetDirectoryName(target.LocalFilePath));
            File.Copy(source.LocalFilePath, target.LocalFilePath, true);
            return target;
        }

        /// <summary>Counts the words and segments (sentences and lines) of each file.</summary>
        private TaskReport WriteAnalysisReport(Guid taskId, List<ProjectFile> taskFiles)
        {
            var counts = taskFiles.Select(file =>
            {
                string text = File.ReadAllText(file.LocalFilePath);
                int words = Regex.Matches(text, @"\S+").Count;
                int segments = Regex.Split(text, @"(?<=[.!?])\s+|\r?\n").Count(s => s.Trim().Length > 0);
                return new { file, words, segments, characters = text.Length };
            }).ToList();
            Func<int, int, int, XElement> total = (segments, words, characters) => new XElement("analyse",
                new XElement("total", new XAttribute("segments", segments), new XAttribute("words", words), new XAttribute("characters", characters)));
            var report = new XElement("task", new XAttribute("name", "analyse"),
                new XElement("taskInfo", new XAttribute("taskId", taskId), new XAttribute("runAt", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)),
                    new XElement("project", new XAttribute("name", info.Name))),
                counts.Select(c => new XElement("file", new XAttribute("name", c.file.Name), new XAttribute("guid", c.file.Id), total(c.segments, c.words, c.characters))),
                new XElement("batchTotal", total(counts.Sum(c => c.segments), counts.Sum(c => c.words), counts.Sum(c => c.characters))));

            var reportInfo = new TaskReport { Id = Guid.NewGuid() };
            string relativePath = "Reports/Analyze Files_" + reportInfo.Id + ".xml";
            Directory.CreateDirectory(Path.Combine(Folder, "Reports"));
            report.Save(Path.Combine(Folder, relativePath));
            reports[reportInfo.Id] = relativePath;
            return reportInfo;
        }

        public void SaveTaskReportAs(Guid reportId, string reportFilePath, ReportFormat format)
        {
            string relativePath;
            if (!reports.TryGetValue(reportId, out relativePath))
            {
                throw new ArgumentException("No report with id " + reportId + " in project " + info.Name);
            }
            File.Copy(Path.Combine(Folder, relativePath), reportFilePath, true);
        }

        #endregion

        #region Settings, providers, termbases

        private static SettingsBundle Copy(SettingsBundle bundle)
        {
            var copy = new SettingsBundle();
            foreach (var group in bundle.Groups)
                copy.Groups[group.Key] = new Dictionary<string, string>(group.Value);
            return copy;
        }

        private SettingsBundle StoredSettings(string language)
        {
            SettingsBundle bundle;
            if (!settings.TryGetValue(language, out bundle))
                settings[language] = bundle = new SettingsBundle();
            return bundle;
        }

        public ISettingsBundle GetSettings() => Copy(StoredSettings(""));

        public ISettingsBundle GetSettings(Language language) => Copy(StoredSettings(language.ToString()));

        public void UpdateSettings(ISettingsBundle bundle) => settings[""] = Copy((SettingsBundle)bundle);

        public void UpdateSettings(Language language, ISettingsBundle bundle) => settings[language.ToString()] = Copy((SettingsBundle)bundle);

        public TranslationProviderConfiguration GetTranslationProviderConfiguration(Language language)
        {
            TranslationProviderConfiguration configuration;
            if (!providers.TryGetValue(language.ToString(), out configuration))
                providers[language.ToString()] = configuration = new TranslationProviderConfiguration();
            return configuration;
        }

        public void UpdateTranslationProviderConfiguration(Language language, TranslationProviderConfiguration configuration)
        {
            foreach (var entry in configuration.Entries.Where(e => TranslationProviderManager.GetTranslationProviderFactory(e.MainTranslationProvider.Uri) == null))
            {
                throw new NotSupportedException("No translation provider is registered for " + entry.MainTranslationProvider.Uri);
            }
            providers[language.ToString()] = configuration;
        }

        public TermbaseConfiguration GetTermbaseConfiguration() => termbases;

        public void UpdateTermbaseConfiguration(TermbaseConfiguration configuration) => termbases = configuration;

        #endregion

        #region Manual tasks and packages

        public ManualTask CreateManualTask(string taskName, string assignee, DateTime dueDate, Guid[] fileIds)
        {
            foreach (var id in fileIds.Where(id => files.All(f => f.Id != id)))
            {
                throw new ArgumentException("File " + id + " is not part of the project.");
            }
            var task = new ManualTask { Id = Guid.NewGuid() };
            manualTasks.Add(new XElement("ManualTask", new XAttribute("Id", task.Id), new XAttribute("Name", taskName ?? ""),
                new XAttribute("Assignee", assignee ?? ""), new XAttribute("DueDate", dueDate.ToString("s", CultureInfo.InvariantCulture)),
                fileIds.Select(id => new XElement("File", new XAttribute("Id", id)))));
            Save();
            return task;
        }

        /// <summary>A zip of the project file, the task's files with their source files, and the reports.</summary>
        public ProjectPackageCreation CreateProjectPackage(Guid taskId, string packageName, string comment, ProjectPackageCreationOptions options)
        {
            var creation = new ProjectPackageCreation { PackageId = Guid.NewGuid() };
            var task = manualTasks.FirstOrDefault(t => (Guid)t.Attribute("Id") == taskId);
            if (task == null)
            {
                creation.Status = PackageStatus.Failed;
                creation.Messages = new[] { Error("CreateProjectPackage", "No task with id " + taskId) };
                return creation;
            }
            Save();
            var taskFiles = task.Elements("File").Select(e => files.First(f => f.Id == (Guid)e.Attribute("Id"))).ToList();
            var packed = new HashSet<string> { FilePath };
            foreach (var file in taskFiles)
            {
                packed.Add(file.LocalFilePath);
                packed.Add(LanguageFilePath(info.SourceLanguage, file));
            }
            if (Directory.Exists(Path.Combine(Folder, "Reports")))
                packed.UnionWith(Directory.GetFiles(Path.Combine(Folder, "Reports")));

            string relativePath = "Packages/" + packageName;
            string packagePath = Path.Combine(Folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(packagePath));
            File.Delete(packagePath);
            using (var zip = ZipFile.Open(packagePath, ZipArchiveMode.Create))
            {
                foreach (var path in packed.Where(File.Exists))
                    zip.CreateEntryFromFile(path, Relative(path));
            }
            packages[creation.PackageId] = relativePath;
            creation.Status = PackageStatus.Completed;
            return creation;
        }

        private string Relative(string path)
        {
            return Path.GetFullPath(path).Substring(Path.GetFullPath(Folder).TrimEnd('/').Length + 1).Replace('\\', '/');
        }

        public void SavePackageAs(Guid packageId, string path)
        {
            File.Copy(Path.Combine(Folder, packages[packageId]), path, true);
        }

        /// <summary>Unpacks a project package into the folder as a new project with an id of its own.</summary>
        public static FileBasedProject CreateFromProjectPackage(string packagePath, string projectFolder, out ProjectPackageImport import)
        {
            using (var zip = ZipFile.OpenRead(packagePath))
            {
                foreach (var entry in zip.Entries)
                {
                    string destination = Path.GetFullPath(Path.Combine(projectFolder, entry.FullName));
                    if (!destination.StartsWith(Path.GetFullPath(projectFolder)))
                        throw new InvalidDataException("Package entry outside the project folder: " + entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(destination));
                    entry.ExtractToFile(destination, true);
                }
            }
            string projectFile = Directory.GetFiles(projectFolder, "*" + ProjectExtension).SingleOrDefault()
                ?? throw new InvalidDataException("The package holds no project file: " + packagePath);
            var project = new FileBasedProject(projectFile);
            project.info.Id = Guid.NewGuid();
            project.files.RemoveAll(f => !File.Exists(f.LocalFilePath));
            project.Save();
            import = new ProjectPackageImport { Status = PackageStatus.Completed };
            return project;
        }

        /// <summary>Replaces the project's target files with the ones that the return package (zip) holds.</summary>
        public ReturnPackageImport ImportReturnPackage(string returnPackagePath)
        {
            var import = new ReturnPackageImport { PackageGuid = Guid.NewGuid() };
            int replaced = 0;
            using (var zip = ZipFile.OpenRead(returnPackagePath))
            {
                foreach (var target in GetTargetLanguageFiles())
                {
                    var entry = zip.GetEntry(Relative(target.LocalFilePath));
                    if (entry != null)
                    {
                        entry.ExtractToFile(target.LocalFilePath, true);
                        replaced++;
                    }
                }
            }
            if (replaced == 0)
            {
                import.Status = PackageStatus.Failed;
                import.StatusMessage = "The return package holds no target file of this project.";
                import.Messages = new[] { Error("ImportReturnPackage", import.StatusMessage) };
                return import;
            }
            returnPackageImports.Add(import.PackageGuid);
            import.Status = PackageStatus.Completed;
            import.StatusMessage = replaced + " target file(s) imported.";
            Save();
            return import;
        }

        #endregion

        #region Publication on the TM server

        /// <summary>
        /// Copies the files synchronously into the local folder that StandInServers.Connect returns
        /// for the server URI, and ignores isWindowsUser. The library uploads the project to a
        /// project server over the network.
        /// </summary>
        public PublishProjectResult PublishProject(Uri serverUri, bool isWindowsUser, string userName, string password, string organization,
            EventHandler<PublishProjectEventArgs> statusHandler)
        {
            try
            {
                string serverProjects = Path.Combine(StandInServers.Connect(serverUri, userName, password), "projects", info.Id.ToString());
                Save();
                foreach (var file in files.Select(f => f.LocalFilePath).Concat(new[] { FilePath }))
                {
                    string copy = Path.Combine(serverProjects, Relative(file));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy, true);
                }
                publication = new XElement("Publication", new XAttribute("ServerUri", serverUri), new XAttribute("UserName", userName ?? ""),
                    new XAttribute("Password", password ?? ""), new XAttribute("Organization", organization ?? ""));
                Save();
                statusHandler?.Invoke(this, new PublishProjectEventArgs { Status = PublicationStatus.Success, StatusMessage = "Published", PercentComplete = 100 });
                return new PublishProjectResult { Status = PublicationStatus.Success };
            }
            catch (Exception e)
            {
                statusHandler?.Invoke(this, new PublishProjectEventArgs { Status = PublicationStatus.Failed, StatusMessage = e.Message });
                return new PublishProjectResult { Status = PublicationStatus.Failed, Messages = new[] { new ExecutionMessage { Level = MessageLevel.Error, Message = e.Message, Source = "PublishProject", Exception = e } } };
            }
        }

        private string ServerProjectFolder()
        {
            if (publication == null)
                throw new InvalidOperationException("Project " + info.Name + " is not published on a server.");
            string folder = Path.Combine(StandInServers.Connect(new Uri((string)publication.Attribute("ServerUri")),
                (string)publication.Attribute("UserName"), (string)publication.Attribute("Password")), "projects", info.Id.ToString());
            if (!Directory.Exists(folder))
                throw new InvalidOperationException("Project " + info.Name + " is not on the server any more.");
            return folder;
        }

        /// <summary>
        /// Only checks that the published folder still exists and transfers no data. In the library
        /// this call refreshes the local project with data from the server.
        /// </summary>
        public void SynchronizeServerProjectData()
        {
            ServerProjectFolder();
        }

        public void DownloadLatestServerVersion(Guid fileId, EventHandler<DataTransferEventArgs> progressHandler, bool overwrite)
        {
            var file = files.First(f => f.Id == fileId);
            string serverCopy = Path.Combine(ServerProjectFolder(), Relative(file.LocalFilePath));
            File.Copy(serverCopy, file.LocalFilePath, overwrite);
            long size = new FileInfo(file.LocalFilePath).Length;
            progressHandler?.Invoke(this, new DataTransferEventArgs { Filename = file.Name, BytesTransferred = size, TotalBytes = size });
        }

        #endregion

        #region Project file

        public void Save()
        {
            var root = new XElement("Project",
                new XAttribute("Guid", info.Id),
                new XAttribute("ProjectTemplateGuid", templateGuid),
                new XAttribute("Name", info.Name),
                new XAttribute("Description", info.Description ?? ""),
                new XAttribute("SourceLanguage", info.SourceLanguage),
                new XAttribute("TargetLanguages", string.Join(",", info.TargetLanguages.Select(l => l.ToString()))));
            if (info.DueDate.HasValue)
                root.Add(new XAttribute("DueDate", info.DueDate.Value.ToString("o", CultureInfo.InvariantCulture)));
            root.Add(new XElement("Files", files.Select(f => new XElement("File", new XAttribute("Guid", f.Id), new XAttribute("Name", f.Name),
                new XAttribute("Folder", f.Folder), new XAttribute("Role", f.Role), new XAttribute("Language", f.Language),
                new XAttribute("Path", Relative(f.LocalFilePath))))));
            root.Add(settings.Select(s => new XElement("Settings", new XAttribute("Language", s.Key),
                s.Value.Groups.Select(g => new XElement("Group", new XAttribute("Name", g.Key),
                    g.Value.Where(v => v.Value != null).Select(v => new XElement("Setting", new XAttribute("Name", v.Key), new XAttribute("Value", v.Value))))))));
            root.Add(providers.Select(p => new XElement("TranslationProviders", new XAttribute("Language", p.Key), new XAttribute("OverrideParent", p.Value.OverrideParent),
                p.Value.Entries.Select(e => new XElement("Entry", new XAttribute("Uri", e.MainTranslationProvider.Uri), new XAttribute("Concordance", e.PerformConcordanceSearch),
                    new XAttribute("Lookup", e.PerformLookup), new XAttribute("Update", e.PerformUpdate), new XAttribute("Penalty", e.Penalty))))));
            root.Add(new XElement("Termbases", termbases.TermbaseServerUri == null ? null : new XAttribute("ServerUri", termbases.TermbaseServerUri),
                termbases.Termbases.Select(t => t is LocalTermbase local ? new XElement("LocalTermbase", new XAttribute("Path", local.FilePath)) : new XElement("ServerTermbase", new XAttribute("Name", t.Name))),
                termbases.LanguageIndexes.Select(i => new XElement("LanguageIndex", new XAttribute("Language", i.ProjectLanguage), new XAttribute("Index", i.TermbaseIndex)))));
            root.Add(new XElement("Credentials", Credentials.Entries.Select(c => new XElement("Credential", new XAttribute("Uri", c.Key), new XAttribute("Value", c.Value)))));
            root.Add(new XElement("ManualTasks", manualTasks));
            root.Add(new XElement("Reports", reports.Select(r => new XElement("Report", new XAttribute("Id", r.Key), new XAttribute("Path", r.Value)))));
            root.Add(new XElement("Packages", packages.Select(p => new XElement("Package", new XAttribute("Id", p.Key), new XAttribute("Path", p.Value)))));
            root.Add(new XElement("ReturnPackageImportOperations", returnPackageImports.Select(g => new XElement("ReturnPackageImport", new XAttribute("PackageGuid", g)))));
            if (publication != null)
                root.Add(publication);
            new XDocument(root).Save(FilePath);
        }

        private void Load(XElement root)
        {
            Func<string, Language> language = code => new Language(CultureInfo.GetCultureInfo(code));
            string dueDate = (string)root.Attribute("DueDate");
            info = new ProjectInfo
            {
                Id = (Guid)root.Attribute("Guid"),
                Name = (string)root.Attribute("Name"),
                Description = (string)root.Attribute("Description"),
                SourceLanguage = language((string)root.Attribute("SourceLanguage")),
                TargetLanguages = ((string)root.Attribute("TargetLanguages")).Split(',').Select(language).ToArray(),
                DueDate = dueDate == null ? (DateTime?)null : DateTime.Parse(dueDate, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                LocalProjectFolder = Folder,
            };
            templateGuid = (Guid)root.Attribute("ProjectTemplateGuid");
            files.AddRange(root.Element("Files").Elements().Select(e => new ProjectFile
            {
                Id = (Guid)e.Attribute("Guid"),
                Name = (string)e.Attribute("Name"),
                Folder = (string)e.Attribute("Folder"),
                Role = (FileRole)Enum.Parse(typeof(FileRole), (string)e.Attribute("Role")),
                Language = language((string)e.Attribute("Language")),
                LocalFilePath = Path.Combine(Folder, (string)e.Attribute("Path")),
            }));
            foreach (var bundle in root.Elements("Settings"))
            {
                var stored = StoredSettings((string)bundle.Attribute("Language"));
                foreach (var group in bundle.Elements("Group"))
                    stored.Groups[(string)group.Attribute("Name")] = group.Elements().ToDictionary(s => (string)s.Attribute("Name"), s => (string)s.Attribute("Value"));
            }
            foreach (var element in root.Elements("TranslationProviders"))
            {
                var configuration = new TranslationProviderConfiguration { OverrideParent = (bool)element.Attribute("OverrideParent") };
                configuration.Entries.AddRange(element.Elements().Select(e => new TranslationProviderCascadeEntry(new TranslationProviderReference(new Uri((string)e.Attribute("Uri"))),
                    (bool)e.Attribute("Concordance"), (bool)e.Attribute("Lookup"), (bool)e.Attribute("Update"), (int)e.Attribute("Penalty"))));
                providers[(string)element.Attribute("Language")] = configuration;
            }
            var termbaseElement = root.Element("Termbases");
            string serverUri = (string)termbaseElement.Attribute("ServerUri");
            termbases.TermbaseServerUri = serverUri == null ? null : new Uri(serverUri);
            termbases.Termbases.AddRange(termbaseElement.Elements("LocalTermbase").Select(e => (Termbase)new LocalTermbase((string)e.Attribute("Path")))
                .Concat(termbaseElement.Elements("ServerTermbase").Select(e => new ServerTermbase((string)e.Attribute("Name")))));
            termbases.LanguageIndexes.AddRange(termbaseElement.Elements("LanguageIndex").Select(e => new TermbaseLanguageIndex(language((string)e.Attribute("Language")), (string)e.Attribute("Index"))));
            foreach (var credential in root.Element("Credentials").Elements())
                Credentials.Entries[(string)credential.Attribute("Uri")] = (string)credential.Attribute("Value");
            manualTasks.AddRange(root.Element("ManualTasks").Elements());
            foreach (var report in root.Element("Reports").Elements())
                reports[(Guid)report.Attribute("Id")] = (string)report.Attribute("Path");
            foreach (var package in root.Element("Packages").Elements())
                packages[(Guid)package.Attribute("Id")] = (string)package.Attribute("Path");
            returnPackageImports.AddRange(root.Element("ReturnPackageImportOperations").Elements().Select(e => (Guid)e.Attribute("PackageGuid")));
            publication = root.Element("Publication");
        }

        #endregion
    }
}
