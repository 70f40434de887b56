/*
 * Drives the main window through a fixed sequence of background steps, each run through RunProcess
 * in a modal LongProcessDialog that reports any failure and returns false. Loading lists the
 * QuickBooks company files and the user's submissions. Choosing a file resolves its info into
 * _qbFile and loads that company's reporting periods. Submitting re-reads the open file's product
 * info, extracts the period's data, submits the output files and reloads the submissions.
 * _dataFiles, filled by each successful reload, is read by the submit step and shown in the grid,
 * where each row's Tag holds its DataFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo;
using SOLRENEX.PELTALIN.Client.ClientTool.Controls;
using SOLRENEX.PELTALIN.Resources;
using ReportingPeriod = SOLRENEX.PELTALIN.Client.Business.BL.ReportingPeriod;

namespace SOLRENEX.PELTALIN.Client.ClientTool
{
    /// <summary>
    /// The program's main window, opened after a sign-in: the user's submissions, a new submission
    /// from a QuickBooks company file, the details of a submission and the upload of documents.
    /// Each step runs as a background process in a LongProcessDialog.
    /// </summary>
    public class MainForm : Form
    {
        private IContainer components = null;
        private Label lblQbFile;
        private ComboBox cmbQbFiles;
        private Label lblPeriod;
        private ComboBox cmbPeriods;
        private Button btnSubmit;
        private Label lblSubmissions;
        private DataGridView dgSubmissions;
        private DataGridViewTextBoxColumn colFile;
        private DataGridViewTextBoxColumn colPeriod;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colSubmitted;
        private DataGridViewTextBoxColumn colError;
        private Button btnRefresh;
        private Button btnDetails;
        private Button btnUploadDocuments;
        private Label lblMainStatus;

        /// <summary>
        /// Submissions from the last successful reload; it starts empty and a null result is
        /// replaced by an empty list, so readers never see null.
        /// </summary>
        private List<DataFile> _dataFiles = new List<DataFile>();
        /// <summary>
        /// The resolved company file, or null while nothing usable is selected; the selection
        /// handler resets it first, so a failed step leaves Submit disabled.
        /// </summary>
        private QbFileInfo _qbFile;

        public MainForm()
        {
            // Must run before UpdateLocale, which walks the controls and grid columns this
            // creates.
            InitializeComponent();
            UpdateLocale();
            // The IsTestClient setting must be present because ToLower is called on it; the
            // comparison ignores case, so "True" also matches.
            if (ConfigurationManager.AppSettings["IsTestClient"].ToLower() == "true")
            {
                this.Text = CommonStrings.TestClientName;
                this.BackColor = ColorTranslator.FromHtml("#E28C05");
            }
        }

        /// <summary>
        /// A workflow that ended in a failure or a termination gives its status text as the error.
        /// </summary>
        private static string ErrorOf(DataFile dataFile)
        {
            // Matches on the start of the status name, so every status whose name begins with
            // Terminated or CompletedFailure counts as an error; any other status gives an empty
            // error cell.
            var status = dataFile.Workflow.Status.ToString();
            return status.StartsWith("Terminated") || status.StartsWith("CompletedFailure") ? StatusText(dataFile) : string.Empty;
        }

        private static string StatusText(DataFile dataFile)
        {
            // Looks up a localized text keyed by the status name in CommonStrings.Culture; with no
            // such resource the raw status name is shown.
            return EmailMessages.ResourceManager.GetString(dataFile.Workflow.Status.ToString(), CommonStrings.Culture) ?? dataFile.Workflow.Status.ToString();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            EnvironmentStorageLogger.Instance.Info("MAIN: Loading main form.");
            var files = new PopulateAvailableQbFilesDataBackgroundProcess { QBInfo = ConfigurationManager.AppSettings["QBInfo"] };
            // The combo is bound only when the lookup succeeded, but the submission list is loaded
            // either way.
            if (RunProcess(files, StatusMessageStrings.IdentifyingQuickBooksFile))
            {
                cmbQbFiles.DataSource = files.QbFiles;
                cmbQbFiles.DisplayMember = "CompanyName";
            }
            RefreshSubmissions();
        }

        private void RefreshSubmissions()
        {
            var process = new PopulateWorkflowInfoDataBackgroundProcess();
            // On failure the grid and _dataFiles keep their previous contents.
            if (!RunProcess(process, CommonStrings.PopulateWorkflowInfoDataBackgroundProcess_Start))
                return;
            _dataFiles = process.DataFiles ?? new List<DataFile>();
            dgSubmissions.Rows.Clear();
            // Newest first by workflow creation time; the Tag carries the DataFile so Details
            // reads the row's own file whatever the order.
            foreach (var dataFile in _dataFiles.OrderByDescending(d => d.Workflow.CreatedDateTime))
            {
                // Built only to reuse DisplayText, so the grid shows periods in the same form as
                // the period combo.
                var period = new ReportingPeriod { StartDate = dataFile.ReportingPeriod.StartDateTime, EndDate = dataFile.ReportingPeriod.EndDateTime };
                var index = dgSubmissions.Rows.Add(Path.GetFileNameWithoutExtension(dataFile.FileName), period.DisplayText, StatusText(dataFile), dataFile.Workflow.CreatedDateTime.ToString("g"), ErrorOf(dataFile));
                dgSubmissions.Rows[index].Tag = dataFile;
            }
            // The grid does not allow user-added rows, so Count is the number of submissions and
            // Details stays disabled on an empty list.
            btnDetails.Enabled = dgSubmissions.Rows.Count > 0;
        }

        private void cmbQbFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            var entry = cmbQbFiles.SelectedItem as QbFileInfo;
            _qbFile = null;
            cmbPeriods.DataSource = null;
            btnSubmit.Enabled = false;
            // An entry whose path is "0" is treated like no selection and leaves the form reset.
            if (entry == null || entry.QbFilePath == "0")
                return;

            QbFileInfo openFile = null;
            if (entry.QbFilePath == string.Empty)
            {
                // An entry with an empty path is replaced by the QbFileInfo this process returns;
                // if it fails, _qbFile stays null.
                var info = new RetrieveInfoForOpenQbFileDataBackgroundProcess();
                if (!RunProcess(info, StatusMessageStrings.IdentifyingQuickBooksFile))
                    return;
                openFile = info.QbFileInfo;
            }
            _qbFile = entry.QbFilePath == string.Empty ? openFile : entry;

            lblMainStatus.Text = StatusMessageStrings.RetrievingPeriods;
            // Periods are looked up by company name, not by file path.
            var periods = new PopulateAvailableReportingPeriodsDataBackgroundProcess { CompanyName = _qbFile.CompanyName };
            if (!RunProcess(periods, StatusMessageStrings.RetrievingPeriods))
            {
                lblMainStatus.Text = StatusMessageStrings.UnableToLoadReportingPeriods;
                return;
            }
            cmbPeriods.DataSource = periods.ReportingPeriods;
            cmbPeriods.DisplayMember = "DisplayText";
            // Submit is enabled only when at least one period came back; the status text says
            // which case occurred.
            btnSubmit.Enabled = periods.ReportingPeriods.Count > 0;
            lblMainStatus.Text = periods.ReportingPeriods.Count > 0 ? CommonStrings.AddNewForm_ReportingPeriodsRetrieved : StatusMessageStrings.NoPeriodsAvailable;
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            var period = cmbPeriods.SelectedItem as ReportingPeriod;
            if (_qbFile == null || period == null)
                return;

            // Runs again at submit time because the extract needs the maximum qbXML version from
            // QbProductInfo, which the selection step does not keep.
            var info = new RetrieveInfoForOpenQbFileDataBackgroundProcess();
            if (!RunProcess(info, StatusMessageStrings.IdentifyingQuickBooksFile))
                return;

            lblMainStatus.Text = StatusMessageStrings.ProcessingQuickBooksData;
            // Each of the three steps stops the submit if it fails. The exact path match picks
            // earlier submissions of the same file: with earlier dates X and Y where Y is later,
            // Max gives Y.
            var extract = new ExtractQuickbooksDataBackgroundProcess
            {
                QbFile = _qbFile.QbFilePath,
                QbXMLVersion = info.QbProductInfo.MaxSupportedQBXMLVersion,
                PeriodStartDate = period.StartDate,
                PeriodEndDate = period.EndDate,
                // The latest of the earlier submissions of this company file, or none (default) for its first.
                LastModifiedTransactionDate = _dataFiles.Where(d => d.FilePathOnClient == _qbFile.QbFilePath).Select(d => d.LatestModifiedTransactionDateTime).DefaultIfEmpty().Max()
            };
            if (!RunProcess(extract, StatusMessageStrings.ProcessingQuickBooksData))
                return;

            lblMainStatus.Text = StatusMessageStrings.SubmittingDataFile;
            // Takes the output files and the qbXML version from the extract, not from the earlier
            // product info.
            var submit = new SubmitNewDataFileDataBackgroundProcess
            {
                OutputFile = extract.OutputFile,
                InventoryFile = extract.InventoryOutputFile,
                CommitmentFile = extract.CommitmentOutputFile,
                PeriodStartDateTime = period.StartDate,
                PeriodEndDateTime = period.EndDate,
                CompanyName = _qbFile.CompanyName,
                QbFile = _qbFile.QbFilePath,
                QbXMLVersion = extract.QbXMLVersion
            };
            if (RunProcess(submit, StatusMessageStrings.SubmittingDataFile))
                lblMainStatus.Text = StatusMessageStrings.DataFileSubmitted;
            // Reloads even after a failed submit, so the grid reflects whatever the service now
            // holds.
            RefreshSubmissions();
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            if (dgSubmissions.CurrentRow == null)
                return;
            // The Tag was set by RefreshSubmissions.
            var dataFile = (DataFile)dgSubmissions.CurrentRow.Tag;
            if (dataFile.ValidationReportUri != null)
            {
                // The report is fetched before the dialog opens; if the fetch fails, no dialog is
                // shown.
                var ensure = new EnsureValidationFileExistsLocallyDataBackgroundProcess { ValidationUrl = dataFile.ValidationReportUri.AbsoluteUri };
                if (!RunProcess(ensure, CommonStrings.EnsureValidationFileExistsLocallyDataBackgroundProcess_Start))
                    return;
            }
            using (var details = new DetailsForm { DataFile = dataFile, RowError = ErrorOf(dataFile) })
            {
                details.ShowDialog(this);
            }
            // Reloads after the dialog closes, so any change made there shows in the grid.
            RefreshSubmissions();
        }

        private void btnUploadDocuments_Click(object sender, EventArgs e)
        {
            // The "&" mnemonic marker is stripped so the button text reads as a plain title.
            using (var dialog = new OpenFileDialog { Multiselect = true, Title = btnUploadDocuments.Text.Replace("&", "") })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // No company file is required here; with nothing selected, CompanyName is null.
                var upload = new BlobUploadBackgroundProcess { CompanyName = _qbFile?.CompanyName, FilesToUpload = dialog.FileNames.ToList() };
                if (RunProcess(upload, CommonStrings.BlobUploadBackgroundProcess_Start))
                    lblMainStatus.Text = CommonStrings.BlobUploadBackgroundProcess_Complete;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshSubmissions();
        }

        /// <summary>
        /// Runs the process in a progress dialog; a failure shows its message and gives false.
        /// </summary>
        private bool RunProcess(BackgroundProcessBase process, string title)
        {
            // ShowDialog blocks until the dialog closes, so the process's outcome and results are
            // read only after it has run.
            using (var dialog = new LongProcessDialog { BackgroundProcess = process, Title = title, ExitWhenDone = true, ShowPercentage = true })
            {
                dialog.ShowDialog(this);
            }
            if (!process.ExceptionOccurredInProcess)
                return true;

            EnvironmentStorageLogger.Instance.Error("MAIN: " + process.Exception.Message);
            // A message from ExceptionHelper is preferred; otherwise the generic prefix is joined
            // to the raw exception message.
            var message = ExceptionHelper.GetUserExceptionMessage(process.Exception) ?? StatusMessageStrings.UnexpectedError + process.Exception.Message;
            lblMainStatus.Text = message;
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Updates the texts of this window to the CurrentUICulture of the thread.
        /// </summary>
        private void UpdateLocale()
        {
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
            var resources = new ComponentResourceManager(typeof(MainForm));
            resources.ApplyResources(this, "$this", uiCulture);
            // Only direct children of the form are walked, and every control here is added
            // directly to it.
            foreach (Control control in this.Controls)
            {
                resources.ApplyResources(control, control.Name, uiCulture);
            }
            // Grid columns are not in Controls, so they need their own pass.
            foreach (DataGridViewColumn column in dgSubmissions.Columns)
            {
                resources.ApplyResources(column, column.Name, uiCulture);
            }
            // Keeps later resource lookups in these classes in the same culture as the window
            // texts.
            CommonStrings.Culture = uiCulture;
            ErrorCodeStrings.Culture = uiCulture;
            StatusMessageStrings.Culture = uiCulture;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only, single-row select; a double-click goes through
        /// btnDetails.PerformClick, which does nothing while that button is disabled. Submit and
        /// Details start disabled until data enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(MainForm));
            this.lblQbFile = new Label();
            this.cmbQbFiles = new ComboBox();
            this.lblPeriod = new Label();
            this.cmbPeriods = new ComboBox();
            this.btnSubmit = new Button();
            this.lblSubmissions = new Label();
            this.dgSubmissions = new DataGridView();
            this.colFile = new DataGridViewTextBoxColumn();
            this.colPeriod = new DataGridViewTextBoxColumn();
            this.colStatus = new DataGridViewTextBoxColumn();
            this.colSubmitted = new DataGridViewTextBoxColumn();
            this.colError = new DataGridViewTextBoxColumn();
            this.btnRefresh = new Button();
            this.btnDetails = new Button();
            this.btnUploadDocuments = new Button();
            this.lblMainStatus = new Label();
            ((ISupportInitialize)(this.dgSubmissions)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.lblQbFile, "lblQbFile");
            this.lblQbFile.Name = "lblQbFile";

            resources.ApplyResources(this.cmbQbFiles, "cmbQbFiles");
            this.cmbQbFiles.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbQbFiles.Name = "cmbQbFiles";
            this.cmbQbFiles.SelectedIndexChanged += new EventHandler(this.cmbQbFiles_SelectedIndexChanged);

            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";

            resources.ApplyResources(this.cmbPeriods, "cmbPeriods");
            this.cmbPeriods.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPeriods.Name = "cmbPeriods";

            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Enabled = false;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);

            resources.ApplyResources(this.lblSubmissions, "lblSubmissions");
            this.lblSubmissions.Name = "lblSubmissions";

            this.dgSubmissions.AllowUserToAddRows = false;
            this.dgSubmissions.AllowUserToDeleteRows = false;
            this.dgSubmissions.ReadOnly = true;
            this.dgSubmissions.RowHeadersVisible = false;
            this.dgSubmissions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgSubmissions.MultiSelect = false;
            this.dgSubmissions.Columns.AddRange(new DataGridViewColumn[] { this.colFile, this.colPeriod, this.colStatus, this.colSubmitted, this.colError });
            resources.ApplyResources(this.dgSubmissions, "dgSubmissions");
            this.dgSubmissions.Name = "dgSubmissions";
            this.dgSubmissions.CellDoubleClick += (s, e) => this.btnDetails.PerformClick();

            resources.ApplyResources(this.colFile, "colFile");
            this.colFile.Name = "colFile";
            resources.ApplyResources(this.colPeriod, "colPeriod");
            this.colPeriod.Name = "colPeriod";
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            resources.ApplyResources(this.colSubmitted, "colSubmitted");
            this.colSubmitted.Name = "colSubmitted";
            resources.ApplyResources(this.colError, "colError");
            this.colError.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colError.Name = "colError";

            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);

            resources.ApplyResources(this.btnDetails, "btnDetails");
            this.btnDetails.Enabled = false;
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new EventHandler(this.btnDetails_Click);

            resources.ApplyResources(this.btnUploadDocuments, "btnUploadDocuments");
            this.btnUploadDocuments.Name = "btnUploadDocuments";
            this.btnUploadDocuments.UseVisualStyleBackColor = true;
            this.btnUploadDocuments.Click += new EventHandler(this.btnUploadDocuments_Click);

            resources.ApplyResources(this.lblMainStatus, "lblMainStatus");
            this.lblMainStatus.Name = "lblMainStatus";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblMainStatus);
            this.Controls.Add(this.btnUploadDocuments);
            this.Controls.Add(this.btnDetails);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.dgSubmissions);
            this.Controls.Add(this.lblSubmissions);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.cmbPeriods);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.cmbQbFiles);
            this.Controls.Add(this.lblQbFile);
            this.Name = "MainForm";
            this.Load += new EventHandler(this.MainForm_Load);
            ((ISupportInitialize)(this.dgSubmissions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
