// Stand-in for the translation tool's language platform (Sdl.LanguagePlatform.Core, .Tokenization,
// .TranslationMemory) and its file-based TM (Sdl.LanguagePlatform.TranslationMemoryApi): the option
// values the project passes, and a TM file written as XML. Not the real API.
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Sdl.LanguagePlatform.Core
{
    public class LanguagePair
    {
        public LanguagePair(string sourceCultureName, string targetCultureName)
        {
            SourceCultureName = sourceCultureName;
            TargetCultureName = targetCultureName;
        }

        public string SourceCultureName { get; }
        public string TargetCultureName { get; }
    }
}

namespace Sdl.LanguagePlatform.Core.Tokenization
{
    [Flags]
    public enum BuiltinRecognizers
    {
        RecognizeNone = 0, RecognizeDates = 1, RecognizeTimes = 2, RecognizeNumbers = 4, RecognizeAcronyms = 8,
        RecognizeVariables = 16, RecognizeMeasurements = 32, RecognizeAll = 63
    }

    [Flags]
    public enum TokenizerFlags { NoFlags = 0, BreakOnHyphen = 1, BreakOnDash = 2, BreakOnApostrophe = 4, DefaultFlags = 7 }
}

namespace Sdl.LanguagePlatform.TranslationMemory
{
    [Flags]
    public enum FuzzyIndexes { SourceWordBased = 1, SourceCharacterBased = 2, TargetCharacterBased = 4, TargetWordBased = 8 }

    [Flags]
    public enum WordCountFlags { NoFlags = 0, BreakOnHyphen = 1, BreakOnDash = 2, BreakOnApostrophe = 4, BreakOnTag = 8 }

    public class ImportSettings
    {
        public enum TUUpdateMode { AddNew, Overwrite, LeaveUnchanged, KeepMostRecent }

        public bool CheckMatchingSublanguages { get; set; }
        public TUUpdateMode ExistingTUsUpdateMode { get; set; }
    }
}

namespace Sdl.LanguagePlatform.TranslationMemoryApi
{
    /// <summary>A TM file: XML holding its languages, description and translation units.</summary>
    public class FileBasedTranslationMemory
    {
        private readonly string path;
        private readonly string description;
        private readonly CultureInfo source;
        private readonly CultureInfo target;

        /// <summary>
        /// The fuzzy indexes, recognizers, tokenizer flags and word-count flags are ignored in this
        /// stub, so Save writes none of them to the file, whereas the real file-based TM keeps them
        /// as its settings.
        /// </summary>
        public FileBasedTranslationMemory(string tmPath, string description, CultureInfo sourceLanguage, CultureInfo targetLanguage,
            Sdl.LanguagePlatform.TranslationMemory.FuzzyIndexes indexes, Sdl.LanguagePlatform.Core.Tokenization.BuiltinRecognizers recognizers,
            Sdl.LanguagePlatform.Core.Tokenization.TokenizerFlags tokenizerFlags, Sdl.LanguagePlatform.TranslationMemory.WordCountFlags wordCountFlags)
        {
            path = tmPath;
            this.description = description;
            source = sourceLanguage;
            target = targetLanguage;
        }

        public void Save()
        {
            new XElement("TranslationMemory", new XAttribute("SourceLanguage", source.Name), new XAttribute("TargetLanguage", target.Name),
                new XAttribute("Description", description ?? ""), new XElement("TranslationUnits")).Save(path);
        }
    }
}
