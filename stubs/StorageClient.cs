// Stand-in for the Microsoft.WindowsAzure.StorageClient API (Azure SDK 1.x), which NuGet does not serve:
// the members the program calls, handed on to the served WindowsAzure.Storage 9.3.3 client.
using System;
using System.IO;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace Microsoft.WindowsAzure.StorageClient
{
    public enum StorageErrorCode
    {
        None,
        ResourceNotFound,
        ServiceError
    }

    public class StorageClientException : Exception
    {
        public StorageClientException(StorageErrorCode errorCode, string message, Exception inner)
            : base(message, inner)
        {
            ErrorCode = errorCode;
        }

        public StorageErrorCode ErrorCode { get; private set; }
    }

    public class BlobRequestOptions
    {
        public TimeSpan Timeout { get; set; }
    }

    public class CloudBlob
    {
        private readonly CloudBlockBlob _blob;

        public CloudBlob(string blobAbsoluteUri)
        {
            _blob = new CloudBlockBlob(new Uri(blobAbsoluteUri));
        }

        public void UploadFile(string fileName, BlobRequestOptions options)
        {
            Run(() => _blob.UploadFromFile(fileName, null, ToOptions(options)));
        }

        public void DownloadToStream(Stream target, BlobRequestOptions options)
        {
            Run(() => _blob.DownloadToStream(target, null, ToOptions(options)));
        }

        public void FetchAttributes()
        {
            Run(() => _blob.FetchAttributes());
        }

        private static Microsoft.WindowsAzure.Storage.Blob.BlobRequestOptions ToOptions(BlobRequestOptions options)
        {
            if (options == null || options.Timeout <= TimeSpan.Zero)
                return null;
            return new Microsoft.WindowsAzure.Storage.Blob.BlobRequestOptions { ServerTimeout = options.Timeout, MaximumExecutionTime = options.Timeout };
        }

        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (StorageException e)
            {
                var status = e.RequestInformation == null ? 0 : e.RequestInformation.HttpStatusCode;
                // In this stub a 404 gives ResourceNotFound and any other storage failure gives
                // ServiceError, while the SDK 1.x client reports finer codes, such as
                // BlobNotFound.
                throw new StorageClientException(status == 404 ? StorageErrorCode.ResourceNotFound : StorageErrorCode.ServiceError, e.Message, e);
            }
        }
    }
}
