using System.ServiceModel;

namespace Galvitec.TradosIntegration.Core {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generatePackages", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public class generatePackagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public Galvitec.TradosIntegration.Core.tradosObjectId projectsId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("files", IsNullable=false)]
        public Galvitec.TradosIntegration.Core.tradosObjectId[] files;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=2)]
        public string provider;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=3)]
        public System.DateTime deadline;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=4)]
        public string additionalInfoForProvider;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=5)]
        public string targetLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string serverUrl;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=7)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=8)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute("mapItem", IsNullable=false)]
        public Galvitec.TradosIntegration.Core.MapItem[] options;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=10)]
        public string token;

        [MessageBodyMember(Namespace = "http://www.galvitec.eu/integration/trados/", Order = 11)]
        public string googleApiKey;

        public generatePackagesRequest() {
        }
        
        public generatePackagesRequest(
                    Galvitec.TradosIntegration.Core.tradosObjectId projectsId, 
                    Galvitec.TradosIntegration.Core.tradosObjectId[] files, 
                    string provider, 
                    System.DateTime deadline, 
                    string additionalInfoForProvider, 
                    string targetLanguage, 
                    string serverUrl, 
                    string userName, 
                    string password, 
                    Galvitec.TradosIntegration.Core.MapItem[] options, 
                    string token) {
            this.projectsId = projectsId;
            this.files = files;
            this.provider = provider;
            this.deadline = deadline;
            this.additionalInfoForProvider = additionalInfoForProvider;
            this.targetLanguage = targetLanguage;
            this.serverUrl = serverUrl;
            this.userName = userName;
            this.password = password;
            this.options = options;
            this.token = token;
        }
    }
}
