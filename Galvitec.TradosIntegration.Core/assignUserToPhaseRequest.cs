namespace Galvitec.TradosIntegration.Core {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="assignUserToPhase", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public class assignUserToPhaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public Galvitec.TradosIntegration.Core.tradosObjectId projectsId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        public string taskName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("files", IsNullable=false)]
        public Galvitec.TradosIntegration.Core.tradosObjectId[] files;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=3)]
        public string provider;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=4)]
        public System.DateTime deadline;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=5)]
        public string token;
        
        public assignUserToPhaseRequest() {
        }
        
        public assignUserToPhaseRequest(
                    Galvitec.TradosIntegration.Core.tradosObjectId projectsId, 
                    string taskName, 
                    Galvitec.TradosIntegration.Core.tradosObjectId[] files, 
                    string provider, 
                    System.DateTime deadline, 
                    string token) {
            this.projectsId = projectsId;
            this.taskName = taskName;
            this.files = files;
            this.provider = provider;
            this.deadline = deadline;
            this.token = token;
        }
    }
}
