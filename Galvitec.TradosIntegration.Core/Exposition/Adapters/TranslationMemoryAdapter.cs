/*
 * Represents one file-based translation memory by its path. One constructor only records the path
 * so the TM can later be attached to a project. The other constructor creates and saves a new TM
 * file at that path with a fixed set of fuzzy indexes and recognizers. AddToProject appends the
 * path as a cascade entry to the project's configuration for its single target language and then
 * saves the project.
 */
using System;
using Sdl.ProjectAutomation.Core;

using Sdl.ProjectAutomation.FileBased;
using System.Xml.Serialization;
using log4net;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using Sdl.LanguagePlatform.TranslationMemory;
using Sdl.LanguagePlatform.Core;
using Sdl.Core.Globalization;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.WebService;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Sdl.LanguagePlatform.Core.Tokenization;

namespace Galvitec.TradosIntegration.Core.Exposition.Adapters
{
    public class TranslationMemoryAdapter : ResourceAdapter
    {
        private String path;
        
        private ILog logger = LogManager.GetLogger(typeof(TranslationMemoryAdapter));

        public TranslationMemoryAdapter(String path, TradosProjectAdapter project) : base(project)
        {
            this.path = path;
        }

        /// <summary>
        /// Creates the TM with no project attached. The description comes from the "description"
        /// option or falls back to a default text; the tokenizer uses default flags, and word
        /// counts break on tags.
        /// </summary>
        public TranslationMemoryAdapter(String path, System.Globalization.CultureInfo srcLanguage, System.Globalization.CultureInfo trgLanguage, OptionsMapAdapter map): base(null)
        {
            this.path = path;

            var description = map.GetValueForKey("description", "TM created by GALVITEC Trados Agent");
            
            FileBasedTranslationMemory tm = new FileBasedTranslationMemory(path, description, srcLanguage, trgLanguage,
                   GetFuzzyIndexes(), GetRecognizers(), TokenizerFlags.DefaultFlags, WordCountFlags.BreakOnTag);
            tm.Save();
        }

        public override void AddToProject(FileBasedProject fileBasedProject, OptionsMapAdapter optionsMap)
        {
            logger.Info("Adding TM (path: " + path + ") to project (name: " + fileBasedProject.GetProjectInfo().Name + ")");
            // Requires exactly one target language, because GetProjectTargetLanguage throws
            // otherwise.
            Language projectTargetLanguage = project.GetProjectTargetLanguage();
            TranslationProviderConfiguration configuration = fileBasedProject.GetTranslationProviderConfiguration(projectTargetLanguage);
            configuration.OverrideParent = true;
            // The new entry is appended after any existing entries in the cascade.
            TranslationProviderCascadeEntry entry = new TranslationProviderCascadeEntry(path, true, true, true, 0);
            configuration.Entries.Add(entry);
            logger.Info(configuration.Entries);
            logger.Info("Updating project (name: " + fileBasedProject.GetProjectInfo().Name + ") translation provider configuration");
            fileBasedProject.UpdateTranslationProviderConfiguration(projectTargetLanguage, configuration);
            logger.Info("Project translation provider configuration updated");
            fileBasedProject.Save();
        }

        /// <summary>
        /// Combines character-based and word-based fuzzy indexes for both source and target.
        /// </summary>
        private FuzzyIndexes GetFuzzyIndexes()
        {
            // by default we only create the book with these fuzzy indexes
            return FuzzyIndexes.SourceCharacterBased | 
                FuzzyIndexes.SourceWordBased |
                FuzzyIndexes.TargetCharacterBased |
                FuzzyIndexes.TargetWordBased;
        }

        private BuiltinRecognizers GetRecognizers()
        {
            // by default we only create the book with these recognizers
            return BuiltinRecognizers.RecognizeAcronyms |
                BuiltinRecognizers.RecognizeDates |
                BuiltinRecognizers.RecognizeMeasurements |
                BuiltinRecognizers.RecognizeNumbers |
                BuiltinRecognizers.RecognizeTimes |
                BuiltinRecognizers.RecognizeVariables;
        }

    }
}
