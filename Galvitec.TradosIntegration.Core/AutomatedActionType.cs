namespace Galvitec.TradosIntegration.Core
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galvitec.eu/integration/trados/")]
    public enum AutomatedActionType
    {

        Scan,

        Conversion,

        Split,

        PerfectMatch,

        Analysis,

        Translate,

        GenerateTargetTranslation,

        ExportFiles,

        WordCount,

        TranslationCount,

        ProjectTm,

        UpdateProjectTm,

        UpdateMasterTm,

        Verification,

        PseudoTranslate,

        ExportToBilingualFile,

        UpdateFromBilingualFile,

        CreateRegulatorBundle,
    }
}
