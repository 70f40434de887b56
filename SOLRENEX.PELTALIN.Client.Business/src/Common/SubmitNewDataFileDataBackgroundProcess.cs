using System;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Resources;
using Microsoft.WindowsAzure.StorageClient;
using StructureMap;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    /// <summary>
    /// Runs three independent upload steps in order: ledger data, then inventory, then commitments.
    /// Each step catches its own exceptions, so a failure in one never stops the next.
    /// </summary>
    public class SubmitNewDataFileDataBackgroundProcess : BackgroundProcessBase
    {
        #region  Constructors
        public SubmitNewDataFileDataBackgroundProcess()
        {

        }
        #endregion

        #region Properties

        /// <summary>
        /// Filename of where data exists to be uploaded and then later processed.
        /// This is for normal Financial Transactions
        /// </summary>
        public string OutputFile { get; set; }


        /// <summary>
        /// Filename of where data exists to be uploaded and then later processed.
        /// This is for the INVENTORY - BACKPOSTING Selection
        /// </summary>
        public string InventoryFile { get; set; }


        /// <summary>
        /// Filename of where data exists to be uploaded and then later processed.
        /// This is for the COMMITMENTS - BACKPOSTING Selection
        /// </summary>
        public string CommitmentFile { get; set; }

        /// <summary>
        /// Start date of the process date range (used for the file name)
        /// </summary>
        public DateTime PeriodStartDateTime { get; set; }

        /// <summary>
        /// End date of the process date range (used for the file name)
        /// </summary>
        public DateTime PeriodEndDateTime { get; set; }

        /// <summary>
        /// Company Name (used for the file name)
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// QuickBooks file passed to the workflow that commits the data to Lawson.
        /// </summary>
        public string QbFile { get; set; }

        /// <summary>
        /// Version of QuickBooks XML specification appropriate for the QuickBooks file being committed.
        /// </summary>
        public string QbXMLVersion { get; set; }

        #endregion

        #region  Methods

        /// <summary>
        /// Gets a signed upload address, uploads OutputFile to it, then starts the server workflow.
        /// OutputFile is used without an empty check, so it must be set before this runs.
        /// </summary>
        protected void SubmitNewDataFile()
        {
            var windowsAzureUploadUri = ClientServiceProxy.PerformRetryAction(ClientServiceProxy.GetBlobUploadLocation,
                                                                              PeriodStartDateTime, PeriodEndDateTime, CompanyName, QbXMLVersion);

            UpdateProgress(0, 100, 40);

            var blob = new CloudBlob(windowsAzureUploadUri.AbsoluteUri);

            // Each upload gets a five minute timeout; large exports may need more.
            var options = new BlobRequestOptions {Timeout = new TimeSpan(0, 5, 0)};
            var filePath = ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath(OutputFile);
            blob.UploadFile(filePath, options);

            UpdateProgress(0, 100, 80);

            // Strips the query string (everything from the first '?') so the workflow gets the
            // bare blob address. This assumes the returned URI has a query; with no '?' IndexOf
            // gives -1 and Substring throws.
            var absoluteUri = windowsAzureUploadUri.AbsoluteUri.Substring(0, windowsAzureUploadUri.AbsoluteUri.IndexOf('?'));
            var baseUri = new Uri(absoluteUri);

            var workflowData = new WorkflowInitiationData
                                    {
                                        PeriodStartDate = PeriodStartDateTime,
                                        PeriodEndDate = PeriodEndDateTime,
                                        CompanyName = CompanyName,
                                        RemoteFileBaseUri = baseUri,
                                        ShouldCommitToLawson = true,
                                        QbFile = QbFile,
                                        CultureName = System.Globalization.CultureInfo.CurrentUICulture.Name
                                    };

            ClientServiceProxy.PerformRetryAction(ClientServiceProxy.StartWorkflow, workflowData);

        }

        /// <summary>
        /// Does nothing when InventoryFile is null or empty. Unlike the ledger step, this one only
        /// uploads and starts no workflow.
        /// </summary>
        protected void SubmitNewInventoryFile()
        {
            if (String.IsNullOrEmpty(InventoryFile))
                return;

            var windowsAzureUploadUri = ClientServiceProxy.PerformRetryAction(ClientServiceProxy.GetInventoryBlobUploadLocation, PeriodStartDateTime, PeriodEndDateTime, CompanyName);

            UpdateProgress(0, 100, 40);

            var blob = new CloudBlob(windowsAzureUploadUri.AbsoluteUri);

            var options = new BlobRequestOptions {Timeout = new TimeSpan(0, 5, 0)};
            var filePath = ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath(InventoryFile);
            blob.UploadFile(filePath, options);

            UpdateProgress(0, 100, 80);

            var absoluteUri = windowsAzureUploadUri.AbsoluteUri.Substring(0, windowsAzureUploadUri.AbsoluteUri.IndexOf('?'));
            var baseUri = new Uri(absoluteUri);

        }

        /// <summary>
        /// Does nothing when CommitmentFile is null or empty. Like the inventory step, it only
        /// uploads.
        /// </summary>
        protected void SubmitNewCommitmentFile()
        {
            if (String.IsNullOrEmpty(CommitmentFile))
                return;

            var windowsAzureUploadUri = ClientServiceProxy.PerformRetryAction(ClientServiceProxy.GetCommitmentBlobUploadLocation, PeriodStartDateTime, PeriodEndDateTime, CompanyName);

            UpdateProgress(0, 100, 40);

            var blob = new CloudBlob(windowsAzureUploadUri.AbsoluteUri);

            var options = new BlobRequestOptions { Timeout = new TimeSpan(0, 5, 0) };
            var filePath = ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath(CommitmentFile);
            blob.UploadFile(filePath, options);

            UpdateProgress(0, 100, 80);

            var absoluteUri = windowsAzureUploadUri.AbsoluteUri.Substring(0, windowsAzureUploadUri.AbsoluteUri.IndexOf('?'));
            var baseUri = new Uri(absoluteUri);

        }
        #endregion

        #region BackgroundProcessBase Members
        /// <summary>
        /// Progress is reset to 20 before each step and set to 40 and 80 inside it, so the bar
        /// climbs once per file and ends at 100.
        /// </summary>
        protected override void WorkerFunction()
        {
            //Proceed with actual process
            try
            {
                UpdateStatus(CommonStrings.SubmitNewDataFileDataBackgroundProcess_Start, true);
                UpdateProgress(0, 100, 20);
                SubmitNewDataFile();
            }
            catch (Exception e)
            {
                PublishException(e);
                UpdateStatus(CommonStrings.SubmitNewDataFileDataBackgroundProcess_Failure, true);
            }

            //Proceed with actual process
            try
            {
                UpdateStatus(CommonStrings.SubmitNewDataFileInventoryBackgroundProcess_Start, true);
                UpdateProgress(0, 100, 20);
                SubmitNewInventoryFile();
            }
            catch (Exception e)
            {
                PublishException(e);
                UpdateStatus(CommonStrings.SubmitNewInventoryFileBackgroundProcess_Failure, true);
            }

            //Proceed with actual process
            try
            {
                UpdateStatus(CommonStrings.SubmitNewCommitmentFileBackgroundProcess_Start, true);
                UpdateProgress(0, 100, 20);
                SubmitNewCommitmentFile();
            }
            catch (Exception e)
            {
                PublishException(e);
                UpdateStatus(CommonStrings.SubmitNewCommitmentFileBackgroundProcess_Failure, true);
            }




            // The completion message is reported even when a step failed, since failures are
            // reported separately above.
            string statusMsg = CommonStrings.SubmitNewDataFileDataBackgroundProcess_Complete;

            // Cancellation only changes the final message; steps already run are not undone.
            if (CancelProcess)
                statusMsg = CommonStrings.SubmitNewDataFileDataBackgroundProcess_Cancel;

            //Finished
            UpdateStatus(statusMsg, true, true);
            UpdateProgress(0, 100, 100);
        }
        #endregion




    }
}
