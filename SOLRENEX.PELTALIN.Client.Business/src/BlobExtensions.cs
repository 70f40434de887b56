/*
 * Tests whether an Azure storage blob exists by fetching its attributes.
 */
using Microsoft.WindowsAzure.StorageClient;

namespace SOLRENEX.PELTALIN.Client.Business
{
    public static class BlobExtensions
    {
        public static bool Exists(this CloudBlob blob)
        {
            try
            {
                blob.FetchAttributes();
                return true;
            }
            catch (StorageClientException e)
            {
                // Only a not-found error means false; any other storage failure is rethrown.
                if (e.ErrorCode == StorageErrorCode.ResourceNotFound)
                    return false;
                else
                    throw;
            }
        }
    }
}
