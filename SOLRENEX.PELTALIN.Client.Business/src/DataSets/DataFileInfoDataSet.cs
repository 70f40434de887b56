/*
 * Builds in code a DataSet of six tables about one submitted data file: the file's own record, the
 * transactions with errors, the errors of each, a one-row count summary, exchange rate errors and
 * a transactions table. Each table class overrides NewRowFromBuilder so every row it creates is
 * its own nested row class, which the casts in the indexers and New methods rely on. Row
 * properties read and write cells by column name, so a column name must match in the table's
 * constructor and in its row properties. Errors and Error Details are the only two tables linked,
 * by a relation on Sequence Number.
 */
using System;
using System.Data;

namespace SOLRENEX.PELTALIN.Client.Business.DataSets
{
    /// <summary>
    /// The submitted data file and the errors of its validation report, shown by DetailsForm.
    /// Hand-written typed DataSet holding only the members the code uses.
    /// </summary>
    public class DataFileInfoDataSet : TypedDataSet
    {
        public DataFileInfoDataSet()
        {
            // DataSetName, not the class name, is the root element name when the set is written to
            // or read from XML, so changing it changes that element.
            DataSetName = "WorkflowInfoDataSet";
            // Each table is stored in its get-only property inside the Add call, so the property
            // and Tables hold the same instance; both tables must already be in Tables when the
            // relation below is created.
            Tables.Add(DataFileInfo = new DataFileInfoDataTable());
            Tables.Add(Errors = new ErrorsDataTable());
            Tables.Add(Error_Details = new Error_DetailsDataTable());
            Tables.Add(Error_Detail_Summary = new Error_Detail_SummaryDataTable());
            Tables.Add(Fx_Rate_Errors = new Fx_Rate_ErrorsDataTable());
            Tables.Add(Transactions = new TransactionsDataTable());
            // This Relations.Add overload also creates constraints: a unique constraint on the
            // parent column, which the Errors key already gives, and a foreign key on the child.
            // While constraints are enforced, adding an Error Details row whose Sequence Number
            // matches no Errors row throws, so each Errors row must be added before its details,
            // and deleting an Errors row also deletes its details. Both columns are strings, and a
            // relation needs matching types.
            Relations.Add("Errors_Error Details", Errors.Columns["Sequence Number"], Error_Details.Columns["Sequence Number"]);
        }

        /// <summary>
        /// Get-only auto-properties: each is assigned once in the constructor.
        /// </summary>
        public DataFileInfoDataTable DataFileInfo { get; }
        public ErrorsDataTable Errors { get; }
        public Error_DetailsDataTable Error_Details { get; }
        public Error_Detail_SummaryDataTable Error_Detail_Summary { get; }
        public Fx_Rate_ErrorsDataTable Fx_Rate_Errors { get; }
        public TransactionsDataTable Transactions { get; }

        public class DataFileInfoDataTable : TypedTableBase<DataFileInfoRow>
        {
            internal DataFileInfoDataTable()
            {
                TableName = "DataFileInfo";
                Columns.Add("Currency", typeof(string));
                Columns.Add("DataFileID", typeof(int));
                Columns.Add("File Name", typeof(string));
                Columns.Add("Last Modified Transaction Date", typeof(DateTime));
                Columns.Add("MappedDataFileUrl", typeof(string));
                // Columns are added in alphabetical order of name, which is why Period End Date
                // comes before Period Start Date; each AddColumns call gives the names after it
                // the one type it is passed.
                AddColumns(this, typeof(DateTime), "Period End Date", "Period Start Date");
                Columns.Add("Status", typeof(string));
                Columns.Add("Submitted Date", typeof(DateTime));
                AddColumns(this, typeof(string), "ValidationReportUrl", "WorkflowCorrelationToken");
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder makes every row of this table a
            /// DataFileInfoRow; an index past the last row, including 0 on an empty table, throws
            /// IndexOutOfRangeException.
            /// </summary>
            public DataFileInfoRow this[int index] => (DataFileInfoRow)Rows[index];
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DataFileInfoRow(builder);
        }

