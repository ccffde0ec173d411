// Stand-in for the translation tool's language type (Sdl.Core.Globalization). Not the real API.
using System.Globalization;

namespace Sdl.Core.Globalization
{
    /// <summary>A language of a project, known by its culture; its text is the culture's name.</summary>
    public class Language
    {
        public Language(CultureInfo culture)
        {
            CultureInfo = culture;
        }

        public CultureInfo CultureInfo { get; }

        public string IsoAbbreviation => CultureInfo.Name;

        public override string ToString() => CultureInfo.Name;

        public override bool Equals(object obj) => obj is Language other && other.IsoAbbreviation == IsoAbbreviation;

        public override int GetHashCode() => IsoAbbreviation.GetHashCode();
    }
}
