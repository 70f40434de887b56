// Plain stand-in for the central PELTALIN server: the data contracts the client's generated proxies
// read. Contract names, the namespace and member names are those of the generated classes.
namespace Stubs.Server
{
    using System;
    using System.Runtime.Serialization;

    internal static class Namespaces
    {
        public const string DataContracts = "http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.DataContracts";
    }

    [DataContract(Namespace = Namespaces.DataContracts)]
    public class Platform
    {
        [DataMember] public int PlatformID { get; set; }
        [DataMember] public string PlatformName { get; set; }
    }

    [DataContract(Namespace = Namespaces.DataContracts)]
    public class ReportingPeriod
    {
        [DataMember] public DateTime StartDateTime { get; set; }
        [DataMember] public DateTime EndDateTime { get; set; }
        [DataMember] public bool FirstUpload { get; set; }
        [DataMember] public bool SelfAdministeredUploadSchedule { get; set; }
    }

    [DataContract(Namespace = Namespaces.DataContracts, IsReference = true)]
    public class DataFile
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string Currency { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public int FileNumber { get; set; }
        [DataMember] public string FilePathOnClient { get; set; }
        [DataMember] public DateTime LatestModifiedTransactionDateTime { get; set; }
        [DataMember] public Uri Location { get; set; }
        [DataMember] public Uri MappedDataFileUri { get; set; }
        [DataMember] public Platform Platform { get; set; }
        [DataMember] public Uri QbFileUri { get; set; }
        [DataMember] public ReportingPeriod ReportingPeriod { get; set; }
        [DataMember] public Uri ValidationReportUri { get; set; }
        [DataMember] public WorkflowInfo Workflow { get; set; }
    }

    [DataContract(Namespace = Namespaces.DataContracts)]
    public class WorkflowInfo
    {
        [DataMember] public int WorkflowId { get; set; }
        [DataMember] public string CorrelationToken { get; set; }
        [DataMember] public DateTime CreatedDateTime { get; set; }
        [DataMember] public DateTime LastModifiedDateTime { get; set; }
        [DataMember] public DataFile ParentDataFile { get; set; }
        [DataMember] public WorkflowStatus Status { get; set; }
    }

    [DataContract(Namespace = Namespaces.DataContracts)]
    public enum WorkflowStatus
    {
        [EnumMember] Initializing = 0,
        [EnumMember] Initialized = 1,
        [EnumMember] DownloadingDataFile = 2,
        [EnumMember] TerminatedFromDownloadFault = 3,
        [EnumMember] MappingDataFile = 4,
        [EnumMember] TerminatedFromMappingFault = 5,
        [EnumMember] Validating = 6,
        [EnumMember] TerminatedFromValidationFault = 7,
        [EnumMember] PendingUserApprovalForValidationWarnings = 8,
        [EnumMember] CommittingDataFile = 9,
        [EnumMember] TerminatedFromCommitFault = 10,
        [EnumMember] CompletedSuccessWithCommit = 11,
        [EnumMember] CompletedNoCommit = 12,
        [EnumMember] CompletedFailureValidationErrors = 13,
        [EnumMember] CompletedFailureUserRejectedValidationWarnings = 14,
        [EnumMember] TerminatedFromUnhandledFault = 15,
        [EnumMember] TerminatedFromUnhandledFaultGlobal = 16,
    }
}
