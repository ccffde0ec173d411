// Stand-in for the translation tool's settings (Sdl.Core.Settings, Sdl.ProjectAutomation.Settings,
// Sdl.ProjectApi.Settings): a bundle of named groups of named values, kept as text by the project file.
// Only the groups and settings that the project reads and writes. Not the real API.
using System;
using System.Collections.Generic;
using System.Globalization;
using Sdl.Core.Settings;

namespace Sdl.Core.Settings
{
    public interface ISettingsBundle
    {
        T GetSettingsGroup<T>() where T : SettingsGroup, new();
    }

    /// <summary>A named value of a group; it reads and writes the group's store.</summary>
    public class Setting<T>
    {
        private readonly SettingsGroup group;
        private readonly string name;
        private readonly T defaultValue;

        internal Setting(SettingsGroup group, string name, T defaultValue)
        {
            this.group = group;
            this.name = name;
            this.defaultValue = defaultValue;
        }

        public T Value
        {
            get
            {
                string text;
                if (!group.Values.TryGetValue(name, out text) || text == null)
                {
                    return defaultValue;
                }
                if (typeof(T).IsEnum)
                {
                    return (T)Enum.Parse(typeof(T), text);
                }
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            set { group.Values[name] = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture); }
        }
    }

    public abstract class SettingsGroup
    {
        /// <summary>Setting name -> value as text: the store of the bundle that gave out this group.</summary>
        public Dictionary<string, string> Values { get; internal set; } = new Dictionary<string, string>();

        protected Setting<T> Get<T>(string name, T defaultValue = default(T))
        {
            return new Setting<T>(this, name, defaultValue);
        }
    }

    /// <summary>The groups of one bundle, by the group's type name.</summary>
    public class SettingsBundle : ISettingsBundle
    {
        public Dictionary<string, Dictionary<string, string>> Groups { get; } = new Dictionary<string, Dictionary<string, string>>();

        public T GetSettingsGroup<T>() where T : SettingsGroup, new()
        {
            var group = new T();
            Dictionary<string, string> values;
            if (!Groups.TryGetValue(typeof(T).FullName, out values))
            {
                values = new Dictionary<string, string>();
                Groups[typeof(T).FullName] = values;
            }
            group.Values = values;
            return group;
        }
    }
}

namespace Sdl.ProjectAutomation.Settings
{
    public enum NoTranslationMemoryMatchFoundAction { LeaveTargetEmpty, CopySourceToTarget, UseMachineTranslation }
    public enum TranslationUpdateMode { KeepExistingTranslations, OverwriteExistingTranslations, OverwriteDraftTranslations }
    public enum MeasurementsFormattingMode { AutoFromDocument, AutoFromMemory, DeleteWhitespace, InsertSpace, InsertNonBreakingSpace, InsertSpecifiedSeparator }
    public enum ExportFileVersion { Native, Trados2007, Bilingual }
    public enum AppendToUnitType { Nothing, Segment, Paragraph }

    public class TranslateTaskSettings : SettingsGroup
    {
        public Setting<NoTranslationMemoryMatchFoundAction> NoTranslationMemoryMatchFoundAction => Get<NoTranslationMemoryMatchFoundAction>("NoTranslationMemoryMatchFoundAction");
        public Setting<double> MinimumMatchScore => Get("MinimumMatchScore", 70.0);
        public Setting<TranslationUpdateMode> TranslationOverwriteMode => Get<TranslationUpdateMode>("TranslationOverwriteMode");
        public Setting<bool> ConfirmAfterApplyingExactMatch => Get<bool>("ConfirmAfterApplyingExactMatch");
        public Setting<bool> ConfirmAfterApplyingInContextExactMatch => Get<bool>("ConfirmAfterApplyingInContextExactMatch");
        public Setting<bool> LockContextMatchSegments => Get<bool>("LockContextMatchSegments");
        public Setting<bool> CreateReport => Get("CreateReport", true);
    }

    public class TranslationMemorySettings : SettingsGroup
    {
        public Setting<bool> VariablesAutoLocalizationEnabled => Get("VariablesAutoLocalizationEnabled", true);
        public Setting<int> MissingFormattingPenalty => Get("MissingFormattingPenalty", 1);
        public Setting<string> LongTimePattern => Get<string>("LongTimePattern");
        public Setting<string> ShortDatePattern => Get<string>("ShortDatePattern");
        public Setting<int> MultipleTranslationsPenalty => Get("MultipleTranslationsPenalty", 1);
        public Setting<MeasurementsFormattingMode> MeasurementsFormattingMode => Get<MeasurementsFormattingMode>("MeasurementsFormattingMode");
        public Setting<bool> MeasurementsAutoLocalizationEnabled => Get("MeasurementsAutoLocalizationEnabled", true);
        public Setting<int> ConcordanceMinimumMatchValue => Get("ConcordanceMinimumMatchValue", 70);
        public Setting<string> ShortTimePattern => Get<string>("ShortTimePattern");
        public Setting<bool> DatesAutoLocalizationEnabled => Get("DatesAutoLocalizationEnabled", true);
        public Setting<string> MeasurementsFormattingCustomSpace => Get<string>("MeasurementsFormattingCustomSpace");
        public Setting<bool> NumbersAutoLocalizationEnabled => Get("NumbersAutoLocalizationEnabled", true);
        public Setting<int> ConcordanceMaximumResults => Get("ConcordanceMaximumResults", 30);
        public Setting<string> LongDatePattern => Get<string>("LongDatePattern");
        public Setting<int> DifferentFormattingPenalty => Get("DifferentFormattingPenalty", 1);
        public Setting<int> TranslationMaximumResults => Get("TranslationMaximumResults", 5);
        public Setting<double> TranslationMinimumMatchValue => Get("TranslationMinimumMatchValue", 70.0);
        public Setting<bool> TimesAutoLocalizationEnabled => Get("TimesAutoLocalizationEnabled", true);
        public Setting<bool> TranslationFullSearch => Get("TranslationFullSearch", true);
        public Setting<int> AutoLocalizationPenalty => Get<int>("AutoLocalizationPenalty");
    }

