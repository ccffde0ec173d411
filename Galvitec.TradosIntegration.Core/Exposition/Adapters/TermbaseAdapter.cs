/*
 * Attaches a local MultiTerm termbase, given by file path, to a Trados project's termbase
 * configuration and maps the project's source and target languages onto the termbase's language
 * indexes. The index list is read by briefly opening the termbase through a MultiTerm local
 * repository. The updated configuration is then written back and the project saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sdl.ProjectAutomation.FileBased;
using Sdl.ProjectAutomation.Core;
using Sdl.MultiTerm.Client.Api;
using Sdl.Core.Globalization;
using log4net;

namespace Galvitec.TradosIntegration.Core.Exposition.Adapters
{
    public class TermbaseAdapter : ResourceAdapter
    {
        private string path;
        private ILog logger = LogManager.GetLogger(typeof(TermbaseAdapter));

        public TermbaseAdapter(string path, TradosProjectAdapter project) : base(project) {
            this.path = path;
        }

        public override void AddToProject(FileBasedProject fileBasedProject, OptionsMapAdapter optionsMap) {
            logger.Info("Adding Termbase (path: " + path + ") to project (name: " + fileBasedProject.GetProjectInfo().Name + ")");

            TermbaseConfiguration termbaseConfiguration = fileBasedProject.GetTermbaseConfiguration();
            Sdl.ProjectAutomation.Core.Termbase termbase = new LocalTermbase(path);
            termbaseConfiguration.Termbases.Add(termbase);
            System.Collections.ObjectModel.ReadOnlyCollection<DefinitionIndex> indexes = GetIndexes(path);
            Language sourceLanguage = fileBasedProject.GetProjectInfo().SourceLanguage;
            Language targetLanguage = project.GetProjectTargetLanguage();
            // Takes the first index whose lower-cased neutral language is a prefix of the
            // language's string form; for example, index EN matches en-US. If no index matches, no
            // entry is added for that language.
            foreach(DefinitionIndex index in indexes) {
                if (sourceLanguage.ToString().StartsWith(index.NeutralLanguage.ToLower())) {
                    termbaseConfiguration.LanguageIndexes.Add(new TermbaseLanguageIndex(sourceLanguage, index.Label));
                    break;
                }
            }
            // Same matching for the single target language taken from the project adapter, so at
            // most one target index is added.
            foreach(DefinitionIndex index in indexes) {
                if (targetLanguage.ToString().StartsWith(index.NeutralLanguage.ToLower())) {
                    termbaseConfiguration.LanguageIndexes.Add(new TermbaseLanguageIndex(targetLanguage, index.Label));
                    break;
                }
            }
            logger.Info("Termbase language indexes added");
            fileBasedProject.UpdateTermbaseConfiguration(termbaseConfiguration);
            fileBasedProject.Save();
        }

        private System.Collections.ObjectModel.ReadOnlyCollection<DefinitionIndex> GetIndexes(String termbasePath) {
            LocalRepository localRepository = new LocalRepository();
            Sdl.MultiTerm.Client.Api.Termbase termbase = localRepository.Add(termbasePath);
            try {
                termbase.Connect();
                // Indices is read while connected. The finally then disconnects the termbase and
                // removes it from the repository again, so it stays registered only for this read.
                return termbase.Indices;
            }
            finally {
                if (termbase.IsConnected == true)
                    termbase.Disconnect();

                if (localRepository.Termbases.Contains(termbase))
                    localRepository.Remove(termbase);
            }
        }
    }
}
