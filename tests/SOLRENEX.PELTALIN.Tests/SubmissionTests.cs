using System;
using System.IO;
using System.Linq;
using Microsoft.WindowsAzure.Storage;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo;
using SOLRENEX.PELTALIN.Client.ClientTool;
using StructureMap;
using Xunit;

namespace SOLRENEX.PELTALIN.Tests
{
    public class SubmissionTests
    {
        public SubmissionTests()
        {
            Program.Configure();
            Assert.True(ClientServiceProxy.ValidateUser("Passw0rd!", "jsmith"));
            var session = CredentialManager.Instance();
            session.UserName = "jsmith";
            session.Email = "jsmith@example.com";
            session.Platform = ClientServiceProxy.GetPlatformForUser();
        }

        /// <summary>Extracts November 2026 from the company file and submits it as the main window does; returns the new submission.</summary>
        internal static DataFile Submit(string qbFile, DateTime lastModified = default(DateTime))
        {
            Environment.SetEnvironmentVariable("QB_OPEN_COMPANY_FILE", qbFile);
            var before = ClientServiceProxy.GetDataFileInfo().Select(d => d.ID).ToList();
            var info = new RetrieveInfoForOpenQbFileDataBackgroundProcess();
            info.Start();
            info.Join();
            var extract = new ExtractQuickbooksDataBackgroundProcess
            {
                QbFile = qbFile,
                PeriodStartDate = new DateTime(2026, 11, 1),
                PeriodEndDate = new DateTime(2026, 11, 30),
                LastModifiedTransactionDate = lastModified == default(DateTime) ? new DateTime(2026, 10, 31) : lastModified,
                QbXMLVersion = info.QbProductInfo.MaxSupportedQBXMLVersion
            };
            extract.Start();
            extract.Join();
            var submit = new SubmitNewDataFileDataBackgroundProcess
            {
                OutputFile = extract.OutputFile,
                InventoryFile = extract.InventoryOutputFile,
                CommitmentFile = extract.CommitmentOutputFile,
                PeriodStartDateTime = extract.PeriodStartDate,
                PeriodEndDateTime = extract.PeriodEndDate,
                CompanyName = info.QbFileInfo.CompanyName,
                QbFile = qbFile,
                QbXMLVersion = extract.QbXMLVersion
            };
            submit.Start();
            submit.Join();
            Assert.Null(submit.Exception);
            return ClientServiceProxy.GetDataFileInfo().Single(d => !before.Contains(d.ID));
        }

        [Fact]
        public void SubmissionUploadsTheFilesAndTheServerHoldsItPendingItsWarnings()
        {
            var container = CloudStorageAccount.DevelopmentStorageAccount.CreateCloudBlobClient().GetContainerReference("datafiles");
            var blobs = container.Exists() ? container.ListBlobs(useFlatBlobListing: true).Count() : 0;

            var submission = Submit(ExtractionTests.SampleCompanyFile());

            Assert.Equal(blobs + 4, container.ListBlobs(useFlatBlobListing: true).Count());
            Assert.Equal(WorkflowStatus.PendingUserApprovalForValidationWarnings, submission.Workflow.Status);
            Assert.Equal(new DateTime(2026, 11, 1), submission.ReportingPeriod.StartDateTime);
            Assert.NotNull(submission.ValidationReportUri);
        }
    }
}
