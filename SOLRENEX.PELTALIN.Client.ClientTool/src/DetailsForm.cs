using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo;
using SOLRENEX.PELTALIN.Resources;
using StructureMap;
using System.Configuration;
using System.Threading;
using System.Globalization;

namespace SOLRENEX.PELTALIN.Client.ClientTool
{
	internal partial class DetailsForm : Form
	{
		/// <summary>
		/// Internal enumeration to describe the current state of the form.
		/// </summary>
		private enum DetailsFormState
		{
			RetrievingInformation,
			RetrievalComplete,
			AllowSubmission,
			SubmittingWorkflow,
			ReadyState
		}

		/// <summary>
		/// The data file.
		/// </summary>
		internal DataFile DataFile
		{
			get;
			set;
		}

		/// <summary>
		/// The error associated with the corresponding row in the parent Data Grid View
		/// </summary>
		internal string RowError
		{
			get;
			set;
		}

		//Keeping the data file info row details in a local variable to
		//use when updating the details based on continue / cancel operations.
		private DataFileInfoDataSet.DataFileInfoRow _dataFileInfoRow = null;
		private int _dataFileID = -1;
		private bool _allowFormToClose = true;
		private string _correlationToken = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="DetailsForm"/> class.
		/// </summary>
		internal DetailsForm()
		{
			InitializeComponent();
			UpdateLocale();
			if (ConfigurationManager.AppSettings["IsTestClient"].ToLower() == "true")
			{
				this.Text = CommonStrings.TestClientName;
				this.BackColor = ColorTranslator.FromHtml("#E28C05");
			}
			FormClosing += DetailsForm_FormClosing;
		}

		/// <summary>
		/// Handles the FormClosing event of the DetailsForm control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
		private void DetailsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = !this._allowFormToClose;
		}


		/// <summary>
		/// Handles the Load event of the DetailsForm control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void DetailsForm_Load(object sender, EventArgs e)
		{
			try
			{
				EnvironmentStorageLogger.Instance.Info("DETAILS: Loading Details form.");

				SetFormState(DetailsFormState.RetrievingInformation, StatusMessageStrings.RetrievingDetailInformation);

				ClearForm();
				PopulateDataFileInfo();

				SetFormState(DetailsFormState.RetrievingInformation, StatusMessageStrings.LoadingDetailInformation);
				EnvironmentStorageLogger.Instance.Info("DETAILS: Displaying details from validation report.");

				//Call the background process class to load the data.
				var process = ObjectFactory.GetInstance<Business.Common.PopulateProcessDetailsDataBackgroundProcess>();
				process.DataFileInfoDataSet = workflowInfoDataSet;
				process.PopulateProcessDetails();

				if (fxErrorBindingSource.Count == 0)
				{
					this.dgFxErrors.Visible = false;
					this.dgFxErrors.Hide();
				}
				else
				{
					this.dgFxErrors.Visible = true;
					this.dgFxErrors.Show();
				}

				btnExportGrid.Enabled = workflowInfoDataSet.Errors.Rows.Count > 0;

				EnvironmentStorageLogger.Instance.Info("DETAILS: Finished display of validation details.");
				EnvironmentStorageLogger.Instance.Info("DETAILS: Current workflow status is: " + DataFile.Workflow.Status.ToString());

				if (DataFile.Workflow.Status.ToString().Equals("PendingUserApprovalForValidationWarnings", StringComparison.InvariantCultureIgnoreCase))
				{
					SetFormState(DetailsFormState.AllowSubmission, StatusMessageStrings.DetailInformationLoaded);
				}
				else
				{
					SetFormState(DetailsFormState.RetrievalComplete, StatusMessageStrings.DetailInformationLoaded);
				}
			}
			catch (Exception ex)
			{
				LogError(ex);
				var message = string.Format("{0}{1}", StatusMessageStrings.UnableToRetrieveDetailInformation, ex.Message);
				SetFormState(DetailsFormState.RetrievalComplete, message, true);
			}
			finally
			{
				RefreshUI();
			}
		}