        public class DataFileInfoRow : DataRow
        {
            internal DataFileInfoRow(DataRowBuilder builder) : base(builder) { }
            public string Currency { get => Str(this, "Currency"); set => this["Currency"] = value; }
            public int DataFileID { get => Val<int>(this, "DataFileID"); set => this["DataFileID"] = value; }
            public string File_Name { get => Str(this, "File Name"); set => this["File Name"] = value; }
            /// <summary>
            /// Property names are the column names with spaces turned into underscores; the string
            /// key is looked up on each access, and a name with no column makes the indexer throw
            /// ArgumentException.
            /// </summary>
            public DateTime Last_Modified_Transaction_Date { get => Val<DateTime>(this, "Last Modified Transaction Date"); set => this["Last Modified Transaction Date"] = value; }
            public string MappedDataFileUrl { get => Str(this, "MappedDataFileUrl"); set => this["MappedDataFileUrl"] = value; }
            public DateTime Period_End_Date { get => Val<DateTime>(this, "Period End Date"); set => this["Period End Date"] = value; }
            public DateTime Period_Start_Date { get => Val<DateTime>(this, "Period Start Date"); set => this["Period Start Date"] = value; }
            public string Status { get => Str(this, "Status"); set => this["Status"] = value; }
            public DateTime Submitted_Date { get => Val<DateTime>(this, "Submitted Date"); set => this["Submitted Date"] = value; }
            public string ValidationReportUrl { get => Str(this, "ValidationReportUrl"); set => this["ValidationReportUrl"] = value; }
            public string WorkflowCorrelationToken { get => Str(this, "WorkflowCorrelationToken"); set => this["WorkflowCorrelationToken"] = value; }
        }

        /// <summary>One row per transaction with errors, keyed by its sequence number.</summary>
        public class ErrorsDataTable : TypedTableBase<ErrorsRow>
        {
            internal ErrorsDataTable()
            {
                TableName = "Errors";
                // Sequence Number is a string here, whereas QBDataSet's Errors table stores the
                // same column as an int.
                AddColumns(this, typeof(string), "Sequence Number", "Trans #", "Type");
                Columns.Add("Date", typeof(DateTime));
                AddColumns(this, typeof(string), "Num", "Name", "Memo", "Account", "Class", "Amount");
                // The key makes Sequence Number unique and non-null, so adding a second row with
                // the same value throws ConstraintException; it is also the parent column of the
                // relation to Error Details.
                PrimaryKey = new[] { Columns["Sequence Number"] };
            }

            public int Count => Rows.Count;
            /// <summary>
            /// NewErrorsRow returns a detached row with this table's columns; it joins the table,
            /// and its key is checked, only when passed to AddErrorsRow, so Sequence Number has to
            /// be set first.
            /// </summary>
            public ErrorsRow NewErrorsRow() => (ErrorsRow)NewRow();
            public void AddErrorsRow(ErrorsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ErrorsRow(builder);
        }

        public class ErrorsRow : DataRow
        {
            internal ErrorsRow(DataRowBuilder builder) : base(builder) { }
            public string Sequence_Number { get => Str(this, "Sequence Number"); set => this["Sequence Number"] = value; }
            /// <summary>
            /// The column name "Trans #" is not a valid identifier, so its property is named
            /// _Trans__.
            /// </summary>
            public string _Trans__ { get => Str(this, "Trans #"); set => this["Trans #"] = value; }
            public string Type { get => Str(this, "Type"); set => this["Type"] = value; }
            public DateTime Date { get => Val<DateTime>(this, "Date"); set => this["Date"] = value; }
            public string Num { get => Str(this, "Num"); set => this["Num"] = value; }
            public string Name { get => Str(this, "Name"); set => this["Name"] = value; }
            public string Memo { get => Str(this, "Memo"); set => this["Memo"] = value; }
            public string Account { get => Str(this, "Account"); set => this["Account"] = value; }
            public string Class { get => Str(this, "Class"); set => this["Class"] = value; }
            public string Amount { get => Str(this, "Amount"); set => this["Amount"] = value; }
        }

        /// <summary>The errors of each transaction; child of Errors through "Errors_Error Details".</summary>
        public class Error_DetailsDataTable : TypedTableBase<Error_DetailsRow>
        {
            internal Error_DetailsDataTable()
            {
                TableName = "Error Details";
                // No key: one Sequence Number may have any number of detail rows, each of which
                // must still match an Errors row through the relation.
                AddColumns(this, typeof(string), "Sequence Number", "Error Code", "Error Type", "Error Name", "Error Description");
            }

            public int Count => Rows.Count;
            public Error_DetailsRow NewError_DetailsRow() => (Error_DetailsRow)NewRow();
            public void AddError_DetailsRow(Error_DetailsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new Error_DetailsRow(builder);
        }