    public class AnalysisTaskSettings : SettingsGroup
    {
        public Setting<bool> CreateReport => Get("CreateReport", true);
        public Setting<bool> ReportCrossFileRepetitions => Get<bool>("ReportCrossFileRepetitions");
        public Setting<int> FrequentSegmentsNoOfOccurrences => Get("FrequentSegmentsNoOfOccurrences", 5);
        public Setting<bool> ReportInternalFuzzyMatchLeverage => Get<bool>("ReportInternalFuzzyMatchLeverage");
        public Setting<bool> ExportUnknownSegments => Get<bool>("ExportUnknownSegments");
        public Setting<bool> ExportFrequentSegments => Get<bool>("ExportFrequentSegments");
        public Setting<int> UnknownSegmentsMaximumMatchValue => Get("UnknownSegmentsMaximumMatchValue", 74);
    }

    public class ExportFilesSettings : SettingsGroup
    {
        public Setting<ExportFileVersion> ExportFileVersion => Get<ExportFileVersion>("ExportFileVersion");
        public Setting<string> ExportLocation => Get<string>("ExportLocation");
    }

    public class PseudoTranslateSettings : SettingsGroup
    {
        public Setting<bool> DeterministicPseudoTranslation => Get<bool>("DeterministicPseudoTranslation");
        public Setting<AppendToUnitType> AppendToUnit => Get<AppendToUnitType>("AppendToUnit");
        public Setting<double> ExpansionLimit => Get<double>("ExpansionLimit");
        public Setting<string> AppendStart => Get<string>("AppendStart");
        public Setting<string> AppendEnd => Get<string>("AppendEnd");
        public Setting<bool> UseDictionary => Get<bool>("UseDictionary");
        public Setting<string> AppendEndString => Get<string>("AppendEndString");
        public Setting<string> AppendStartString => Get<string>("AppendStartString");
    }

    public class ProjectTranslationMemoryTaskSettings : SettingsGroup
    {
        public Setting<bool> CreateServerBasedProjectTranslationMemories => Get<bool>("CreateServerBasedProjectTranslationMemories");
        public Setting<string> ServerConnectionUri => Get<string>("ServerConnectionUri");
        public Setting<string> ParentResourceGroupPath => Get<string>("ParentResourceGroupPath");
        public Setting<string> TranslationMemoryContainerName => Get<string>("TranslationMemoryContainerName");
    }

    public class TranslationMemoryUpdateTaskSettings : SettingsGroup
    {
        public Setting<bool> UpdateWithDraftSegments => Get<bool>("UpdateWithDraftSegments");
        public Setting<bool> UpdateWithTranslatedSegments => Get("UpdateWithTranslatedSegments", true);
        public Setting<bool> UpdateWithApprovedTranslationSegments => Get("UpdateWithApprovedTranslationSegments", true);
        public Setting<bool> UpdateWithApprovedSignOffSegments => Get("UpdateWithApprovedSignOffSegments", true);
        public Setting<bool> UpdateWithUnspecifiedSegments => Get<bool>("UpdateWithUnspecifiedSegments");
        public Setting<bool> UpdateWithRejectedTranslationSegments => Get<bool>("UpdateWithRejectedTranslationSegments");
        public Setting<bool> UpdateWithRejectedSignOffSegments => Get<bool>("UpdateWithRejectedSignOffSegments");
        public Setting<bool> AlwaysAddNewTranslation => Get<bool>("AlwaysAddNewTranslation");
        public Setting<bool> CreateReport => Get("CreateReport", true);
    }

    public class PerfectMatchTaskSettings : SettingsGroup
    {
        public Setting<bool> MarkAsPerfectMatchAndLock => Get<bool>("MarkAsPerfectMatchAndLock");
    }

    public class WordCountSettings : SettingsGroup
    {
        public Setting<bool> CreateReport => Get("CreateReport", true);
    }
}

namespace Sdl.ProjectApi.Settings
{
    public class ProjectTranslationMemoryTaskSettings : SettingsGroup
    {
        public Setting<bool> CreateServerBasedProjectTranslationMemories => Get<bool>("CreateServerBasedProjectTranslationMemories");
        public Setting<string> ServerConnectionUri => Get<string>("ServerConnectionUri");
        public Setting<string> ParentResourceGroupPath => Get<string>("ParentResourceGroupPath");
        public Setting<string> TranslationMemoryContainerPath => Get<string>("TranslationMemoryContainerPath");
    }
}
