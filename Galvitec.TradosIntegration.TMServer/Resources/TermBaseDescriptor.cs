/*
 * Descriptor for a term base, which holds a list of languages instead of a source and target pair.
 * The single-language getters therefore throw, and the source and target checks both just test
 * membership in Languages.
 */
using System;
using System.Collections.Generic;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    public class TermBaseDescriptor : ResourceDescriptor
    {

        public List<TermBaseLanguage> Languages { get; set; }

        public override bool IsSourceLanguageEqualTo(string sourceLanguage)
        {
            // Contains uses TermBaseLanguage.Equals, which compares only the first two letters, so
            // "en-US" is found in a list holding "en-GB".
            return Languages.Contains(TermBaseLanguage.From(sourceLanguage));
        }

        public override bool IsTargetLanguageEqualTo(string targetLanguage)
        {
            return Languages.Contains(TermBaseLanguage.From(targetLanguage));
        }

        public override ResourceType GetResourceType()
        {
            return ResourceType.TermBase;
        }

        public override string GetSourceLanguage()
        {
            throw new NotImplementedException("GetSourceLanguage should not be used on TermBase");
        }

        public override string GetTargetLanguage()
        {
            throw new NotImplementedException("GetTargetLanguage should not be used on TermBase");
        }

        public override List<string> GetLanguages()
        {
            return this.Languages.ConvertAll(tbl => tbl.ToString());
        }

        public static TermBaseDescriptor Deserialize(string pathWithoutExtension)
        {
            return ResourceDescriptor.Deserialize<TermBaseDescriptor>(pathWithoutExtension);
        }
    }
}
