/*
 * Drives submissions through the main window, the details window and the background processes
 * against the running test services, using a sample company file whose path is passed in an
 * environment variable. The helpers open the main window, submit for a fixed reporting month, and
 * build a submission held for warning approval by editing the company file between two
 * submissions. Other tests give the report parser a hand-made CSV, cut a report download short
 * with a local TCP server, point the workflow endpoint at an address where nothing listens, and
 * move a pending submission through each workflow instruction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsAzure.Storage;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo;
using SOLRENEX.PELTALIN.Client.ClientTool;
using SOLRENEX.PELTALIN.Resources;
using StructureMap;
using Xunit;
using ReportingPeriod = SOLRENEX.PELTALIN.Client.Business.BL.ReportingPeriod;

namespace SOLRENEX.PELTALIN.Tests
{
    public class SubmissionTests
    {
        public SubmissionTests()
        {
            Program.Configure();
            // Every test here needs a filled session, so the sign-in runs for each test instance.
            TestEnvironment.SignIn();
        }

        /// <summary>Opens the main window, as the program does after a sign-in, with the company file open in QuickBooks.</summary>
        internal static MainForm ShowMainWindow(string companyFile)
        {
            // The main window reads the open company file from this variable, so the variable must
            // be set before the window is built.
            Environment.SetEnvironmentVariable("QB_OPEN_COMPANY_FILE", companyFile);
            var main = new MainForm();
            main.Show();
            // Waits until the company-file list has a second entry, which Submit then selects by
            // index.
            Assert.True(TestEnvironment.WaitFor(() => TestEnvironment.Field<ComboBox>(main, "cmbQbFiles").Items.Count > 1));
            return main;
        }

        /// <summary>
        /// Chooses the currently open company file and November 2026 in the main window's lists and
        /// presses Submit; gives the new submission's row, made the current one.
        /// </summary>
        internal static DataGridViewRow Submit(MainForm main)
        {
            var grid = TestEnvironment.Field<DataGridView>(main, "dgSubmissions");
            // The IDs already listed are saved so the new submission's row can be told apart after
            // the click.
            var before = grid.Rows.Cast<DataGridViewRow>().Select(r => ((DataFile)r.Tag).ID).ToList();
            TestEnvironment.Field<ComboBox>(main, "cmbQbFiles").SelectedIndex = 1;
            var periods = TestEnvironment.Field<ComboBox>(main, "cmbPeriods");
            // Single fails the test unless exactly one listed period starts on that day.
            periods.SelectedItem = periods.Items.Cast<ReportingPeriod>().Single(p => p.StartDate == new DateTime(2026, 11, 1));
            TestEnvironment.Field<Button>(main, "btnSubmit").PerformClick();

            // The row is looked up straight after the click with no wait. Single requires exactly
            // one row whose ID was not listed before.
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => !before.Contains(((DataFile)r.Tag).ID));
            // Making the row current lets later presses, such as Details in the test below, act on
            // this submission.
            grid.CurrentCell = row.Cells[0];
            return row;
        }

        /// <summary>
        /// A submission pending the user's approval of its warnings: November is submitted once, then
        /// October's INV-990 is changed today, so that the next submission finds it backposted.
        /// </summary>
        internal static DataFile PendingSubmission(MainForm main)
        {
            Submit(main);
            var companyFile = Environment.GetEnvironmentVariable("QB_OPEN_COMPANY_FILE");
            // Replacing the stored modification timestamp with today's date marks that transaction
            // as changed after the first submission. If the sample file does not contain that
            // exact text, nothing changes and the status check below fails.
            File.WriteAllText(companyFile, File.ReadAllText(companyFile).Replace("2026-11-20T09:15:00", DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00"));
            var submission = (DataFile)Submit(main).Tag;
            // The second submission must come back awaiting approval rather than committed, or
            // every caller of this helper fails here.
            Assert.Equal(WorkflowStatus.PendingUserApprovalForValidationWarnings, submission.Workflow.Status);
            return submission;
        }

        [Fact]
        public void SubmittingFromTheMainWindowUploadsTheFilesAndListsTheValidatedSubmission()
        {
            var container = CloudStorageAccount.DevelopmentStorageAccount.CreateCloudBlobClient().GetContainerReference("datafiles");
            // The container may not exist before the first upload, so in that case the count
            // starts at zero.
            var blobs = container.Exists() ? container.ListBlobs(useFlatBlobListing: true).Count() : 0;
            var companyFile = ExtractionTests.SampleCompanyFile();

            using (var main = ShowMainWindow(companyFile))
            {
                var row = Submit(main);

                // A single submission is expected to add exactly four blobs to the container.
                Assert.Equal(blobs + 4, container.ListBlobs(useFlatBlobListing: true).Count());
                // The server's record of it, as the main window lists it.
                var submission = (DataFile)row.Tag;
                Assert.Equal(companyFile, submission.FilePathOnClient);
                Assert.Equal(new DateTime(2026, 11, 1), submission.ReportingPeriod.StartDateTime);
                Assert.Equal(WorkflowStatus.CompletedSuccessWithCommit, submission.Workflow.Status);
                Assert.Equal(Path.GetFileNameWithoutExtension(companyFile), row.Cells[0].Value);
                // The period column must match the display text of a period that covers the whole
                // month.
                Assert.Equal(new ReportingPeriod { StartDate = new DateTime(2026, 11, 1), EndDate = new DateTime(2026, 11, 30) }.DisplayText, row.Cells[1].Value);
            }
        }

        [Fact]
        public void DetailsWindowShowsThePendingWarningsAndExportsOneLineADetail()
        {
            var companyFile = ExtractionTests.SampleCompanyFile();
            // Values read inside the details window go into locals and are asserted after it
            // closes, because that code runs on a timer tick while the window is shown modally.
            string period = null, firstError = null;
            bool canContinue = false, canCancel = false, canRetry = false;
            using (var main = ShowMainWindow(companyFile))
            {
                PendingSubmission(main);
                // The handler runs once the details window opened by Details appears. The returned
                // function gives back any exception thrown inside the handler.
                var failure = TestEnvironment.WhenShown(f => f is DetailsForm, details =>
                {
                    period = TestEnvironment.Field<TextBox>(details, "txtReportingPeriod").Text;
                    canContinue = TestEnvironment.Field<Button>(details, "btnSubmitWithWarnings").Enabled;
                    canCancel = TestEnvironment.Field<Button>(details, "btnCancelUpload").Enabled;
                    firstError = (string)TestEnvironment.Field<DataGridView>(details, "dgErrors").Rows[0].Cells["errorNameDataGridViewTextBoxColumn"].Value;
                    // The save dialog proposes its file in the program's folder; it is accepted as proposed.
                    TestEnvironment.WhenShown(f => f.AcceptButton != null && f.GetType().Name == "DialogForm", dialog => dialog.AcceptButton.PerformClick());
                    // Export opens a save dialog, and the handler registered on the line above
                    // accepts it.
                    TestEnvironment.Field<Button>(details, "btnExportGrid").PerformClick();

                    // A continuation that can't reach the server leaves the window open for another try.
                    var closed = false;
                    // closed becomes true only if a closing goes ahead; a closing that the form
                    // cancels leaves it false.
                    details.FormClosing += (sender, e) => closed |= !e.Cancel;
                    // The workflow endpoint points at the dead address only inside this block.
                    // Dispose writes the original config file back.
                    using (TestEnvironment.Settings("Workflow", DeadWorkflowAddress))
                    {
                        // The confirmation box is answered Yes, so the continuation is actually
                        // sent.
                        TestEnvironment.WhenShown(f => f.GetType().Name == "MessageBoxForm", box => box.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick());
                        TestEnvironment.Field<Button>(details, "btnSubmitWithWarnings").PerformClick();
                        // A red status label is the sign that the call failed.
                        Assert.True(TestEnvironment.WaitFor(() => TestEnvironment.Field<Label>(details, "lblStatus").ForeColor == System.Drawing.Color.Red));
                        // This short wait gives the window time to close if it were going to; its
                        // result is deliberately not asserted.
                        TestEnvironment.WaitFor(() => closed, 2);
                    }
                    // A retry counts as possible only if the window stayed open and its continue
                    // button is enabled again.
                    canRetry = !closed && TestEnvironment.Field<Button>(details, "btnSubmitWithWarnings").Enabled;
                    details.Close();
                });
                TestEnvironment.Field<Button>(main, "btnDetails").PerformClick();
                // A null result means every step inside the details handler ran without throwing.
                Assert.Null(failure());
            }

            Assert.Equal(new DateTime(2026, 11, 1).ToShortDateString() + " - " + new DateTime(2026, 11, 30).ToShortDateString(), period);
            Assert.True(canContinue && canCancel);
            Assert.True(canRetry);
            Assert.Equal("Backposted transaction", firstError);
            var folder = ObjectFactory.GetInstance<IFileStorageLocater>().GetFolderPath();
            // The export name starts with the company file's name followed by an underscore, and
            // Single requires exactly one such file in the folder.
            var export = Directory.GetFiles(folder, Path.GetFileNameWithoutExtension(companyFile) + "_*_SubmissionErrorsAndWarnings*").Single();
            var lines = File.ReadAllLines(export);
            Assert.Equal("Sequence Number,Trans #,Type,Date,Num,Name,Memo,Account,Class,Amount,Sequence Number,Error Code,Error Type,Error Name,Error Description", lines[0]);
            // A header plus two lines: each warning detail of the pending submission is exported
            // as one line.
            Assert.Equal(3, lines.Length);
            Assert.All(lines.Skip(1), l => Assert.Contains("\"07\",\"Warning\",\"Backposted transaction\"", l));
        }

        [Fact]
        public void ReportLinesBecomeErrorsDetailsFxRateErrorsAndCounts()
        {
            var name = Guid.NewGuid() + "-validation.csv";
            // The report has 27 quoted columns, and the header is just placeholder names C0 to
            // C26.
            var header = string.Join(",", Enumerable.Range(0, 27).Select(i => "\"C" + i + "\""));
            // Pads each row with empty fields up to 27 and quotes every field, so short rows still
            // have the full column count.
            Func<string[], string> line = fields => string.Join(",", fields.Concat(Enumerable.Repeat("", 27 - fields.Length)).Select(f => "\"" + f + "\""));
            // The report is written to the program's folder under the same name that ends the
            // report URL below.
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

            // PopulateProcessDetails is called directly on this thread rather than through Start,
            // so its results can be read straight away.
            new PopulateProcessDetailsDataBackgroundProcess { DataFileInfoDataSet = data }.PopulateProcessDetails();

            // The Warning and Error lines each give one Errors row and one Error_Details row, in
            // file order. The third line appears only in Fx_Rate_Errors.
            Assert.Equal(new[] { "5", "0" }, data.Errors.Select(e => e.Sequence_Number));
            Assert.Equal(new DateTime(2026, 10, 15), data.Errors.First().Date);
            Assert.Equal(new[] { "Warning", "Error" }, data.Error_Details.Select(d => d.Error_Type));
            Assert.Equal("Unbalanced amounts", data.Error_Details.Last().Error_Name);
            var fx = data.Fx_Rate_Errors.Single();
            Assert.Equal(new[] { "15", "CAD", "USD", "0.715" }, new[] { fx.Error_Code, fx.From_Currency_Code, fx.To_Currency_Code, fx.QBE_Exchange_Rate });
            // The description ends with the English name of the current month, taken from the
            // clock when the test runs.
            Assert.EndsWith(DateTime.Now.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture) + " month. ", fx.Error_Description);
            var summary = data.Error_Detail_Summary.Single();
            Assert.Equal(new[] { 2, 1, 2 }, new[] { (int)summary["ErrorCount"], (int)summary["WarningCount"], (int)summary["TotalCount"] });
        }

        [Fact]
        public void AValidationReportCutOffMidwayLeavesNoFileBehind()
        {
            // A server that announces 1000 bytes of the report and closes the connection after 13.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // Listening on port 0 lets the system pick a free port, which is read back from
            // LocalEndpoint to build the URL.
            listener.Start();
            new System.Threading.Thread(() =>
            {
                try
                {
                    // Each connection reads the request one byte at a time up to the blank line
                    // that ends its headers, then answers once and closes.
                    while (true)
                        using (var client = listener.AcceptTcpClient())
                        using (var stream = client.GetStream())
                        {
                            var request = "";
                            var read = new byte[1];
                            while (!request.EndsWith("\r\n\r\n") && stream.Read(read, 0, 1) == 1)
                                request += (char)read[0];
                            // Every response announces 1000 bytes. Only a GET receives a 13-byte
                            // body, so any download ends far short when the connection closes.
                            var response = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 1000\r\nx-ms-blob-type: BlockBlob\r\nETag: \"0x1\"\r\nConnection: close\r\n\r\n"
                                + (request.StartsWith("GET") ? "\"Warning\",\"5\"" : ""));
                            stream.Write(response, 0, response.Length);
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            var name = Guid.NewGuid() + "-validation.csv";
            var process = new EnsureValidationFileExistsLocallyDataBackgroundProcess { ValidationUrl = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/devstoreaccount1/datafiles/" + name + "?sig=x" };

            process.Start();
            // Join waits for the download to fail; the failure is kept in Exception.
            process.Join();
            // Stopping the listener makes AcceptTcpClient throw, and the empty catch absorbs it so
            // the thread ends.
            listener.Stop();

            Assert.NotNull(process.Exception);
            // The cut-off download must fail and leave no partial file in the program's folder.
            Assert.False(File.Exists(ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath(name)));
        }

        /// <summary>A workflow address where no server listens.</summary>
        private const string DeadWorkflowAddress = "http://127.0.0.1:1/Workflow";

        [Fact]
        public void AFailedWorkflowUpdateEndsWithItsFailure()
        {
            var statuses = new List<string>();
            var process = new WorkflowCommunicationDataBackgroundProcess { DataFileId = 1, Instruction = WorkFlowInstruction.ContinueProcessToNextOperation, WorkflowCorrelationToken = "token" };
            // Every status message is collected, and the last one must be the failure text.
            process.StatusUpdate += (message, showProgress, done) => statuses.Add(message);
            // The setting is put back once Join returns, before the asserts run.
            using (TestEnvironment.Settings("Workflow", DeadWorkflowAddress))
            {
                process.Start();
                process.Join();
            }

            Assert.NotNull(process.Exception);
            Assert.Equal(CommonStrings.WorkflowCommunicationDataBackgroundProcess_Failure, statuses.Last());
        }

        [Theory]
        [InlineData(WorkFlowInstruction.ContinueProcessToNextOperation, WorkflowStatus.CompletedSuccessWithCommit)]
        [InlineData(WorkFlowInstruction.CancelProcess, WorkflowStatus.CompletedFailureUserRejectedValidationWarnings)]
        public void EachInstructionMovesAPendingSubmissionToItsStatus(WorkFlowInstruction instruction, WorkflowStatus status)
        {
            using (var main = ShowMainWindow(ExtractionTests.SampleCompanyFile()))
            {
                var submission = PendingSubmission(main);
                // Uses the pending submission's own workflow ID and correlation token, so the
                // instruction reaches that workflow.
                var process = new WorkflowCommunicationDataBackgroundProcess { DataFileId = submission.Workflow.WorkflowId, Instruction = instruction, WorkflowCorrelationToken = submission.Workflow.CorrelationToken };
                process.Start();
                process.Join();

                Assert.Null(process.Exception);
                var grid = TestEnvironment.Field<DataGridView>(main, "dgSubmissions");
                // Refresh is pressed on each poll so the list is reloaded. The status must reach
                // the expected value within ten seconds.
                Assert.True(TestEnvironment.WaitFor(() =>
                {
                    TestEnvironment.Field<Button>(main, "btnRefresh").PerformClick();
                    return grid.Rows.Cast<DataGridViewRow>().Select(r => (DataFile)r.Tag).Single(d => d.ID == submission.ID).Workflow.Status == status;
                }, 10));
            }
        }
    }
}
