/*
 * Runs the service proxy and blob storage against the running test services. Password change and
 * reset must update the shared session only when they succeed. A blob's Exists result is checked
 * before and after an upload, and a background upload must land in the storage emulator's
 * datafiles container. Both password tests finish by setting the account back to its usual
 * password, so later runs start from the same state.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.StorageClient;
using SOLRENEX.PELTALIN.Client.Business;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.ClientTool;
using Xunit;

namespace SOLRENEX.PELTALIN.Tests
{
    public class ServiceTests
    {
        public ServiceTests()
        {
            Program.Configure();
        }

        [Fact]
        public void ChangePasswordStoresTheNewPasswordOnlyWhenTheOldOneMatches()
        {
            // A marker value goes into the session first, so the test can see that a failed change
            // leaves it untouched.
            CredentialManager.Instance().Password = "before";
            Assert.False(ClientServiceProxy.ChangePassword("wrong", "mjones", "N3w!"));
            Assert.Equal("before", CredentialManager.Instance().Password);

            Assert.True(ClientServiceProxy.ChangePassword("S3cret!", "mjones", "N3w!"));
            Assert.Equal("N3w!", CredentialManager.Instance().Password);
            Assert.True(ClientServiceProxy.ValidateUser("N3w!", "mjones"));
            // Sets the account back to its usual password so the next run finds it unchanged.
            Assert.True(ClientServiceProxy.ChangePassword("N3w!", "mjones", "S3cret!"));
        }

        [Fact]
        public void ResetPasswordGivesANewPasswordOnlyForTheRightAnswer()
        {
            CredentialManager.Instance().Password = "before";
            // A wrong security answer throws instead of returning a value, and the session keeps
            // the marker.
            Assert.ThrowsAny<Exception>(() => ClientServiceProxy.ResetPassword("mjones", "red"));
            Assert.Equal("before", CredentialManager.Instance().Password);

            var newPassword = ClientServiceProxy.ResetPassword("mjones", "green");
            Assert.Equal(newPassword, CredentialManager.Instance().Password);
            Assert.True(ClientServiceProxy.ValidateUser(newPassword, "mjones"));
            // The random password has been checked, so the account goes back to its usual
            // password.
            Assert.True(ClientServiceProxy.ChangePassword(newPassword, "mjones", "S3cret!"));
        }

        [Fact]
        public void BlobExistsTellsAnUploadedBlobFromAMissingOne()
        {
            var container = CloudStorageAccount.DevelopmentStorageAccount.CreateCloudBlobClient().GetContainerReference("tests");
            container.CreateIfNotExists();
            // A container-level signature with read, write and create rights for one hour lets the
            // older StorageClient blob type reach the blob through its URL alone.
            var sas = container.GetSharedAccessSignature(new SharedAccessBlobPolicy
            {
                Permissions = SharedAccessBlobPermissions.Read | SharedAccessBlobPermissions.Write | SharedAccessBlobPermissions.Create,
                SharedAccessExpiryTime = DateTimeOffset.UtcNow.AddHours(1)
            });
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "document");

            // A fresh GUID name guarantees that the blob does not exist before the upload.
            var blob = new Microsoft.WindowsAzure.StorageClient.CloudBlob(container.GetBlockBlobReference(Guid.NewGuid() + ".txt").Uri.AbsoluteUri + sas);
            Assert.False(blob.Exists());
            blob.UploadFile(file, new Microsoft.WindowsAzure.StorageClient.BlobRequestOptions());
            Assert.True(blob.Exists());
        }

        [Fact]
        public void ChosenDocumentsArriveInBlobStorage()
        {
            TestEnvironment.SignIn();
            var document = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "-statement.pdf");
            File.WriteAllText(document, "statement");

            var upload = new BlobUploadBackgroundProcess { CompanyName = "Maple Ridge Outfitters, Inc.", FilesToUpload = new System.Collections.Generic.List<string> { document } };
            upload.Start();
            // Join waits for the background thread to end. A failure is kept in Exception rather
            // than thrown here.
            upload.Join();

            Assert.Null(upload.Exception);
            var blobs = CloudStorageAccount.DevelopmentStorageAccount.CreateCloudBlobClient().GetContainerReference("datafiles").ListBlobs(useFlatBlobListing: true);
            // The blob path ends with the local file's GUID-prefixed name, so this test's blob is
            // found among those from earlier runs.
            Assert.Contains(blobs, b => b.Uri.AbsolutePath.EndsWith(Path.GetFileName(document)));
        }
    }
}
