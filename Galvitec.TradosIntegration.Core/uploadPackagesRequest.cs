using System.ServiceModel;

namespace Galvitec.TradosIntegration.Core {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadPackages", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public class uploadPackagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public Galvitec.TradosIntegration.Core.tradosObjectId projectsId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        public Galvitec.TradosIntegration.Core.FileContent[] returnPackages;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string serverUrl;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=3)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=4)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("mapItem", IsNullable=false)]
        public Galvitec.TradosIntegration.Core.MapItem[] options;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=6)]
        public string token;

        [MessageBodyMember(Namespace = "http://www.galvitec.eu/integration/trados/", Order = 7)]
        public string googleApiKey;

        public uploadPackagesRequest() {
        }
        
        public uploadPackagesRequest(
                    Galvitec.TradosIntegration.Core.tradosObjectId projectsId, 
                    Galvitec.TradosIntegration.Core.FileContent[] returnPackages, 
                    string serverUrl, 
                    string userName, 
                    string password, 
                    Galvitec.TradosIntegration.Core.MapItem[] options, 
                    string token) {
            this.projectsId = projectsId;
            this.returnPackages = returnPackages;
            this.serverUrl = serverUrl;
            this.userName = userName;
            this.password = password;
            this.options = options;
            this.token = token;
        }
    }
}
