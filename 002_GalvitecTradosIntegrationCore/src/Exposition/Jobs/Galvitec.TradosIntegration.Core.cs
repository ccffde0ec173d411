namespace Galvitec.TradosIntegration.Core.Exposition.Jobs {
    using log4net;
    using Sdl.LanguagePlatform.TranslationMemory;
    using Sdl.ProjectAutomation.Core;
    using Sdl.ProjectAutomation.FileBased;
    using System;
    using System.IO;
    using System.Linq;
    /// <summary>
    /// Obtains the CAT analysis report of a Trados project as XML.
    /// </summary>
    [Serializable()]
    public class ObtainAnalysisXmlJob : JobUsingProject {
        [NonSerialized]
        private static ILog log = LogManager.GetLogger(typeof(ObtainAnalysisXmlJob));

        public override object execute() {
            Galvitec.TradosIntegration.Core.Exposition.Adapters.TradosProjectAdapter tradosAdapter = new Galvitec.TradosIntegration.Core.Exposition.Adapters.TradosProjectAdapter(this.ProjectPath);
            if (Galvitec.TradosIntegration.Core.Exposition.Utils.TradosPackageUtils.HasAnalysisFromPackage(tradosAdapter)) {
                ObtainAnalysisXmlJob.log.Info("Project created from package has an analysis file, getting newest one");
                CatAnalysis catAnalysis = new CatAnalysis();
                catAnalysis.catLog = Galvitec.TradosIntegration.Core.Exposition.Utils.TradosPackageUtils.getNewestAnalysisContent(tradosAdapter);
                return new getCatAnalysisResultType() {
                    catAnalysis = catAnalysis
                };
            }

            CatAnalysis resCat = new CatAnalysis();
            Guid recentAnalysisId = tradosAdapter.ProjectProperties().ProjectAnalysisData.RecentAnalysisGuid;
            var fileName = $"Analysis_report_{DateTime.Now.Ticks}.xml";
            var filePath = Path.Combine(tradosAdapter.GetProjectFolder(), fileName);
            ObtainAnalysisXmlJob.log.Debug($"Saving report {recentAnalysisId} to file {fileName}");
            tradosAdapter.fileBasedProject.SaveTaskReportAs(recentAnalysisId, filePath, ReportFormat.Xml);
            ObtainAnalysisXmlJob.log.Debug($"Report file saved");
            ObtainAnalysisXmlJob.log.Debug($"Loading CAT analysis from file {filePath}");
            StreamReader reportFileReader = new StreamReader(filePath);
            var xmlLog = reportFileReader.ReadToEnd();
            reportFileReader.Close();
            ObtainAnalysisXmlJob.log.Debug($"Cat Analysis from file has been loaded");
            resCat.catLog = xmlLog;

            return new getCatAnalysisResultType() {
                catAnalysis = resCat
            };
        }
    }
}

