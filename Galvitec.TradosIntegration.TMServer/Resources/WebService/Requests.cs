namespace Galvitec.TradosIntegration.TMServer.Resources.WebService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthorizedRequest", Namespace="http://www.galvitec.eu/integration/tradosTmServer/requests")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ListResourceRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ListExternalResourceRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RemoveResourceRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadResourceRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadExternalTMRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadExternalTBRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateResourceRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateExternalTMRequest))]
    public class AuthorizedRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string TokenField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Token
        {
            get
            {
                return this.TokenField;
            }
            set
            {
                this.TokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListResourceRequest", Namespace="http://www.galvitec.eu/integration/tradosTmServer/requests")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ListExternalResourceRequest))]
    public class ListResourceRequest : AuthorizedRequest {
        
        private string CustomerField;
        
        private string NameField;
        
        private ResourceType[] ResourceTypeField;
        
        private string SourceLangField;
        
        private string TargetLangField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Customer
        {
            get
            {
                return this.CustomerField;
            }
            set
            {
                this.CustomerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResourceType[] ResourceType
        {
            get
            {
                return this.ResourceTypeField;
            }
            set
            {
                this.ResourceTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SourceLang
        {
            get
            {
                return this.SourceLangField;
            }
            set
            {
                this.SourceLangField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TargetLang
        {
            get
            {
                return this.TargetLangField;
            }
            set
            {
                this.TargetLangField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListExternalResourceRequest", Namespace="http://www.galvitec.eu/integration/tradosTmServer/requests")]
    public class ListExternalResourceRequest : ListResourceRequest {
        
        private string serverUrlField;
        
        private string userNameField;
        
        private string passwordField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string serverUrl
        {
            get
            {
                return this.serverUrlField;
            }
            set
            {
                this.serverUrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string userName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=2)]
        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveResourceRequest", Namespace="http://www.galvitec.eu/integration/tradosTmServer/requests")]
    public class RemoveResourceRequest : AuthorizedRequest {
        
        private string GUIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string GUID
        {
            get
            {
                return this.GUIDField;
            }
            set
            {
                this.GUIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadResourceRequest", Namespace="http://www.galvitec.eu/integration/tradosTmServer/requests")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadExternalTMRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadExternalTBRequest))]
    public class DownloadResourceRequest : AuthorizedRequest {
        
        private string GUIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string GUID
        {
            get
            {
                return this.GUIDField;
            }
            set
            {
                this.GUIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadExternalTMRequest", Namespace="http://www.galvitec.eu/integration/tradosTmServer/requests")]
    public class DownloadExternalTMRequest : DownloadResourceRequest {
        
        private string SourceLangField;
        
        private string TargetLangField;
        
        private string serverUrlField;
        
        private string userNameField;
        
        private string passwordField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SourceLang
        {
            get
            {
                return this.SourceLangField;
            }
            set
            {
                this.SourceLangField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TargetLang
        {
            get
            {
                return this.TargetLangField;
            }
            set
            {
                this.TargetLangField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string serverUrl
        {
            get
            {
                return this.serverUrlField;
            }
            set
            {
                this.serverUrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string userName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=4)]
        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DownloadExternalTBRequest", Namespace="http://www.galvitec.eu/integration/tradosTmServer/requests")]
    public class DownloadExternalTBRequest : DownloadResourceRequest {
        
        private string serverUrlField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string nameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string serverUrl
        {
            get
            {
                return this.serverUrlField;
            }
            set
            {
                this.serverUrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string userName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=2)]
        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=3)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateResourceRequest", Namespace="http://www.galvitec.eu/integration/tradosTmServer/requests")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateExternalTMRequest))]
    public class CreateResourceRequest : AuthorizedRequest {
        
        private byte[] InitialContentField;
        
        private ResourceDescriptor ResourceField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] InitialContent
        {
            get
            {
                return this.InitialContentField;
            }
            set
            {
                this.InitialContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ResourceDescriptor Resource
        {
            get
            {
                return this.ResourceField;
            }
            set
            {
                this.ResourceField = value;
            }
        }
    }
}
