// Stand-in for the translation tool's project automation types (Sdl.ProjectAutomation.Core,
// Sdl.ProjectApi): the values that a project, its files, tasks, packages and providers are made of.
// Only the members the project uses. Not the real API.
using System;
using System.Collections.Generic;
using Sdl.Core.Globalization;

namespace Sdl.ProjectAutomation.Core
{
    public class ProjectInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime? DueDate { get; set; }
        public string LocalProjectFolder { get; set; }
        public Language SourceLanguage { get; set; }
        public Language[] TargetLanguages { get; set; }
    }

    public class ProjectTemplateReference
    {
        public ProjectTemplateReference(string templateFilePath)
        {
            FilePath = templateFilePath;
        }

        public string FilePath { get; }
    }

    public enum FileRole { Unknown, Translatable, Reference, Localizable }

    public class ProjectFile
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        /// <summary>The file's folder inside its language folder, e.g. "docs\" or "".</summary>
        public string Folder { get; set; }
        public FileRole Role { get; set; }
        public Language Language { get; set; }
        public string LocalFilePath { get; set; }
    }

    public enum TaskStatus { Created, Assigned, Started, Completed, Failed, Cancelled }

    public enum MessageLevel { Information, Warning, Error }

    public class ExecutionMessage
    {
        public MessageLevel Level { get; set; }
        public string Message { get; set; }
        public string Source { get; set; }
        public Exception Exception { get; set; }
    }

    public class TaskFile
    {
        public Guid ProjectFileId { get; set; }
    }

    public class TaskReport
    {
        public Guid Id { get; set; }
    }

    public class AutomaticTask
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public TaskStatus Status { get; set; }
        public ExecutionMessage[] Messages { get; set; } = new ExecutionMessage[0];
        public TaskFile[] OutputFiles { get; set; } = new TaskFile[0];
        public TaskReport[] Reports { get; set; } = new TaskReport[0];
    }

    public class TaskSequence
    {
        public TaskStatus Status { get; set; }
        public AutomaticTask[] SubTasks { get; set; } = new AutomaticTask[0];
    }

    public class ManualTask
    {
        public Guid Id { get; set; }
    }

    public static class AutomaticTaskTemplateIds
    {
        public const string Scan = "Sdl.ProjectApi.AutomaticTasks.Scan";
        public const string Conversion = "Sdl.ProjectApi.AutomaticTasks.Conversion";
        public const string CopyToTargetLanguages = "Sdl.ProjectApi.AutomaticTasks.CopyToTargetLanguages";
    }

    public enum ReportFormat { Xml, Html, Excel }

    public enum PackageStatus { NotStarted, Scheduled, InProgress, Cancelling, Invalid, Cancelled, Completed, Failed }

    public enum ProjectTranslationMemoryPackageOptions { CreateNew, UseExisting, DoNotInclude }

    public class ProjectPackageCreationOptions
    {
        public bool IncludeAutoSuggestDictionaries { get; set; }
        public bool IncludeMainTranslationMemories { get; set; }
        public bool IncludeTermbases { get; set; }
        public bool RemoveAutomatedTranslationProviders { get; set; }
        public bool RecomputeAnalysisStatistics { get; set; }
        public ProjectTranslationMemoryPackageOptions ProjectTranslationMemoryOptions { get; set; }
    }

    public class ProjectPackageCreation
    {
        public Guid PackageId { get; set; }
        public PackageStatus Status { get; set; }
        public ExecutionMessage[] Messages { get; set; } = new ExecutionMessage[0];
    }

    public class ProjectPackageImport
    {
        public PackageStatus Status { get; set; }
    }

    public class ReturnPackageImport
    {
        public Guid PackageGuid { get; set; }
        public PackageStatus Status { get; set; }
        public string StatusMessage { get; set; }
        public ExecutionMessage[] Messages { get; set; } = new ExecutionMessage[0];
    }

    public class TranslationProviderReference
    {
        public TranslationProviderReference(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
    }

    public class TranslationProviderCascadeEntry
    {
        /// <summary>A file-based TM at the given path.</summary>
        public TranslationProviderCascadeEntry(string translationMemoryPath, bool performConcordanceSearch, bool performLookup, bool performUpdate, int penalty)
            : this(new TranslationProviderReference(new Uri("sdltm.file:///" + translationMemoryPath.TrimStart('/'))), performConcordanceSearch, performLookup, performUpdate, penalty)
        {
        }

        public TranslationProviderCascadeEntry(TranslationProviderReference mainTranslationProvider, bool performConcordanceSearch, bool performLookup, bool performUpdate, int penalty)
        {
            MainTranslationProvider = mainTranslationProvider;
            PerformConcordanceSearch = performConcordanceSearch;
            PerformLookup = performLookup;
            PerformUpdate = performUpdate;
            Penalty = penalty;
        }

        public TranslationProviderReference MainTranslationProvider { get; }
        public bool PerformConcordanceSearch { get; }
        public bool PerformLookup { get; }
        public bool PerformUpdate { get; }
        public int Penalty { get; }

        public override string ToString() => MainTranslationProvider.Uri.ToString();
    }

    public class TranslationProviderConfiguration
    {
        public bool OverrideParent { get; set; }
        public List<TranslationProviderCascadeEntry> Entries { get; } = new List<TranslationProviderCascadeEntry>();
    }

    public abstract class Termbase
    {
        public string Name { get; protected set; }
    }

    public class LocalTermbase : Termbase
    {
        public LocalTermbase(string filePath)
        {
            FilePath = filePath;
            Name = System.IO.Path.GetFileNameWithoutExtension(filePath);
        }

        public string FilePath { get; }
    }

    public class ServerTermbase : Termbase
    {
        public ServerTermbase(string name)
        {
            Name = name;
        }
    }

    public class TermbaseLanguageIndex
    {
        public TermbaseLanguageIndex(Language projectLanguage, string termbaseIndex)
        {
            ProjectLanguage = projectLanguage;
            TermbaseIndex = termbaseIndex;
        }

        public Language ProjectLanguage { get; }
        public string TermbaseIndex { get; }
    }

    public class TermbaseConfiguration
    {
        public List<Termbase> Termbases { get; } = new List<Termbase>();
        public List<TermbaseLanguageIndex> LanguageIndexes { get; } = new List<TermbaseLanguageIndex>();
        public Uri TermbaseServerUri { get; set; }
    }

    public enum PublicationStatus { NotPublished, Publishing, Success, Failed }

    public class PublishProjectResult
    {
        public PublicationStatus Status { get; set; }
        public ExecutionMessage[] Messages { get; set; } = new ExecutionMessage[0];
    }

    public class DataTransferEventArgs : EventArgs
    {
        public string Filename { get; set; }
        public long BytesTransferred { get; set; }
        public long TotalBytes { get; set; }
    }
}