		/// <summary>
		/// Handles the StatusUpdate event of backgroundProcess control.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="showProgress">if set to <c>true</c> [show progress].</param>
		/// <param name="done">if set to <c>true</c> [done].</param>
		private void backgroundProcess_StatusUpdate(string message, bool showProgress, bool done)
		{
			Invoke((MethodInvoker)(() =>
			{
				lblStatus.Text = message;
			}));

			EnvironmentStorageLogger.Instance.Info(message);
		}

		/// <summary>
		/// Handles the ProcessCompleted event of workflowCommunicationProcess
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void workflowCommunicationProcess_ProcessCompleted(object sender, EventArgs e)
		{
			try
			{
				var process = (WorkflowCommunicationDataBackgroundProcess)sender;
				if (!process.ExceptionOccurredInProcess)
				{
					var instruction = process.Instruction;

					Invoke((MethodInvoker)(() =>
					{
						EnvironmentStorageLogger.Instance.Info("DETAILS: Workflow continuation complete.");
						if (instruction == WorkFlowInstruction.CancelProcess)
						{
							SetFormState(DetailsFormState.ReadyState, StatusMessageStrings.WorkflowCancelation);
							lblStatus.Text = StatusMessageStrings.WorkflowCancelation;
						}
						else if (instruction == WorkFlowInstruction.ContinueProcessToNextOperation)
						{
							SetFormState(DetailsFormState.ReadyState, StatusMessageStrings.WorkflowContinuation);
							lblStatus.Text = StatusMessageStrings.WorkflowContinuation;
						}
						// Only a completed continuation or cancellation closes the form; after a
						// failure it stays open for another try.
						Close();
					}));
				}
				else
				{
					Invoke((MethodInvoker)(() =>
					{
						LogError(process.Exception);
						var exceptionMessage = ExceptionHelper.GetUserExceptionMessage(process.Exception);
						var message = exceptionMessage ?? string.Format("{0}{1}", StatusMessageStrings.UnableToContinueWorkflow, process.Exception.Message);
						SetFormState(DetailsFormState.AllowSubmission, message, true);
					}));
				}
			}
			catch (Exception ex)
			{
				Invoke((MethodInvoker)(() =>
				{
					LogError(ex);
					var message = string.Format("{0}{1}", StatusMessageStrings.UnableToContinueWorkflow, ex.Message);
					SetFormState(DetailsFormState.AllowSubmission, message, true);
				}));
			}
		}

