namespace SOLRENEX.PELTALIN.Client.ClientTool
{
    internal partial class DetailsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(DetailsForm));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgTransactions = new global::System.Windows.Forms.DataGridView();
            this.sequenceNumberDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memoDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.accountDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.classDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amountDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorBindingSource = new global::System.Windows.Forms.BindingSource(this.components);
            this.workflowInfoDataSet = new global::SOLRENEX.PELTALIN.Client.Business.DataSets.DataFileInfoDataSet();
            this.dgErrors = new global::System.Windows.Forms.DataGridView();
            this.sequenceNumberDataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorCodeDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorTypeDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorNameDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorDescriptionDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorsErrorDetailsBindingSource = new global::System.Windows.Forms.BindingSource(this.components);
            this.lblReportingPeriod = new System.Windows.Forms.Label();
            this.lblDataFile = new System.Windows.Forms.Label();
            this.transactionIDDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.workflowInfoIDDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblProcessStatus = new System.Windows.Forms.Label();
            this.txtReportingPeriod = new System.Windows.Forms.TextBox();
            this.txtDataFile = new System.Windows.Forms.TextBox();
            this.transactionIDDataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSubmitWithWarnings = new System.Windows.Forms.Button();
            this.lblErrorCountTotal = new System.Windows.Forms.Label();
            this.summaryBindingSource = new global::System.Windows.Forms.BindingSource(this.components);
            this.lblTxnWithErrorCount = new System.Windows.Forms.Label();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTxnsWithErrors = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancelUpload = new System.Windows.Forms.Button();
            this.btnExportGrid = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new global::System.Windows.Forms.SaveFileDialog();
            this.dgFxErrors = new System.Windows.Forms.DataGridView();
            this.fxErrorBindingSource = new global::System.Windows.Forms.BindingSource(this.components);
            this.errorCodeDataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorTypeDataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.caldeLorExchangeRateDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorCodeDataGridViewTextBoxColumn2 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorCodeDataGridViewTextBoxColumn3 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorTypeDataGridViewTextBoxColumn2 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorDescriptionDataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorNameDataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validationDateTimeDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fromCurrencyCodeDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toCurrencyCodeDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.caldeLorExchangeRateDataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lawsonExchangeRateDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.asOfDateDataGridViewTextBoxColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            ((global::System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgTransactions)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorBindingSource)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.workflowInfoDataSet)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgErrors)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorsErrorDetailsBindingSource)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.summaryBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgFxErrors)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.fxErrorBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            //  splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            //  splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgTransactions);
            // 
            //  splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgErrors);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            //  dgTransactions
            // 
            this.dgTransactions.AllowUserToAddRows = false;
            this.dgTransactions.AllowUserToDeleteRows = false;
            this.dgTransactions.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgTransactions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgTransactions.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTransactions.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.sequenceNumberDataGridViewTextBoxColumn,
            this.transDataGridViewTextBoxColumn,
            this.typeDataGridViewTextBoxColumn,
            this.dateDataGridViewTextBoxColumn,
            this.numDataGridViewTextBoxColumn,
            this.nameDataGridViewTextBoxColumn,
            this.memoDataGridViewTextBoxColumn,
            this.accountDataGridViewTextBoxColumn,
            this.classDataGridViewTextBoxColumn,
            this.amountDataGridViewTextBoxColumn});
            this.dgTransactions.DataSource = this.errorBindingSource;
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgTransactions.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgTransactions, "dgTransactions");
            this.dgTransactions.EditMode = global::System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgTransactions.MultiSelect = false;
            this.dgTransactions.Name = "dgTransactions";
            dataGridViewCellStyle3.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgTransactions.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgTransactions.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            //  sequenceNumberDataGridViewTextBoxColumn
            // 
            this.sequenceNumberDataGridViewTextBoxColumn.DataPropertyName = "Sequence Number";
            resources.ApplyResources(this.sequenceNumberDataGridViewTextBoxColumn, "sequenceNumberDataGridViewTextBoxColumn");
            this.sequenceNumberDataGridViewTextBoxColumn.Name = "sequenceNumberDataGridViewTextBoxColumn";
            // 
            //  transDataGridViewTextBoxColumn
            // 
            this.transDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.transDataGridViewTextBoxColumn.DataPropertyName = "Trans #";
            resources.ApplyResources(this.transDataGridViewTextBoxColumn, "transDataGridViewTextBoxColumn");
            this.transDataGridViewTextBoxColumn.Name = "transDataGridViewTextBoxColumn";
            // 
            //  typeDataGridViewTextBoxColumn
            // 
            this.typeDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
            resources.ApplyResources(this.typeDataGridViewTextBoxColumn, "typeDataGridViewTextBoxColumn");
            this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
            // 
            //  dateDataGridViewTextBoxColumn
            // 
            this.dateDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dateDataGridViewTextBoxColumn.DataPropertyName = "Date";
            resources.ApplyResources(this.dateDataGridViewTextBoxColumn, "dateDataGridViewTextBoxColumn");
            this.dateDataGridViewTextBoxColumn.Name = "dateDataGridViewTextBoxColumn";
            // 
            //  numDataGridViewTextBoxColumn
            // 
            this.numDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.numDataGridViewTextBoxColumn.DataPropertyName = "Num";
            resources.ApplyResources(this.numDataGridViewTextBoxColumn, "numDataGridViewTextBoxColumn");
            this.numDataGridViewTextBoxColumn.Name = "numDataGridViewTextBoxColumn";
            // 
            //  nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            resources.ApplyResources(this.nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn");
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            // 
            //  memoDataGridViewTextBoxColumn
            // 
            this.memoDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.memoDataGridViewTextBoxColumn.DataPropertyName = "Memo";
            resources.ApplyResources(this.memoDataGridViewTextBoxColumn, "memoDataGridViewTextBoxColumn");
            this.memoDataGridViewTextBoxColumn.Name = "memoDataGridViewTextBoxColumn";
            // 
            //  accountDataGridViewTextBoxColumn
            // 
            this.accountDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.accountDataGridViewTextBoxColumn.DataPropertyName = "Account";
            resources.ApplyResources(this.accountDataGridViewTextBoxColumn, "accountDataGridViewTextBoxColumn");
            this.accountDataGridViewTextBoxColumn.Name = "accountDataGridViewTextBoxColumn";
            // 
            //  classDataGridViewTextBoxColumn
            // 
            this.classDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.classDataGridViewTextBoxColumn.DataPropertyName = "Class";
            resources.ApplyResources(this.classDataGridViewTextBoxColumn, "classDataGridViewTextBoxColumn");
            this.classDataGridViewTextBoxColumn.Name = "classDataGridViewTextBoxColumn";
            // 
            //  amountDataGridViewTextBoxColumn
            // 
            this.amountDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.amountDataGridViewTextBoxColumn.DataPropertyName = "Amount";
            resources.ApplyResources(this.amountDataGridViewTextBoxColumn, "amountDataGridViewTextBoxColumn");
            this.amountDataGridViewTextBoxColumn.Name = "amountDataGridViewTextBoxColumn";
            // 
            //  errorBindingSource
            // 
            this.errorBindingSource.DataMember = "Errors";
            this.errorBindingSource.DataSource = this.workflowInfoDataSet;
            // 
            //  workflowInfoDataSet
            // 
            this.workflowInfoDataSet.DataSetName = "WorkflowInfoDataSet";
            this.workflowInfoDataSet.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            //  dgErrors
            // 
            this.dgErrors.AllowUserToAddRows = false;
            this.dgErrors.AllowUserToDeleteRows = false;
            this.dgErrors.AutoGenerateColumns = false;
            dataGridViewCellStyle4.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgErrors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgErrors.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgErrors.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.sequenceNumberDataGridViewTextBoxColumn1,
            this.errorCodeDataGridViewTextBoxColumn,
            this.errorTypeDataGridViewTextBoxColumn,
            this.errorNameDataGridViewTextBoxColumn,
            this.errorDescriptionDataGridViewTextBoxColumn});
            this.dgErrors.DataSource = this.errorsErrorDetailsBindingSource;
            dataGridViewCellStyle5.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgErrors.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgErrors.EditMode = global::System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            resources.ApplyResources(this.dgErrors, "dgErrors");
            this.dgErrors.Name = "dgErrors";
            dataGridViewCellStyle6.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgErrors.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgErrors.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgErrors.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgErrors_CellContentClick);
            // 
            //  sequenceNumberDataGridViewTextBoxColumn1
            // 
            this.sequenceNumberDataGridViewTextBoxColumn1.DataPropertyName = "Sequence Number";
            resources.ApplyResources(this.sequenceNumberDataGridViewTextBoxColumn1, "sequenceNumberDataGridViewTextBoxColumn1");
            this.sequenceNumberDataGridViewTextBoxColumn1.Name = "sequenceNumberDataGridViewTextBoxColumn1";
            // 
            //  errorCodeDataGridViewTextBoxColumn
            // 
            this.errorCodeDataGridViewTextBoxColumn.DataPropertyName = "Error Code";
            resources.ApplyResources(this.errorCodeDataGridViewTextBoxColumn, "errorCodeDataGridViewTextBoxColumn");
            this.errorCodeDataGridViewTextBoxColumn.Name = "errorCodeDataGridViewTextBoxColumn";
            // 
            //  errorTypeDataGridViewTextBoxColumn
            // 
            this.errorTypeDataGridViewTextBoxColumn.DataPropertyName = "Error Type";
            resources.ApplyResources(this.errorTypeDataGridViewTextBoxColumn, "errorTypeDataGridViewTextBoxColumn");
            this.errorTypeDataGridViewTextBoxColumn.Name = "errorTypeDataGridViewTextBoxColumn";
            // 
            //  errorNameDataGridViewTextBoxColumn
            // 
            this.errorNameDataGridViewTextBoxColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.errorNameDataGridViewTextBoxColumn.DataPropertyName = "Error Name";
            resources.ApplyResources(this.errorNameDataGridViewTextBoxColumn, "errorNameDataGridViewTextBoxColumn");
            this.errorNameDataGridViewTextBoxColumn.Name = "errorNameDataGridViewTextBoxColumn";
            // 
            //  errorDescriptionDataGridViewTextBoxColumn
            // 
            this.errorDescriptionDataGridViewTextBoxColumn.DataPropertyName = "Error Description";
            dataGridViewCellStyle7.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.errorDescriptionDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.errorDescriptionDataGridViewTextBoxColumn, "errorDescriptionDataGridViewTextBoxColumn");
            this.errorDescriptionDataGridViewTextBoxColumn.Name = "errorDescriptionDataGridViewTextBoxColumn";
            // 
            //  errorsErrorDetailsBindingSource
            // 
            this.errorsErrorDetailsBindingSource.DataMember = "Errors_Error Details";
            this.errorsErrorDetailsBindingSource.DataSource = this.errorBindingSource;
            // 
            //  lblReportingPeriod
            // 
            resources.ApplyResources(this.lblReportingPeriod, "lblReportingPeriod");
            this.lblReportingPeriod.Name = "lblReportingPeriod";
            // 
            //  lblDataFile
            // 
            resources.ApplyResources(this.lblDataFile, "lblDataFile");
            this.lblDataFile.Name = "lblDataFile";
            // 
            //  transactionIDDataGridViewTextBoxColumn
            // 
            this.transactionIDDataGridViewTextBoxColumn.DataPropertyName = "TransactionID";
            resources.ApplyResources(this.transactionIDDataGridViewTextBoxColumn, "transactionIDDataGridViewTextBoxColumn");
            this.transactionIDDataGridViewTextBoxColumn.Name = "transactionIDDataGridViewTextBoxColumn";
            // 
            //  workflowInfoIDDataGridViewTextBoxColumn
            // 
            this.workflowInfoIDDataGridViewTextBoxColumn.DataPropertyName = "WorkflowInfoID";
            resources.ApplyResources(this.workflowInfoIDDataGridViewTextBoxColumn, "workflowInfoIDDataGridViewTextBoxColumn");
            this.workflowInfoIDDataGridViewTextBoxColumn.Name = "workflowInfoIDDataGridViewTextBoxColumn";
            // 
            //  progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            //  lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            //  lblProcessStatus
            // 
            resources.ApplyResources(this.lblProcessStatus, "lblProcessStatus");
            this.lblProcessStatus.Name = "lblProcessStatus";
            // 
            //  txtReportingPeriod
            // 
            resources.ApplyResources(this.txtReportingPeriod, "txtReportingPeriod");
            this.txtReportingPeriod.Name = "txtReportingPeriod";
            this.txtReportingPeriod.ReadOnly = true;
            // 
            //  txtDataFile
            // 
            resources.ApplyResources(this.txtDataFile, "txtDataFile");
            this.txtDataFile.Name = "txtDataFile";
            this.txtDataFile.ReadOnly = true;
            // 
            //  transactionIDDataGridViewTextBoxColumn1
            // 
            this.transactionIDDataGridViewTextBoxColumn1.DataPropertyName = "TransactionID";
            resources.ApplyResources(this.transactionIDDataGridViewTextBoxColumn1, "transactionIDDataGridViewTextBoxColumn1");
            this.transactionIDDataGridViewTextBoxColumn1.Name = "transactionIDDataGridViewTextBoxColumn1";
            // 
            //  btnSubmitWithWarnings
            // 
            resources.ApplyResources(this.btnSubmitWithWarnings, "btnSubmitWithWarnings");
            this.btnSubmitWithWarnings.Name = "btnSubmitWithWarnings";
            this.btnSubmitWithWarnings.UseVisualStyleBackColor = true;
            this.btnSubmitWithWarnings.Click += new System.EventHandler(this.btnSubmitWithWarnings_Click);
            // 
            //  lblErrorCountTotal
            // 
            resources.ApplyResources(this.lblErrorCountTotal, "lblErrorCountTotal");
            this.lblErrorCountTotal.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.summaryBindingSource, "TotalCount", true));
            this.lblErrorCountTotal.Name = "lblErrorCountTotal";
            // 
            //  summaryBindingSource
            // 
            this.summaryBindingSource.DataMember = "Error Detail Summary";
            this.summaryBindingSource.DataSource = this.workflowInfoDataSet;
            // 
            //  lblTxnWithErrorCount
            // 
            resources.ApplyResources(this.lblTxnWithErrorCount, "lblTxnWithErrorCount");
            this.lblTxnWithErrorCount.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.summaryBindingSource, "TransactionWithErrorsCount", true));
            this.lblTxnWithErrorCount.Name = "lblTxnWithErrorCount";
            // 
            //  lblErrorCount
            // 
            resources.ApplyResources(this.lblErrorCount, "lblErrorCount");
            this.lblErrorCount.Name = "lblErrorCount";
            // 
            //  tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTxnsWithErrors, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTxnWithErrorCount, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblErrorCountTotal, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblErrorCount, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            //  label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.summaryBindingSource, "WarningCount", true));
            this.label2.Name = "label2";
            // 
            //  label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            //  lblTxnsWithErrors
            // 
            resources.ApplyResources(this.lblTxnsWithErrors, "lblTxnsWithErrors");
            this.lblTxnsWithErrors.Name = "lblTxnsWithErrors";
            // 
            //  groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            //  btnCancelUpload
            // 
            resources.ApplyResources(this.btnCancelUpload, "btnCancelUpload");
            this.btnCancelUpload.Name = "btnCancelUpload";
            this.btnCancelUpload.UseVisualStyleBackColor = true;
            this.btnCancelUpload.Click += new System.EventHandler(this.btnCancelUpload_Click);
            // 
            //  btnExportGrid
            // 
            resources.ApplyResources(this.btnExportGrid, "btnExportGrid");
            this.btnExportGrid.Name = "btnExportGrid";
            this.btnExportGrid.UseVisualStyleBackColor = true;
            this.btnExportGrid.Click += new System.EventHandler(this.btnExportGrid_Click);
            // 
            //  dgFxErrors
            // 
            this.dgFxErrors.AllowUserToAddRows = false;
            this.dgFxErrors.AllowUserToDeleteRows = false;
            this.dgFxErrors.AutoGenerateColumns = false;
            this.dgFxErrors.AutoSizeRowsMode = global::System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle8.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle8.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgFxErrors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgFxErrors.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgFxErrors.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.errorCodeDataGridViewTextBoxColumn3,
            this.errorTypeDataGridViewTextBoxColumn2,
            this.errorDescriptionDataGridViewTextBoxColumn1,
            this.errorNameDataGridViewTextBoxColumn1,
            this.validationDateTimeDataGridViewTextBoxColumn,
            this.fromCurrencyCodeDataGridViewTextBoxColumn,
            this.toCurrencyCodeDataGridViewTextBoxColumn,
            this.caldeLorExchangeRateDataGridViewTextBoxColumn1,
            this.lawsonExchangeRateDataGridViewTextBoxColumn,
            this.asOfDateDataGridViewTextBoxColumn});
            this.dgFxErrors.DataSource = this.fxErrorBindingSource;
            this.dgFxErrors.EditMode = global::System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            resources.ApplyResources(this.dgFxErrors, "dgFxErrors");
            this.dgFxErrors.MultiSelect = false;
            this.dgFxErrors.Name = "dgFxErrors";
            dataGridViewCellStyle9.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle9.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgFxErrors.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgFxErrors.RowTemplate.DefaultCellStyle.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgFxErrors.RowTemplate.Height = 28;
            this.dgFxErrors.RowTemplate.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgFxErrors.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            //  fxErrorBindingSource
            // 
            this.fxErrorBindingSource.DataMember = "Fx Rate Errors";
            this.fxErrorBindingSource.DataSource = this.workflowInfoDataSet;
            // 
            //  errorCodeDataGridViewTextBoxColumn1
            // 
            this.errorCodeDataGridViewTextBoxColumn1.DataPropertyName = "Error Code";
            resources.ApplyResources(this.errorCodeDataGridViewTextBoxColumn1, "errorCodeDataGridViewTextBoxColumn1");
            this.errorCodeDataGridViewTextBoxColumn1.Name = "errorCodeDataGridViewTextBoxColumn1";
            // 
            //  errorTypeDataGridViewTextBoxColumn1
            // 
            this.errorTypeDataGridViewTextBoxColumn1.DataPropertyName = "Error Type";
            resources.ApplyResources(this.errorTypeDataGridViewTextBoxColumn1, "errorTypeDataGridViewTextBoxColumn1");
            this.errorTypeDataGridViewTextBoxColumn1.Name = "errorTypeDataGridViewTextBoxColumn1";
            // 
            //  caldeLorExchangeRateDataGridViewTextBoxColumn
            // 
            this.caldeLorExchangeRateDataGridViewTextBoxColumn.DataPropertyName = "CALDELOR Exchange Rate";
            resources.ApplyResources(this.caldeLorExchangeRateDataGridViewTextBoxColumn, "caldeLorExchangeRateDataGridViewTextBoxColumn");
            this.caldeLorExchangeRateDataGridViewTextBoxColumn.Name = "caldeLorExchangeRateDataGridViewTextBoxColumn";
            // 
            //  errorCodeDataGridViewTextBoxColumn2
            // 
            this.errorCodeDataGridViewTextBoxColumn2.DataPropertyName = "Error Code";
            this.errorCodeDataGridViewTextBoxColumn2.FillWeight = 3.134006F;
            resources.ApplyResources(this.errorCodeDataGridViewTextBoxColumn2, "errorCodeDataGridViewTextBoxColumn2");
            this.errorCodeDataGridViewTextBoxColumn2.Name = "errorCodeDataGridViewTextBoxColumn2";
            // 
            //  errorCodeDataGridViewTextBoxColumn3
            // 
            this.errorCodeDataGridViewTextBoxColumn3.DataPropertyName = "Error Code";
            resources.ApplyResources(this.errorCodeDataGridViewTextBoxColumn3, "errorCodeDataGridViewTextBoxColumn3");
            this.errorCodeDataGridViewTextBoxColumn3.Name = "errorCodeDataGridViewTextBoxColumn3";
            // 
            //  errorTypeDataGridViewTextBoxColumn2
            // 
            this.errorTypeDataGridViewTextBoxColumn2.DataPropertyName = "Error Type";
            resources.ApplyResources(this.errorTypeDataGridViewTextBoxColumn2, "errorTypeDataGridViewTextBoxColumn2");
            this.errorTypeDataGridViewTextBoxColumn2.Name = "errorTypeDataGridViewTextBoxColumn2";
            // 
            //  errorDescriptionDataGridViewTextBoxColumn1
            // 
            this.errorDescriptionDataGridViewTextBoxColumn1.DataPropertyName = "Error Description";
            resources.ApplyResources(this.errorDescriptionDataGridViewTextBoxColumn1, "errorDescriptionDataGridViewTextBoxColumn1");
            this.errorDescriptionDataGridViewTextBoxColumn1.Name = "errorDescriptionDataGridViewTextBoxColumn1";
            // 
            //  errorNameDataGridViewTextBoxColumn1
            // 
            this.errorNameDataGridViewTextBoxColumn1.DataPropertyName = "Error Name";
            resources.ApplyResources(this.errorNameDataGridViewTextBoxColumn1, "errorNameDataGridViewTextBoxColumn1");
            this.errorNameDataGridViewTextBoxColumn1.Name = "errorNameDataGridViewTextBoxColumn1";
            // 
            //  validationDateTimeDataGridViewTextBoxColumn
            // 
            this.validationDateTimeDataGridViewTextBoxColumn.DataPropertyName = "ValidationDateTime";
            resources.ApplyResources(this.validationDateTimeDataGridViewTextBoxColumn, "validationDateTimeDataGridViewTextBoxColumn");
            this.validationDateTimeDataGridViewTextBoxColumn.Name = "validationDateTimeDataGridViewTextBoxColumn";
            // 
            //  fromCurrencyCodeDataGridViewTextBoxColumn
            // 
            this.fromCurrencyCodeDataGridViewTextBoxColumn.DataPropertyName = "From Currency Code";
            resources.ApplyResources(this.fromCurrencyCodeDataGridViewTextBoxColumn, "fromCurrencyCodeDataGridViewTextBoxColumn");
            this.fromCurrencyCodeDataGridViewTextBoxColumn.Name = "fromCurrencyCodeDataGridViewTextBoxColumn";
            // 
            //  toCurrencyCodeDataGridViewTextBoxColumn
            // 
            this.toCurrencyCodeDataGridViewTextBoxColumn.DataPropertyName = "To Currency Code";
            resources.ApplyResources(this.toCurrencyCodeDataGridViewTextBoxColumn, "toCurrencyCodeDataGridViewTextBoxColumn");
            this.toCurrencyCodeDataGridViewTextBoxColumn.Name = "toCurrencyCodeDataGridViewTextBoxColumn";
            // 
            //  caldeLorExchangeRateDataGridViewTextBoxColumn1
            // 
            this.caldeLorExchangeRateDataGridViewTextBoxColumn1.DataPropertyName = "CALDELOR Exchange Rate";
            resources.ApplyResources(this.caldeLorExchangeRateDataGridViewTextBoxColumn1, "caldeLorExchangeRateDataGridViewTextBoxColumn1");
            this.caldeLorExchangeRateDataGridViewTextBoxColumn1.Name = "caldeLorExchangeRateDataGridViewTextBoxColumn1";
            // 
            //  lawsonExchangeRateDataGridViewTextBoxColumn
            // 
            this.lawsonExchangeRateDataGridViewTextBoxColumn.DataPropertyName = "Lawson Exchange Rate";
            resources.ApplyResources(this.lawsonExchangeRateDataGridViewTextBoxColumn, "lawsonExchangeRateDataGridViewTextBoxColumn");
            this.lawsonExchangeRateDataGridViewTextBoxColumn.Name = "lawsonExchangeRateDataGridViewTextBoxColumn";
            // 
            //  asOfDateDataGridViewTextBoxColumn
            // 
            this.asOfDateDataGridViewTextBoxColumn.DataPropertyName = "As of Date";
            resources.ApplyResources(this.asOfDateDataGridViewTextBoxColumn, "asOfDateDataGridViewTextBoxColumn");
            this.asOfDateDataGridViewTextBoxColumn.Name = "asOfDateDataGridViewTextBoxColumn";
            // 
            //  DetailsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgFxErrors);
            this.Controls.Add(this.lblProcessStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnExportGrid);
            this.Controls.Add(this.btnCancelUpload);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSubmitWithWarnings);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.txtDataFile);
            this.Controls.Add(this.txtReportingPeriod);
            this.Controls.Add(this.lblDataFile);
            this.Controls.Add(this.lblReportingPeriod);
            this.Name = "DetailsForm";
            this.Load += new global::System.EventHandler(this.DetailsForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dgTransactions)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorBindingSource)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.workflowInfoDataSet)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgErrors)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorsErrorDetailsBindingSource)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.summaryBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dgFxErrors)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.fxErrorBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgTransactions;
        private System.Windows.Forms.DataGridView dgErrors;
        private System.Windows.Forms.Button btnSubmitWithWarnings;
        private System.Windows.Forms.Label lblErrorCountTotal;
        private System.Windows.Forms.Label lblTxnWithErrorCount;
        private System.Windows.Forms.Label lblErrorCount;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblTxnsWithErrors;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancelUpload;
        private System.Windows.Forms.Label lblReportingPeriod;
        private System.Windows.Forms.Label lblDataFile;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblProcessStatus;
        private System.Windows.Forms.TextBox txtReportingPeriod;
        private System.Windows.Forms.TextBox txtDataFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn transactionIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn workflowInfoIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn transactionIDDataGridViewTextBoxColumn1;
        private System.Windows.Forms.BindingSource errorBindingSource;
        private global::SOLRENEX.PELTALIN.Client.Business.DataSets.DataFileInfoDataSet workflowInfoDataSet;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn sequenceNumberDataGridViewTextBoxColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn transDataGridViewTextBoxColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dateDataGridViewTextBoxColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn numDataGridViewTextBoxColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn memoDataGridViewTextBoxColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn accountDataGridViewTextBoxColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn classDataGridViewTextBoxColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn amountDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource summaryBindingSource;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource errorsErrorDetailsBindingSource;
        private System.Windows.Forms.Button btnExportGrid;
        private global::System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.DataGridView dgFxErrors;
        private System.Windows.Forms.BindingSource fxErrorBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorCodeDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorTypeDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn caldeLorExchangeRateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sequenceNumberDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorDescriptionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorCodeDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorCodeDataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorTypeDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorDescriptionDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorNameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn validationDateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fromCurrencyCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn toCurrencyCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn caldeLorExchangeRateDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn lawsonExchangeRateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn asOfDateDataGridViewTextBoxColumn;
    }
}
