namespace SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.PELTALINWorkflow {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PELTALIN.Services.PELTALINWorkflow.IFFIWorkflowV1")]
    public interface IFFIWorkflowV1 {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IFFIWorkflowV1/ContinueWorkflowWithWarnings")]
        void ContinueWorkflowWithWarnings(int dataFileID, string emailAddress, bool IgnoreValidationWarnings, string dataFileCorrelationToken);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://tempuri.org/IFFIWorkflowV1/ContinueWorkflowWithWarnings")]
        System.IAsyncResult BeginContinueWorkflowWithWarnings(int dataFileID, string emailAddress, bool IgnoreValidationWarnings, string dataFileCorrelationToken, System.AsyncCallback callback, object asyncState);
        
        void EndContinueWorkflowWithWarnings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFFIWorkflowV1/StartFDCWorkflow", ReplyAction="http://tempuri.org/IFFIWorkflowV1/StartFDCWorkflowResponse")]
        SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.PELTALINWorkflow.StartFDCWorkflowResponse StartFDCWorkflow(SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.PELTALINWorkflow.StartFDCWorkflowRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IFFIWorkflowV1/StartFDCWorkflow", ReplyAction="http://tempuri.org/IFFIWorkflowV1/StartFDCWorkflowResponse")]
        System.IAsyncResult BeginStartFDCWorkflow(SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.PELTALINWorkflow.StartFDCWorkflowRequest request, System.AsyncCallback callback, object asyncState);
        
        SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.PELTALINWorkflow.StartFDCWorkflowResponse EndStartFDCWorkflow(System.IAsyncResult result);
    }
}
