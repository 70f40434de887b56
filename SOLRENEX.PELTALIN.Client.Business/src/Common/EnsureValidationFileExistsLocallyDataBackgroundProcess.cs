/*
 * Makes sure the validation file named by ValidationUrl is on local disk, downloading it from
 * Azure blob storage when it is missing. WorkerFunction reports the start and calls
 * EnsureValidationFileExistsLocally. That method takes the file name from the URL with
 * GetFileNameFromUrl and asks the StructureMap-registered IFileStorageLocater for the local path.
 * It then either accepts an existing file or downloads the blob to that path. FileExists is true
 * only when the file was already local or the download finished; it is false when the blob is
 * absent or anything throws, and even then the run ends with the complete or cancel status.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo;
using SOLRENEX.PELTALIN.Resources;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using Microsoft.WindowsAzure.StorageClient;
using System.IO;
using StructureMap;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    /// <summary>
    /// Background worker that
    /// 1. Verifies the Validation file exists in the local directory
    ///    If it does not exist, downloads it from cloud storage
    /// </summary>
    public class EnsureValidationFileExistsLocallyDataBackgroundProcess : BackgroundProcessBase
    {
        #region Constructors (1) 

        public EnsureValidationFileExistsLocallyDataBackgroundProcess() { }

        #endregion Constructors 

        #region Properties (2) 

        // Public Properties (2) 

        public string ValidationUrl { get; set; }

        public bool FileExists { get; set; }
        #endregion Properties 

        #region Methods (5) 

        // Protected Methods (2) 

        protected void EnsureValidationFileExistsLocally()
        {
            // Reset first so that a blob that is not found, or an exception, leaves the flag false
            // instead of a value from an earlier run.
            FileExists = false;
            var fileName = GetFileNameFromUrl(ValidationUrl);
            UpdateProgress(0, 100, 20);
            
            IFileStorageLocater fileStorageLocater = ObjectFactory.GetInstance<IFileStorageLocater>();
            var localFilePath = fileStorageLocater.GetFilePath(fileName);

            // A file already present is taken as it is; its content and size are not checked, so
            // any existing file counts.
            if (!File.Exists(localFilePath))
            {

                var validationReport = new CloudBlob(ValidationUrl);
                // The blob is addressed by the full ValidationUrl, query string included; only the
                // local file name has that part removed.
                if (validationReport.Exists())
                {

                    UpdateStatus(CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_FoundFileCloud);
                    UpdateProgress(0, 100, 50);

                    UpdateStatus(CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_Downloading);
                    UpdateProgress(0, 100, 70);

                    // Append creates the file when it is absent, which the check above has just
                    // established, so writing starts at the beginning of a new file.
                    using (FileStream fs = new FileStream(localFilePath, FileMode.Append, FileAccess.Write))
                    {
                        var options = new BlobRequestOptions();
                        // Allow time to download large files to local directory
                        options.Timeout = new TimeSpan(0,5,0);
                        try
                        {
                            validationReport.DownloadToStream(fs, options);
                        }
                        catch
                        {
                            // A failed download leaves no part of the file, so a later run downloads
                            // it again.
                            fs.Close();
                            File.Delete(localFilePath);
                            throw;
                        }
                        // Set only after DownloadToStream returns, so the catch path never leaves
                        // the flag true.
                        FileExists = true;
                        fs.Close();
                    }
                    UpdateStatus(CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_Downloaded);
                    UpdateProgress(0, 100, 90);
                }
                else
                {
                    // A missing blob is not treated as an error: nothing is thrown and FileExists
                    // stays false.
                    UpdateStatus(CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_NotFoundFileCloud);
                    UpdateProgress(0, 100, 90);
                }
            }
            else
            {
                UpdateStatus(CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_FoundFileLocal);
                FileExists = true;
            }

        }

        protected override void WorkerFunction()
        {

            string status;

            try
            {
                UpdateStatus(CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_Start);
                UpdateProgress(0, 100, 20);

                EnsureValidationFileExistsLocally();
            }
            catch (Exception exception)
            {
                // Cleared here because the exception may come after the flag was already set true
                // inside EnsureValidationFileExistsLocally.
                FileExists = false;
                PublishException(exception);
                UpdateStatus(CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_Failure);
            }

            status = CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_Complete;
            if (CancelProcess) status = CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_Cancel;

            UpdateStatus(status, true, true);
            UpdateProgress(0, 100, 100);
        }


        // Public Methods (1) 

        public string GetFileNameFromUrl(string url)
        {
            string fileName = string.Empty;

            // Null or empty gives an empty file name. Example: .../xmlfiles/resultfile.xml?sv=...
            // loses everything from the first question mark, and Path.GetFileName then returns
            // resultfile.xml, the part after the last slash.
            if (!string.IsNullOrEmpty(url))
            {
                // Get Rid of querystring part to avoid including SAS(Shared Access Signature) in the filename, if blob storage
                //   e.g. http://namespace.blob.core.windows.net/xmlfiles/resultfile.xml?sv=guid&sr=c&sig=signedValue&st=starttime_in_UTC&se=endtime_in_UTC&sp=rcw
                if (url.IndexOf('?') >= 0)
                {
                    url = url.Substring(0, url.IndexOf('?'));
                }

                fileName = System.IO.Path.GetFileName(url);
            }

            return fileName;
        }

        #endregion Methods 
    }
}
