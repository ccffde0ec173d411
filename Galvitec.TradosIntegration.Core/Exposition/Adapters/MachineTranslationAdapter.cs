/*
 * Adds a configured machine translation engine to a Trados file-based project, for the project's
 * target language only. It finds the engine by id in the MT engines configuration singleton. It
 * appends a cascade entry for the engine's provider URI and registers a user credential, an API
 * key credential, or both, whichever are valid. It then sets the translate task to use machine
 * translation when no translation memory match is found. Finally it writes the settings and the
 * provider configuration back to the project and saves it.
 */
using System;
using log4net;
using Sdl.Core.Settings;
using Sdl.ProjectAutomation.Core;
using Sdl.ProjectAutomation.FileBased;
using Sdl.ProjectAutomation.Settings;
using Galvitec.TradosIntegration.Configuration;

namespace Galvitec.TradosIntegration.Core.Exposition.Adapters
{
    internal class MachineTranslationAdapter : ResourceAdapter
    {
        /// <summary>
        /// Matched against MtEngine.Id in the MT engines configuration when the adapter is added to
        /// a project.
        /// </summary>
        private string id;
        private readonly ILog logger = LogManager.GetLogger(typeof(MachineTranslationAdapter));

        public MachineTranslationAdapter(string id, TradosProjectAdapter project) : base(project)
        {
            this.id = id;
        }

        public override void AddToProject(FileBasedProject fileBasedProject, OptionsMapAdapter optionsMap)
        {
            var projectTargetLanguage = project.GetProjectTargetLanguage();
            var translationProviderConfiguration = fileBasedProject.GetTranslationProviderConfiguration(projectTargetLanguage);
            // Set on the configuration object obtained for the target language; the change takes
            // effect only when UpdateTranslationProviderConfiguration writes this object back
            // below.
            translationProviderConfiguration.OverrideParent = true;

            // Precondition: an engine with this id must exist in the configuration, because Find
            // returns null when none matches and mtEngine is dereferenced without a check.
            var mtEngine = MtEnginesConfigurationSingleton.Instance.MtEnginesConfiguration.MtEngines.Find(mte => mte.Id.Equals(id));
            logger.Info("Adding automated translation (name: " + mtEngine.Name + ")  to project (name: " + fileBasedProject.GetProjectInfo().Name + ")");
            // The entry is appended after any entries the language configuration already holds.
            translationProviderConfiguration.Entries.Add(new TranslationProviderCascadeEntry(new TranslationProviderReference(new Uri(mtEngine.TranslationProviderUri)), false, true, true, 0));
            // The two credential checks are independent, so an engine may contribute both a user
            // credential and an API key credential.
            if (mtEngine.CredentialByUser.IsValid())
            {
                fileBasedProject.Credentials.AddCredential(new Uri(mtEngine.TranslationProviderUri), mtEngine.CredentialByUser.GetCredential());
                logger.Info("Add credential by user to project");
            }
            // The API key is registered under its own credential URI, which need not equal the
            // provider URI used by the cascade entry.
            if (mtEngine.CredentialByApiKey.IsValid())
            {
                fileBasedProject.Credentials.AddCredential(new Uri(mtEngine.CredentialByApiKey.TranslationProviderCredentialUri), mtEngine.CredentialByApiKey.ApiKey);
                logger.Info("Add credential by api key to project");
            }

            // The group obtained from this bundle is edited in place, and nothing is stored until
            // UpdateSettings receives the same bundle.
            var settingsBundle = fileBasedProject.GetSettings(projectTargetLanguage);
            TranslateTaskSettings translateTaskSettings = settingsBundle.GetSettingsGroup<TranslateTaskSettings>();
            translateTaskSettings.NoTranslationMemoryMatchFoundAction.Value = NoTranslationMemoryMatchFoundAction.UseMachineTranslation;
            fileBasedProject.UpdateSettings(projectTargetLanguage, settingsBundle);
            // Settings go first, then the provider configuration, and Save persists both.
            fileBasedProject.UpdateTranslationProviderConfiguration(projectTargetLanguage, translationProviderConfiguration);
            fileBasedProject.Save();
        }

        /// <summary>
        /// Example: null, "" and "  " all return true, since "  " trims to length 0.
        /// </summary>
        private bool IsBlankOrNull(string value)
        {
            return (value == null || value.Trim().Length < 1);
        }
    }
}
