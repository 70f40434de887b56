// Plain stand-in for the central PELTALIN server: the service contracts, holding only the operations the
// client calls. Names, namespaces and parameter names match the client's generated proxies
// (SOLRENEX.PELTALIN.Client.Business/src/PELTALIN/Services), so the default actions equal theirs.
namespace Stubs.Server
{
    using System;
    using System.ServiceModel;

    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IMembershipService
    {
        [OperationContract]
        bool ValidateUser(string password, string userName);

        [OperationContract]
        bool ChangePassword(string oldPassword, string userName, string newPassword);

        [OperationContract]
        string ResetPassword(string userName, string answer);
    }

    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IDataFileInfoService
    {
        [OperationContract]
        Platform GetPlatformForUser();

        [OperationContract]
        ReportingPeriod[] GetAvailableReportingPeriods(int platformID, string companyName);

        [OperationContract]
        void RecordPELTALINClientVersion(int platformID, string peltalinClientVersionNumber, string companyName);

        [OperationContract]
        void RecordCurrencyValues(int platformID, string companyName, string[] fromCodes, decimal[] sellRates, int asOfDate);

        [OperationContract]
        void RecordBillTypeEntries(int platformID, string companyName, string[] transactionNumbers, string[] transactionIDs, string[] accountNumber, string[] items, string[] classes, string[] amounts, string periodStartDateTime, string periodEndDateTime);

        [OperationContract]
        Uri GetDataFileUploadUri(int platformID, DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName, string qbXMLVersion);

        [OperationContract]
        Uri GetInventoryFileUploadUri(int platformID, DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName);

        [OperationContract]
        Uri GetCommitmentFileUploadUri(int platformID, DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName);

        [OperationContract]
        Uri GetCompanyDocumentUploadUri(int platformID, string fileName);

        [OperationContract]
        DataFile[] GetDataFileInfo(int platformID);
    }

    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IFFIWorkflowV1
    {
        [OperationContract]
        void StartFDCWorkflow(int platformID, DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName, string emailAddress, Uri dataFileUri, bool shouldCommitToLawson, string filePathOnClient, string clientCulture);

        [OperationContract(IsOneWay = true)]
        void ContinueWorkflowWithWarnings(int dataFileID, string emailAddress, bool IgnoreValidationWarnings, string dataFileCorrelationToken);
    }
}
