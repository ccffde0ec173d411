// Working replacement for the translation tool's TM server (Sdl.LanguagePlatform.TranslationMemoryApi,
// server side). Nothing goes over the network: every server is a folder under a root folder, named by the
// environment variable STANDIN_SERVERS_ROOT (default: <temp>/standin-servers); the host (and port) of the
// server URL picks the folder. A server folder holds
//   users.txt            lines "user<TAB>password": who may connect
//   containers.txt       lines "name<TAB>parent resource group path": the TM containers
//   tms/<guid>.xml       one server TM: name, description, group, container, directions and their units
//   projects/<guid>/     projects published there (see FileBasedProject.PublishProject)
// Not the real API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sdl.LanguagePlatform.Core;
using Sdl.LanguagePlatform.TranslationMemory;

namespace Sdl.LanguagePlatform.TranslationMemoryApi
{
    internal static class StandInServers
    {
        public static string Root =>
            Environment.GetEnvironmentVariable("STANDIN_SERVERS_ROOT") ?? Path.Combine(Path.GetTempPath(), "standin-servers");

        /// <summary>The server's folder, once the user is known there; fails as an unreachable server or a refused login.</summary>
        public static string Connect(Uri serverUri, string userName, string password)
        {
            string folder = Path.Combine(Root, serverUri.IsDefaultPort ? serverUri.Host : serverUri.Host + "_" + serverUri.Port);
            if (!Directory.Exists(folder))
                throw new IOException("Cannot connect to server " + serverUri);
            string users = Path.Combine(folder, "users.txt");
            if (!File.Exists(users) || !File.ReadAllLines(users).Contains(userName + "\t" + password))
                throw new UnauthorizedAccessException("Invalid user name or password for server " + serverUri);
            return folder;
        }
    }

    [Flags]
    public enum TranslationMemoryProperties { None = 0, Properties = 1, LanguageDirections = 2, ResourceGroupMetadata = 4, RemoteResourceGroup = 8, LocalResourceGroup = 16, All = 31 }

    public enum ContainerProperties { None, All }

    public enum ScheduledOperationStatus { NotSet, Sent, Scheduled, Executing, AssessingTMs, Finished, FinishedWithErrors, Error, Cancelled }

    public class FileTransferEventArgs : EventArgs
    {
        public long BytesTransferred { get; set; }
        public long TotalBytes { get; set; }
        public bool Cancel { get; set; }
    }

