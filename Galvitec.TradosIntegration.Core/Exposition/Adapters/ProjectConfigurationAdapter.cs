/*
 * Copies option values from an options map onto the settings groups of a Trados file-based
 * project, then commits the whole bundle to the project in one step.
 * PopulateProjectFromOptionsMapAdapter takes the project from the TradosProjectAdapter property,
 * so that property must be set before the call. It walks the settings groups in turn, writing
 * plain values through the map's SetIfNotNull helper. Enum-valued options are read as strings and
 * mapped to enum members either by exact matching or through TransformEnum and Enum.TryParse, and
 * an unknown value throws through ThrowWrongEnumValue. When server-based translation memories are
 * enabled, it queries the TM server with the given URL and credentials to build the container
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Sdl.ProjectAutomation.FileBased;
using Sdl.ProjectAutomation.Settings;
using log4net;
using Galvitec.TradosIntegration.TMServer.Resources;

namespace Galvitec.TradosIntegration.Core.Exposition.Adapters
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly. An instance is configured through
    /// its properties and then used for a single population call per project.
    /// </summary>
    class ProjectConfigurationAdapter
    {
        /// <summary>
        /// A static logger, so every instance writes to the same logger named after this class.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(ProjectConfigurationAdapter));

        /// <summary>
        /// This adapter supplies the FileBasedProject whose settings are changed. If it is still
        /// null when PopulateProjectFromOptionsMapAdapter runs, reading fileBasedProject from it
        /// throws before any setting is touched.
        /// </summary>
        public Adapters.TradosProjectAdapter TradosProjectAdapter
        {
            get;
            set;
        }

        public string path
        {
            get;
            set;
        }

        /// <summary>
        /// Copies each option present in the map onto the project's settings groups, then commits
        /// them all at once with UpdateSettings. Keys absent from the map leave the project's
        /// existing value untouched.
        /// </summary>
        public void PopulateProjectFromOptionsMapAdapter(OptionsMapAdapter map, string apiUrl, string userName, string password)
        {
            log.Info("Preparaing Trados project configuration.");
            // Every settings group below comes from this one project, and the same project
            // receives the bundle at the end.
            FileBasedProject project = TradosProjectAdapter.fileBasedProject;
            // Changes to the groups taken from this bundle stay in the bundle until UpdateSettings
            // hands it back to the project.
            Sdl.Core.Settings.ISettingsBundle settingsBundle = project.GetSettings();
            
            // Each group is fetched once and changed in place. Its settings are written either by
            // SetIfNotNull or directly through their Value property.
            TranslationMemorySettings translationMemorySettings = settingsBundle.GetSettingsGroup<TranslationMemorySettings>();
            // Each call passes the setting object itself, together with its map key. The type
            // argument matches the setting's value type: bool, int, double or string.
            map.SetIfNotNull<bool>(translationMemorySettings.VariablesAutoLocalizationEnabled, "TranslationMemorySettings::VARIABLES_AUTO_LOCALIZATION_ENABLED", true);
            map.SetIfNotNull<int>(translationMemorySettings.MissingFormattingPenalty, "TranslationMemorySettings::MISSING_FORMATTING_PENALTY", true);
            map.SetIfNotNull<string>(translationMemorySettings.LongTimePattern, "TranslationMemorySettings::LONG_TIME_PATTERN", true);
            map.SetIfNotNull<string>(translationMemorySettings.ShortDatePattern, "TranslationMemorySettings::SHORT_DATE_PATTERN", true);
            map.SetIfNotNull<int>(translationMemorySettings.MultipleTranslationsPenalty, "TranslationMemorySettings::MULTIPLE_TRANSLATIONS_PENALTY", true);
            // Unlike the other enum options below, this one is matched exactly against known
            // names, and an unknown value throws instead of being parsed loosely.
            string measurementFormattingMode = map.GetValueForKey("TranslationMemorySettings::MEASUREMENTS_FORMATTING_MODE", true);
            // A null here means the key is not in the map, so the whole block is skipped and the
            // project's current mode stays as it is.
            if (measurementFormattingMode != null)
            {
                MeasurementsFormattingMode mode;
                // String.Equals is ordinal and case-sensitive here. For example,
                // "auto_from_document" matches no branch and throws, while TransformEnum-based
                // options are always lower-cased first.
                if (measurementFormattingMode.Equals("AUTO_FROM_DOCUMENT"))
                {
                    mode = MeasurementsFormattingMode.AutoFromDocument;
                }
                else if (measurementFormattingMode.Equals("AUTO_FROM_MEMORY"))
                {
                    mode = MeasurementsFormattingMode.AutoFromMemory;
                }
                else if (measurementFormattingMode.Equals("DELETE_WHITESPACE"))
                {
                    mode = MeasurementsFormattingMode.DeleteWhitespace;
                }
                else if (measurementFormattingMode.Equals("INSERT_SPACE"))
                {
                    mode = MeasurementsFormattingMode.InsertSpace;
                }
                else if (measurementFormattingMode.Equals("INSERT_NON_BREAKING_SPACE"))
                {
                    mode = MeasurementsFormattingMode.InsertNonBreakingSpace;
                }
                else if (measurementFormattingMode.Equals("INSERT_SPECIFIED_SEPARATOR"))
                {
                    mode = MeasurementsFormattingMode.InsertSpecifiedSeparator;
                }
                else
                {
                    ThrowWrongEnumValue("TranslationMemorySettings::MEASUREMENTS_FORMATTING_MODE", measurementFormattingMode);
                    // Unreachable because ThrowWrongEnumValue always throws; it is here so the
                    // compiler sees mode as assigned before use.
                    return;
                }
                // Reached only after one of the six names matched, so mode always holds a real
                // member at this point.
                translationMemorySettings.MeasurementsFormattingMode.Value = mode;
            }
            
            map.SetIfNotNull<bool>(translationMemorySettings.MeasurementsAutoLocalizationEnabled, "TranslationMemorySettings::MEASUREMENTS_AUTO_LOCALIZATION_ENABLED", true);
            map.SetIfNotNull<int>(translationMemorySettings.ConcordanceMinimumMatchValue, "TranslationMemorySettings::CONCORDANCE_MINIMUM_MATCH_VALUE", true);
            map.SetIfNotNull<string>(translationMemorySettings.ShortTimePattern, "TranslationMemorySettings::SHORT_TIME_PATTERN", true);
            map.SetIfNotNull<bool>(translationMemorySettings.DatesAutoLocalizationEnabled, "TranslationMemorySettings::DATES_AUTO_LOCALIZATION_ENABLED", true);
            map.SetIfNotNull<string>(translationMemorySettings.MeasurementsFormattingCustomSpace, "TranslationMemorySettings::MEASUREMENTS_FORMATTING_CUSTOM_SPACE", true);
            map.SetIfNotNull<bool>(translationMemorySettings.NumbersAutoLocalizationEnabled, "TranslationMemorySettings::NUMBERS_AUTO_LOCALIZATION_ENABLED", true);
            map.SetIfNotNull<int>(translationMemorySettings.ConcordanceMaximumResults, "TranslationMemorySettings::CONCORDANCE_MAXIMUM_RESULTS", true);
            map.SetIfNotNull<string>(translationMemorySettings.LongDatePattern, "TranslationMemorySettings::LONG_DATE_PATTERN", true);
            map.SetIfNotNull<int>(translationMemorySettings.DifferentFormattingPenalty, "TranslationMemorySettings::DIFFERENT_FORMATTING_PENALTY", true);
            map.SetIfNotNull<int>(translationMemorySettings.TranslationMaximumResults, "TranslationMemorySettings::TRANSLATION_MAXIMUM_RESULTS", true);
            map.SetIfNotNull<double>(translationMemorySettings.TranslationMinimumMatchValue, "TranslationMemorySettings::TRANSLATION_MINIMUM_MATCH_VALUE", true);
            map.SetIfNotNull<bool>(translationMemorySettings.TimesAutoLocalizationEnabled, "TranslationMemorySettings::TIMES_AUTO_LOCALIZATION_ENABLED", true);
            map.SetIfNotNull<bool>(translationMemorySettings.TranslationFullSearch, "TranslationMemorySettings::TRANSLATION_FULL_SEARCH", true);
            map.SetIfNotNull<int>(translationMemorySettings.AutoLocalizationPenalty, "TranslationMemorySettings::AUTO_LOCALIZATION_PENALTY", true);

            // The analysis-task options are all plain bool or int values, so no enum handling is
            // needed in this group.
            AnalysisTaskSettings analysisTaskSettings = settingsBundle.GetSettingsGroup<AnalysisTaskSettings>();
            map.SetIfNotNull<bool>(analysisTaskSettings.CreateReport, "AnalysisTaskSettings::CREATE_REPORT", true);
            map.SetIfNotNull<bool>(analysisTaskSettings.ReportCrossFileRepetitions, "AnalysisTaskSettings::REPORT_CROSS_FILE_REPETITIONS", true);
            map.SetIfNotNull<int>(analysisTaskSettings.FrequentSegmentsNoOfOccurrences, "AnalysisTaskSettings::FREQUENT_SEGMENTS_NO_OF_OCCURRENCES", true);
            map.SetIfNotNull<bool>(analysisTaskSettings.ReportInternalFuzzyMatchLeverage, "AnalysisTaskSettings::REPORT_INTERNAL_FUZZY_MATCH_LEVERAGE", true);
            map.SetIfNotNull<bool>(analysisTaskSettings.ExportUnknownSegments, "AnalysisTaskSettings::EXPORT_UNKNOWN_SEGMENTS", true);
            map.SetIfNotNull<bool>(analysisTaskSettings.ExportFrequentSegments, "AnalysisTaskSettings::EXPORT_FREQUENT_SEGMENTS", true);
            map.SetIfNotNull<int>(analysisTaskSettings.UnknownSegmentsMaximumMatchValue, "AnalysisTaskSettings::UNKNOWN_SEGMENTS_MAXIMUM_MATCH_VALUE", true);

            ExportFilesSettings exportFilesSettings = settingsBundle.GetSettingsGroup<ExportFilesSettings>();
            // Returns null when the key is absent, which is the condition the following check
            // relies on.
            string exportFileVersion = map.GetValueForKey("ExportFilesSettings::EXPORT_FILE_VERSION", true);
            if (exportFileVersion != null)
            {
                // Enum.TryParse here is case-sensitive, so the name TransformEnum produces must
                // match the member exactly. It also accepts a numeric string as the member's
                // underlying value.
                ExportFileVersion efv;
                // An unrecognised value fails. For example, "TRADOS_2007" becomes "Trados2007"
                // before parsing.
                if (!Enum.TryParse<ExportFileVersion>(TransformEnum(exportFileVersion), out efv))
                {
                    // This call throws, so the assignment below never runs with the default efv
                    // left by a failed parse.
                    ThrowWrongEnumValue("ExportFilesSettings::EXPORT_FILE_VERSION", exportFileVersion);
                }
                exportFilesSettings.ExportFileVersion.Value = efv;
            }
            map.SetIfNotNull<string>(exportFilesSettings.ExportLocation, "ExportFilesSettings::EXPORT_LOCATION", true);

            // Pseudo-translation mixes plain values with one bool option that is mapped onto an
            // enum.
            PseudoTranslateSettings pseudoTranslateSettings = settingsBundle.GetSettingsGroup<PseudoTranslateSettings>();
            map.SetIfNotNull<bool>(pseudoTranslateSettings.DeterministicPseudoTranslation, "PseudoTranslateSettings::DETERMINISTIC_PSEUDO_TRANSLATION", true);
            // A missing key reads as false here, but the setting is only written when the key is
            // present.
            bool appendToUnit = map.GetValueForKeyAsBool("PseudoTranslateSettings::APPEND_TO_UNIT");
            AppendToUnitType appendToUnitType;
            // A true reading maps to Segment and any other reading maps to Nothing. No other
            // AppendToUnitType member can be chosen from the map.
            if (appendToUnit == true)
            {
                appendToUnitType = AppendToUnitType.Segment;
            }
            else
            {
                appendToUnitType = AppendToUnitType.Nothing;
            }
            // This second lookup acts only as a presence check, so that an absent key does not
            // overwrite the project's value with Nothing.
            if (map.GetValueForKey("PseudoTranslateSettings::APPEND_TO_UNIT", true) != null)
            {
                pseudoTranslateSettings.AppendToUnit.Value = appendToUnitType;
            }
            map.SetIfNotNull<double>(pseudoTranslateSettings.ExpansionLimit, "PseudoTranslateSettings::EXPANSION_LIMIT", true);
            map.SetIfNotNull<string>(pseudoTranslateSettings.AppendStart, "PseudoTranslateSettings::APPEND_START", true);
            map.SetIfNotNull<string>(pseudoTranslateSettings.AppendEnd, "PseudoTranslateSettings::APPEND_END", true);
            map.SetIfNotNull<bool>(pseudoTranslateSettings.UseDictionary, "PseudoTranslateSettings::USE_DICTIONARY", true);
            map.SetIfNotNull<string>(pseudoTranslateSettings.AppendEndString, "PseudoTranslateSettings::APPEND_END_STRING", true);
            map.SetIfNotNull<string>(pseudoTranslateSettings.AppendStartString, "PseudoTranslateSettings::APPEND_START_STRING", true);

            // This group comes from the ProjectAutomation settings namespace. The later branch
            // reads both its create flag and its container name.
            ProjectTranslationMemoryTaskSettings projectTranslationMemoryTaskSettings = settingsBundle.GetSettingsGroup<ProjectTranslationMemoryTaskSettings>();
            map.SetIfNotNull<bool>(projectTranslationMemoryTaskSettings.CreateServerBasedProjectTranslationMemories, 
                "ProjectTranslationMemoryTaskSettings::CREATE_SERVER_BASED_PROJECT_TRANSLATION_MEMORIES", true);
            map.SetIfNotNull<string>(projectTranslationMemoryTaskSettings.ServerConnectionUri, "ProjectTranslationMemoryTaskSettings::SERVER_CONNECTION_URI", true);
            map.SetIfNotNull<string>(projectTranslationMemoryTaskSettings.ParentResourceGroupPath, "ProjectTranslationMemoryTaskSettings::PARENT_RESOURCE_GROUP_PATH", true);
            map.SetIfNotNull<string>(projectTranslationMemoryTaskSettings.TranslationMemoryContainerName, 
                "ProjectTranslationMemoryTaskSettings::TRANSLATION_MEMORY_CONTAINER_NAME", true);
            // Reads the value just mapped above, so the server-side container path is resolved
            // only when the incoming options, or the existing project setting, enable server-based
            // TMs.
            if (projectTranslationMemoryTaskSettings.CreateServerBasedProjectTranslationMemories.Value)
            {
                // This is a second settings group with the same name from the project API
                // namespace. The same keys are copied onto it because the container path below is
                // set only there.
                Sdl.ProjectApi.Settings.ProjectTranslationMemoryTaskSettings projectSettings = settingsBundle.GetSettingsGroup<Sdl.ProjectApi.Settings.ProjectTranslationMemoryTaskSettings>();

                // The first three keys are copied onto the second group as well. The container
                // name is not copied, because the path built below takes its place there.
                map.SetIfNotNull<bool>(projectSettings.CreateServerBasedProjectTranslationMemories,
                    "ProjectTranslationMemoryTaskSettings::CREATE_SERVER_BASED_PROJECT_TRANSLATION_MEMORIES", true);
                map.SetIfNotNull<string>(projectSettings.ServerConnectionUri, "ProjectTranslationMemoryTaskSettings::SERVER_CONNECTION_URI", true);
                map.SetIfNotNull<string>(projectSettings.ParentResourceGroupPath, "ProjectTranslationMemoryTaskSettings::PARENT_RESOURCE_GROUP_PATH", true);

                // Asks the TM server for the container by name. ParentResourceGroupPath is used as
                // returned, so the lookup must succeed.
                var container = new TranslationMemoryServerAdapter(apiUrl, userName, password).findTMContainer(projectTranslationMemoryTaskSettings.TranslationMemoryContainerName.Value);
                // Joins the path with exactly one slash, e.g. "/Root" + "Tms" gives "/Root/Tms",
                // and "/Root/" + "Tms" gives "/Root/Tms".
                string tmContainerPath = container.ParentResourceGroupPath +
                    (container.ParentResourceGroupPath.EndsWith("/") ? "" : "/") +
                    projectTranslationMemoryTaskSettings.TranslationMemoryContainerName.Value;

                // The full path is logged before it is stored, which records what was sent to the
                // project when later steps fail.
                log.Info("Setting TranslationMemoryContainerPath to " + tmContainerPath);
                // Only this second group receives the path. The first group keeps only the
                // container name.
                projectSettings.TranslationMemoryContainerPath.Value = tmContainerPath;
            }

            // Every option in this group is a bool flag saying which segments go into the TM
            // update and whether a report is produced.
            TranslationMemoryUpdateTaskSettings translationMemoryUpdateTaskSettings = settingsBundle.GetSettingsGroup<TranslationMemoryUpdateTaskSettings>();
            map.SetIfNotNull<bool>(translationMemoryUpdateTaskSettings.UpdateWithDraftSegments, "TranslationMemoryUpdateTaskSettings::UPDATE_WITH_DRAFT_SEGMENTS", true);
            map.SetIfNotNull<bool>(translationMemoryUpdateTaskSettings.UpdateWithTranslatedSegments, "TranslationMemoryUpdateTaskSettings::UPDATE_WITH_TRANSLATED_SEGMENTS", true);
            map.SetIfNotNull<bool>(translationMemoryUpdateTaskSettings.UpdateWithApprovedTranslationSegments, "TranslationMemoryUpdateTaskSettings::UPDATE_WITH_APPROVED_TRANSLATION_SEGMENTS", true);
            map.SetIfNotNull<bool>(translationMemoryUpdateTaskSettings.UpdateWithApprovedSignOffSegments, "TranslationMemoryUpdateTaskSettings::UPDATE_WITH_APPROVED_SIGN_OFF_SEGMENTS", true);
            map.SetIfNotNull<bool>(translationMemoryUpdateTaskSettings.UpdateWithUnspecifiedSegments, "TranslationMemoryUpdateTaskSettings::UPDATE_WITH_UNSPECIFIED_SEGMENTS", true);
            map.SetIfNotNull<bool>(translationMemoryUpdateTaskSettings.UpdateWithRejectedTranslationSegments, "TranslationMemoryUpdateTaskSettings::UPDATE_WITH_REJECTED_TRANSLATION_SEGMENTS", true);
            map.SetIfNotNull<bool>(translationMemoryUpdateTaskSettings.UpdateWithRejectedSignOffSegments, "TranslationMemoryUpdateTaskSettings::UPDATE_WITH_REJECTED_SIGN_OFF_SEGMENTS", true);
            map.SetIfNotNull<bool>(translationMemoryUpdateTaskSettings.AlwaysAddNewTranslation, "TranslationMemoryUpdateTaskSettings::ALWAYS_ADD_NEW_TRANSLATION", true);
            map.SetIfNotNull<bool>(translationMemoryUpdateTaskSettings.CreateReport, "TranslationMemoryUpdateTaskSettings::CREATE_REPORT", true);

            // Two enum options in this group use the TransformEnum route, while the other options
            // are plain values.
            TranslateTaskSettings translateTaskSettings = settingsBundle.GetSettingsGroup<TranslateTaskSettings>();
            map.SetIfNotNull<double>(translateTaskSettings.MinimumMatchScore, "TranslateTaskSettings::MINIMUM_MATCH_SCORE", true);
            // Null means the key is absent, so the project's current overwrite mode is kept.
            string translationOverwriteMode = map.GetValueForKey("TranslateTaskSettings::TRANSLATION_OVERWRITE_MODE", true);
            if (translationOverwriteMode != null)
            {
                TranslationUpdateMode tum;
                // Same parsing as the export version: an unmatched value fails.
                if (!Enum.TryParse<TranslationUpdateMode>(TransformEnum(translationOverwriteMode), out tum))
                {
                    // Throws, so tum is assigned to the setting only when the parse succeeded.
                    ThrowWrongEnumValue("TranslateTaskSettings::TRANSLATION_OVERWRITE_MODE", translationOverwriteMode);
                }
                translateTaskSettings.TranslationOverwriteMode.Value = tum;
            }
            map.SetIfNotNull<bool>(translateTaskSettings.ConfirmAfterApplyingExactMatch, "TranslateTaskSettings::CONFIRM_AFTER_APPLYING_EXACT_MATCH", true);
            map.SetIfNotNull<bool>(translateTaskSettings.ConfirmAfterApplyingInContextExactMatch, "TranslateTaskSettings::CONFIRM_AFTER_APPLYING_IN_CONTEXT_EXACT_MATCH", true);
            map.SetIfNotNull<bool>(translateTaskSettings.LockContextMatchSegments, "TranslateTaskSettings::LOCK_CONTEXT_MATCH_SEGMENTS", true);
            // Handled the same way as the overwrite mode. For example, "LEAVE_TARGET_EMPTY" is
            // turned into "LeaveTargetEmpty" before parsing.
            string noTranslationMemoryMatchFoundAction = map.GetValueForKey("TranslateTaskSettings::NO_TRANSLATION_MEMORY_MATCH_FOUND_ACTION", true);
            if (noTranslationMemoryMatchFoundAction != null)
            {
                NoTranslationMemoryMatchFoundAction noMatchAction;
                if (!Enum.TryParse<NoTranslationMemoryMatchFoundAction>(TransformEnum(noTranslationMemoryMatchFoundAction), out noMatchAction))
                {
                    ThrowWrongEnumValue("TranslateTaskSettings::NO_TRANSLATION_MEMORY_MATCH_FOUND_ACTION", noTranslationMemoryMatchFoundAction);
                }
                // Written only after a successful parse. An absent key leaves the project's action
                // unchanged.
                translateTaskSettings.NoTranslationMemoryMatchFoundAction.Value = noMatchAction;
            }
            map.SetIfNotNull<bool>(translateTaskSettings.CreateReport, "TranslateTaskSettings::CREATE_REPORT", true);

            // A single option, copied like the other bool settings.
            PerfectMatchTaskSettings perfectMatchTaskSettings = settingsBundle.GetSettingsGroup<PerfectMatchTaskSettings>();
            map.SetIfNotNull<bool>(perfectMatchTaskSettings.MarkAsPerfectMatchAndLock, "PerfectMatchTaskSettings::MARK_AS_PERFECT_MATCH_AND_LOCK", true);

            // The word-count group is the last one changed before the bundle is committed.
            WordCountSettings wordCountSettings = settingsBundle.GetSettingsGroup<WordCountSettings>();
            map.SetIfNotNull<bool>(wordCountSettings.CreateReport, "WordCountSettings::CREATE_REPORT", true);

            // Nothing is applied to the project until this call, so an exception thrown earlier
            // leaves its settings unchanged.
            project.UpdateSettings(settingsBundle);
        }

        /// <summary>
        /// Always throws and never returns. Because its return type is void, callers still need a
        /// return or a later assignment for the compiler to accept their flow.
        /// </summary>
        private void ThrowWrongEnumValue(string optionName, string value)
        {
            // For example, the message reads "Value FOO is wrong for option
            // TranslateTaskSettings::TRANSLATION_OVERWRITE_MODE."
            throw new InvalidArgumentException(string.Format("Value {0} is wrong for option {1}.", value, optionName));
        }

        /// <summary>
        /// Converts an UPPER_SNAKE option value to the PascalCase enum member name, e.g.
        /// "KEEP_EXISTING" gives "KeepExisting". The leading "_" makes the first letter uppercase
        /// too.
        /// </summary>
        private static string TransformEnum(string name)
        {
            // Lower-cases the whole value and prefixes it with "_", so "TRADOS_2007" becomes the
            // characters of "_trados_2007".
            List<char> enumName = ("_" + name.ToLower()).ToList();
            // The list keeps its length throughout, because characters are replaced in place and
            // the underscores are removed only after the loop.
            for (int i = 0; i < enumName.Count; i++)
            {
                // The bound check stops the capitalising step from indexing past the end when the
                // name ends in "_".
                if (enumName.ElementAt(i).Equals('_') && i < enumName.Count - 1)
                {
                    // Upper-cases the character after each underscore. In "_trados_2007", index 0
                    // turns 't' into 'T', and index 7 leaves '2' unchanged. With doubled
                    // underscores, as in "A__B", the middle underscore is upper-cased to itself,
                    // and the next step still capitalises 'b'.
                    enumName[i + 1] = enumName.ElementAt(i + 1).ToString().ToUpper()[0];
                }
            }
            // Drops every underscore, so "_Trados_2007" becomes "Trados2007" and "_Keep_Existing"
            // becomes "KeepExisting".
            return string.Join("", enumName.ToArray()).Replace("_", "");
        }
    }
}
