/*
 * Creates a new project from a createProjectRequest under the configured project directory. It
 * uses the request's name, one source language and one target language, and builds the project
 * through TradosProjectAdapter with the request's template name. An existing folder with the same
 * name is first moved into a timestamped backup folder next to the project directory. The result
 * is returned as a CreateProjectResponse, which the package-based subclass also returns.
 */
using System;
using System.IO;
using log4net;
using Sdl.Core.Globalization;
using Sdl.ProjectAutomation.Core;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    public class CreateProjectJob: AsynchronousJob
    {
        public createProjectRequest request { get; set; }

        public override object execute()
        {
            var log = LogManager.GetLogger(typeof (CreateProjectJob));
            var projectFolder = ConfigurationSingleton.Instance.AgentConfiguration.ProjetDirectory;

            log.Debug("About to create new project");

            // Runs before creation so that a previous project's folder is moved aside instead of
            // being reused, unless its backup name already exists.
            CheckProjectFolderHandleExisting(projectFolder, request.projectName);

            TradosProjectAdapter tradosProject;
            try
            {
                // An invalid culture name or a failure in project creation is caught below and
                // wrapped with the project name and folder.
                ProjectInfo projInfo = CreateProjectInfo(request.projectName, projectFolder, request.sourceLanguage,
                    request.targetLanguage, request.deadline, request.description, request.projectManagerName);

                tradosProject = new TradosProjectAdapter(projInfo, request.templateName);
            }
            catch (Exception e)
            {
                log.Error(string.Format("Exception during creating project (name: {0}; projectFolder: {1})", request.projectName, projectFolder));
                throw new InternalException(string.Format("Exception during creating project (name: {0}; projectFolder: {1})", request.projectName, projectFolder), e);
            }

            var response = new CreateProjectResponse()
            {
                ProjectGuid = tradosProject.fileBasedProject.GetProjectInfo().Id,
                ProjectPath = tradosProject.fileBasedProject.FilePath
            };

            log.Info("Project created with Guid: " + response.ProjectGuid.ToString());

            return response;
        }

        public override string logFile()
        {
            // Log files are named after the requested project name, so two jobs for the same name
            // share one log.
            return request.projectName;
        }

        /// <summary>
        /// Builds the ProjectInfo with exactly one target language. With projectFolder "D:\p" and
        /// projectName "A", LocalProjectFolder becomes "D:\p\A". GetCultureInfo throws for an
        /// unknown language name.
        /// </summary>
        protected ProjectInfo CreateProjectInfo(string projectName, string projectFolder, string srcLanguage, string trgLanguage,
            DateTime deadline, string description, string pmName)
        {
            var log = LogManager.GetLogger(typeof (AddNewFilesToProjectAsynchronousJob));
            log.Info("Creating new Project Info");

            ProjectInfo projInfo = new ProjectInfo();

            projInfo.Name = projectName;
            projInfo.Description = description;
            projInfo.DueDate = deadline;

            var projectLocalFolder = Path.Combine(projectFolder, projectName);
            log.Info("Destination :" + projectLocalFolder);

            projInfo.LocalProjectFolder = projectLocalFolder;

            var sourceLanguage = new Language(System.Globalization.CultureInfo.GetCultureInfo(srcLanguage));
            projInfo.SourceLanguage = sourceLanguage;

            var targetLanguage = new Language(System.Globalization.CultureInfo.GetCultureInfo(trgLanguage));
            var targetLanguages = new[] {targetLanguage};

            log.Info("Preparing Languages, choosen source language " + sourceLanguage.ToString() + ", target language " + targetLanguage.ToString());

            projInfo.TargetLanguages = targetLanguages;

            return projInfo;
        }

        protected void CheckProjectFolderHandleExisting(string projectFolder, string projectName)
        {
            var log = LogManager.GetLogger(typeof (CreateProjectJob));
            var folder = Path.Combine(projectFolder, projectName);

            // Nothing happens when the folder does not exist yet.
            if (Directory.Exists(folder))
            {
                // The backup folder is a sibling of the project directory; for a projectFolder of
                // "D:\data\projects" it is "D:\data\_backupFolder".
                var parentBackupFolderPath = Path.Combine(Directory.GetParent(projectFolder).FullName, "_backupFolder");
                if (!Directory.Exists(parentBackupFolderPath))
                {
                    Directory.CreateDirectory(parentBackupFolderPath);
                }

                string originalProjectPath = Path.Combine(projectFolder, request.projectName);
                // The suffix is the local time to the second in yyyy_MM_dd_HH_mm_ss form, so two
                // backups of the same name within one second get the same path.
                string backupProjectFolder = Path.Combine(parentBackupFolderPath,
                    request.projectName + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));

                // On such a collision the method only warns and returns, leaving the existing
                // project folder where it is.
                if (Directory.Exists(backupProjectFolder))
                {
                    log.Warn(String.Format(
                        "Destination folder already exists {0}. Please check configuration - this situation should never happened because of timestamp added to name.",
                        backupProjectFolder));
                    return;
                }

                log.Info(originalProjectPath + " is going to be moved to: " + backupProjectFolder);
                try
                {
                    // Any move failure is rethrown as InternalException, which stops project
                    // creation.
                    Directory.Move(originalProjectPath, backupProjectFolder);
                }
                catch (Exception e)
                {
                    log.Error("Process failed: ", e);
                    throw new InternalException("Cannot move the existing project folder " + originalProjectPath + " to " + backupProjectFolder, e);
                }
            }
        }
    }

    /// <summary>
    /// Serializable result returned by both project-creation jobs.
    /// </summary>
    [Serializable]
    public class CreateProjectResponse
    {
        public Guid ProjectGuid { get; set; }
        public string ProjectPath { get; set; }
    }
}
