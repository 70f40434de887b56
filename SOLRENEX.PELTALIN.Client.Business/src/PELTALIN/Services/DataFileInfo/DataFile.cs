#pragma warning disable 1591

namespace SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo {
    using System;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataFile", Namespace="http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.Data" +
        "Contracts", IsReference=true)]
    [System.SerializableAttribute()]
    public class DataFile : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FileNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilePathOnClientField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LatestModifiedTransactionDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Uri LocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Uri MappedDataFileUriField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.Platform PlatformField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Uri QbFileUriField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.ReportingPeriod ReportingPeriodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Uri ValidationReportUriField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.WorkflowInfo WorkflowField;
        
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
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true)) {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FileNameField, value) != true)) {
                    this.FileNameField = value;
                    this.RaisePropertyChanged("FileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FileNumber {
            get {
                return this.FileNumberField;
            }
            set {
                if ((this.FileNumberField.Equals(value) != true)) {
                    this.FileNumberField = value;
                    this.RaisePropertyChanged("FileNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FilePathOnClient {
            get {
                return this.FilePathOnClientField;
            }
            set {
                if ((object.ReferenceEquals(this.FilePathOnClientField, value) != true)) {
                    this.FilePathOnClientField = value;
                    this.RaisePropertyChanged("FilePathOnClient");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LatestModifiedTransactionDateTime {
            get {
                return this.LatestModifiedTransactionDateTimeField;
            }
            set {
                if ((this.LatestModifiedTransactionDateTimeField.Equals(value) != true)) {
                    this.LatestModifiedTransactionDateTimeField = value;
                    this.RaisePropertyChanged("LatestModifiedTransactionDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri Location {
            get {
                return this.LocationField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationField, value) != true)) {
                    this.LocationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri MappedDataFileUri {
            get {
                return this.MappedDataFileUriField;
            }
            set {
                if ((object.ReferenceEquals(this.MappedDataFileUriField, value) != true)) {
                    this.MappedDataFileUriField = value;
                    this.RaisePropertyChanged("MappedDataFileUri");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.Platform Platform {
            get {
                return this.PlatformField;
            }
            set {
                if ((object.ReferenceEquals(this.PlatformField, value) != true)) {
                    this.PlatformField = value;
                    this.RaisePropertyChanged("Platform");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri QbFileUri {
            get {
                return this.QbFileUriField;
            }
            set {
                if ((object.ReferenceEquals(this.QbFileUriField, value) != true)) {
                    this.QbFileUriField = value;
                    this.RaisePropertyChanged("QbFileUri");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.ReportingPeriod ReportingPeriod {
            get {
                return this.ReportingPeriodField;
            }
            set {
                if ((object.ReferenceEquals(this.ReportingPeriodField, value) != true)) {
                    this.ReportingPeriodField = value;
                    this.RaisePropertyChanged("ReportingPeriod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri ValidationReportUri {
            get {
                return this.ValidationReportUriField;
            }
            set {
                if ((object.ReferenceEquals(this.ValidationReportUriField, value) != true)) {
                    this.ValidationReportUriField = value;
                    this.RaisePropertyChanged("ValidationReportUri");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo.WorkflowInfo Workflow {
            get {
                return this.WorkflowField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowField, value) != true)) {
                    this.WorkflowField = value;
                    this.RaisePropertyChanged("Workflow");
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

#pragma warning restore 1591
