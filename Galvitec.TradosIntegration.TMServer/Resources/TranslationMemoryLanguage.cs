/*
 * Translation memory language whose equality and hash come from StandardLanguageEqualityComparer,
 * so codes match in full, ignoring case, and a term base language with the same code never equals
 * it.
 */
namespace Galvitec.TradosIntegration.TMServer.Resources
{
    public class TranslationMemoryLanguage : ResourceLanguage
    {
        public static TranslationMemoryLanguage From(string language)
        {
            return new TranslationMemoryLanguage
            {
                Language = language
            };
        }

        private StandardLanguageEqualityComparer comparer = new StandardLanguageEqualityComparer();

        public override bool Equals(object obj)
        {
            return obj is ResourceLanguage && comparer.Equals(this, (ResourceLanguage)obj);
        }

        public override int GetHashCode()
        {
            return comparer.GetHashCode(this);
        }
    }
}
