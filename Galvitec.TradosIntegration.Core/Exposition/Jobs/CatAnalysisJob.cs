/*
 * Runs the analysis task on a project's translatable target-language files. It stores the first
 * report's id and a hash of the scheduled file ids in the project properties. A later run compares
 * that stored hash with one computed from ScheduledFiles and skips analysis when they are equal.
 * Projects created from a package that already carry an analysis return at once, before any status
 * change or locking. Otherwise the status is set to DuringAnalysis and the project is saved, and
 * ReleaseResources runs in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Sdl.ProjectAutomation.Core;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.Logs;
using Galvitec.TradosIntegration.Core.Exposition.Utils;
using Galvitec.TradosIntegration.Core.Exposition.WebService;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    public class CatAnalysisJob : JobUsingProject
    {
        [NonSerialized]
        private static readonly ILog log = LogManager.GetLogger(typeof(CatAnalysisJob));

        public string url { get; set; }
        public string userName { get; set; }
        public string password { get; set; }

        /// <summary>
        /// Only the extIds are used, and only for the hash; the analysis itself covers every
        /// translatable target file, not just these. The field must not be null, since Select is
        /// called on it.
        /// </summary>
        public tradosObjectId[] ScheduledFiles;

        /// <summary>
        /// Set only on the failure path, just before the InternalException that carries them.
        /// </summary>
        private Exception exception;
        private string additionalMessage;


        public override object execute()
        {
            TradosProjectAdapter tradosProjectAdapter = new TradosProjectAdapter(ProjectPath);

            // This return comes before the status change and before the try, so ReleaseResources
            // is not called on this path.
            if (TradosPackageUtils.HasAnalysisFromPackage(tradosProjectAdapter))
            {
                log.Info("Project created from package has an analysis file, not generating another one");
                generateStatisticsResultType response = new generateStatisticsResultType();
                RequestContext.PopulateTo(response);
                return response;
            }

            // Set outside the try, and this method does not set the status again on any path.
            tradosProjectAdapter.ChangeProjectProperties(p => p.Status = projectStatusType.DuringAnalysis);           

            try
            {
                var properties = tradosProjectAdapter.ProjectProperties();
                // A null stored hash means no previous analysis, so analysis always runs. Equal
                // hash bytes mean the same file ids as last time, so analysis is skipped.
                if (properties.ProjectAnalysisData.InputFilesHash != null
                    && CalculateFileNamesHash().SequenceEqual(properties.ProjectAnalysisData.InputFilesHash))
                {
                    log.Debug("Input files names hashes equals. Skipping CAT analysis.");
                }
                else
                {
                    tradosProjectAdapter.resetServerCredentialsForTM(url, userName, password);
                    tradosProjectAdapter.resetServerCredentialsForMT();
                    RunFileAnalysis(tradosProjectAdapter);
                }

                // Saved in both branches, so the status change and any new analysis data are
                // persisted.
                tradosProjectAdapter.fileBasedProject.Save();
            }
            finally
            {
                GlobalNotInterpreterLock.Instance.ReleaseResources();
            }
            log.Info("Analysis job finished.");

            {
                generateStatisticsResultType response = new generateStatisticsResultType();
                RequestContext.PopulateTo(response);
                return response;
            }
        }

        private void RunFileAnalysis(TradosProjectAdapter tradosProjectAdapter)
        {
            log.Info("Performing analysis for project " + tradosProjectAdapter.GetProjectDescription());

            ProjectFile[] targetLanguageFiles = tradosProjectAdapter.fileBasedProject.GetTargetLanguageFiles(tradosProjectAdapter.GetProjectTargetLanguage());

            var scheduledProjectFilesId = new List<Guid>();
            for (int i = 0; i < targetLanguageFiles.Length; i++)
            {
                // Only Translatable files are scheduled; files with any other role are left out.
                if (targetLanguageFiles[i].Role.Equals(Sdl.ProjectAutomation.Core.FileRole.Translatable))
                {
                    scheduledProjectFilesId.Add(targetLanguageFiles[i].Id);
                }
            }

            log.Info("Files size to analysis=" + scheduledProjectFilesId.Count);

            // Throws when nothing is translatable, which also covers a project with no target
            // files.
            if (scheduledProjectFilesId.Count == 0)
            {
                throw new InternalException("No files to analyse. Please check if the input files you uploaded can be translated in SDL Trados Studio. Maybe the format of the files is wrong?");
            }

            var analyzeTask = tradosProjectAdapter.fileBasedProject.RunAutomaticTask(scheduledProjectFilesId.ToArray(), "Sdl.ProjectApi.AutomaticTasks.Analysis");

            // Completed with no report is an error. Completed with several reports only logs a
            // warning, and the first report is stored.
            if(analyzeTask.Status == Sdl.ProjectAutomation.Core.TaskStatus.Completed)
            {
                if (analyzeTask.Reports.Length == 0)
                {
                    string additionalDescription = "No more details about errors returned by Trados";
                    if (analyzeTask.Messages != null && analyzeTask.Messages.Length != 0)
                    {
                        additionalDescription = ErrorsUtils.GetErrorMessage(analyzeTask.Messages, log);
                        log.Error(additionalDescription);
                    }

                    throw new InternalException("Analyze Files task was completed, but no analysis data found for project " +
                            tradosProjectAdapter.GetProjectName() + ", details : " + additionalDescription);
                }
                if (analyzeTask.Reports.Length > 1)
                {
                    log.Warn("Found more than one analysis report for project " +
                            tradosProjectAdapter.GetProjectName());
                }

                SaveAnalysisDataInProject(tradosProjectAdapter, analyzeTask);
                return;
            }

            log.Error("Analysis of project " + tradosProjectAdapter.GetProjectName() + " finished with status " + analyzeTask.Status);

            // Only the first message's text and exception are put into the thrown
            // InternalException.
            if (analyzeTask.Messages.Length != 0)
            {
                additionalMessage = analyzeTask.Messages[0].Message;
                exception = analyzeTask.Messages[0].Exception;
                throw new InternalException("Error message while analysing:" + additionalMessage, exception);
            }

            throw new InternalException("Analysis of project " + tradosProjectAdapter.GetProjectName() + " FAILED and no error messages provided");
        }

        /// <summary>
        /// Replaces the stored analysis data as a whole, pairing the first report's id with the
        /// current hash so the next run can skip.
        /// </summary>
        private void SaveAnalysisDataInProject(TradosProjectAdapter tradosProjectAdapter, AutomaticTask analyzeTask)
        {
            ProjectAnalysisData projectAnalysisData = new ProjectAnalysisData();
            projectAnalysisData.RecentAnalysisGuid = analyzeTask.Reports[0].Id;
            projectAnalysisData.InputFilesHash = CalculateFileNamesHash();
            tradosProjectAdapter.ChangeProjectProperties(p => p.ProjectAnalysisData = projectAnalysisData);
        }

        /// <summary>
        /// Hashes the extIds of ScheduledFiles in their given order through
        /// Util.CalculateFileNamesHash.
        /// </summary>
        private byte[] CalculateFileNamesHash()
        {
            return Util.CalculateFileNamesHash(ScheduledFiles.Select(file => file.extId).ToList());
        }
    }
}