namespace Sdl.MultiTerm.TMO.Interop
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("CACFF5D6-C449-464A-88A0-2F2D849A0AE3")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IApplication
    {
        [System.Runtime.InteropServices.DispId(2)]
        TermbaseRepository ServerRepository { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        
    }
}
namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    using System;
    using System.IO;
    using System.Linq;
    using Exceptions;
    using Adapters;
    using Sdl.ProjectAutomation.FileBased;
    using Sdl.ProjectAutomation.Core;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Galvitec.TradosIntegration.Core.Exposition.Tasks;
    using log4net;

    [Serializable()]
    class PackageUploadJob : BaseTask
    {

        [NonSerialized]
        private static ILog log = LogManager.GetLogger(typeof(PackageUploadJob));

        private static readonly int MAX_ATTEMPTS = 3;

        public FileContent returnPackage { set; get; }
        
        public string serverUrl { set; get; }
        public string userName { set; get; }
        public string password { set; get; }

        public override object execute()
        {
            TradosProjectAdapter tradosAdapter = new TradosProjectAdapter(ProjectPath);
            var fileBasedProject = tradosAdapter.fileBasedProject;
            tradosAdapter.resetServerCredentialsForTM(serverUrl, userName, password);
            tradosAdapter.resetServerCredentialsForMT();
            // import package
            log.Info("Uploading package "+returnPackage.filename);
            ReturnPackageImport rpi = new ReturnPackageImport();

            string localReservePath = this.WritePackageToTempFolder(tradosAdapter);
            for (int i = 1; i <= MAX_ATTEMPTS; i++)
            {
                if (i > 1)
                {
                    Thread.Sleep(5000);
                    log.Info("Trying to upload package once again, attempt " + i + ", package " + returnPackage.filename);
                }

                try
                {
                    rpi = fileBasedProject.ImportReturnPackage(localReservePath);
                    LogStatus(rpi);
                }
                catch(Exception e) 
                {
                    LogStatus(rpi);
                    log.Error("Uploading package error", e);
                    if (e.Message.Contains("This property is only available once the package has been imported"))
                    {
                        // removing the recorded import operations from the project file
                        var projFileContent = File.ReadAllText(ProjectPath);
                        var regExImportOpsChecker = new Regex(@"<ReturnPackageImport(.*) PackageGuid=""(\w{8}-\w{4}-\w{4}-\w{4}-\w{12})""");
                        var matchImp = regExImportOpsChecker.Match(projFileContent);
                        if (matchImp.Success)
                        {
                            var regEx = new Regex(@"<ReturnPackageImportOperations(.*)/ReturnPackageImportOperations>", RegexOptions.Singleline);
                            projFileContent = regEx.Replace(projFileContent, @"<ReturnPackageImportOperations/>");

                            File.WriteAllText(ProjectPath, projFileContent);
                        }
                        tradosAdapter = new TradosProjectAdapter(ProjectPath);
                        fileBasedProject = tradosAdapter.fileBasedProject;
                        localReservePath = this.WritePackageToTempFolder(tradosAdapter);
                    }

                    continue;
                }

                break;  // the whole loop stops if we have loaded the package with no errors
            }

            bool done = false;
            while (!done)
            {
                switch (rpi.Status)
                {
                    case PackageStatus.NotStarted:
                    case PackageStatus.Scheduled:
                    case PackageStatus.InProgress:
                    case PackageStatus.Cancelling:
                        done = false;
                        break;
                    case PackageStatus.Invalid:
                    case PackageStatus.Cancelled:
                    case PackageStatus.Completed:
                    case PackageStatus.Failed:
                        done = true;
                        break;
                    default:
                        break;
                }
            }
            LogStatus(rpi);

            if (rpi.Status != PackageStatus.Completed)
            {
                CheckForErrors("Error during package upload", rpi);
                throw new InternalException("Error during package upload - package import status: " + rpi.Status);
            }

            log.Debug("Invalidating current CAT analysis.");
            tradosAdapter.ChangeProjectProperties(p => p.InvalidateAnalysis());

            return new uploadPackagesResultType()
            {
            };
        }

        private string WritePackageToTempFolder(TradosProjectAdapter projectAdapter)
        {
            string tempDirectory = projectAdapter.GetProjectTempDirectory();
            string localReservePath = Path.Combine(tempDirectory, this.returnPackage.filename);
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(tempDirectory) ? "." : tempDirectory);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()) && !fullBase.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(localReservePath);
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new InternalException("Invalid package file name: " + this.returnPackage.filename);
            }
            File.WriteAllBytes(localReservePath, this.returnPackage.content);
            return localReservePath;
        }

        private void LogStatus(ReturnPackageImport status)
        {
            string msg = string.Format("Package import status: {0}", status.Status);
            if (status.StatusMessage != null && status.StatusMessage.Length > 0)
            {
                msg += string.Format(", status message: {0}", status.StatusMessage);
            }

            if (status.Messages != null && status.Messages.Length > 0)
            {
                msg += "\nMessages:";
                for (int i = 0; i < status.Messages.Length; i++)
                {
                    var message = status.Messages[i];
                    if (message != null)
                    {
                        msg += string.Format("\n{0}. source: {1}, text: {2}", i + 1, message.Source, message.Message);
                    }
                    else
                    {
                        msg += string.Format("\n{0}.", i + 1);
                    }
                }
            }

            log.Info(msg);
        }
    }
}
namespace Galvitec.TradosIntegration.Core.Exposition.Jobs {
    using System;
    using System.IO;
    using System.Linq;
    using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
    using Galvitec.TradosIntegration.Core.Exposition.Adapters;
    using Sdl.ProjectAutomation.FileBased;
    using Sdl.ProjectAutomation.Core;
    using Galvitec.TradosIntegration.Core.Exposition.Tasks;
    using log4net;

    [Serializable()]
    class PackageGenerationJob : BaseTask {

        [NonSerialized]
        private static ILog log = LogManager.GetLogger(typeof(PackageGenerationJob));

        public string taskName { get; set; }
        public string provider { get; set; }
        public DateTime deadline { get; set; }
        public string targetLocation { get; set; }
        public tradosObjectId[] files { get; set; }

        public string serverUrl { set; get; }
        public string userName { set; get; }
        public string password { set; get; }

        public OptionsMapAdapter OptionsMap { get; set; }

