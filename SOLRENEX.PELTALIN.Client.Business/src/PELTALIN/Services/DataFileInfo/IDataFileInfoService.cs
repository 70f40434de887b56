namespace SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PELTALIN.Services.DataFileInfo.IDataFileInfoService")]
    public interface IDataFileInfoService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetPlatformForUser", ReplyAction="http://tempuri.org/IDataFileInfoService/GetPlatformForUserResponse")]
        Platform GetPlatformForUser();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetPlatformForUser", ReplyAction="http://tempuri.org/IDataFileInfoService/GetPlatformForUserResponse")]
        System.Threading.Tasks.Task<Platform> GetPlatformForUserAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetDataFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetDataFileUploadUriResponse")]
        System.Uri GetDataFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, string qbXMLVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetDataFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetDataFileUploadUriResponse")]
        System.Threading.Tasks.Task<System.Uri> GetDataFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, string qbXMLVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetInventoryFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetInventoryFileUploadUriResponse")]
        System.Uri GetInventoryFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetInventoryFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetInventoryFileUploadUriResponse")]
        System.Threading.Tasks.Task<System.Uri> GetInventoryFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetCommitmentFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetCommitmentFileUploadUriResponse")]
        System.Uri GetCommitmentFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetCommitmentFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetCommitmentFileUploadUriResponse")]
        System.Threading.Tasks.Task<System.Uri> GetCommitmentFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetFileUploadUriResponse")]
        System.Uri GetFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetFileUploadUriResponse")]
        System.Threading.Tasks.Task<System.Uri> GetFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetMappedDataFileUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetMappedDataFileUriResponse")]
        System.Uri GetMappedDataFileUri(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetMappedDataFileUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetMappedDataFileUriResponse")]
        System.Threading.Tasks.Task<System.Uri> GetMappedDataFileUriAsync(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetValidationReportUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetValidationReportUriResponse")]
        System.Uri GetValidationReportUri(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetValidationReportUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetValidationReportUriResponse")]
        System.Threading.Tasks.Task<System.Uri> GetValidationReportUriAsync(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetDataFileInfo", ReplyAction="http://tempuri.org/IDataFileInfoService/GetDataFileInfoResponse")]
        DataFile[] GetDataFileInfo(int platformID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetDataFileInfo", ReplyAction="http://tempuri.org/IDataFileInfoService/GetDataFileInfoResponse")]
        System.Threading.Tasks.Task<DataFile[]> GetDataFileInfoAsync(int platformID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetDataFileInfoByDataFileID", ReplyAction="http://tempuri.org/IDataFileInfoService/GetDataFileInfoByDataFileIDResponse")]
        DataFile GetDataFileInfoByDataFileID(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetDataFileInfoByDataFileID", ReplyAction="http://tempuri.org/IDataFileInfoService/GetDataFileInfoByDataFileIDResponse")]
        System.Threading.Tasks.Task<DataFile> GetDataFileInfoByDataFileIDAsync(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/CreateDataFile", ReplyAction="http://tempuri.org/IDataFileInfoService/CreateDataFileResponse")]
        CreateDataFileResult CreateDataFile(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, System.Uri dataFileBlobLocation, string filePathOnClient, string userEmailAddress, string correlationToken, string workflowTypeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/CreateDataFile", ReplyAction="http://tempuri.org/IDataFileInfoService/CreateDataFileResponse")]
        System.Threading.Tasks.Task<CreateDataFileResult> CreateDataFileAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, System.Uri dataFileBlobLocation, string filePathOnClient, string userEmailAddress, string correlationToken, string workflowTypeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/SetWorkflowStatus", ReplyAction="http://tempuri.org/IDataFileInfoService/SetWorkflowStatusResponse")]
        void SetWorkflowStatus(int workflowID, WorkflowStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/SetWorkflowStatus", ReplyAction="http://tempuri.org/IDataFileInfoService/SetWorkflowStatusResponse")]
        System.Threading.Tasks.Task SetWorkflowStatusAsync(int workflowID, WorkflowStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/DownloadDataFileFromBlobStorage", ReplyAction="http://tempuri.org/IDataFileInfoService/DownloadDataFileFromBlobStorageResponse")]
        DownloadDataFileResult DownloadDataFileFromBlobStorage(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/DownloadDataFileFromBlobStorage", ReplyAction="http://tempuri.org/IDataFileInfoService/DownloadDataFileFromBlobStorageResponse")]
        System.Threading.Tasks.Task<DownloadDataFileResult> DownloadDataFileFromBlobStorageAsync(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/MapDownloadedDataFile", ReplyAction="http://tempuri.org/IDataFileInfoService/MapDownloadedDataFileResponse")]
        MapDataFileResult MapDownloadedDataFile(int dataFileID, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/MapDownloadedDataFile", ReplyAction="http://tempuri.org/IDataFileInfoService/MapDownloadedDataFileResponse")]
        System.Threading.Tasks.Task<MapDataFileResult> MapDownloadedDataFileAsync(int dataFileID, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/ValidateMappedDataFile", ReplyAction="http://tempuri.org/IDataFileInfoService/ValidateMappedDataFileResponse")]
        ValidateDataFileResult ValidateMappedDataFile(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/ValidateMappedDataFile", ReplyAction="http://tempuri.org/IDataFileInfoService/ValidateMappedDataFileResponse")]
        System.Threading.Tasks.Task<ValidateDataFileResult> ValidateMappedDataFileAsync(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/CommitValidatedDataToLawson", ReplyAction="http://tempuri.org/IDataFileInfoService/CommitValidatedDataToLawsonResponse")]
        CommitDataFileResult CommitValidatedDataToLawson(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/CommitValidatedDataToLawson", ReplyAction="http://tempuri.org/IDataFileInfoService/CommitValidatedDataToLawsonResponse")]
        System.Threading.Tasks.Task<CommitDataFileResult> CommitValidatedDataToLawsonAsync(int dataFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/CompleteWorkflow", ReplyAction="http://tempuri.org/IDataFileInfoService/CompleteWorkflowResponse")]
        void CompleteWorkflow(int dataFileID, bool wasCommitted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/CompleteWorkflow", ReplyAction="http://tempuri.org/IDataFileInfoService/CompleteWorkflowResponse")]
        System.Threading.Tasks.Task CompleteWorkflowAsync(int dataFileID, bool wasCommitted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetAvailableReportingPeriods", ReplyAction="http://tempuri.org/IDataFileInfoService/GetAvailableReportingPeriodsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PeltalinFaultDetail), Action="http://tempuri.org/IDataFileInfoService/GetAvailableReportingPeriodsPeltalinFaultDetailFaul" +
            "t", Name="PeltalinFaultDetail", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Fau" +
            "ltContracts")]
        ReportingPeriod[] GetAvailableReportingPeriods(int platformID, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetAvailableReportingPeriods", ReplyAction="http://tempuri.org/IDataFileInfoService/GetAvailableReportingPeriodsResponse")]
        System.Threading.Tasks.Task<ReportingPeriod[]> GetAvailableReportingPeriodsAsync(int platformID, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/RecordPELTALINClientVersion", ReplyAction="http://tempuri.org/IDataFileInfoService/RecordPELTALINClientVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PeltalinFaultDetail), Action="http://tempuri.org/IDataFileInfoService/RecordPELTALINClientVersionPeltalinFaultDetailFault" +
            "", Name="PeltalinFaultDetail", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Fau" +
            "ltContracts")]
        void RecordPELTALINClientVersion(int platformID, string peltalinClientVersionNumber, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/RecordPELTALINClientVersion", ReplyAction="http://tempuri.org/IDataFileInfoService/RecordPELTALINClientVersionResponse")]
        System.Threading.Tasks.Task RecordPELTALINClientVersionAsync(int platformID, string peltalinClientVersionNumber, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/RecordCurrencyValues", ReplyAction="http://tempuri.org/IDataFileInfoService/RecordCurrencyValuesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PeltalinFaultDetail), Action="http://tempuri.org/IDataFileInfoService/RecordCurrencyValuesPeltalinFaultDetailFault", Name="PeltalinFaultDetail", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Fau" +
            "ltContracts")]
        void RecordCurrencyValues(int platformID, string companyName, string[] fromCodes, decimal[] sellRates, int asOfDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/RecordCurrencyValues", ReplyAction="http://tempuri.org/IDataFileInfoService/RecordCurrencyValuesResponse")]
        System.Threading.Tasks.Task RecordCurrencyValuesAsync(int platformID, string companyName, string[] fromCodes, decimal[] sellRates, int asOfDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/RecordBillTypeEntries", ReplyAction="http://tempuri.org/IDataFileInfoService/RecordBillTypeEntriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(PeltalinFaultDetail), Action="http://tempuri.org/IDataFileInfoService/RecordBillTypeEntriesPeltalinFaultDetailFault" +
            "", Name="PeltalinFaultDetail", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Fau" +
            "ltContracts")]
        void RecordBillTypeEntries(int platformID, string companyName, string[] transactionNumbers, string[] transactionIDs, string[] accountNumber, string[] items, string[] classes, string[] amounts, string periodStartDateTime, string periodEndDateTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/RecordBillTypeEntries", ReplyAction="http://tempuri.org/IDataFileInfoService/RecordBillTypeEntriesResponse")]
        System.Threading.Tasks.Task RecordBillTypeEntriesAsync(int platformID, string companyName, string[] transactionNumbers, string[] transactionIDs, string[] accountNumber, string[] items, string[] classes, string[] amounts, string periodStartDateTime, string periodEndDateTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetDataFileByCompanyInfo", ReplyAction="http://tempuri.org/IDataFileInfoService/GetDataFileByCompanyInfoResponse")]
        DataFile GetDataFileByCompanyInfo(int platformId, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetDataFileByCompanyInfo", ReplyAction="http://tempuri.org/IDataFileInfoService/GetDataFileByCompanyInfoResponse")]
        System.Threading.Tasks.Task<DataFile> GetDataFileByCompanyInfoAsync(int platformId, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetQuickbookFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetQuickbookFileUploadUriResponse")]
        System.Uri GetQuickbookFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, bool fileIsCompressed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetQuickbookFileUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetQuickbookFileUploadUriResponse")]
        System.Threading.Tasks.Task<System.Uri> GetQuickbookFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, bool fileIsCompressed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/PutBlobBlock", ReplyAction="http://tempuri.org/IDataFileInfoService/PutBlobBlockResponse")]
        void PutBlobBlock(int platformId, string blobUri, string blockId, byte[] bytes, string contentMD5Hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/PutBlobBlock", ReplyAction="http://tempuri.org/IDataFileInfoService/PutBlobBlockResponse")]
        System.Threading.Tasks.Task PutBlobBlockAsync(int platformId, string blobUri, string blockId, byte[] bytes, string contentMD5Hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/PutBlockList", ReplyAction="http://tempuri.org/IDataFileInfoService/PutBlockListResponse")]
        void PutBlockList(int platformId, string blobUri, string[] blockIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/PutBlockList", ReplyAction="http://tempuri.org/IDataFileInfoService/PutBlockListResponse")]
        System.Threading.Tasks.Task PutBlockListAsync(int platformId, string blobUri, string[] blockIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataFileInfoService/GetCompanyDocumentUploadUri", ReplyAction="http://tempuri.org/IDataFileInfoService/GetCompanyDocumentUploadUriResponse")]
        System.Uri GetCompanyDocumentUploadUri(int platformID, string fileName);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataFileInfoService/GetCompanyDocumentUploadUri", ReplyAction = "http://tempuri.org/IDataFileInfoService/GetCompanyDocumentUploadUriResponse")]
        System.Threading.Tasks.Task<System.Uri> GetCompanyDocumentUploadUriAsync(int platformID, string fileName);
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidateDataFileResult", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Da" +
        "taContracts")]
    public enum ValidateDataFileResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedWithWarnings = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedWithErrors = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Faulted = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowStatus", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Da" +
        "taContracts")]
    public enum WorkflowStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Initializing = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Initialized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadingDataFile = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TerminatedFromDownloadFault = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MappingDataFile = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TerminatedFromMappingFault = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Validating = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TerminatedFromValidationFault = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PendingUserApprovalForValidationWarnings = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommittingDataFile = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TerminatedFromCommitFault = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompletedSuccessWithCommit = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompletedNoCommit = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompletedFailureValidationErrors = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompletedFailureUserRejectedValidationWarnings = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TerminatedFromUnhandledFault = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TerminatedFromUnhandledFaultGlobal = 16,
    }
}
