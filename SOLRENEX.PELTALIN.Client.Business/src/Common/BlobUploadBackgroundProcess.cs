namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Microsoft.WindowsAzure.StorageClient;
    using SOLRENEX.PELTALIN.Resources;

    /// <summary>
    /// Uploads each listed file to a blob location obtained from the service, one at a time and in
    /// list order.
    /// </summary>
    public class BlobUploadBackgroundProcess : BackgroundProcessBase
    {
        public BlobUploadBackgroundProcess()
            : base()
        {
        }

        public string CompanyName { get; set; }

        public List<string> FilesToUpload { get; set; }

        protected void UploadFiles()
        {
            // Each file counts as two steps, one for fetching the location and one for the upload.
            // Progress is step / (2 × files) × 100 minus 10, floored at 0; with 2 files the values
            // are 15, 40, 65, 90.
            int uploadJobCount = FilesToUpload.Count;
            double currentProgressStep = 1.0;
            //calculate the percentage for each step
            int count = 1;
            // Throws NullReferenceException when FilesToUpload is null; an empty list uploads
            // nothing and skips straight to the completion status.
            foreach (string fileToUpload in FilesToUpload)
            {
                // After Stop, the files not yet begun are not uploaded.
                if (CancelProcess) return;

                // Update Progress [Start]
                UpdateProgress(0, 100, Math.Max(0, (int)(((currentProgressStep / (uploadJobCount * 2)) * 100) - 10)), "");
                UpdateStatus(string.Format("{0} {1} / {2} {3}", CommonStrings.BlobUploadBackgroundProcess_Uploading, count, FilesToUpload.Count, CommonStrings.BlobUploadBackgroundProcess_UploadingDocuments), true, false);
                // Update Progress [End]

                //get blob url from service
                //upload using microsoft microsoft.WindowsAzure.StorageClient;
                System.Uri azureBlobUploadLocation = ClientServiceProxy.PerformRetryAction(
                    ClientServiceProxy.GetBlobUploadLocation, 
                    Path.GetFileName(fileToUpload));
                currentProgressStep++;

                // Update Progress [Start]
                UpdateProgress(0, 100, Math.Max(0, (int)(((currentProgressStep / (uploadJobCount * 2)) * 100) - 10)), "");
                UpdateStatus(string.Format("{0} {1} / {2} {3}", CommonStrings.BlobUploadBackgroundProcess_Uploading, count, FilesToUpload.Count, CommonStrings.BlobUploadBackgroundProcess_UploadingDocuments), true, false);
                // Update Progress [End]

                //upload file
                CloudBlob azureBlob = new CloudBlob(azureBlobUploadLocation.AbsoluteUri);
                BlobRequestOptions blobOptions = new BlobRequestOptions();
                // Sixty-minute timeout per upload request, which allows for large documents.
                blobOptions.Timeout = new TimeSpan(0, 60, 0);
                azureBlob.UploadFile(fileToUpload, blobOptions);
                currentProgressStep++;

                count++;
            }
        }

        protected override void WorkerFunction()
        {
            try
            {   
                // Update Progress [Start]
                UpdateStatus(CommonStrings.BlobUploadBackgroundProcess_Start, true, false);
                UpdateProgress(0, 100, 20, "");
                // Update Progress [End]

                UploadFiles();
            }
            catch (Exception exception)
            {
                // The first failure ends the loop; files after it are not uploaded, and the
                // complete or cancel status is still sent below.
                PublishException(exception);
                UpdateStatus(CommonStrings.BlobUploadBackgroundProcess_Failure, true, false);
            }
                
            //send complete status
            string status = CommonStrings.BlobUploadBackgroundProcess_Complete;
            // Cancel is reported only when Stop was called; a failed run still ends with the
            // complete status at 100%.
            if (CancelProcess)
                status = CommonStrings.BlobUploadBackgroundProcess_Cancel;
            UpdateStatus(status, true, true);
            UpdateProgress(0, 100, 100, "");
        }
    }
}
