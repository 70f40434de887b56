/*
 * Loads the validation report for the first data file in DataFileInfoDataSet from local disk and
 * fills the dataset's error tables from it. PopulateProcessDetails takes the report's file name
 * from that row's ValidationReportUrl. PopulateErrorsDataTable opens the local copy, unzipping it
 * when it starts with a GZip signature. ReadStreamAndPopulateErrorDataTable then parses each
 * quoted-field line into Errors, Error_Details or Fx_Rate_Errors, and a summary row of counts is
 * written last. Nothing is downloaded here: when the local file is missing, the tables are left
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using SOLRENEX.PELTALIN.Resources;
using System.Linq;
using SOLRENEX.PELTALIN.Client.Business;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO.Compression;
using StructureMap;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public class PopulateProcessDetailsDataBackgroundProcess : BackgroundProcessBase
    {
        #region Constructors (1) 

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public PopulateProcessDetailsDataBackgroundProcess() 
        {
        }

        #endregion Constructors 

        #region Properties (1) 

        public DataFileInfoDataSet DataFileInfoDataSet { get; set; }
        #endregion Properties 

        #region Methods (5) 

        // Public Methods (1) 

        public void PopulateProcessDetails()
        {
            // First throws when DataFileInfo has no rows; WorkerFunction catches that like any
            // other failure.
            var validationFile = GetFileNameFromUrl(DataFileInfoDataSet.DataFileInfo.First().ValidationReportUrl);

            PopulateErrorsDataTable(validationFile);
        }

        protected override void WorkerFunction()
        {

            string status;

            try
            {
                UpdateStatus(CommonStrings.PopulateProcessDetailsDataBackgroundProcess_Start, false, false);
                PopulateProcessDetails();

            }
            catch (Exception exception)
            {

                PublishException(exception);
                UpdateStatus(CommonStrings.PopulateProcessDetailsDataBackgroundProcess_Failure, false, false);
            }

            status = CommonStrings.PopulateProcessDetailsDataBackgroundProcess_Complete;
            if (CancelProcess) status = CommonStrings.PopulateProcessDetailsDataBackgroundProcess_Cancel;

            UpdateStatus(status, false, true);
        }
        #region Private Methods (3)

        /// <summary>
        /// Applies the same rule as GetFileNameFromUrl in the validation-file download process:
        /// null or empty gives an empty name; otherwise everything from the first question mark is
        /// dropped and the last path segment is returned.
        /// </summary>
        private string GetFileNameFromUrl(string url)
        {
            string fileName = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                // Get rid of querystring part to avoid including SAS(Shared Access Signature) in the filename, if blob storage 
                //   e.g. http://namespace.blob.core.windows.net/xmlfiles/resultfile.xml?sv=guid&sr=c&sig=signedValue&st=starttime_in_UTC&se=endtime_in_UTC&sp=rcw
                if (url.IndexOf('?') >= 0)
                {
                    url = url.Substring(0, url.IndexOf('?'));
                }

                fileName = System.IO.Path.GetFileName(url);
            }

            return fileName;
        }

        private void PopulateErrorsDataTable(string validationFile)
        {
            int warningCount = 0;
            int errorCount = 0;

            IFileStorageLocater fileStorageLocater = ObjectFactory.GetInstance<IFileStorageLocater>();
            var localFilePath = fileStorageLocater.GetFilePath(validationFile);

            // When no local copy exists the method returns without touching any table, the summary
            // included.
            if (File.Exists(localFilePath))
            {
                using (FileStream file = new FileStream(localFilePath, FileMode.Open, FileAccess.ReadWrite))
                {
                    // If the uploaded file is zipped...
                    // NOTE: Cannot use BufferedStream on GZipStream, since the functionality is built in
                    //       simply need to use GZipStream
                    if (StreamExtension.HasGZipSignature(file))
                    {
                        using (var decompressedStream = new GZipStream(file, CompressionMode.Decompress))
                        {
                            using (var reader = new StreamReader(decompressedStream))
                            {
                                ReadStreamAndPopulateErrorDataTable(reader, DataFileInfoDataSet, out errorCount, out warningCount);
                            }
                        }
                    }
                    else // Do not unzip
                    {
                        using (var reader = new StreamReader(file))
                        {
                            ReadStreamAndPopulateErrorDataTable(reader, DataFileInfoDataSet, out errorCount, out warningCount);
                        }
                    }

                    file.Close();
                }

                // Only the summary is cleared. Errors, Error_Details and Fx_Rate_Errors keep their
                // existing rows and receive new ones, so the table counts cover everything they
                // hold, while errorCount and warningCount cover this file alone.
                DataFileInfoDataSet.Error_Detail_Summary.Clear();
                DataFileInfoDataSet.Error_Detail_Summary.AddError_Detail_SummaryRow(DataFileInfoDataSet.Transactions.Count, DataFileInfoDataSet.Errors.Count, errorCount, warningCount, DataFileInfoDataSet.Error_Details.Count);
            }

        }

        /// <summary>
        /// The first line is a header, which is read and dropped. Field 0 of each later line picks
        /// the branch. A transactional line needs at least 27 fields, since index 26 is read, and a
        /// non-transactional one at least 11. A shorter or blank line throws
        /// IndexOutOfRangeException, which ends the read before the summary is written.
        /// </summary>
        private void ReadStreamAndPopulateErrorDataTable(StreamReader reader, DataFileInfoDataSet ds, out int errorCount, out int warningCount)
        {
            ErrorResourceManager er = new ErrorResourceManager();
            warningCount = 0;
            errorCount = 0;

            // Process header
            string line = reader.ReadLine();
            while (!reader.EndOfStream)
            {
                line = reader.ReadLine();
                var row = ParseQuotedRow(line);

                if (!row[0].StartsWith("NonTransactionalError"))
                {

                    // Fields 11 and 21 to 24 are not read. The date must match yyyy-MM-dd exactly;
                    // anything else becomes DateTime.MinValue.
                    var transactionalError = new
                    {
                        ErrorType = row[0],
                        // Assuming last portion of the ValidationRecord is not empty/optional
                        SequenceNumber = row[1],
                        ErrorCode = row[2],
                        TxnType = row[3],
                        TxnNumber = row[4],
                        Date = DateTime.TryParseExact(row[5], new[] { "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var tempDate) ? tempDate : DateTime.MinValue,
                        RefNumber = row[6],
                        Name = row[7],
                        Memo = row[8],
                        HomeCurrency = row[9],
                        Currency = row[10],
                        ExchangeRate = row[12],
                        AccountFullName = row[13],
                        AccountNumber = row[14],
                        Class = row[15],
                        Product = row[16],
                        Affiliate = row[17],
                        FutureArea = row[18],
                        Amount = row[19],
                        HomeAmount = row[20],
                        BaseTransactionType = row[25],
                        BaseSequenceNumber = row[26],
                    };


                    // Rows.Contains searches by the Errors table's primary key, so that key has to
                    // be the sequence number column. A sequence number already present gets no
                    // second Errors row, but every line still adds its own Error_Details row
                    // below.
                    if (!ds.Errors.Rows.Contains(transactionalError.SequenceNumber))
                    {
                        DataFileInfoDataSet.ErrorsRow error_Row = ds.Errors.NewErrorsRow();

                        error_Row.Sequence_Number = transactionalError.SequenceNumber;
                        error_Row._Trans__ = transactionalError.TxnNumber;
                        error_Row.Type = transactionalError.TxnType;
                        error_Row.Date = transactionalError.Date;
                        error_Row.Num = transactionalError.RefNumber;
                        error_Row.Name = transactionalError.Name;
                        error_Row.Memo = transactionalError.Memo;
                        error_Row.Account = transactionalError.AccountFullName;
                        error_Row.Class = transactionalError.Class;
                        error_Row.Amount = transactionalError.Amount;

                        ds.Errors.AddErrorsRow(error_Row);
                    }

                    ErrorMessage em = er.GetErrorMessageFromErrorCode(transactionalError.ErrorCode);
                    DataFileInfoDataSet.Error_DetailsRow Error_Details_Row = ds.Error_Details.NewError_DetailsRow();
                    Error_Details_Row.Sequence_Number = transactionalError.SequenceNumber;
                    Error_Details_Row.Error_Code = transactionalError.ErrorCode;
                    Error_Details_Row.Error_Name = em.Name;
                    Error_Details_Row.Error_Type = em.Type;
                    Error_Details_Row.Error_Description = em.Description;

                    // For code 16 the description gains the transaction currency, the rate and the
                    // English month name of the transaction date; an unparsed date shows as
                    // January, the month of DateTime.MinValue.
                    if (transactionalError.ErrorCode == "16")
                        Error_Details_Row.Error_Description = Error_Details_Row.Error_Description + " Txn Currency : " + transactionalError.Currency + " ; Txn Exchange Rate : " + transactionalError.ExchangeRate + " ; Txn Month : " + transactionalError.Date.ToString("MMMM", CultureInfo.InvariantCulture);
                    ds.Error_Details.AddError_DetailsRow(Error_Details_Row);

                    // Both Type comparisons are exact and case-sensitive, so a type other than
                    // Warning or Error counts toward neither total.
                    if (em.Type.Equals("Warning"))
                    {
                        warningCount = warningCount + 1;
                    }
                    if (em.Type.Equals("Error"))
                    {
                        errorCount = errorCount + 1;
                    }
                }
                else
                {
                    var fx_Rate_Error_Row = ds.Fx_Rate_Errors.NewFx_Rate_ErrorsRow();

                    // In non-transactional lines the error code is field 1, and fields 5 to 10
                    // fill the rate columns.
                    ErrorMessage em = er.GetErrorMessageFromErrorCode(row[1]);

                    fx_Rate_Error_Row.Error_Code = row[1];
                    fx_Rate_Error_Row.Error_Name = em.Name;
                    fx_Rate_Error_Row.Error_Type = em.Type;
                    fx_Rate_Error_Row.Error_Description = em.Description;

                    // For code 15 the month named is the current month of the machine's clock, not
                    // one taken from the line.
                    if (fx_Rate_Error_Row.Error_Code == "15")
                        fx_Rate_Error_Row.Error_Description = fx_Rate_Error_Row.Error_Description + DateTime.Now.ToString("MMMM", CultureInfo.InvariantCulture) + " month. ";

                    fx_Rate_Error_Row.ValidationDateTime = row[5];
                    fx_Rate_Error_Row.From_Currency_Code = row[6];
                    fx_Rate_Error_Row.To_Currency_Code = row[7];
                    fx_Rate_Error_Row.QBE_Exchange_Rate = row[8];
                    fx_Rate_Error_Row.Lawson_Exchange_Rate = row[9];
                    fx_Rate_Error_Row.As_of_Date = row[10];

                    ds.Fx_Rate_Errors.AddFx_Rate_ErrorsRow(fx_Rate_Error_Row);
                    // Every non-transactional line counts as an error, whatever Type its message
                    // carries.
                    errorCount = errorCount + 1;
                }
            }

            // Closing the reader also closes the stream under it; the using blocks in
            // PopulateErrorsDataTable dispose them again.
            reader.Close();

        }

        /// <summary>
        /// Returns one element per quoted field, using the same pattern as ParseQuotedRow in the
        /// QuickBooks file list process. Null text makes Regex.Matches throw, and a line with no
        /// quoted field gives an empty array.
        /// </summary>
        private static string[] ParseQuotedRow(string text)
        {
            //Pattern for capturing text in quotes which can also have commas within
            string pattern = "\"((?!\",\").)*\"";

            //A collection of text sections that matched the pattern
            var mc = Regex.Matches(text, pattern);

            //String array to store values of row
            var row = new string[mc.Count];

            for (int i = 0; i < row.Length; i++)
            {
                //Getting the text that matched the regular expression
                Match m = mc[i];

                if (m.Success)
                {
                    //Store the string value in row array after trimming the quotes out
                    row[i] = m.Value.Trim('"');
                }
            }

            return row;

        }

        #endregion Private Methods
        #endregion Methods
    }
}
