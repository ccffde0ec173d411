namespace Galvitec.TradosIntegration.Core {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.galvitec.eu/integration/trados/", ConfigurationName="Galvitec.TradosIntegration.Core.ITradosService")]
    public interface ITradosService {
        
        // CODEGEN: Generating message contract since the wrapper name (createTokenRequest) of message createToken does not match the default value (createToken)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/createToken", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/createTokenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/createTokenInternalFault", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.createTokenResponse createToken(Galvitec.TradosIntegration.Core.createTokenRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (removeTokenRequest) of message removeToken does not match the default value (removeToken)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/removeToken", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/removeTokenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/removeTokenInternalFault", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.removeTokenResponse removeToken(Galvitec.TradosIntegration.Core.removeTokenRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (removeProjectRequest) of message removeProject does not match the default value (removeProject)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/removeProject", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/removeProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/removeProjectAccessDeniedFault" +
            "", Name="AccessDeniedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InvalidArgumentFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/removeProjectInvalidArgumentFau" +
            "lt", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/removeProjectUnknownEntityFault" +
            "", Name="UnknownEntityFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/removeProjectInternalFault", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.removeProjectResponse removeProject(Galvitec.TradosIntegration.Core.removeProjectRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (createProjectRequest) of message createProject does not match the default value (createProject)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/createProject", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/createProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/createProjectInternalFault", Name="InternalFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/createProjectAccessDeniedFault", Name="AccessDeniedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InvalidArgumentFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/createProjectInvalidArgumentFault", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/createProjectUnknownEntityFault", Name="UnknownEntityFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.createProjectResponse createProject(Galvitec.TradosIntegration.Core.createProjectRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (createOrUpdateProjectEndRequest) of message createProjectEnd does not match the default value (createProjectEnd)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/createProjectEnd", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/createProjectEndResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/createProjectEndInternalFault", Name="InternalFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/createProjectEndAccessDeniedFault" +
            "", Name="AccessDeniedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InvalidArgumentFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/createProjectEndInvalidArgumentFau" +
            "lt", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/createProjectEndUnknownEntityFault" +
            "", Name="UnknownEntityFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.createProjectEndResponse createProjectEnd(Galvitec.TradosIntegration.Core.createOrUpdateProjectEndRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (executeAutomatedActionsRequest) of message executeAutomatedActions does not match the default value (executeAutomatedActions)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/executeAutomatedActions", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/executeAutomatedActionsRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="SPECIFIED_URL/TradosIntegration/executeAutomatedActions", Name="AccessDeniedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="SPECIFIED_URL/TradosIntegration/executeAutomatedActions", Name="UnknownEntityFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="SPECIFIED_URL/TradosIntegration/executeAutomatedActions", Name="InternalFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InvalidArgumentFault), Action="SPECIFIED_URL/TradosIntegration/executeAutomatedActions", Name="InvalidArgumentFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.executeAutomatedActionResponse executeAutomatedActions(Galvitec.TradosIntegration.Core.executeAutomatedActionsRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (getServerInfoRequest) of message getServerInfo does not match the default value (getServerInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/getServerInfo", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/getServerInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/getServerInfoAccessDeniedFaultFa" +
            "ult", Name="AccessDeniedFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.getServerInfoResponse getServerInfo(Galvitec.TradosIntegration.Core.getServerInfoRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (generateStatisticsRequest) of message generateStatistics does not match the default value (generateStatistics)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/generateStatistics", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/generateStatisticsRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generateStatisticsInternalFault" +
            "", Name="InternalFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InvalidArgumentFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generateStatisticsInvalidArgume" +
            "ntFault", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generateStatisticsUnknownEnti" +
            "tyFault", Name="UnknownEntityFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generateStatisticsAccessDeniedFa" +
            "ult", Name="AccessDeniedFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.generateStatisticsResponse generateStatistics(Galvitec.TradosIntegration.Core.generateStatisticsRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (getCatAnalysisRequest) of message getCatAnalysis does not match the default value (getCatAnalysis)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/getCatAnalysis", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/getCatAnalysisResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InvalidArgumentFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/getCatAnalysisInvalidArgumentF" +
            "ault", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/getCatAnalysisInternalFault", Name="InternalFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/getCatAnalysisUnknownEntityFault" +
            "", Name="UnknownEntityFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/getCatAnalysisAccessDeniedFault", Name="AccessDeniedFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.getCatAnalysisResponse getCatAnalysis(Galvitec.TradosIntegration.Core.getCatAnalysisRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (generatePackagesRequest) of message generatePackages does not match the default value (generatePackages)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/generatePackages", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/generatePackagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InvalidArgumentFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generatePackagesInvalidArgumen" +
            "tFault", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generatePackagesUnknownEntit" +
            "yFault", Name="UnknownEntityFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generatePackagesInternalFault" +
            "", Name="InternalFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generatePackagesAccessDeniedFaul" +
            "t", Name="AccessDeniedFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.generatePackagesResponse generatePackages(Galvitec.TradosIntegration.Core.generatePackagesRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (assignUserToPhaseRequest) of message assignUserToPhase does not match the default value (assignUserToPhase)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/assignUserToPhase", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/assignUserToPhaseRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/assignUserToPhaseInternalFault" +
            "", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Galvitec.TradosIntegration.Core.assignUserToPhaseResponse assignUserToPhase(Galvitec.TradosIntegration.Core.assignUserToPhaseRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (getProjectStatusRequest) of message getProjectStatus does not match the default value (getProjectStatus)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/getProjectStatus", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/getProjectStatusResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/getProjectStatusUnknownEntityFa" +
            "ult", Name="UnknownEntityFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/getProjectStatusAccessDeniedFault" +
            "", Name="AccessDeniedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/getProjectStatusInternalFault", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.getProjectStatusResponse getProjectStatus(Galvitec.TradosIntegration.Core.getProjectStatusRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (uploadPackagesRequest) of message uploadPackages does not match the default value (uploadPackages)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/uploadPackages", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/uploadPackagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/uploadPackagesUnknownEntityFau" +
            "lt", Name="UnknownEntityFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/uploadPackagesAccessDeniedFa" +
            "ult", Name="AccessDeniedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/uploadPackagesInternalFault" +
            "", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.uploadPackagesResponse uploadPackages(Galvitec.TradosIntegration.Core.uploadPackagesRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (generateTargetFilesRequest) of message generateTargetFiles does not match the default value (generateTargetFiles)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/generateTargetFiles", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/generateTargetFilesRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.UnknownEntityFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generateTargetFilesUnknownEnti" +
            "tyFault", Name="UnknownEntityFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generateTargetFilesInternalFault" +
            "", Name="InternalFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.AccessDeniedFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/generateTargetFilesAccessDeniedFa" +
            "ult", Name="AccessDeniedFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.generateTargetFilesResponse generateTargetFiles(Galvitec.TradosIntegration.Core.generateTargetFilesRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (listTemplatesRequest) of message listTemplates does not match the default value (listTemplates)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/listTemplates", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/listTemplatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/listTemplatesInternalFault", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.listTemplatesResponse listTemplates(Galvitec.TradosIntegration.Core.listTemplatesRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (publishProjectRequest) of message publishProject does not match the default value (publishProject)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/publishProject", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/publishProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/publishProjectInternalFault" +
            "", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.publishProjectResponse publishProject(Galvitec.TradosIntegration.Core.publishProjectRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (checkoutProjectRequest) of message checkoutProject does not match the default value (checkoutProject)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/checkoutProject", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/checkoutProjectResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/checkoutProjectInternalFault" +
            "", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.checkoutProjectResponse checkoutProject(Galvitec.TradosIntegration.Core.checkoutProjectRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (validateContainerRequest) of message validateContainer does not match the default value (validateContainer)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.galvitec.eu/integration/trados/ITradosService/validateContainer", ReplyAction="http://www.galvitec.eu/integration/trados/ITradosService/validateContainerRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Galvitec.TradosIntegration.Core.InternalFault), Action="http://www.galvitec.eu/integration/trados/ITradosService/validateContainerInternalFault" +
            "", Name="InternalFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [Galvitec.TradosIntegration.Core.Exposition.Proxy.RequestProxy()]
        Galvitec.TradosIntegration.Core.validateContainerResponse validateContainer(Galvitec.TradosIntegration.Core.validateContainerRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public enum ResourceType {
        
        Source,
        
        TM,
        
        Reference,
        
        Translated,
        
        Package,
        
        TermBase,
        
        MachineTranslation,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galvitec.eu/integration/trados/")]
    public enum projectStatusType {
        
        NotExisting,
        
        Existing,
        
        Ready,
        
        Failed,
        
        DuringAnalysis,
        
        Queued,
    }
}
