// Plain stand-in for the central PELTALIN server: the data file service. The binding carries no
// credentials, so the caller is taken to be the user who last passed ValidateUser (ServerData.LastUser).
// Upload URIs are write-permitted SAS URIs for new blobs in the storage account of App.config (Azurite).
namespace Stubs.Server
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.ServiceModel;
    using System.Text.RegularExpressions;
    using Microsoft.WindowsAzure.Storage;
    using Microsoft.WindowsAzure.Storage.Blob;

    public class DataFileInfoService : IDataFileInfoService
    {
        public Platform GetPlatformForUser()
        {
            var user = ServerData.LastUser;
            if (user == null)
                throw new FaultException("No user has signed in yet.");
            return user.Platform;
        }

        public ReportingPeriod[] GetAvailableReportingPeriods(int platformID, string companyName)
        {
            return ServerData.PeriodsOf(companyName);
        }

        public void RecordPELTALINClientVersion(int platformID, string peltalinClientVersionNumber, string companyName)
        {
            ServerData.Record("RecordPELTALINClientVersion", ServerData.Field("platformID", platformID),
                ServerData.Field("peltalinClientVersionNumber", peltalinClientVersionNumber), ServerData.Field("companyName", companyName));
        }

        public void RecordCurrencyValues(int platformID, string companyName, string[] fromCodes, decimal[] sellRates, int asOfDate)
        {
            ServerData.Record("RecordCurrencyValues", ServerData.Field("platformID", platformID), ServerData.Field("companyName", companyName),
                ServerData.Field("fromCodes", fromCodes), ServerData.Field("sellRates", sellRates), ServerData.Field("asOfDate", asOfDate));
        }

        public void RecordBillTypeEntries(int platformID, string companyName, string[] transactionNumbers, string[] transactionIDs, string[] accountNumber, string[] items, string[] classes, string[] amounts, string periodStartDateTime, string periodEndDateTime)
        {
            ServerData.Record("RecordBillTypeEntries", ServerData.Field("platformID", platformID), ServerData.Field("companyName", companyName),
                ServerData.Field("transactionNumbers", transactionNumbers), ServerData.Field("transactionIDs", transactionIDs),
                ServerData.Field("accountNumber", accountNumber), ServerData.Field("items", items), ServerData.Field("classes", classes),
                ServerData.Field("amounts", amounts), ServerData.Field("periodStartDateTime", periodStartDateTime),
                ServerData.Field("periodEndDateTime", periodEndDateTime));
        }

        public Uri GetDataFileUploadUri(int platformID, DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName, string qbXMLVersion)
        {
            return UploadUri(PeriodFolder(companyName, periodStartDateTime, periodEndDateTime), "data-" + qbXMLVersion);
        }

        public Uri GetInventoryFileUploadUri(int platformID, DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName)
        {
            return UploadUri(PeriodFolder(companyName, periodStartDateTime, periodEndDateTime), "inventory");
        }

        public Uri GetCommitmentFileUploadUri(int platformID, DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName)
        {
            return UploadUri(PeriodFolder(companyName, periodStartDateTime, periodEndDateTime), "commitment");
        }

        public Uri GetCompanyDocumentUploadUri(int platformID, string fileName)
        {
            return UploadUri("platform-" + platformID + "/documents", fileName);
        }

        public DataFile[] GetDataFileInfo(int platformID)
        {
            lock (ServerData.DataFiles)
            {
                return ServerData.DataFiles.Where(f => f.Platform != null && f.Platform.PlatformID == platformID).ToArray();
            }
        }

        private static string PeriodFolder(string companyName, DateTime start, DateTime end)
        {
            return companyName + "/" + start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "_" + end.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A new blob FOLDER/TIME-ID-FILE (characters other than letters, digits, '.', '-', '_' and
        /// the folder's '/' become '_'), with a SAS that lets the client write it for a few hours.
        /// </summary>
        private static Uri UploadUri(string folder, string file)
        {
            var name = Regex.Replace(folder + "/" + DateTime.UtcNow.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "-" + file, @"[^A-Za-z0-9._/-]", "_");
            var account = CloudStorageAccount.Parse(ServerData.Setting("StorageConnectionString"));
            var container = account.CreateCloudBlobClient().GetContainerReference(ServerData.Setting("BlobContainer"));
            container.CreateIfNotExists();
            var blob = container.GetBlockBlobReference(name);
            var sas = blob.GetSharedAccessSignature(new SharedAccessBlobPolicy
            {
                Permissions = SharedAccessBlobPermissions.Write | SharedAccessBlobPermissions.Create,
                SharedAccessStartTime = DateTimeOffset.UtcNow.AddMinutes(-5),
                SharedAccessExpiryTime = DateTimeOffset.UtcNow.AddHours(int.Parse(ServerData.Setting("UploadUriValidHours"), CultureInfo.InvariantCulture))
            });
            Console.WriteLine("upload URI for {0}", name);
            return new Uri(blob.Uri.AbsoluteUri + sas);
        }
    }
}