		/// <summary>
		///  Handles this.btnSubmitWithWarnings.Click event
		/// By default the process is set to continue
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnSubmitWithWarnings_Click(object sender, EventArgs e)
		{
			try
			{
				Form form = new Form {TopMost = true};
				var result = MessageBox.Show(form, StatusMessageStrings.ConfirmSubmissionWithWarnings_Description, StatusMessageStrings.ConfirmSubmissionWithWarnings_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				form.Dispose();

				if (result == DialogResult.Yes)
				{
					SetFormState(DetailsFormState.SubmittingWorkflow, StatusMessageStrings.SubmittingWorkflow);
					EnvironmentStorageLogger.Instance.Info("DETAILS: Submitting workflow with warnings.");

					var process = ObjectFactory.GetInstance<Business.Common.WorkflowCommunicationDataBackgroundProcess>();
					process.ProcessCompleted += workflowCommunicationProcess_ProcessCompleted;
					process.StatusUpdate += backgroundProcess_StatusUpdate;
					process.DataFileId = this._dataFileID;
					process.WorkflowCorrelationToken = this._correlationToken;
					process.Instruction = WorkFlowInstruction.ContinueProcessToNextOperation;
					process.Start();
				}
				else
				{
					SetFormState(DetailsFormState.AllowSubmission, StatusMessageStrings.SubmitWorkflowCancelled);
				}
			}
			catch (Exception ex)
			{
				LogError(ex);
				var message = string.Format("{0}{1}", StatusMessageStrings.UnexpectedError, ex.Message);
				SetFormState(DetailsFormState.AllowSubmission, message, true);
			}
		}

		/// <summary>
		/// Handles this.btnCancelUpload.Click event
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnCancelUpload_Click(object sender, EventArgs e)
		{
			try
			{
				Form form = new Form { TopMost = true };
				var result = MessageBox.Show(form, StatusMessageStrings.ConfirmUploadCancel_Description, StatusMessageStrings.ConfirmUploadCancel_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				form.Dispose();

				if (result == DialogResult.Yes)
				{
					SetFormState(DetailsFormState.SubmittingWorkflow, StatusMessageStrings.SubmittingWorkflow);
					EnvironmentStorageLogger.Instance.Info("DETAILS: Terminating workflow that has warnings.");

					var process = ObjectFactory.GetInstance<Business.Common.WorkflowCommunicationDataBackgroundProcess>();
					process.ProcessCompleted += workflowCommunicationProcess_ProcessCompleted;
					process.StatusUpdate += backgroundProcess_StatusUpdate;
					process.DataFileId = this._dataFileID;
					process.WorkflowCorrelationToken = this._correlationToken;

					process.Instruction = WorkFlowInstruction.CancelProcess;
					process.Start();
				}
				else
				{
					SetFormState(DetailsFormState.AllowSubmission, StatusMessageStrings.SubmitWorkflowCancelled);
				}
			}
			catch (Exception ex)
			{
				LogError(ex);
				var message = string.Format("{0}{1}", StatusMessageStrings.UnexpectedError, ex.Message);
				SetFormState(DetailsFormState.AllowSubmission, message, true);
			}
		}

		/// <summary>
		/// Handles the Click event of the btnExportGrid control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnExportGrid_Click(object sender, EventArgs e)
		{
			try
			{				
				var saveErrorsFile = new SaveFileDialog();
				saveErrorsFile.Title = "Save submission errors and warnings file as...";
				saveErrorsFile.Filter = "Excel files (*.csv)|*.csv";
				saveErrorsFile.AutoUpgradeEnabled = true;
				saveErrorsFile.DefaultExt = "csv";
				saveErrorsFile.InitialDirectory = ObjectFactory.GetInstance<IFileStorageLocater>().GetFolderPath();
				saveErrorsFile.FileName = string.Format("{0}_{1}_{2}_SubmissionErrorsAndWarnings", workflowInfoDataSet.DataFileInfo[0].File_Name, workflowInfoDataSet.DataFileInfo[0].Period_Start_Date.ToShortDateString().Replace("/", ""), workflowInfoDataSet.DataFileInfo[0].Period_End_Date.ToShortDateString().Replace("/", ""));
				saveErrorsFile.OverwritePrompt = true;

				if (saveErrorsFile.ShowDialog() == DialogResult.OK)
				{
					using (FileStream fs = new FileStream(saveErrorsFile.FileName, FileMode.Create, FileAccess.ReadWrite))
					using (StreamWriter sw = new StreamWriter(fs))
					{
						List<string> errorColumns = new List<string>();
						List<string> errorDetailColumns = new List<string>();
						// add header's
						var sbHeader = new System.Text.StringBuilder();
						for (int i = 0; i < workflowInfoDataSet.Errors.Columns.Count; i++)
						{
							var column = workflowInfoDataSet.Errors.Columns[i];
							if (i == 0)
								sbHeader.AppendFormat("{0}", column.ColumnName);
							else
								sbHeader.AppendFormat(",{0}", column.ColumnName);

							errorColumns.Add(column.ColumnName);
						}

						for (int i = 0; i < workflowInfoDataSet.Error_Details.Columns.Count; i++)
						{
							var column = workflowInfoDataSet.Error_Details.Columns[i];
							sbHeader.AppendFormat(",{0}", column.ColumnName);

							errorDetailColumns.Add(column.ColumnName);
						}

						sw.WriteLine(sbHeader.ToString());

						for (int i = 0; i < workflowInfoDataSet.Errors.Rows.Count; i++)
						{
							System.Data.DataRow row = workflowInfoDataSet.Errors.Rows[i];
							var errorDetails = workflowInfoDataSet.Error_Details.Where(r => r.Sequence_Number == row["Sequence Number"].ToString()).ToList();

							foreach (var detailRow in errorDetails)
							{
								// create a string builder
								var sb = new System.Text.StringBuilder();

								for (int j = 0; j < errorColumns.Count;j++ )
								{
									//add items of data table
									if (j == 0)
										sb.AppendFormat("\"{0}\"", row[errorColumns[j]].ToString().Replace("\"", "\"\""));
									else
										sb.AppendFormat(",\"{0}\"", row[errorColumns[j]].ToString().Replace("\"", "\"\""));
								}

								for (int k = 0; k < errorDetailColumns.Count; k++)
								{
									//add items of data table
									sb.AppendFormat(",\"{0}\"", detailRow[errorDetailColumns[k]].ToString().Replace("\"", "\"\""));
								}

								sw.WriteLine(sb.ToString());
							}						
						}
					}

					SetFormState(DetailsFormState.ReadyState, CommonStrings.ExportGrid_Success);
				}
			}
			catch (Exception ex)
			{
				SetFormState(DetailsFormState.ReadyState, CommonStrings.ExportGrid_Failure, true);
				LogError(ex);
			}
		}

		/// <summary>
		/// Updates the locale of all of the text elements on this form to the CurrentUICulture of the thread.
		/// </summary>
		private void UpdateLocale()
		{
			CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;

			var resources = new ComponentResourceManager(typeof(DetailsForm));
			foreach (System.Windows.Forms.Control control in this.Controls)
			{
				resources.ApplyResources(control, control.Name, uiCulture);
			}

			CommonStrings.Culture = uiCulture;
			ErrorCodeStrings.Culture = uiCulture;
			StatusMessageStrings.Culture = uiCulture;
		}

		private void PopulateDataFileInfo()
		{
			var row = (DataFileInfoDataSet.DataFileInfoRow)workflowInfoDataSet.DataFileInfo.NewRow();

			row.Currency = DataFile.Workflow.ParentDataFile.Currency;
			row.DataFileID = DataFile.Workflow.WorkflowId;
			row.File_Name = Path.GetFileNameWithoutExtension(DataFile.Workflow.ParentDataFile.FileName);
			row.Last_Modified_Transaction_Date = DataFile.LatestModifiedTransactionDateTime;
			row.MappedDataFileUrl = DataFile.MappedDataFileUri == null ? string.Empty : DataFile.MappedDataFileUri.OriginalString;
			row.Period_End_Date = DataFile.Workflow.ParentDataFile.ReportingPeriod.EndDateTime;
			row.Period_Start_Date = DataFile.Workflow.ParentDataFile.ReportingPeriod.StartDateTime;
			row.RowError = this.RowError;
			row.Status = DataFile.Workflow.Status.ToString();
			row.Submitted_Date = DataFile.Workflow.CreatedDateTime;
			row.ValidationReportUrl = DataFile.ValidationReportUri == null ? string.Empty : DataFile.ValidationReportUri.OriginalString;
			row.WorkflowCorrelationToken = DataFile.Workflow.CorrelationToken;

			workflowInfoDataSet.DataFileInfo.Rows.Add(row);

			txtDataFile.Text = workflowInfoDataSet.DataFileInfo.First().File_Name;
			txtReportingPeriod.Text = new Business.BL.ReportingPeriod { StartDate = workflowInfoDataSet.DataFileInfo[0].Period_Start_Date, EndDate = workflowInfoDataSet.DataFileInfo[0].Period_End_Date }.DisplayText;

			EnvironmentStorageLogger.Instance.Info("DETAILS: Validation for (company, period): " + txtDataFile.Text + " - " + txtReportingPeriod.Text);

			this._dataFileID = workflowInfoDataSet.DataFileInfo.First().DataFileID;
			this._correlationToken = workflowInfoDataSet.DataFileInfo.First().WorkflowCorrelationToken;
		}

		/// <summary>
		/// Clears any existing data prior to destroying the form.
		/// </summary>
		private void ClearForm()
		{
			workflowInfoDataSet.Clear();
			this.RefreshUI();
		}

		private void RefreshUI()
		{
			// Mono drops a DataMember that it could not resolve while the parent list was empty, so the
			// relation is named again once the rows are there, and the grid is bound to it anew.
			errorsErrorDetailsBindingSource.DataMember = "Errors_Error Details";
			dgErrors.DataSource = null;
			dgErrors.DataSource = errorsErrorDetailsBindingSource;
			errorsErrorDetailsBindingSource.ResetBindings(false);
			errorBindingSource.ResetBindings(false);
			summaryBindingSource.ResetBindings(false);
			fxErrorBindingSource.ResetBindings(false);
			dgTransactions.Refresh();
			this.Refresh();
		}

		/// <summary>
		/// Sets the form state.
		/// </summary>
		/// <param name="formState">State of the form.</param>
		/// <param name="statusMessage">The status message.</param>
		/// <param name="isError">if set to <c>true</c> [is error].</param>
		private void SetFormState(DetailsFormState formState, string statusMessage, bool isError = false)
		{
			lblStatus.Text = statusMessage ?? lblStatus.Text;
			lblStatus.ForeColor = isError ? Color.Red : Color.Black;

			switch (formState)
			{
				case DetailsFormState.SubmittingWorkflow:
					Cursor.Current = Cursors.WaitCursor;
					progressBar.Style = ProgressBarStyle.Marquee;
					this._allowFormToClose = false;
					break;
				case DetailsFormState.RetrievingInformation:
					Cursor.Current = Cursors.WaitCursor;
					progressBar.Style = ProgressBarStyle.Marquee;
					this._allowFormToClose = false;
					break;
				case DetailsFormState.RetrievalComplete:
					Cursor.Current = Cursors.Arrow;
					btnSubmitWithWarnings.Enabled = false;
					btnCancelUpload.Enabled = false;
					progressBar.Style = ProgressBarStyle.Continuous;
					this._allowFormToClose = true;
					break;
				case DetailsFormState.AllowSubmission:
					Cursor.Current = Cursors.Arrow;
					btnSubmitWithWarnings.Enabled = true;
					btnCancelUpload.Enabled = true;
					progressBar.Style = ProgressBarStyle.Continuous;
					this._allowFormToClose = true;
					break;
				case DetailsFormState.ReadyState:
					Cursor.Current = Cursors.Arrow;
					progressBar.Style = ProgressBarStyle.Continuous;
					this._allowFormToClose = true;
					break;
				default:
					Cursor.Current = Cursors.Arrow;
					progressBar.Style = ProgressBarStyle.Continuous;
					this._allowFormToClose = true;
					break;
			}

			this.RefreshUI();
		}

		/// <summary>
		/// Centralized location for all error logging occuring within this particular form.
		/// </summary>
		/// <param name="ex">The ex.</param>
		/// <param name="message">The message.</param>
		private void LogError(Exception ex, string message = null)
		{
			if (!String.IsNullOrEmpty(message))
				EnvironmentStorageLogger.Instance.Error(message);

			EnvironmentStorageLogger.Instance.Error(string.Format("Exception Occurred within DetailsForm: {0}.{1}{2}{3}", ex.Message, System.Environment.NewLine, ex.StackTrace,System.Environment.NewLine));
		}

		private void dgErrors_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{

		}
	}
}
