/*
 * Builds a Trados translation package (.sdlppx) for chosen project files and returns its bytes and
 * name. execute assigns the files to a new manual task, resets TM and MT server credentials,
 * starts package creation with options read from OptionsMap, then polls until creation reaches an
 * end state. A completed package is saved to a temporary file, read into the result and deleted;
 * any other end state goes to CheckForErrors and yields null. provider, deadline, files, the
 * server credentials and OptionsMap must be set before execute runs.
 */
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

        /// <summary>
        /// Overwritten from OptionsMap at the start of execute, so a value set beforehand is not
        /// used.
        /// </summary>
        public string taskName { get; set; }
        public string provider { get; set; }
        public DateTime deadline { get; set; }
        public string targetLocation { get; set; }
        /// <summary>
        /// Each extId must be a guid string; new Guid throws FormatException otherwise.
        /// </summary>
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
            // The package is created for this task: CreateProjectPackage below takes its Id.
            ManualTask translateTask = fileBasedProject.CreateManualTask(taskName, provider, deadline, files.Select(
                file => new Guid(file.extId)
            ).ToArray());
            log.Info("Started preparing translation package for provider :" + provider);
            tradosAdapter.resetServerCredentialsForTM(serverUrl, userName, password);
            tradosAdapter.resetServerCredentialsForMT();
            ProjectPackageCreationOptions options = this.GetPackageOptions();
            // The returned object reports progress through Status, which the loop below reads.
            ProjectPackageCreation packageCreation = fileBasedProject.CreateProjectPackage(translateTask.Id, filename, "Package Description", options);
            fileBasedProject.Save();
            // wait until the package is ready
            bool done = false;
            // Polls Status with no pause between reads. The end states are Invalid, Cancelled,
            // Completed and Failed; a status outside the listed cases leaves done false and the
            // loop running.
            while (!done)
            {
                log.Info("Waiting for package creation..");
                switch (packageCreation.Status)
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

            if (packageCreation.Status == PackageStatus.Completed)
            {
                generatePackagesResultType result = new generatePackagesResultType();

                // GetTempFileName creates an empty file under a unique name for SavePackageAs to
                // fill; the file is deleted once its bytes are in memory.
                string tempFilename = Path.GetTempFileName();
                fileBasedProject.SavePackageAs(packageCreation.PackageId, tempFilename);
                log.Info("Package created");
                result.content = File.ReadAllBytes(tempFilename);
                File.Delete(tempFilename);
                // The returned name is the project name plus .sdlppx, not the temporary file's
                // name.
                result.filename = filename;
                log.Info("Package loaded into response.");
                return result;
            }
            else
            {
                // Reached for Invalid, Cancelled or Failed; if CheckForErrors does not throw, the
                // caller receives null.
                CheckForErrors("Error during package creation", packageCreation);
                return null;
            }
        }
        /// <summary>
        /// Maps OptionsMap keys to package options: five flags read as booleans, and
        /// PROJECT_TRANSLATION_MEMORY, which must be exactly CREATE_NEW, INCLUDE_EXISTING or
        /// DO_NOT_INCLUDE. The comparison is case-sensitive, so "create_new" or a null value throws
        /// InternalException.
        /// </summary>
        private ProjectPackageCreationOptions GetPackageOptions()
        {
            ProjectPackageCreationOptions packageOptions = new ProjectPackageCreationOptions();
            packageOptions.IncludeAutoSuggestDictionaries = OptionsMap.GetValueForKeyAsBool("INCLUDE_AUTO_SUGGEST_DICTIONARIES");
            packageOptions.IncludeMainTranslationMemories = OptionsMap.GetValueForKeyAsBool("INCLUDE_MAIN_TRANSLATION_MEMORIES");
            packageOptions.IncludeTermbases = OptionsMap.GetValueForKeyAsBool("INCLUDE_TERMBASES");
            packageOptions.RemoveAutomatedTranslationProviders = OptionsMap.GetValueForKeyAsBool("REMOVE_AUTOMATED_TRANSLATION_PROVIDER");
            packageOptions.RecomputeAnalysisStatistics = OptionsMap.GetValueForKeyAsBool("RECOMPUTE_STATISTICS_TO_UPDATE_REPETITIONS");
            var projTmCreationOption = OptionsMap.GetValueForKey("PROJECT_TRANSLATION_MEMORY", true);
            if ("CREATE_NEW".Equals(projTmCreationOption))
            {
                packageOptions.ProjectTranslationMemoryOptions = ProjectTranslationMemoryPackageOptions.CreateNew;
            }
            else if ("INCLUDE_EXISTING".Equals(projTmCreationOption))
            {
                packageOptions.ProjectTranslationMemoryOptions = ProjectTranslationMemoryPackageOptions.UseExisting;
            }
            else if ("DO_NOT_INCLUDE".Equals(projTmCreationOption))
            {
                packageOptions.ProjectTranslationMemoryOptions = ProjectTranslationMemoryPackageOptions.DoNotInclude;
            }
            else
            {
                throw new InternalException("Wrong PROJECT_TRANSLATION_MEMORY option provided (" + projTmCreationOption + ")");
            }
            return packageOptions;
        }
    }
}
