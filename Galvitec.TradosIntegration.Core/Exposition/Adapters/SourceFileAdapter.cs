/*
 * Imports one uploaded file into a Trados project. The bytes are written to a temporary file,
 * added to the project as translatable, optionally scanned, then converted and copied to the
 * target language, and the temporary file is deleted afterwards. The guid inherited from
 * ResourceAdapter first holds the source file id and ends up holding the target-language file id.
 * Any error reported by a task aborts the sequence with an InternalException.
 */
using System.IO;
using System;
using Sdl.ProjectAutomation.FileBased;
using Sdl.ProjectAutomation.Core;
using log4net;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.Utils;
using Sdl.Core.Globalization;
using Galvitec.TradosIntegration.Configuration;

namespace Galvitec.TradosIntegration.Core.Exposition.Adapters
{
    public class SourceFileAdapter : ResourceAdapter
    {
        private FileData fileData;
        private ILog log = LogManager.GetLogger(typeof(SourceFileAdapter));

        public SourceFileAdapter(FileData fileData, TradosProjectAdapter project)
            : base(project)
        {
            this.fileData = fileData;
        }

        /// <summary>
        /// Adding source files for scanning, conversion to target format and saving on SDL Trados side.
        /// </summary>
        /// <param name="fileBasedProject">Project</param>
        /// <param name="optionsMap">Not used for source files.</param>
        public override void AddToProject(FileBasedProject fileBasedProject, OptionsMapAdapter optionsMap)
        {
            // TempFile runs before the try, so if it throws there is nothing to delete; from here
            // on the finally removes the temporary copy whether the import succeeds or fails.
            string path = TempFile(project);
            try
            {
                log.Info(string.Format("Adding source file {1} to project {0}", fileBasedProject.GetProjectInfo().Name, fileData.filename));
                ProjectFile[] projectFiles = fileBasedProject.AddFiles(new string[] { path }, fileData.relativeDir);
                // Only one path is added, so the first returned project file is the one just
                // created.
                SetGuid(projectFiles[0].Id);
                SetFileRole(fileBasedProject, GetGuid(), projectFiles[0].Name, FileRole.Translatable);
                
                fileBasedProject.Save();

                // Running Scan Task
                if (ConfigurationSingleton.Instance.AgentConfiguration.ScanNewFiles)
                {
                    log.Info(string.Format("Scanning file {0}", fileData.filename));
                    AutomaticTask automaticScanTask = fileBasedProject.RunAutomaticTask(
                        new Guid[] { projectFiles[0].Id }, AutomaticTaskTemplateIds.Scan);
                    CheckForException(automaticScanTask);
                }
                else
                {
                    log.Warn("File scanning is disabled!");
                }

                // Running Conversion Task
                log.Info(string.Format("Converting to translatable file {0} format", fileData.filename));
                // Conversion and copy-to-target run regardless of the scan setting, both on the
                // source file id still stored in guid.
                AutomaticTask automaticConversionTask = fileBasedProject.RunAutomaticTask(
                        new Guid[] { GetGuid() }, AutomaticTaskTemplateIds.Conversion);
                CheckForException(automaticConversionTask);

                // Running Copy To Target Task
                log.Info(string.Format("Copying file {0} to target folder ", fileData.filename));
                AutomaticTask automaticCopyToTargetTask = fileBasedProject.RunAutomaticTask(
                        new Guid[] { GetGuid() }, AutomaticTaskTemplateIds.CopyToTargetLanguages);
                CheckForException(automaticCopyToTargetTask);

                Guid fileId = automaticCopyToTargetTask.OutputFiles[0].ProjectFileId;
                log.Info("Source file " + GetGuid() + " converted to target file " + fileId);
                // After this, GetGuid returns the target file id from the copy task's output
                // rather than the source file id.
                SetGuid(fileId);
            }
            finally
            {
                File.Delete(path);
            }
        }

        private string TempFile(TradosProjectAdapter project)
        {
            string tempDirectory = project.GetProjectTempDirectory();
            // A null or empty temp directory falls back to the current working directory.
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(tempDirectory) ? "." : tempDirectory);
            string path = Path.GetFullPath(Path.Combine(baseDir, fileData.filename));
            string basePrefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? baseDir
                : baseDir + Path.DirectorySeparatorChar;
            // Rejects names that resolve outside the base directory: with base C:\tmp, a.docx
            // gives C:\tmp\a.docx and passes, while ..\a.docx gives C:\a.docx and throws. The
            // added separator keeps C:\tmp2\a.docx from matching C:\tmp.
            if (!path.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidArgumentException(string.Format("File name {0} is not valid.", fileData.filename));
            }
            File.WriteAllBytes(path, fileData.content);
            return path;
        }

        private void CheckForException(AutomaticTask automaticTask)
        {
            string s = GetErrorMessage(automaticTask);
            if (s != null)
            {
                // Any error on an .rtf file is reported as the Office requirement, whatever the
                // task's own message was.
                if (isRTFFile())
                {
                    throw new InternalException("Microsoft Office 2003 or later must be installed for processing RTF files.");
                }
                throw new InternalException("Error on SDL Trados side during execution of automatic task for source file " + fileData.filename + ": " + s);
            }
        }

        private string GetErrorMessage(AutomaticTask automaticTask)
        {
            // A null task counts as no error, so CheckForException returns without throwing.
            if (automaticTask != null)
            {
                return ErrorsUtils.GetErrorMessage(automaticTask.Messages, log);
            }
            return null;
        }

        private bool isRTFFile()
        {
            // ToUpper makes the check case-insensitive, so report.rtf and REPORT.RTF both match.
            return fileData.filename.ToUpper().EndsWith(".RTF");
        }
    }
}