    public class TranslationMemoryContainer
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string ParentResourceGroupPath { get; set; }
    }

    public class TranslationMemoryQuery
    {
        public TranslationMemoryProperties Properties { get; set; }
        public bool IncludeChildResourceGroups { get; set; }
        public bool IsProject { get; set; }
        public bool IsMain { get; set; }
        public string ResourceGroupPath { get; set; }
        public string[] SourceLanguageCodes { get; set; } = new string[0];
        public string[] TargetLanguageCodes { get; set; } = new string[0];
        public string[] ContainerNames { get; set; } = new string[0];
        public string Text { get; set; }
        public int Index { get; set; }
        public int Size { get; set; }
    }

    public class PagedTranslationMemories
    {
        public ServerBasedTranslationMemory[] TranslationMemories { get; set; }
        public int Index { get; set; }
        public int Size { get; set; }
        public int TotalEntities { get; set; }
    }

    public class TranslationProviderServer
    {
        internal string Folder { get; }

        /// <summary>
        /// The useWindowsAuthentication argument is ignored here, and this stub always checks
        /// userName and password against users.txt. The real server connection, when it is true,
        /// logs in as the current Windows user instead.
        /// </summary>
        public TranslationProviderServer(Uri serverUri, bool useWindowsAuthentication, string userName, string password)
        {
            Folder = StandInServers.Connect(serverUri, userName, password);
        }

        public TranslationMemoryContainer[] GetContainers(ContainerProperties properties)
        {
            string file = Path.Combine(Folder, "containers.txt");
            if (!File.Exists(file))
                return new TranslationMemoryContainer[0];
            return File.ReadAllLines(file).Select(line => line.Split('\t')).Where(parts => parts.Length == 2)
                .Select(parts => new TranslationMemoryContainer { Name = parts[0], ParentResourceGroupPath = parts[1] }).ToArray();
        }

        public ServerBasedTranslationMemory GetTranslationMemory(Guid id, TranslationMemoryProperties properties)
        {
            string file = Path.Combine(Folder, "tms", id + ".xml");
            return File.Exists(file) ? ServerBasedTranslationMemory.Load(this, file) : null;
        }

        /// <summary>
        /// Only Text, ContainerNames, the language codes, Index and Size filter or page the result
        /// in this stub. ResourceGroupPath, IncludeChildResourceGroups, IsProject, IsMain and
        /// Properties are ignored, unlike the real server, which limits the result to the given
        /// resource group.
        /// </summary>
        public PagedTranslationMemories GetTranslationMemoriesByQuery(TranslationMemoryQuery query)
        {
            string tms = Path.Combine(Folder, "tms");
            var all = (Directory.Exists(tms) ? Directory.GetFiles(tms, "*.xml") : new string[0])
                .OrderBy(f => f)
                .Select(f => ServerBasedTranslationMemory.Load(this, f))
                .Where(tm => query.Text == null || tm.Name.IndexOf(query.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                .Where(tm => query.ContainerNames.Length == 0 || query.ContainerNames.Contains(tm.Container?.Name))
                .Where(tm => query.SourceLanguageCodes.Length == 0 || tm.LanguageDirections.Any(d => query.SourceLanguageCodes.Contains(d.SourceLanguage.Name, StringComparer.OrdinalIgnoreCase)))
                .Where(tm => query.TargetLanguageCodes.Length == 0 || tm.LanguageDirections.Any(d => query.TargetLanguageCodes.Contains(d.TargetLanguage.Name, StringComparer.OrdinalIgnoreCase)))
                .ToList();
            var page = all.Skip(query.Index).Take(query.Size).ToArray();
            return new PagedTranslationMemories { TranslationMemories = page, Index = query.Index, Size = page.Length, TotalEntities = all.Count };
        }
    }

    public class ServerBasedTranslationMemory
    {
        private readonly TranslationProviderServer server;

        public ServerBasedTranslationMemory(TranslationProviderServer server)
        {
            this.server = server;
            Id = Guid.NewGuid();
        }

        public Guid Id { get; private set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ParentResourceGroupPath { get; set; }
        public TranslationMemoryContainer Container { get; set; }
        public List<ServerBasedTranslationMemoryLanguageDirection> LanguageDirections { get; } = new List<ServerBasedTranslationMemoryLanguageDirection>();

        public LanguagePair[] SupportedLanguageDirections =>
            LanguageDirections.Select(d => new LanguagePair(d.SourceLanguage.Name, d.TargetLanguage.Name)).ToArray();

        private string FilePath => Path.Combine(server.Folder, "tms", Id + ".xml");

        public void Save()
        {
            LanguageDirections.ForEach(d => d.TranslationMemory = this);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            new XElement("TranslationMemory", new XAttribute("Name", Name ?? ""), new XAttribute("Description", Description ?? ""),
                new XAttribute("ParentResourceGroupPath", ParentResourceGroupPath ?? ""), new XAttribute("Container", Container?.Name ?? ""),
                LanguageDirections.Select(d => new XElement("Direction", new XAttribute("Source", d.SourceLanguage.Name), new XAttribute("Target", d.TargetLanguage.Name),
                    d.Units.Select(u => new XElement("Unit", new XElement("Source", u.Key), new XElement("Target", u.Value)))))).Save(FilePath);
        }

        internal static ServerBasedTranslationMemory Load(TranslationProviderServer server, string file)
        {
            var root = XElement.Load(file);
            var tm = new ServerBasedTranslationMemory(server)
            {
                Id = Guid.Parse(Path.GetFileNameWithoutExtension(file)),
                Name = (string)root.Attribute("Name"),
                Description = (string)root.Attribute("Description"),
                ParentResourceGroupPath = (string)root.Attribute("ParentResourceGroupPath"),
            };
            tm.Container = server.GetContainers(ContainerProperties.None).FirstOrDefault(c => c.Name == (string)root.Attribute("Container"));
            foreach (var direction in root.Elements("Direction"))
            {
                var d = new ServerBasedTranslationMemoryLanguageDirection
                {
                    SourceLanguage = CultureInfo.GetCultureInfo((string)direction.Attribute("Source")),
                    TargetLanguage = CultureInfo.GetCultureInfo((string)direction.Attribute("Target")),
                    TranslationMemory = tm,
                };
                d.Units.AddRange(direction.Elements("Unit").Select(u => new KeyValuePair<string, string>((string)u.Element("Source"), (string)u.Element("Target"))));
                tm.LanguageDirections.Add(d);
            }
            return tm;
        }
    }

    public class ServerBasedTranslationMemoryLanguageDirection
    {
        public CultureInfo SourceLanguage { get; set; }
        public CultureInfo TargetLanguage { get; set; }

        internal List<KeyValuePair<string, string>> Units { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>The TM that holds the direction; set when the direction is added and saved.</summary>
        internal ServerBasedTranslationMemory TranslationMemory { get; set; }
    }

    /// <summary>An import or export on the server; it runs when queued.</summary>
    public abstract class ImportExportOperationBase
    {
        protected ImportExportOperationBase(ServerBasedTranslationMemoryLanguageDirection direction)
        {
            Direction = direction;
        }

        protected ServerBasedTranslationMemoryLanguageDirection Direction { get; }
        /// <summary>
        /// This stub never reads ChunkSize or ContinueOnError, so the whole file is handled in one
        /// piece; the real operation sends its data to the server in chunks of ChunkSize.
        /// </summary>
        public int ChunkSize { get; set; }
        public bool ContinueOnError { get; set; }
        public ScheduledOperationStatus Status { get; protected set; }
        public string ErrorMessage { get; protected set; }

        /// <summary>
        /// In this stub the whole operation runs at once, and Status is Finished or Error before
        /// Queue returns. The real Queue only schedules the job on the server, and its status
        /// advances later.
        /// </summary>
        public void Queue()
        {
            try
            {
                Run();
                Status = ScheduledOperationStatus.Finished;
            }
            catch (Exception e)
            {
                Status = ScheduledOperationStatus.Error;
                ErrorMessage = e.Message;
            }
        }

        /// <summary>
        /// This does nothing in this stub, since Queue has already set the final Status. With the
        /// real API, Refresh fetches the current status from the server, and callers poll it until
        /// the job ends.
        /// </summary>
        public void Refresh()
        {
        }

        protected abstract void Run();

        protected static XNamespace Xml => XNamespace.Xml;
    }

    /// <summary>Imports the translation units of a TMX file into the direction.</summary>
    public class ScheduledServerTranslationMemoryImport : ImportExportOperationBase
    {
        public ScheduledServerTranslationMemoryImport(ServerBasedTranslationMemoryLanguageDirection direction)
            : base(direction)
        {
        }

        public ImportSettings ImportSettings { get; } = new ImportSettings();
        public FileInfo Source { get; set; }
        public EventHandler<FileTransferEventArgs> UploadCancelEvent { get; set; }

        protected override void Run()
        {
            var tmx = XDocument.Load(Source.FullName);
            // This stub raises the upload event once, after the file is loaded, with the whole
            // length as both counts, and never reads its Cancel flag. The real import reports
            // progress while it uploads and can be cancelled through that flag.
            UploadCancelEvent?.Invoke(this, new FileTransferEventArgs { BytesTransferred = Source.Length, TotalBytes = Source.Length });
            Func<XElement, CultureInfo, string> segment = (tu, culture) => tu.Elements("tuv")
                .Where(tuv => string.Equals((string)(tuv.Attribute(Xml + "lang") ?? tuv.Attribute("lang")), culture.Name, StringComparison.OrdinalIgnoreCase)
                    || (!ImportSettings.CheckMatchingSublanguages && ((string)(tuv.Attribute(Xml + "lang") ?? tuv.Attribute("lang")) ?? "").StartsWith(culture.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase)))
                .Select(tuv => (string)tuv.Element("seg")).FirstOrDefault();
            foreach (var tu in tmx.Descendants("tu"))
            {
                string source = segment(tu, Direction.SourceLanguage), target = segment(tu, Direction.TargetLanguage);
                if (source == null || target == null)
                    continue;
                if (ImportSettings.ExistingTUsUpdateMode == ImportSettings.TUUpdateMode.Overwrite)
                    Direction.Units.RemoveAll(u => u.Key == source);
                Direction.Units.Add(new KeyValuePair<string, string>(source, target));
            }
            Direction.TranslationMemory.Save();
        }
    }

    /// <summary>Exports the direction's translation units as TMX.</summary>
    public class ScheduledServerTranslationMemoryExport : ImportExportOperationBase
    {
        private byte[] export;

        public ScheduledServerTranslationMemoryExport(ServerBasedTranslationMemoryLanguageDirection direction)
            : base(direction)
        {
        }

        public EventHandler<FileTransferEventArgs> DownloadCancelEvent { get; set; }

        protected override void Run()
        {
            var tmx = new XDocument(new XElement("tmx", new XAttribute("version", "1.4"),
                new XElement("header", new XAttribute("srclang", Direction.SourceLanguage.Name), new XAttribute("datatype", "plaintext"), new XAttribute("segtype", "sentence")),
                new XElement("body", Direction.Units.Select(u => new XElement("tu",
                    new XElement("tuv", new XAttribute(Xml + "lang", Direction.SourceLanguage.Name), new XElement("seg", u.Key)),
                    new XElement("tuv", new XAttribute(Xml + "lang", Direction.TargetLanguage.Name), new XElement("seg", u.Value)))))));
            using (var buffer = new MemoryStream())
            {
                tmx.Save(buffer);
                export = buffer.ToArray();
            }
        }

        public void DownloadExport(Stream destination)
        {
            destination.Write(export, 0, export.Length);
            DownloadCancelEvent?.Invoke(this, new FileTransferEventArgs { BytesTransferred = export.Length, TotalBytes = export.Length });
        }
    }
}