namespace Sdl.ProjectApi
{
    /// <summary>The ids of the automatic tasks, one field for each action the agent offers.</summary>
    public static class AutomaticTaskIds
    {
        public const string Scan = "Sdl.ProjectApi.AutomaticTasks.Scan";
        public const string Conversion = "Sdl.ProjectApi.AutomaticTasks.Conversion";
        public const string Split = "Sdl.ProjectApi.AutomaticTasks.Split";
        public const string PerfectMatch = "Sdl.ProjectApi.AutomaticTasks.PerfectMatch";
        public const string Analysis = "Sdl.ProjectApi.AutomaticTasks.Analysis";
        public const string Translate = "Sdl.ProjectApi.AutomaticTasks.Translate";
        public const string GenerateTargetTranslation = "Sdl.ProjectApi.AutomaticTasks.GenerateTargetTranslation";
        public const string ExportFiles = "Sdl.ProjectApi.AutomaticTasks.GenerateTargetTranslation.ExportFiles";
        public const string WordCount = "Sdl.ProjectApi.AutomaticTasks.WordCount";
        public const string TranslationCount = "Sdl.ProjectApi.AutomaticTasks.TranslationCount";
        public const string ProjectTm = "Sdl.ProjectApi.AutomaticTasks.ProjectTm";
        public const string UpdateProjectTm = "Sdl.ProjectApi.AutomaticTasks.UpdateProjectTm";
        public const string UpdateMasterTm = "Sdl.ProjectApi.AutomaticTasks.UpdateMasterTm";
        public const string Verification = "Sdl.ProjectApi.AutomaticTasks.Verification";
        public const string PseudoTranslate = "Sdl.ProjectApi.AutomaticTasks.PseudoTranslate";
        public const string ExportToBilingualFile = "Sdl.ProjectApi.AutomaticTasks.ExportToBilingualFile";
        public const string UpdateFromBilingualFile = "Sdl.ProjectApi.AutomaticTasks.UpdateFromBilingualFile";
        public const string CreateRegulatorBundle = "Sdl.ProjectApi.AutomaticTasks.CreateRegulatorBundle";
    }
}
