/*
 * Creates a project from an uploaded package. It reuses CreateProjectJob's handling of an existing
 * project folder and writes the package bytes to a uniquely named temp file. It then imports that
 * file into the configured project directory under the request's project name and returns the new
 * project's GUID and file path.
 */
using System;
using System.IO;
using System.Linq;
using log4net;
using Sdl.ProjectAutomation.Core;
using Sdl.ProjectAutomation.FileBased;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    public class CreateProjectFromPackageJob : CreateProjectJob
    {
        /// <summary>
        /// Must be set before execute; its content is written to disk, and its filename supplies
        /// the temp file's suffix.
        /// </summary>
        public FileData packageFile { get; set; }
        
        public CreateProjectFromPackageJob()
        {
        }

        public override object execute()
        {
            var log = LogManager.GetLogger(typeof (CreateProjectFromPackageJob));
            var projectFolder = ConfigurationSingleton.Instance.AgentConfiguration.ProjetDirectory;

            log.Debug("About to create new project from package");

            // An existing folder with this name is moved into the backup folder before the new
            // project folder is created.
            CheckProjectFolderHandleExisting(projectFolder, request.projectName);

            var projectFolderPath = Path.Combine(projectFolder, request.projectName);
            Directory.CreateDirectory(projectFolderPath);
            log.Info("Project folder = " + projectFolderPath);

            // The GUID prefix keeps two jobs with the same package name apart, and GetFileName
            // drops any directory part. For example "in/a.pkg" becomes "<guid>_a.pkg" in the temp
            // directory.
            var tempPackagePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "_" + Path.GetFileName(packageFile.filename));
            File.WriteAllBytes(tempPackagePath, packageFile.content);

            FileBasedProject fileBasedProject;
            try
            {
                ProjectPackageImport packageImport;
                fileBasedProject = FileBasedProject.CreateFromProjectPackage(tempPackagePath, projectFolderPath, out packageImport);
                // The adapter is constructed only for what its constructor does; the instance is
                // discarded.
                new TradosProjectAdapter(fileBasedProject, true);
            }
            catch (Exception e)
            {
                log.Error(string.Format("Exception during creating project (name: {0}; projectFolder: {1})", request.projectName, projectFolder));
                throw new InternalException(string.Format("Exception during creating project (name: {0}; projectFolder: {1})", request.projectName, projectFolder), e);
            }
            finally
            {
                // The temp package is deleted whether the import succeeded or threw.
                File.Delete(tempPackagePath);
            }

            var response = new CreateProjectResponse()
            {
                ProjectGuid = fileBasedProject.GetProjectInfo().Id,
                ProjectPath = fileBasedProject.FilePath
            };

            log.Info("Project created with Guid: " + response.ProjectGuid.ToString());

            return response;
        }
    }
}
