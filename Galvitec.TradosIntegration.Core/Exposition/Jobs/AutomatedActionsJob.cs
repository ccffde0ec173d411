/*
 * Runs a list of named automatic tasks over a project's files and saves the project. Action names
 * become task ids by matching public fields of AutomaticTaskIds through reflection. The project's
 * TM paths are locked for the run and released in finally. Projects imported from a package run on
 * every file of their first target language; other projects run on the GUIDs given in files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using Sdl.LanguagePlatform.TranslationMemory;
using Sdl.ProjectApi;
using Sdl.ProjectAutomation.Core;
using Sdl.ProjectAutomation.FileBased;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.Tasks;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    class AutomatedActionsJob: BaseTask
    {
        [NonSerialized]
        private static readonly ILog log = LogManager.GetLogger(typeof (AutomatedActionsJob));

        /// <summary>
        /// Each name must equal a field name of AutomaticTaskIds exactly, case-sensitively; an
        /// unknown name throws before any task runs.
        /// </summary>
        public string[] AutomatedActions { get; set; }
        /// <summary>
        /// Each extId must be a GUID string, as AddNewFilesToProjectAsynchronousJob returns;
        /// otherwise new Guid throws FormatException.
        /// </summary>
        public tradosObjectId[] files { get; set; }
        public string url { get; set; }
        public string userName { get; set; }
        public string password { get; set; }

        public override object execute()
        {
            try
            {
                TradosProjectAdapter tradosProject = new TradosProjectAdapter(ProjectPath);

                List<string> tmPathsForProject = tradosProject.GetTmPaths();
                // Locked inside the try, so the finally block releases the locks even if a later
                // step throws.
                GlobalNotInterpreterLock.Instance.LockResources(tmPathsForProject.ToArray());

                FileBasedProject fbProject = tradosProject.fileBasedProject;

                // Credentials are reset before the tasks run, so TM and MT lookups during the
                // tasks use this url and user.
                tradosProject.resetServerCredentialsForTM(url, userName, password);
                tradosProject.resetServerCredentialsForMT();
                string[] actionIds = ConvertActionsToIds(AutomatedActions);
                log.Info("Executing actions " + String.Join(",", actionIds));

                TaskSequence result;
                if (tradosProject.ProjectProperties().fromPackage)
                {
                    log.Info("Executing actions in project that has been imported from package.");
                    // Only the first target language is used, and the files property is ignored in
                    // this branch.
                    ProjectFile[] projectFiles = fbProject.GetTargetLanguageFiles(fbProject.GetProjectInfo().TargetLanguages[0]);
                    result = fbProject.RunAutomaticTasks(projectFiles.Select(file => file.Id).ToArray(), actionIds);
                }
                else
                {
                    result = fbProject.RunAutomaticTasks(files.Select(file => new Guid(file.extId)).ToArray(), actionIds);
                }
                
                // Saved before the status check, so whatever the tasks changed is persisted even
                // when they did not complete.
                fbProject.Save();
                log.Info("Actions executed, status: " + result.Status.ToString());

if (result.Status != Sdl.ProjectAutomation.Core.TaskStatus.Completed)
{
    // Only a non-Completed result is handed to CheckForErrors; a Completed one goes straight to
    // the empty BaseResponse.
    CheckForErrors("Error during execution of actions", result);
}
            }
            finally
            {
                GlobalNotInterpreterLock.Instance.ReleaseResources();
            }

            return new BaseResponse();
        }

        private string[] ConvertActionsToIds(string[] names)
        {
            return names.Select(ConvertActionNameToActionId).ToArray();
        }

        private string ConvertActionNameToActionId(string name)
        {
            // Compares each public field name with ordinal Equals and reads its value as a static
            // string through GetValue(null); the first match wins, and no match throws
            // InternalException.
            foreach (FieldInfo field in typeof (AutomaticTaskIds).GetFields())
            {
                string actionName = field.Name;
                string id = (string)field.GetValue(null);

                if (actionName.Equals(name))
                {
                    return id;
                }
            }
            throw new InternalException("Couldnt find action id for action name: " + name);
        }
    }
}
