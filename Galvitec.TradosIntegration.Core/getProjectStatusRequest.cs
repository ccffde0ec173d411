namespace Galvitec.TradosIntegration.Core {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getProjectStatus", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public class getProjectStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public Galvitec.TradosIntegration.Core.tradosObjectId projectsId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        public string token;
        
        public getProjectStatusRequest() {
        }
        
        public getProjectStatusRequest(Galvitec.TradosIntegration.Core.tradosObjectId projectsId, string token) {
            this.projectsId = projectsId;
            this.token = token;
        }
    }
}
