using System.Runtime.Serialization;

namespace Galvitec.TradosIntegration.Core.Configuration
{
    /// <summary>A folder of the calling system and the folder that the agent sees for it.</summary>
    [DataContract(Namespace = "http://www.galvitec.eu/integration/configuration/")]
    public class DriveMappingInfo
    {
        [DataMember]
        public string SourceLocation { get; set; }

        [DataMember]
        public string TargetLocation { get; set; }
    }

    /// <summary>A language code of the calling system and the one the agent uses for it.</summary>
    [DataContract(Namespace = "http://www.galvitec.eu/integration/configuration/")]
    public class LanguageMappingInfo
    {
        [DataMember]
        public string SourceLanguage { get; set; }

        [DataMember]
        public string TargetLanguage { get; set; }
    }

    /// <summary>A general setting, by name.</summary>
    [DataContract(Namespace = "http://www.galvitec.eu/integration/configuration/")]
    public class GeneralConfig
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
