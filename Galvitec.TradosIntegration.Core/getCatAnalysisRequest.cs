namespace Galvitec.TradosIntegration.Core {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getCatAnalysis", WrapperNamespace = "http://www.galvitec.eu/integration/trados/", IsWrapped=true)]
    public class getCatAnalysisRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=0)]
        public Galvitec.TradosIntegration.Core.tradosObjectId projectId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("files", IsNullable=false)]
        public Galvitec.TradosIntegration.Core.tradosObjectId[] files;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=2)]
        public string targetLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galvitec.eu/integration/trados/", Order=3)]
        public string token;
        
        public getCatAnalysisRequest() {
        }
        
        public getCatAnalysisRequest(
                    Galvitec.TradosIntegration.Core.tradosObjectId projectId, 
                    Galvitec.TradosIntegration.Core.tradosObjectId[] files, 
                    string targetLanguage, 
                    string token) {
            this.projectId = projectId;
            this.files = files;
            this.targetLanguage = targetLanguage;
            this.token = token;
        }
    }
}
