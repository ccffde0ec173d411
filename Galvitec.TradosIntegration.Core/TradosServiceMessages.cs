// Message, result and fault types of ITradosService, in the generated style of the request classes.
namespace Galvitec.TradosIntegration.Core {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class createProjectResultType : BaseResponse {
        public tradosObjectId externalProjectId;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class executeAutomatedActionResultType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class generateStatisticsResultType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class getProjectStatusResultType : BaseResponse {
        public projectStatus status;
        public ExceptionInformation exceptionInformation;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class getCatAnalysisResultType : BaseResponse {
        public CatAnalysis catAnalysis;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class removeProjectResultType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class getServerInfoResultType : BaseResponse {
        public serverStatusWrapper serverStatus;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class generatePackagesResultType : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] content;
        public string filename;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class uploadPackagesResultType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class generateTargetFilesResultType : BaseResponse {
        [System.Xml.Serialization.XmlArrayItemAttribute("files", IsNullable=false)]
        public FileContent[] targetFiles;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class publishProjectResultType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class checkoutProjectResultType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class assignUserToPhaseResultType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class downloadResourceResponseType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class removeResourceResponseType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class modifyResourceResponseType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class createResourceResponseType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class listResourcesResponseType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class uploadResourceResponseType : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class InternalFaultType : BaseResponse {
        public string message;
        public string exception;
        public string stackTrace;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class InvalidArgumentFaultType : BaseResponse {
        public string message;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class CatAnalysis {
        public string catLog;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class InvalidArgumentFault {
        public InvalidArgumentFaultType content;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class AccessDeniedFault {
        public string message;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public partial class UnknownEntityFault {
        public string message;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createToken", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class createTokenRequest {
        
        public createTokenRequest() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createTokenResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class createTokenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public string createTokenOutParam;
        
        public createTokenResponse() {
        }
        
        public createTokenResponse(string createTokenOutParam) {
            this.createTokenOutParam = createTokenOutParam;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeToken", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class removeTokenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public string tokenParam;
        
        public removeTokenRequest() {
        }
        
        public removeTokenRequest(string tokenParam) {
            this.tokenParam = tokenParam;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeTokenResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class removeTokenResponse {
        
        public removeTokenResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="listTemplates", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class listTemplatesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public string token;
        
        public listTemplatesRequest() {
        }
        
        public listTemplatesRequest(string token) {
            this.token = token;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="listTemplatesResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class listTemplatesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public string[] templates;
        
        public listTemplatesResponse() {
        }
        
        public listTemplatesResponse(string[] templates) {
            this.templates = templates;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getServerInfo", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class getServerInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public string password;
        
        public getServerInfoRequest() {
        }
        
        public getServerInfoRequest(string password) {
            this.password = password;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getServerInfoResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class getServerInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public getServerInfoResultType content;
        
        public getServerInfoResponse() {
        }
        
        public getServerInfoResponse(getServerInfoResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeProjectResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class removeProjectResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public removeProjectResultType content;
        
        public removeProjectResponse() {
        }
        
        public removeProjectResponse(removeProjectResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createProjectResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class createProjectResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public createProjectResultType content;
        
        public createProjectResponse() {
        }
        
        public createProjectResponse(createProjectResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createProjectEndResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class createProjectEndResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public createProjectEndResultType content;
        
        public createProjectEndResponse() {
        }
        
        public createProjectEndResponse(createProjectEndResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="executeAutomatedActionResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class executeAutomatedActionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public executeAutomatedActionResultType content;
        
        public executeAutomatedActionResponse() {
        }
        
        public executeAutomatedActionResponse(executeAutomatedActionResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateStatisticsResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class generateStatisticsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public generateStatisticsResultType content;
        
        public generateStatisticsResponse() {
        }
        
        public generateStatisticsResponse(generateStatisticsResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCatAnalysisResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class getCatAnalysisResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public getCatAnalysisResultType content;
        
        public getCatAnalysisResponse() {
        }
        
        public getCatAnalysisResponse(getCatAnalysisResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generatePackagesResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class generatePackagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public generatePackagesResultType content;
        
        public generatePackagesResponse() {
        }
        
        public generatePackagesResponse(generatePackagesResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="assignUserToPhaseResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class assignUserToPhaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public assignUserToPhaseResultType content;
        
        public assignUserToPhaseResponse() {
        }
        
        public assignUserToPhaseResponse(assignUserToPhaseResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getProjectStatusResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class getProjectStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public getProjectStatusResultType content;
        
        public getProjectStatusResponse() {
        }
        
        public getProjectStatusResponse(getProjectStatusResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadPackagesResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class uploadPackagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public uploadPackagesResultType content;
        
        public uploadPackagesResponse() {
        }
        
        public uploadPackagesResponse(uploadPackagesResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateTargetFilesResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class generateTargetFilesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public generateTargetFilesResultType content;
        
        public generateTargetFilesResponse() {
        }
        
        public generateTargetFilesResponse(generateTargetFilesResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="publishProjectResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class publishProjectResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public publishProjectResultType content;
        
        public publishProjectResponse() {
        }
        
        public publishProjectResponse(publishProjectResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkoutProjectResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class checkoutProjectResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public checkoutProjectResultType content;
        
        public checkoutProjectResponse() {
        }
        
        public checkoutProjectResponse(checkoutProjectResultType content) {
            this.content = content;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="validateContainerResponse", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public partial class validateContainerResponse {
        
        public validateContainerResponse() {
        }
    }

}