namespace Galvitec.TradosIntegration.Core {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateTargetFiles", WrapperNamespace="http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public class generateTargetFilesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public Galvitec.TradosIntegration.Core.tradosObjectId projectsId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("mapItem", IsNullable=false)]
        public Galvitec.TradosIntegration.Core.MapItem[] options;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=2)]
        public string token;
        
        public generateTargetFilesRequest() {
        }
        
        public generateTargetFilesRequest(Galvitec.TradosIntegration.Core.tradosObjectId projectsId, Galvitec.TradosIntegration.Core.MapItem[] options, string token) {
            this.projectsId = projectsId;
            this.options = options;
            this.token = token;
        }
    }
}
