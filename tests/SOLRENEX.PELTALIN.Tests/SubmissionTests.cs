using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
            TestEnvironment.SignIn();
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

        [Fact]
        public void DetailsWindowShowsThePendingWarningsAndExportsOneLineADetail()
        {
            var submission = Submit(ExtractionTests.SampleCompanyFile());
            var ensure = new EnsureValidationFileExistsLocallyDataBackgroundProcess { ValidationUrl = submission.ValidationReportUri.AbsoluteUri };
            ensure.Start();
            ensure.Join();
            Assert.True(ensure.FileExists);

            using (var details = new DetailsForm { DataFile = submission })
            {
                details.Show();
                Application.DoEvents();
                Assert.Equal(new DateTime(2026, 11, 1).ToShortDateString() + " - " + new DateTime(2026, 11, 30).ToShortDateString(), TestEnvironment.Field<TextBox>(details, "txtReportingPeriod").Text);
                Assert.True(TestEnvironment.Field<Button>(details, "btnSubmitWithWarnings").Enabled);
                Assert.True(TestEnvironment.Field<Button>(details, "btnCancelUpload").Enabled);
                var grid = TestEnvironment.Field<DataGridView>(details, "dgErrors");
                Assert.Equal("Backposted transaction", grid.Rows[0].Cells["errorNameDataGridViewTextBoxColumn"].Value);

                var export = Path.GetTempFileName();
                details.ExportErrors(export);
                var lines = File.ReadAllLines(export);
                Assert.Equal("Sequence Number,Trans #,Type,Date,Num,Name,Memo,Account,Class,Amount,Sequence Number,Error Code,Error Type,Error Name,Error Description", lines[0]);
                Assert.Equal(3, lines.Length);
                Assert.All(lines.Skip(1), l => Assert.Contains("\"07\",\"Warning\",\"Backposted transaction\"", l));
            }
        }

        [Fact]
        public void ReportLinesBecomeErrorsDetailsFxRateErrorsAndCounts()
        {
            var name = Guid.NewGuid() + "-validation.csv";
            var header = string.Join(",", Enumerable.Range(0, 27).Select(i => "\"C" + i + "\""));
            Func<string[], string> line = fields => string.Join(",", fields.Concat(Enumerable.Repeat("", 27 - fields.Length)).Select(f => "\"" + f + "\""));
            File.WriteAllLines(ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath(name), new[]
            {
                header,
                line(new[] { "Warning", "5", "07", "Invoice", "95", "2026-10-15", "990", "Alpine Sports", "Boot fitting", "", "USD", "", "1", "4000 · Sales", "4000", "101", "", "", "", "-200.00" }),
                line(new[] { "Error", "0", "09", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "60.00" }),
                line(new[] { "NonTransactionalError", "15", "", "", "", "2026-12-01T10:00:00", "CAD", "USD", "0.715", "0.72", "2026-11-30" })
            });
            var data = new DataFileInfoDataSet();
            var info = (DataFileInfoDataSet.DataFileInfoRow)data.DataFileInfo.NewRow();
            info.ValidationReportUrl = "http://127.0.0.1:10000/devstoreaccount1/datafiles/" + name + "?sig=x";
            data.DataFileInfo.Rows.Add(info);

            new PopulateProcessDetailsDataBackgroundProcess { DataFileInfoDataSet = data }.PopulateProcessDetails();

            Assert.Equal(new[] { "5", "0" }, data.Errors.Select(e => e.Sequence_Number));
            Assert.Equal(new DateTime(2026, 10, 15), data.Errors.First().Date);
            Assert.Equal(new[] { "Warning", "Error" }, data.Error_Details.Select(d => d.Error_Type));
            Assert.Equal("Unbalanced amounts", data.Error_Details.Last().Error_Name);
            var fx = data.Fx_Rate_Errors.Single();
            Assert.Equal(new[] { "15", "CAD", "USD", "0.715" }, new[] { fx.Error_Code, fx.From_Currency_Code, fx.To_Currency_Code, fx.QBE_Exchange_Rate });
            Assert.EndsWith(DateTime.Now.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture) + " month. ", fx.Error_Description);
            var summary = data.Error_Detail_Summary.Single();
            Assert.Equal(new[] { 2, 1, 2 }, new[] { (int)summary["ErrorCount"], (int)summary["WarningCount"], (int)summary["TotalCount"] });
        }

        [Theory]
        [InlineData(WorkFlowInstruction.ContinueProcessToNextOperation, WorkflowStatus.CompletedSuccessWithCommit)]
        [InlineData(WorkFlowInstruction.CancelProcess, WorkflowStatus.CompletedFailureUserRejectedValidationWarnings)]
        public void EachInstructionMovesAPendingSubmissionToItsStatus(WorkFlowInstruction instruction, WorkflowStatus status)
        {
            var submission = Submit(ExtractionTests.SampleCompanyFile());
            var process = new WorkflowCommunicationDataBackgroundProcess { DataFileId = submission.Workflow.WorkflowId, Instruction = instruction, WorkflowCorrelationToken = submission.Workflow.CorrelationToken };
            process.Start();
            process.Join();

            Assert.Null(process.Exception);
            Assert.True(TestEnvironment.WaitFor(() => ClientServiceProxy.GetDataFileInfo().Single(d => d.ID == submission.ID).Workflow.Status == status, 10));
        }
    }
}