        public override object execute() {
            TradosProjectAdapter tradosAdapter = new TradosProjectAdapter(this.ProjectPath);
            var fileBasedProject = tradosAdapter.fileBasedProject;
            // TM server credentials have to be reset
            tradosAdapter.resetServerCredentialsForTM(serverUrl, userName, password);
            // package creation
            string filename = tradosAdapter.GetProjectName() + ".sdlppx";

            this.taskName = OptionsMap.GetValueForKey("taskName", true);
            ManualTask translateTask = fileBasedProject.CreateManualTask(taskName, provider, deadline, files.Select(
                file => new Guid(file.extId)
            ).ToArray());
            log.Info("Started preparing translation package for provider :" + provider);
            tradosAdapter.resetServerCredentialsForTM(serverUrl, userName, password);
            tradosAdapter.resetServerCredentialsForMT();
            ProjectPackageCreationOptions options = this.GetPackageOptions();
            ProjectPackageCreation ppc = fileBasedProject.CreateProjectPackage(translateTask.Id, filename, "Package Description", options);
            fileBasedProject.Save();
            // wait until the package is ready
            bool done = false;
            while (!done)
            {
                log.Info("Waiting for package creation..");
                switch (ppc.Status)
                {
                    case PackageStatus.NotStarted:
                    case PackageStatus.Scheduled:
                    case PackageStatus.InProgress:
                    case PackageStatus.Cancelling:
                        done = false;
                        break;
                    case PackageStatus.Invalid:
                    case PackageStatus.Cancelled:
                    case PackageStatus.Completed:
                    case PackageStatus.Failed:
                        done = true;
                        break;
                    default:
                        break;
                }
            }

            if (ppc.Status == PackageStatus.Completed)
            {
                generatePackagesResultType result = new generatePackagesResultType();

                string tempFilename = Path.GetTempFileName();
                fileBasedProject.SavePackageAs(ppc.PackageId, tempFilename);
                log.Info("Package created");
                result.content = File.ReadAllBytes(tempFilename);
                File.Delete(tempFilename);
                result.filename = filename;
                log.Info("Package loaded into response.");
                return result;
            }
            else
            {
                CheckForErrors("Error during package creation", ppc);
                return null;
            }
        }
        private ProjectPackageCreationOptions GetPackageOptions()
        {
            ProjectPackageCreationOptions ppco = new ProjectPackageCreationOptions();
            ppco.IncludeAutoSuggestDictionaries = OptionsMap.GetValueForKeyAsBool("INCLUDE_AUTO_SUGGEST_DICTIONARIES");
            ppco.IncludeMainTranslationMemories = OptionsMap.GetValueForKeyAsBool("INCLUDE_MAIN_TRANSLATION_MEMORIES");
            ppco.IncludeTermbases = OptionsMap.GetValueForKeyAsBool("INCLUDE_TERMBASES");
            ppco.RemoveAutomatedTranslationProviders = OptionsMap.GetValueForKeyAsBool("REMOVE_AUTOMATED_TRANSLATION_PROVIDER");
            ppco.RecomputeAnalysisStatistics = OptionsMap.GetValueForKeyAsBool("RECOMPUTE_STATISTICS_TO_UPDATE_REPETITIONS");
            var projTmCreationOption = OptionsMap.GetValueForKey("PROJECT_TRANSLATION_MEMORY", true);
            if ("CREATE_NEW".Equals(projTmCreationOption))
            {
                ppco.ProjectTranslationMemoryOptions = ProjectTranslationMemoryPackageOptions.CreateNew;
            }
            else if ("INCLUDE_EXISTING".Equals(projTmCreationOption))
            {
                ppco.ProjectTranslationMemoryOptions = ProjectTranslationMemoryPackageOptions.UseExisting;
            }
            else if ("DO_NOT_INCLUDE".Equals(projTmCreationOption))
            {
                ppco.ProjectTranslationMemoryOptions = ProjectTranslationMemoryPackageOptions.DoNotInclude;
            }
            else
            {
                throw new InternalException("Wrong PROJECT_TRANSLATION_MEMORY option provided (" + projTmCreationOption + ")");
            }
            return ppco;
        }
    }
}
namespace Galvitec.TradosIntegration.Core
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galvitec.eu/integration/trados/")]
    public enum AutomatedActionType
    {

        Scan,

        Conversion,

        Split,

        PerfectMatch,

        Analysis,

        Translate,

        GenerateTargetTranslation,

        ExportFiles,

        WordCount,

        TranslationCount,

        ProjectTm,

        UpdateProjectTm,

        UpdateMasterTm,

        Verification,

        PseudoTranslate,

        ExportToBilingualFile,

        UpdateFromBilingualFile,

        CreateRegulatorBundle,
    }
}
