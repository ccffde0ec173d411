/*
 * Term base language whose equality and hash look only at the first two letters of the code,
 * ignoring case, while Matches compares the whole code.
 */
using System;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    public class TermBaseLanguage : ResourceLanguage
    {
        public static TermBaseLanguage From(string language)
        {
            return new TermBaseLanguage
            {
                Language = language
            };
        }

        private string CultureNeutralPart()
        {
            // Throws for codes shorter than two characters, so Equals and GetHashCode do too.
            return Language.Substring(0, 2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            
            var otherLanguage = (TermBaseLanguage)obj;

            return StringComparer.OrdinalIgnoreCase.Equals(CultureNeutralPart(), otherLanguage.CultureNeutralPart());
        }

        public bool Matches(TermBaseLanguage other)
        {
            if (other == null)
            {
                return false;
            }
            // Unlike Equals, "en-US" and "en-GB" do not match here, though "en-us" and "EN-US" do.
            return StringComparer.OrdinalIgnoreCase.Equals(Language, other.Language);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(CultureNeutralPart());
        }
    }
}