        public class Error_DetailsRow : DataRow
        {
            internal Error_DetailsRow(DataRowBuilder builder) : base(builder) { }
            public string Sequence_Number { get => Str(this, "Sequence Number"); set => this["Sequence Number"] = value; }
            public string Error_Code { get => Str(this, "Error Code"); set => this["Error Code"] = value; }
            public string Error_Type { get => Str(this, "Error Type"); set => this["Error Type"] = value; }
            public string Error_Name { get => Str(this, "Error Name"); set => this["Error Name"] = value; }
            public string Error_Description { get => Str(this, "Error Description"); set => this["Error Description"] = value; }
        }

        /// <summary>One row of counts, bound by DetailsForm's labels.</summary>
        public class Error_Detail_SummaryDataTable : TypedTableBase<Error_Detail_SummaryRow>
        {
            internal Error_Detail_SummaryDataTable()
            {
                TableName = "Error Detail Summary";
                // Five int columns, in the order AddError_Detail_SummaryRow takes its arguments.
                AddColumns(this, typeof(int), "TransactionCount", "TransactionWithErrorsCount", "ErrorCount", "WarningCount", "TotalCount");
            }

            /// <summary>
            /// Values go to the columns by position, so two counts swapped by a caller are stored
            /// in each other's columns without any error.
            /// </summary>
            public Error_Detail_SummaryRow AddError_Detail_SummaryRow(int transactionCount, int transactionWithErrorsCount, int errorCount,
                int warningCount, int totalCount) =>
                AddRow<Error_Detail_SummaryRow>(this, transactionCount, transactionWithErrorsCount, errorCount, warningCount, totalCount);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new Error_Detail_SummaryRow(builder);
        }

        public class Error_Detail_SummaryRow : DataRow
        {
            /// <summary>
            /// No typed accessors: the counts are read from the row by column name.
            /// </summary>
            internal Error_Detail_SummaryRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// Exchange rate errors of the validation report. The column the grid shows as
        /// "CALDELOR Exchange Rate" is written through QBE_Exchange_Rate.
        /// </summary>
        public class Fx_Rate_ErrorsDataTable : TypedTableBase<Fx_Rate_ErrorsRow>
        {
            internal Fx_Rate_ErrorsDataTable()
            {
                TableName = "Fx Rate Errors";
                // Every column, the rates and dates included, is a string, so values are kept
                // exactly as given and never parsed by this table.
                AddColumns(this, typeof(string), "Error Code", "Error Name", "Error Type", "Error Description", "ValidationDateTime",
                    "From Currency Code", "To Currency Code", "CALDELOR Exchange Rate", "Lawson Exchange Rate", "As of Date");
            }

            public Fx_Rate_ErrorsRow NewFx_Rate_ErrorsRow() => (Fx_Rate_ErrorsRow)NewRow();
            public void AddFx_Rate_ErrorsRow(Fx_Rate_ErrorsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new Fx_Rate_ErrorsRow(builder);
        }

        public class Fx_Rate_ErrorsRow : DataRow
        {
            internal Fx_Rate_ErrorsRow(DataRowBuilder builder) : base(builder) { }
            public string Error_Code { get => Str(this, "Error Code"); set => this["Error Code"] = value; }
            public string Error_Name { get => Str(this, "Error Name"); set => this["Error Name"] = value; }
            public string Error_Type { get => Str(this, "Error Type"); set => this["Error Type"] = value; }
            public string Error_Description { get => Str(this, "Error Description"); set => this["Error Description"] = value; }
            public string ValidationDateTime { get => Str(this, "ValidationDateTime"); set => this["ValidationDateTime"] = value; }
            public string From_Currency_Code { get => Str(this, "From Currency Code"); set => this["From Currency Code"] = value; }
            public string To_Currency_Code { get => Str(this, "To Currency Code"); set => this["To Currency Code"] = value; }
            public string QBE_Exchange_Rate { get => Str(this, "CALDELOR Exchange Rate"); set => this["CALDELOR Exchange Rate"] = value; }
            public string Lawson_Exchange_Rate { get => Str(this, "Lawson Exchange Rate"); set => this["Lawson Exchange Rate"] = value; }
            public string As_of_Date { get => Str(this, "As of Date"); set => this["As of Date"] = value; }
        }

        /// <summary>Never filled: only its row count is read.</summary>
        public class TransactionsDataTable : TypedTableBase<TransactionsRow>
        {
            /// <summary>
            /// With no columns defined, any row added here would carry no values; Count reports
            /// only how many rows there are.
            /// </summary>
            internal TransactionsDataTable()
            {
                TableName = "Transactions";
            }

            public int Count => Rows.Count;
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TransactionsRow(builder);
        }

        public class TransactionsRow : DataRow
        {
            internal TransactionsRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
