/*
 * Descriptor for a translation memory with exactly one source and one target language. The checks
 * build a language from the argument and compare it with the stored one by full code. The string
 * getters return the stored languages, and GetLanguages throws, the opposite split from
 * TermBaseDescriptor.
 */
using System;
using System.Collections.Generic;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    public class TranslationMemoryDescriptor : ResourceDescriptor
    {
        public TranslationMemoryLanguage SourceLanguage { get; set; }

        public TranslationMemoryLanguage TargetLanguage { get; set; }

        public override bool IsSourceLanguageEqualTo(string sourceLanguage)
        {
            // ResourceLanguage overloads "==" with Equals, so this compares the codes, ignoring
            // case.
            return TranslationMemoryLanguage.From(sourceLanguage) == SourceLanguage;
        }

        public override bool IsTargetLanguageEqualTo(string targetLanguage)
        {
            // Here "en" does not equal a stored "en-US", since the whole code is compared.
            return TranslationMemoryLanguage.From(targetLanguage) == TargetLanguage;
        }

        public override ResourceType GetResourceType()
        {
            return ResourceType.TranslationMemory;
        }

        public override string GetSourceLanguage()
        {
            return SourceLanguage.ToString();
        }

        public override string GetTargetLanguage()
        {
            return TargetLanguage.ToString();
        }

        public override List<string> GetLanguages()
        {
            throw new NotImplementedException("GetLanguages should not be used on TranslationMemory");
        }

        public static TranslationMemoryDescriptor Deserialize(string pathWithoutExtension)
        {
            // Hides the generic base method with a typed one, so callers need not name the type
            // argument.
            return ResourceDescriptor.Deserialize<TranslationMemoryDescriptor>(pathWithoutExtension);
        }
    }
}
