namespace Galvitec.TradosIntegration.Core {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class FileDTO {
        
        private byte[] contentField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceInfo))]
    public partial class BaseResourceInfo {
        
        public ResourceType resourceType;
        
        public string fileURL;
        
        public tradosObjectId tradosId;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class ResourceInfo : BaseResourceInfo {
        
        private MapItem[] optionsField;
        
        private string relativePathField;
        
        private string filenameField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("mapItem", IsNullable=false)]
        public MapItem[] options {
            get {
                return this.optionsField;
            }
            set {
                this.optionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string relativePath {
            get {
                return this.relativePathField;
            }
            set {
                this.relativePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string filename {
            get {
                return this.filenameField;
            }
            set {
                this.filenameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class ExceptionInformation {
        
        private string messageField;
        
        private string exceptionMessageField;
        
        private string stacktraceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string exceptionMessage {
            get {
                return this.exceptionMessageField;
            }
            set {
                this.exceptionMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string stacktrace {
            get {
                return this.stacktraceField;
            }
            set {
                this.stacktraceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class projectStatus {
        
        private projectStatusType statusField;
        
        private string additionalInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public projectStatusType status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string additionalInfo {
            get {
                return this.additionalInfoField;
            }
            set {
                this.additionalInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class serverStatusWrapper {
        
        private string projectFolderField;
        
        private string buildRevisionField;
        
        private System.DateTime buildDateField;
        
        private string sdlDisplayNameField;
        
        private string sdlDisplayVersionField;
        
        private string sdlInstallLocationField;
        
        private string sdlAssemblyVersionField;

        private string sdlVersionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string projectFolder {
            get {
                return this.projectFolderField;
            }
            set {
                this.projectFolderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string buildRevision {
            get {
                return this.buildRevisionField;
            }
            set {
                this.buildRevisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime buildDate {
            get {
                return this.buildDateField;
            }
            set {
                this.buildDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string sdlDisplayName {
            get {
                return this.sdlDisplayNameField;
            }
            set {
                this.sdlDisplayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string sdlDisplayVersion {
            get {
                return this.sdlDisplayVersionField;
            }
            set {
                this.sdlDisplayVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string sdlInstallLocation {
            get {
                return this.sdlInstallLocationField;
            }
            set {
                this.sdlInstallLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string sdlAssemblyVersion {
            get {
                return this.sdlAssemblyVersionField;
            }
            set {
                this.sdlAssemblyVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string sdlVersion {
            get {
                return this.sdlVersionField;
            }
            set {
                this.sdlVersionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(checkoutProjectResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(publishProjectResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(generateTargetFilesResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(createProjectEndResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(removeProjectResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(downloadResourceResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(removeResourceResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(modifyResourceResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(createResourceResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(listResourcesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(uploadPackagesResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getProjectStatusResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(assignUserToPhaseResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(generatePackagesResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getServerInfoResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getCatAnalysisResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(generateStatisticsResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(createProjectResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(uploadResourceResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(executeAutomatedActionResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidArgumentFaultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InternalFaultType))]
    public partial class BaseResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("logs")]
        public LogEvent[] logs;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class LogEvent {
        
        private string levelField;
        
        private string contentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class createProjectEndResultType : BaseResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("files", IsNullable=false)]
        public FileDataResponse[] uploadedFiles;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeProject", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class removeProjectRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public tradosObjectId projectId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        public string token;
        
        public removeProjectRequest() {
        }
        
        public removeProjectRequest(tradosObjectId projectId, string token) {
            this.projectId = projectId;
            this.token = token;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createProject", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class createProjectRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public FileData[] files;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        public ResourceMetadata[] resources;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=2)]
        public ResourceMetadata[] externalTMs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=3)]
        public ResourceMetadata[] externalTBs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=4)]
        public string projectName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=5)]
        public string templateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=6)]
        public tradosObjectId projectId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=7)]
        public string projectManagerName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=8)]
        public string sourceLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=9)]
        public string targetLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=10)]
        public System.DateTime deadline;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=11)]
        public string description;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=12)]
        [System.Xml.Serialization.XmlArrayItemAttribute("mapItem", IsNullable=false)]
        public MapItem[] options;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=13)]
        public string token;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=14)]
        public string apiUrl;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=15)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=16)]
        public string password;
        
        public createProjectRequest() {
        }
        
        public createProjectRequest(FileData[] files, ResourceMetadata[] resources, string projectName, string templateName, tradosObjectId projectId, string projectManagerName, string sourceLanguage, string targetLanguage, System.DateTime deadline, string description, MapItem[] options, string token) {
            this.files = files;
            this.resources = resources;
            this.projectName = projectName;
            this.templateName = templateName;
            this.projectId = projectId;
            this.projectManagerName = projectManagerName;
            this.sourceLanguage = sourceLanguage;
            this.targetLanguage = targetLanguage;
            this.deadline = deadline;
            this.description = description;
            this.options = options;
            this.token = token;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createOrUpdateProjectEndRequest", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class createOrUpdateProjectEndRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public tradosObjectId projectId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        public string token;
        
        public createOrUpdateProjectEndRequest() {
        }
        
        public createOrUpdateProjectEndRequest(tradosObjectId projectId, string token) {
            this.projectId = projectId;
            this.token = token;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="executeAutomatedActions", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class executeAutomatedActionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public tradosObjectId projectId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("files", IsNullable=false)]
        public tradosObjectId[] files;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("automatedAction")]
        public AutomatedActionType[] automatedAction;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=3)]
        public string token;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=4)]
        public string apiUrl;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=5)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=6)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=7)]
        public string googleApiKey;
        
        public executeAutomatedActionsRequest() {
        }
        
        public executeAutomatedActionsRequest(tradosObjectId projectId, tradosObjectId[] files, AutomatedActionType[] automatedAction, string token) {
            this.projectId = projectId;
            this.files = files;
            this.automatedAction = automatedAction;
            this.token = token;
        }
    }
}
