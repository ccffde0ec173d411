/*
 * Produces target files for a project and returns their bytes with paths relative to the project's
 * temp directory. It clears that directory, points the export settings at it and saves the
 * project. It then runs target translation generation unless IS_FOR_PREVIEW is true, always runs
 * the export task, and finally reads every file below the directory recursively.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using Sdl.ProjectApi;
using Sdl.ProjectApi.Settings;
using Sdl.ProjectAutomation.Core;
using Sdl.ProjectAutomation.FileBased;
using Sdl.ProjectAutomation.Settings;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Tasks;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    public class GenerateTargetFilesJob : BaseTask
    {
        [NonSerialized]
        private static ILog log = LogManager.GetLogger(typeof (GenerateTargetFilesJob));

        /// <summary>
        /// Must be set before execute; only IS_FOR_PREVIEW is read, and a missing key counts as
        /// false, so generation runs.
        /// </summary>
        public OptionsMapAdapter OptionsMap { get; set; }

        public override object execute()
        {
            log.Info("GenerateTragetFilesJob starting...");
            TradosProjectAdapter tradosProjectAdapter = new TradosProjectAdapter(ProjectPath);
            FileBasedProject fbProject = tradosProjectAdapter.fileBasedProject;

            // Called without a language, so the files of every target language are included.
            Guid[] targetFilesGuids = fbProject.GetTargetLanguageFiles().Select(file => file.Id).ToArray();
            String exportDir = tradosProjectAdapter.GetProjectTempDirectory();

            // Cleared first because every file found under exportDir later goes into the response,
            // so leftovers from an earlier run would be returned too.
            tradosProjectAdapter.cleanTempDirectory();

            bool callGenerateTargetFiles = !OptionsMap.GetValueForKeyAsBoolOrDefault("IS_FOR_PREVIEW", false);

            log.Info("Options:");
            log.Info("\tcallGenerateTargetFiles: " + callGenerateTargetFiles);

            // Source file GUIDs are collected only for the debug log.
            Guid[] sourceFilesGuids = fbProject.GetSourceLanguageFiles().Select(file => file.Id).ToArray();
            
            log.Debug("Source file guids:");
            foreach (Guid guid in sourceFilesGuids)
            {
                log.Debug("\tsource guid: " + guid);
            }

            log.Info("Target file guids:");
            foreach (Guid guid in targetFilesGuids)
            {
                log.Debug("\ttarget guid: " + guid);
            }

            // The export location is stored and saved before any task runs, so the export task
            // writes into exportDir.
            var settingsBundle = fbProject.GetSettings();
            settingsBundle.GetSettingsGroup<ExportFilesSettings>().ExportLocation.Value = exportDir;
            fbProject.UpdateSettings(settingsBundle);
            fbProject.Save();

            if (callGenerateTargetFiles)
            {
                log.Info("About to generate target files...");

                var targetTranslationGenerateTask = fbProject.RunAutomaticTask(targetFilesGuids,
                    "Sdl.ProjectApi.AutomaticTasks.GenerateTargetTranslation");

                // Saved right after generation, before its status is checked.
                fbProject.Save();

                if(targetTranslationGenerateTask.Status != Sdl.ProjectAutomation.Core.TaskStatus.Completed)
                {
                    CheckForErrors("Error during generation target translations", targetTranslationGenerateTask);
                }
            }

            // The export runs whether or not generation ran or was skipped.
            var exportTargetFilesTask = fbProject.RunAutomaticTask(targetFilesGuids,
                        "Sdl.ProjectApi.AutomaticTasks.GenerateTargetTranslation.ExportFiles");

            if (exportTargetFilesTask.Status != Sdl.ProjectAutomation.Core.TaskStatus.Completed)
            {
                CheckForErrors("Error during exporting target translations", exportTargetFilesTask);
            }

            log.Info("About to read all target files to response.");
            var response = new List<FileContent>();
            foreach (var resultFile in Directory.EnumerateFiles(exportDir, "*.*", SearchOption.AllDirectories))
            {
                log.Info("\treading target file: " + resultFile);
                // Strips exportDir and then the first directory level. For example "T\x\sub\a.doc"
                // becomes "x\sub\a.doc" and then "sub\a.doc"; with no separator left, IndexOf
                // returns -1 and the name is kept whole.
                var normalizedPath = resultFile.Replace(exportDir + Path.DirectorySeparatorChar, "");
                normalizedPath = normalizedPath.Substring(normalizedPath.IndexOf(Path.DirectorySeparatorChar) + 1);

                var fileContent = new FileContent()
                {
                    filename = normalizedPath,
                    content = File.ReadAllBytes(resultFile),
                };
                response.Add(fileContent);
            }

            return new generateTargetFilesResultType()
            {
                targetFiles = response.ToArray()
            };
        }
    }
}
