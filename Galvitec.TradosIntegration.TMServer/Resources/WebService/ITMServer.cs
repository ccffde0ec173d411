#pragma warning disable 1591

namespace Galvitec.TradosIntegration.TMServer.Resources.WebService {
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.galvitec.eu/integration/tradosTmServer/", ConfigurationName="Galvitec.TradosIntegration.TMServer.Resources.WebService.ITMServer")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITMServer {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createResource", ReplyAction="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createResourceRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TermBaseAlreadyExistsFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createResourceTermBas" +
            "eAlreadyExistsFaultFault", Name="TermBaseAlreadyExistsFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerExpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createResourceTMServerE" +
            "xpectedFaultFault", Name="TMServerExpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerUnexpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createResourceTMServerU" +
            "nexpectedFaultFault", Name="TMServerUnexpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TranslationMemoryAlreadyExistsFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createResourceTransla" +
            "tionMemoryAlreadyExistsFaultFault", Name="TranslationMemoryAlreadyExistsFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy.TMServerRequestProxy()]
        Galvitec.TradosIntegration.TMServer.Resources.WebService.CreateResourceResponse createResource(Galvitec.TradosIntegration.TMServer.Resources.WebService.CreateResourceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createExternalTM", ReplyAction="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createExternalTMR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerExpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createExternalTMTMServ" +
            "erExpectedFaultFault", Name="TMServerExpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerUnexpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createExternalTMTMServ" +
            "erUnexpectedFaultFault", Name="TMServerUnexpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TranslationMemoryAlreadyExistsFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/createExternalTMTrans" +
            "lationMemoryAlreadyExistsFaultFault", Name="TranslationMemoryAlreadyExistsFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy.TMServerRequestProxy()]
        Galvitec.TradosIntegration.TMServer.Resources.WebService.CreateExternalTMResponse createExternalTM(Galvitec.TradosIntegration.TMServer.Resources.WebService.CreateExternalTMRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listResources", ReplyAction="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listResourcesResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerExpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listResourcesTMServerE" +
            "xpectedFaultFault", Name="TMServerExpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerUnexpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listResourcesTMServerU" +
            "nexpectedFaultFault", Name="TMServerUnexpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy.TMServerRequestProxy()]
        Galvitec.TradosIntegration.TMServer.Resources.WebService.ListResourceResponse listResources(Galvitec.TradosIntegration.TMServer.Resources.WebService.ListResourceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listMTEngines", ReplyAction="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listMTEnginesResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerExpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listMTEnginesTMServerE" +
            "xpectedFaultFault", Name="TMServerExpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerUnexpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listMTEnginesTMServerU" +
            "nexpectedFaultFault", Name="TMServerUnexpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        Galvitec.TradosIntegration.TMServer.Resources.WebService.ListMTEnginesResponse listMTEngines();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listExternalResources", ReplyAction="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listExternalR" +
            "esourcesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerExpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listExternalResourcesTM" +
            "ServerExpectedFaultFault", Name="TMServerExpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerUnexpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/listExternalResourcesTM" +
            "ServerUnexpectedFaultFault", Name="TMServerUnexpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy.TMServerRequestProxy()]
        Galvitec.TradosIntegration.TMServer.Resources.WebService.ListExternalResourceResponse listExternalResources(Galvitec.TradosIntegration.TMServer.Resources.WebService.ListExternalResourceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/removeResource", ReplyAction="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/removeResourceRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerUnexpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/removeResourceTMServerU" +
            "nexpectedFaultFault", Name="TMServerUnexpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerExpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/removeResourceTMServerE" +
            "xpectedFaultFault", Name="TMServerExpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        void removeResource(Galvitec.TradosIntegration.TMServer.Resources.WebService.RemoveResourceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadResource", ReplyAction="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadResourc" +
            "eResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerUnexpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadResourceTMSe" +
            "rverUnexpectedFaultFault", Name="TMServerUnexpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerExpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadResourceTMSe" +
            "rverExpectedFaultFault", Name="TMServerExpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy.TMServerRequestProxy()]
        Galvitec.TradosIntegration.TMServer.Resources.WebService.DownloadResourceResponse downloadResource(Galvitec.TradosIntegration.TMServer.Resources.WebService.DownloadResourceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadExternalTM", ReplyAction="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadExterna" +
            "lTMResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerUnexpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadExternalTMTMS" +
            "erverUnexpectedFaultFault", Name="TMServerUnexpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerExpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadExternalTMTMS" +
            "erverExpectedFaultFault", Name="TMServerExpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy.TMServerRequestProxy()]
        Galvitec.TradosIntegration.TMServer.Resources.WebService.DownloadExternalTMResponse downloadExternalTM(Galvitec.TradosIntegration.TMServer.Resources.WebService.DownloadExternalTMRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadExternalTB", ReplyAction="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadExterna" +
            "lTBResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerUnexpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadExternalTBTMServ" +
            "erUnexpectedFaultFault", Name="TMServerUnexpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.TMServer.Resources.WebService.TMServerExpectedFault), Action="http://www.galvitec.eu/integration/tradosTmServer/ITMServer/downloadExternalTBTMServ" +
            "erExpectedFaultFault", Name="TMServerExpectedFault", Namespace="http://www.galvitec.eu/integration/tradosTmServer/faults")]
        [Galvitec.TradosIntegration.TMServer.Resources.WebService.Proxy.TMServerRequestProxy()]
        Galvitec.TradosIntegration.TMServer.Resources.WebService.DownloadExternalTBResponse downloadExternalTB(Galvitec.TradosIntegration.TMServer.Resources.WebService.DownloadExternalTBRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResourceType", Namespace="http://www.galvitec.eu/integration/tradosTmServer/requests")]
    public enum ResourceType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TM,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TB,
    }
}
#pragma warning restore 1591
