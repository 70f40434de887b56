namespace SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportingPeriod", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Dat" +
        "aContracts")]
    [System.SerializableAttribute()]
    public class ReportingPeriod : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EndDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FirstUploadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SelfAdministeredUploadScheduleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartDateTimeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndDateTime {
            get {
                return this.EndDateTimeField;
            }
            set {
                if ((this.EndDateTimeField.Equals(value) != true)) {
                    this.EndDateTimeField = value;
                    this.RaisePropertyChanged("EndDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FirstUpload {
            get {
                return this.FirstUploadField;
            }
            set {
                if ((this.FirstUploadField.Equals(value) != true)) {
                    this.FirstUploadField = value;
                    this.RaisePropertyChanged("FirstUpload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SelfAdministeredUploadSchedule {
            get {
                return this.SelfAdministeredUploadScheduleField;
            }
            set {
                if ((this.SelfAdministeredUploadScheduleField.Equals(value) != true)) {
                    this.SelfAdministeredUploadScheduleField = value;
                    this.RaisePropertyChanged("SelfAdministeredUploadSchedule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartDateTime {
            get {
                return this.StartDateTimeField;
            }
            set {
                if ((this.StartDateTimeField.Equals(value) != true)) {
                    this.StartDateTimeField = value;
                    this.RaisePropertyChanged("StartDateTime");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowInfo", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Dat" +
        "aContracts")]
    [System.SerializableAttribute()]
    public class WorkflowInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorrelationTokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreatedDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastModifiedDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.DataFile ParentDataFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.WorkflowStatus StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WorkflowIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CorrelationToken {
            get {
                return this.CorrelationTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.CorrelationTokenField, value) != true)) {
                    this.CorrelationTokenField = value;
                    this.RaisePropertyChanged("CorrelationToken");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDateTime {
            get {
                return this.CreatedDateTimeField;
            }
            set {
                if ((this.CreatedDateTimeField.Equals(value) != true)) {
                    this.CreatedDateTimeField = value;
                    this.RaisePropertyChanged("CreatedDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastModifiedDateTime {
            get {
                return this.LastModifiedDateTimeField;
            }
            set {
                if ((this.LastModifiedDateTimeField.Equals(value) != true)) {
                    this.LastModifiedDateTimeField = value;
                    this.RaisePropertyChanged("LastModifiedDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.DataFile ParentDataFile {
            get {
                return this.ParentDataFileField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentDataFileField, value) != true)) {
                    this.ParentDataFileField = value;
                    this.RaisePropertyChanged("ParentDataFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.WorkflowStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WorkflowId {
            get {
                return this.WorkflowIdField;
            }
            set {
                if ((this.WorkflowIdField.Equals(value) != true)) {
                    this.WorkflowIdField = value;
                    this.RaisePropertyChanged("WorkflowId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateDataFileResult", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Dat" +
        "aContracts")]
    [System.SerializableAttribute()]
    public class CreateDataFileResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DataFileIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessfulField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WorkflowIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DataFileId {
            get {
                return this.DataFileIdField;
            }
            set {
                if ((this.DataFileIdField.Equals(value) != true)) {
                    this.DataFileIdField = value;
                    this.RaisePropertyChanged("DataFileId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Successful {
            get {
                return this.SuccessfulField;
            }
            set {
                if ((this.SuccessfulField.Equals(value) != true)) {
                    this.SuccessfulField = value;
                    this.RaisePropertyChanged("Successful");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WorkflowId {
            get {
                return this.WorkflowIdField;
            }
            set {
                if ((this.WorkflowIdField.Equals(value) != true)) {
                    this.WorkflowIdField = value;
                    this.RaisePropertyChanged("WorkflowId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CommitDataFileResult", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Dat" +
        "aContracts")]
    [System.SerializableAttribute()]
    public class CommitDataFileResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommitFileLocationField;

		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private bool SuccessfulField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommitFileLocation {
            get {
                return this.CommitFileLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.CommitFileLocationField, value) != true)) {
                    this.CommitFileLocationField = value;
                    this.RaisePropertyChanged("CommitFileLocation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Successful {
            get {
                return this.SuccessfulField;
            }
            set {
                if ((this.SuccessfulField.Equals(value) != true)) {
                    this.SuccessfulField = value;
                    this.RaisePropertyChanged("Successful");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DataFileInfoServiceClient : global::System.ServiceModel.ClientBase<SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.IDataFileInfoService>, SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.IDataFileInfoService {
        
        public DataFileInfoServiceClient() {
        }
        
        public DataFileInfoServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DataFileInfoServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataFileInfoServiceClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataFileInfoServiceClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Platform GetPlatformForUser() {
            return base.Channel.GetPlatformForUser();
        }
        
        public System.Threading.Tasks.Task<Platform> GetPlatformForUserAsync() {
            return base.Channel.GetPlatformForUserAsync();
        }
        
        public System.Uri GetDataFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, string qbXMLVersion) {
            return base.Channel.GetDataFileUploadUri(platformID, periodStartDateTime, periodEndDateTime, companyName, qbXMLVersion);
        }
        
        public System.Threading.Tasks.Task<System.Uri> GetDataFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, string qbXMLVersion) {
            return base.Channel.GetDataFileUploadUriAsync(platformID, periodStartDateTime, periodEndDateTime, companyName, qbXMLVersion);
        }
        
        public System.Uri GetInventoryFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName) {
            return base.Channel.GetInventoryFileUploadUri(platformID, periodStartDateTime, periodEndDateTime, companyName);
        }
        
        public System.Threading.Tasks.Task<System.Uri> GetInventoryFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName) {
            return base.Channel.GetInventoryFileUploadUriAsync(platformID, periodStartDateTime, periodEndDateTime, companyName);
        }
        
        public System.Uri GetCommitmentFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName) {
            return base.Channel.GetCommitmentFileUploadUri(platformID, periodStartDateTime, periodEndDateTime, companyName);
        }
        
        public System.Threading.Tasks.Task<System.Uri> GetCommitmentFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName) {
            return base.Channel.GetCommitmentFileUploadUriAsync(platformID, periodStartDateTime, periodEndDateTime, companyName);
        }
        
        public System.Uri GetFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string fileName) {
            return base.Channel.GetFileUploadUri(platformID, periodStartDateTime, periodEndDateTime, fileName);
        }
        
        public System.Threading.Tasks.Task<System.Uri> GetFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string fileName) {
            return base.Channel.GetFileUploadUriAsync(platformID, periodStartDateTime, periodEndDateTime, fileName);
        }
        
        public System.Uri GetMappedDataFileUri(int dataFileID) {
            return base.Channel.GetMappedDataFileUri(dataFileID);
        }
        
        public System.Threading.Tasks.Task<System.Uri> GetMappedDataFileUriAsync(int dataFileID) {
            return base.Channel.GetMappedDataFileUriAsync(dataFileID);
        }
        
        public System.Uri GetValidationReportUri(int dataFileID) {
            return base.Channel.GetValidationReportUri(dataFileID);
        }
        
        public System.Threading.Tasks.Task<System.Uri> GetValidationReportUriAsync(int dataFileID) {
            return base.Channel.GetValidationReportUriAsync(dataFileID);
        }
        
        public DataFile[] GetDataFileInfo(int platformID) {
            return base.Channel.GetDataFileInfo(platformID);
        }
        
        public System.Threading.Tasks.Task<DataFile[]> GetDataFileInfoAsync(int platformID) {
            return base.Channel.GetDataFileInfoAsync(platformID);
        }
        
        public DataFile GetDataFileInfoByDataFileID(int dataFileID) {
            return base.Channel.GetDataFileInfoByDataFileID(dataFileID);
        }
        
        public System.Threading.Tasks.Task<DataFile> GetDataFileInfoByDataFileIDAsync(int dataFileID) {
            return base.Channel.GetDataFileInfoByDataFileIDAsync(dataFileID);
        }
        
        public CreateDataFileResult CreateDataFile(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, System.Uri dataFileBlobLocation, string filePathOnClient, string userEmailAddress, string correlationToken, string workflowTypeName) {
            return base.Channel.CreateDataFile(platformID, periodStartDateTime, periodEndDateTime, companyName, dataFileBlobLocation, filePathOnClient, userEmailAddress, correlationToken, workflowTypeName);
        }
        
        public System.Threading.Tasks.Task<CreateDataFileResult> CreateDataFileAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, System.Uri dataFileBlobLocation, string filePathOnClient, string userEmailAddress, string correlationToken, string workflowTypeName) {
            return base.Channel.CreateDataFileAsync(platformID, periodStartDateTime, periodEndDateTime, companyName, dataFileBlobLocation, filePathOnClient, userEmailAddress, correlationToken, workflowTypeName);
        }
        
        public void SetWorkflowStatus(int workflowID, WorkflowStatus status) {
            base.Channel.SetWorkflowStatus(workflowID, status);
        }
        
        public System.Threading.Tasks.Task SetWorkflowStatusAsync(int workflowID, WorkflowStatus status) {
            return base.Channel.SetWorkflowStatusAsync(workflowID, status);
        }
        
        public DownloadDataFileResult DownloadDataFileFromBlobStorage(int dataFileID) {
            return base.Channel.DownloadDataFileFromBlobStorage(dataFileID);
        }
        
        public System.Threading.Tasks.Task<DownloadDataFileResult> DownloadDataFileFromBlobStorageAsync(int dataFileID) {
            return base.Channel.DownloadDataFileFromBlobStorageAsync(dataFileID);
        }
        
        public MapDataFileResult MapDownloadedDataFile(int dataFileID, string companyName) {
            return base.Channel.MapDownloadedDataFile(dataFileID, companyName);
        }
        
        public System.Threading.Tasks.Task<MapDataFileResult> MapDownloadedDataFileAsync(int dataFileID, string companyName) {
            return base.Channel.MapDownloadedDataFileAsync(dataFileID, companyName);
        }
        
        public ValidateDataFileResult ValidateMappedDataFile(int dataFileID) {
            return base.Channel.ValidateMappedDataFile(dataFileID);
        }
        
        public System.Threading.Tasks.Task<ValidateDataFileResult> ValidateMappedDataFileAsync(int dataFileID) {
            return base.Channel.ValidateMappedDataFileAsync(dataFileID);
        }
        
        public CommitDataFileResult CommitValidatedDataToLawson(int dataFileID) {
            return base.Channel.CommitValidatedDataToLawson(dataFileID);
        }
        
        public System.Threading.Tasks.Task<CommitDataFileResult> CommitValidatedDataToLawsonAsync(int dataFileID) {
            return base.Channel.CommitValidatedDataToLawsonAsync(dataFileID);
        }
        
        public void CompleteWorkflow(int dataFileID, bool wasCommitted) {
            base.Channel.CompleteWorkflow(dataFileID, wasCommitted);
        }
        
        public System.Threading.Tasks.Task CompleteWorkflowAsync(int dataFileID, bool wasCommitted) {
            return base.Channel.CompleteWorkflowAsync(dataFileID, wasCommitted);
        }
        
        public ReportingPeriod[] GetAvailableReportingPeriods(int platformID, string companyName) {
            return base.Channel.GetAvailableReportingPeriods(platformID, companyName);
        }
        
        public System.Threading.Tasks.Task<ReportingPeriod[]> GetAvailableReportingPeriodsAsync(int platformID, string companyName) {
            return base.Channel.GetAvailableReportingPeriodsAsync(platformID, companyName);
        }
        
        public void RecordPELTALINClientVersion(int platformID, string peltalinClientVersionNumber, string companyName) {
            base.Channel.RecordPELTALINClientVersion(platformID, peltalinClientVersionNumber, companyName);
        }
        
        public System.Threading.Tasks.Task RecordPELTALINClientVersionAsync(int platformID, string peltalinClientVersionNumber, string companyName) {
            return base.Channel.RecordPELTALINClientVersionAsync(platformID, peltalinClientVersionNumber, companyName);
        }
        
        public void RecordCurrencyValues(int platformID, string companyName, string[] fromCodes, decimal[] sellRates, int asOfDate) {
            base.Channel.RecordCurrencyValues(platformID, companyName, fromCodes, sellRates, asOfDate);
        }
        
        public System.Threading.Tasks.Task RecordCurrencyValuesAsync(int platformID, string companyName, string[] fromCodes, decimal[] sellRates, int asOfDate) {
            return base.Channel.RecordCurrencyValuesAsync(platformID, companyName, fromCodes, sellRates, asOfDate);
        }
        
        public void RecordBillTypeEntries(int platformID, string companyName, string[] transactionNumbers, string[] transactionIDs, string[] accountNumber, string[] items, string[] classes, string[] amounts, string periodStartDateTime, string periodEndDateTime) {
            base.Channel.RecordBillTypeEntries(platformID, companyName, transactionNumbers, transactionIDs, accountNumber, items, classes, amounts, periodStartDateTime, periodEndDateTime);
        }
        
        public System.Threading.Tasks.Task RecordBillTypeEntriesAsync(int platformID, string companyName, string[] transactionNumbers, string[] transactionIDs, string[] accountNumber, string[] items, string[] classes, string[] amounts, string periodStartDateTime, string periodEndDateTime) {
            return base.Channel.RecordBillTypeEntriesAsync(platformID, companyName, transactionNumbers, transactionIDs, accountNumber, items, classes, amounts, periodStartDateTime, periodEndDateTime);
        }
        
        public DataFile GetDataFileByCompanyInfo(int platformId, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName) {
            return base.Channel.GetDataFileByCompanyInfo(platformId, periodStartDateTime, periodEndDateTime, companyName);
        }
        
        public System.Threading.Tasks.Task<DataFile> GetDataFileByCompanyInfoAsync(int platformId, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName) {
            return base.Channel.GetDataFileByCompanyInfoAsync(platformId, periodStartDateTime, periodEndDateTime, companyName);
        }
        
        public System.Uri GetQuickbookFileUploadUri(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, bool fileIsCompressed) {
            return base.Channel.GetQuickbookFileUploadUri(platformID, periodStartDateTime, periodEndDateTime, companyName, fileIsCompressed);
        }
        
        public System.Threading.Tasks.Task<System.Uri> GetQuickbookFileUploadUriAsync(int platformID, System.DateTime periodStartDateTime, System.DateTime periodEndDateTime, string companyName, bool fileIsCompressed) {
            return base.Channel.GetQuickbookFileUploadUriAsync(platformID, periodStartDateTime, periodEndDateTime, companyName, fileIsCompressed);
        }
        
        public void PutBlobBlock(int platformId, string blobUri, string blockId, byte[] bytes, string contentMD5Hash) {
            base.Channel.PutBlobBlock(platformId, blobUri, blockId, bytes, contentMD5Hash);
        }
        
        public System.Threading.Tasks.Task PutBlobBlockAsync(int platformId, string blobUri, string blockId, byte[] bytes, string contentMD5Hash) {
            return base.Channel.PutBlobBlockAsync(platformId, blobUri, blockId, bytes, contentMD5Hash);
        }
        
        public void PutBlockList(int platformId, string blobUri, string[] blockIds) {
            base.Channel.PutBlockList(platformId, blobUri, blockIds);
        }
        
        public System.Threading.Tasks.Task PutBlockListAsync(int platformId, string blobUri, string[] blockIds) {
            return base.Channel.PutBlockListAsync(platformId, blobUri, blockIds);
        }

		public System.Uri GetCompanyDocumentUploadUri(int platformID, string fileName) {
			return base.Channel.GetCompanyDocumentUploadUri(platformID, fileName);
		}
		
        public System.Threading.Tasks.Task<System.Uri> GetCompanyDocumentUploadUriAsync(int platformID, string fileName) {
			return base.Channel.GetCompanyDocumentUploadUriAsync(platformID, fileName);
		}
	}
}
