namespace Galvitec.TradosIntegration.TMServer.Resources.WebService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResourceDescriptor", Namespace="http://www.galvitec.eu/integration/tradosTmServer/response")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.ResourceDescriptorWithGuid))]
    public class ResourceDescriptor : object, System.Runtime.Serialization.IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string CustomerField;
        
        private string DescriptionField;
        
        private string[] LanguagesField;
        
        private string NameField;
        
        private Galvitec.TradosIntegration.TMServer.Resources.WebService.ResourceType ResourceTypeField;
        
        private string SourceLangField;
        
        private string TargetLangField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Customer {
            get {
                return this.CustomerField;
            }
            set {
                this.CustomerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string[] Languages {
            get {
                return this.LanguagesField;
            }
            set {
                this.LanguagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Galvitec.TradosIntegration.TMServer.Resources.WebService.ResourceType ResourceType {
            get {
                return this.ResourceTypeField;
            }
            set {
                this.ResourceTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SourceLang {
            get {
                return this.SourceLangField;
            }
            set {
                this.SourceLangField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TargetLang {
            get {
                return this.TargetLangField;
            }
            set {
                this.TargetLangField = value;
            }
        }
    }
}
