/*
 * Pulls a full transaction report from a QuickBooks company file into a QBDataSet, writes it to
 * local files, and sends exchange rates and selected transaction lines to the service.
 * WorkerFunction runs two separate stages. PopulateQuickBooksDataSet fills DataSet and the output
 * file paths, reading QbFile, QbXMLVersion and the period dates. Unless the run is cancelled,
 * PopulateNonTransactionalDataToDB and PopulateTransactionalDataToDB then read that same DataSet
 * and post it through ClientServiceProxy.PerformRetryAction. A failure in the first stage is
 * published but does not stop the second.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using SOLRENEX.PELTALIN.Resources;
using System.Linq;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public class ExtractQuickbooksDataBackgroundProcess : BackgroundProcessBase
    {
        #region Constructors (1) 


        public ExtractQuickbooksDataBackgroundProcess() { }

        #endregion Constructors 

        #region Properties (5) 


        public string QbFile { get; set; }

        public string QbXMLVersion { get; set; }

        public QBDataSet DataSet { get; set; }

        public DateTime PeriodStartDate { get; set; }

        public DateTime PeriodEndDate { get; set; }
        public DateTime LastModifiedTransactionDate { get; set; }
        public string OutputFile { get; set; }
        public string InventoryOutputFile { get; set; }
        public string CommitmentOutputFile { get; set; }
        #endregion Properties 

        #region Methods (2) 

        // Protected Methods (2) 

        protected void PopulateQuickBooksDataSet()
        {
            DataSet = QbRequest.PopulateQBDataSetWithFullTransactionReport(QbFile, PeriodStartDate, PeriodEndDate, LastModifiedTransactionDate, QbXMLVersion);

            UpdateStatus(CommonStrings.ExtractQuickbooksDataBackgroundProcess_BuildingFile);
            UpdateProgress(0, 100, 60);
            // A cancellation noticed here skips writing all three files, so the output paths keep
            // their earlier values.
            if (CancelProcess) return;

            OutputFile = OutputWriter.WriteOutputFile(DataSet.Output);

            // The inventory and commitment files are written only when their table holds two or
            // more rows; with zero or one row the path is set to null.
            InventoryOutputFile = DataSet.InventoryOutput.Rows.Count > 1 ? InventoryWriter.WriteInventoryFile(DataSet.InventoryOutput) : null;

            CommitmentOutputFile = DataSet.CommitmentOutput.Rows.Count > 1 ? CommitmentWriter.WriteCommitmentFile(DataSet.CommitmentOutput) : null;
        }

        protected void PopulateNonTransactionalDataToDB()
        {
            if (DataSet.ExchangeRates.Count > 0)
            {
                // The arrays hold five slots, or one per rate row where there are more.
                string[] fromCodes = new string[Math.Max(5, DataSet.ExchangeRates.Count)];
                // Example: three rate rows fill slots 0 to 2, leaving slots 3 and 4 as null codes
                // and zero rates; eight rows give arrays of eight.
                decimal[] sellRates = new decimal[fromCodes.Length];

                // Only the first rate row's date is used for the whole batch: a yyyy-MM-dd value
                // becomes the eight digits yyyyMMdd, which int.Parse below turns into a number;
                // any other format makes int.Parse throw and nothing is sent.
                string asOfDate =
                    DataSet.ExchangeRates.FirstOrDefault().AsOfDate.Replace("-","");
                // An empty company name is sent when there is no company row or its name is null.
                string companyName = DataSet.Company.FirstOrDefault()?.CompanyName == null ? "" : DataSet.Company.FirstOrDefault().CompanyName;

                int i = 0;
                foreach (var exchangeRate in DataSet.ExchangeRates.Rows.Cast<QBDataSet.ExchangeRatesRow>())
                {
                    fromCodes[i] = exchangeRate.FromCode;
                    // A sell rate that does not parse as a decimal (QuickBooks writes a decimal point on
                    // any machine) is sent as 1.
                    sellRates[i] = decimal.TryParse(exchangeRate.SellRate, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal sellRate) ? sellRate : 1;
                    i++;
                }

                var currencyValueData = new CurrencyValueData
                {
                    companyName = companyName,
                    fromCodes = fromCodes,
                    sellRates = sellRates,
                    asOfDate = int.Parse(asOfDate)
                };


                ClientServiceProxy.PerformRetryAction(ClientServiceProxy.RecordCurrencyValues, currencyValueData);
            }
        }

        protected void PopulateTransactionalDataToDB()
        {
            // Nothing is sent when Output is empty; when it has rows but none pass the filter
            // below, a batch with empty lists is still sent.
            if (DataSet.Output.Count > 0)
            {
                var companyName = DataSet.Company.FirstOrDefault()?.CompanyName == null ? "" : DataSet.Company.FirstOrDefault().CompanyName;


                // rx1 and rx2 match 536 or 537 followed by four digits, so 5361234 matches and
                // 5360 does not.
                System.Text.RegularExpressions.Regex rx1 = new System.Text.RegularExpressions.Regex("^536[0-9]{4}");
                System.Text.RegularExpressions.Regex rx2 = new System.Text.RegularExpressions.Regex("^537[0-9]{4}");


                var transactionNumbers = new List<string>();
                var transactionIds = new List<string>();
                var accountNumbers = new List<string>();
                var items = new List<string>();
                var classes = new List<string>();
                var amounts = new List<string>();


                // Each selected row adds one entry to every one of the six lists, which keeps them
                // index-aligned: position n describes the same line in all of them.
                foreach (var output in DataSet.Output.Rows.Cast<QBDataSet.OutputRow>())
                {
                    //Matching accounts are exported for all transaction types
                    if (output.AccountNumber.StartsWith("53999") || (rx1.Matches(output.AccountNumber).Count > 0) || (rx2.Matches(output.AccountNumber).Count > 0))
                    {
                        transactionNumbers.Add(output.TxnNumber);
                        transactionIds.Add(output.TxnID);
                        accountNumbers.Add(output.AccountNumber);
                        items.Add(output.Item);
                        classes.Add(output.Class);
                        amounts.Add(output.Amount);
                    }
                        //The rest of the accounts must be of type Bill
                    else if (output.TxnType.Contains("Bill"))
                    {
                        // Reached only when the account test failed; Contains is a case-sensitive
                        // substring test, so any type whose name includes Bill qualifies.
                        transactionNumbers.Add(output.TxnNumber);
                        transactionIds.Add(output.TxnID);
                        accountNumbers.Add(output.AccountNumber);
                        items.Add(output.Item);
                        classes.Add(output.Class);
                        amounts.Add(output.Amount);
                    }

                }
                // Both period dates are formatted with the current culture's default DateTime
                // pattern.
                var billTypeEntry = new BillTypeEntry
                {
                    CompanyName = companyName,
                    TransactionNumbers = transactionNumbers,
                    TransactionIDs = transactionIds,
                    AccountNumbers = accountNumbers,
                    Items = items,
                    Classes = classes,
                    Amounts = amounts,
                    PeriodStartDateTime = PeriodStartDate.ToString(),
                    PeriodEndDateTime = PeriodEndDate.ToString()
                };

                ClientServiceProxy.PerformRetryAction(ClientServiceProxy.RecordBillTypeEntries, billTypeEntry);

            }
        }

        protected override void WorkerFunction()
        {

            string status;
            
            try
            {
                UpdateStatus(CommonStrings.ExtractQuickbooksDataBackgroundProcess_Start);

                UpdateProgress(0, 100, 20);

                PopulateQuickBooksDataSet();


            }
            catch (Exception exception)
            {

                PublishException(exception);
                UpdateStatus(CommonStrings.ExtractQuickbooksDataBackgroundProcess_Failure);
            }

            // Runs even when extraction failed; DataSet then holds the new data if the failure
            // came after it was assigned, otherwise whatever it held before.
            try
            {
                UpdateStatus(CommonStrings.ExtractQuickbooksNonTranDataToDBBackgroundProcess_Start);
                UpdateProgress(0, 100, 20);

                // A cancelled run sends nothing.
                if (!CancelProcess)
                {
                    // The transactional send is skipped when the non-transactional one throws,
                    // because both share this try block.
                    PopulateNonTransactionalDataToDB();

                    PopulateTransactionalDataToDB();
                }
            }
            catch (Exception exception)
            {

                PublishException(exception);
                UpdateStatus(CommonStrings.ExtractQuickbooksNonTranDataToDBBackgroundProcess_Failure);
            }
            status = CommonStrings.ExtractQuickbooksDataBackgroundProcess_Complete;
            if (CancelProcess) status = CommonStrings.ExtractQuickbooksDataBackgroundProcess_Cancel;

            UpdateStatus(status, false, true);
            UpdateProgress(0, 100, 100);
        }
        #endregion Methods 
    }
}
