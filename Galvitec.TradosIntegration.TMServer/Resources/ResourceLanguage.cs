namespace Galvitec.TradosIntegration.TMServer.Resources
{
    /// <summary>
    /// A language of a resource, stored as its code; the kinds of language decide what is equal, and
    /// "==" follows their Equals.
    /// </summary>
    public abstract class ResourceLanguage
    {
        public string Language { get; set; }

        public override string ToString()
        {
            return Language;
        }

        public static bool operator ==(ResourceLanguage left, ResourceLanguage right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ResourceLanguage left, ResourceLanguage right)
        {
            return !Equals(left, right);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
