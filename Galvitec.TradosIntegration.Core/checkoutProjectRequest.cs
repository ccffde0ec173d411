namespace Galvitec.TradosIntegration.Core {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkoutProject", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public class checkoutProjectRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public Galvitec.TradosIntegration.Core.tradosObjectId projectsId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("files", IsNullable=false)]
        public Galvitec.TradosIntegration.Core.tradosObjectId[] files;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=2)]
        public string apiUrl;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=3)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=4)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=5)]
        public string token;
        
        public checkoutProjectRequest() {
        }
        
        public checkoutProjectRequest(
                    Galvitec.TradosIntegration.Core.tradosObjectId projectsId, 
                    Galvitec.TradosIntegration.Core.tradosObjectId[] files, 
                    string token) {
            this.projectsId = projectsId;
            this.files = files;
            this.token = token;
        }
    }
}
