/*
 * Builds the InventoryOutput table and the ItemReceipt rows used for commitments, all inside the
 * shared _dataSet. Inventory rows are left-joined to transaction details, line items and currency,
 * then copied into InventoryOutput with the company name and an unprocessed flag. A second pass
 * copies an inventory site between invoice rows that share a transaction and item, and the summary
 * row gets the added-row count. Commitment output runs three steps in a fixed order, starting from
 * item receipts read from _responseElement and kept only within a month-based date window.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public partial class QbRequest
    {
        private void PopulateInventoryOutputTable()
        {
            // Each join is a left join: DefaultIfEmpty yields null when nothing matches, which is
            // why every member access uses ?. and InventorySite falls back to "". An inventory row
            // that matches two line items with the same TxnJoinID produces two result rows.
            var combinedQuery = from inv in _dataSet.Inventory
                                join txnDetail in _dataSet.TxnDetail on inv?.TxnID equals txnDetail.TxnID into tGroup
                                from t in tGroup.DefaultIfEmpty()
                                join txnDetailLineItem in _dataSet.TxnDetailLineItem on inv?.TxnJoinID equals txnDetailLineItem.TxnJoinID into tlGroup
                                from tl in tlGroup.DefaultIfEmpty()
                                join currency in _dataSet.Currency on t?.CurrencyListID equals currency.ListID into cGroup
                                from c in cGroup.DefaultIfEmpty()
                                select new
                                {
                                    TxnID = inv?.TxnID,
                                    Account = inv?.Account,
                                    TxnNumber = inv?.TxnNumber,
                                    TxnType = inv?.TxnType,
                                    InventorySite = tl?.InventorySite??"",
                                    Date = inv?.Date,
                                    PONumber = t?.PONumber,
                                    Rep = t?.Rep,
                                    Name = inv?.Name,
                                    Item = inv?.Item,
                                    ItemDesc = inv?.ItemDesc,
                                    CustomFields = t?.CustomFields,
                                    Class = inv?.Class,
                                    Quantity = inv?.Quantity,
                                    Amount = inv?.Amount,
                                    Currency = c?.ListID,
                                };

            // With no company row, the company name written to every output row is the empty
            // string.
            var company = _dataSet.Company?.FirstOrDefault();
            var localCompanyName = company == null ? "" : company.CompanyName;
            int recordCount = 0;
            foreach (var comRow in combinedQuery)
            {
                // The final "0" is the Processed flag that the site pass below tests and sets.
                _dataSet.InventoryOutput.AddInventoryOutputRow(comRow.TxnID, comRow.Account, comRow.TxnNumber, comRow.TxnType, comRow.InventorySite, comRow.Date, comRow.PONumber, comRow.Rep, comRow.Name, comRow.Item, comRow.ItemDesc, comRow.CustomFields, comRow.Class, comRow.Quantity, comRow.Amount, comRow.Currency, localCompanyName, "0");
                recordCount++;
            }

            //Update new column Inventory Site in the InventoryOutput Table
            foreach (DataRow r in _dataSet.InventoryOutput.Rows)
            {
                // Only an unprocessed invoice row that already has a site acts as a source.
                // Example: rows A (site "Main") and B (no site) share TxnID and Item; reaching A
                // copies "Main" into B and marks both "1", so neither is handled again.
                if ((r["TxnType"]?.ToString() ?? "") == "Invoice" && !string.IsNullOrEmpty(r["InventorySite"]?.ToString() ?? "") && (r["Processed"]?.ToString() ?? "") == "0")
                {
                    // Each source rescans every unprocessed invoice row, so the work grows with
                    // the square of the invoice count. The source itself is passed over because
                    // its site is not empty.
                    var rows = _dataSet.InventoryOutput.Where(x => x.TxnType == "Invoice" && x.Processed == "0");
                    foreach (DataRow r1 in rows)
                    {
                        // A target must lack a site and match the source on both TxnID and Item,
                        // compared as strings with null read as "".
                        if (string.IsNullOrEmpty(r1["InventorySite"]?.ToString() ?? "") && (r["TxnID"]?.ToString() ?? "") == (r1["TxnID"]?.ToString() ?? "") && (r["Item"]?.ToString() ?? "") == (r1["Item"]?.ToString() ?? ""))
                        {
                            r1["InventorySite"] = r["InventorySite"];
                            r1["Processed"] = "1";
                        }
                    }

                    // The source is marked even when no target matched, so it is not reconsidered
                    // later in the loop.
                    r["Processed"] = "1";
                }
            }
            
            //Create summary row
            // This counts only rows added by this call, not rows that were already in
            // InventoryOutput.
            GetSummaryRow().Inventory_Transaction_Count = recordCount;
        }

        /// <summary>
        /// Item receipts must be loaded into the ItemReceipt table before the two Add steps run.
        /// </summary>
        private void PopulateCommitmentOutputTable()
        {
            PopulateItemReceiptTableItemsForCommitments();
           
            AddPostedMonthCommitmentToOutputTable();
           
            AddCurrentMonthCommitmentIRDataToOutputTable();
        }
        private void PopulateItemReceiptTableItemsForCommitments()
        {
            // This takes ItemReceiptRet children of every ItemReceiptQueryRs element found at any
            // depth below the response element.
            var itemReceipts = from element in _responseElement.Descendants().Elements("ItemReceiptQueryRs").Elements("ItemReceiptRet") select element;
            var lastTxnID = "";
            var lastTxnLineID = "";
            foreach (XElement itemReceipt in itemReceipts)
            {
                try
                {
                    //Get values for IR
                    var txnDate = itemReceipt.Element("TxnDate").SafeValue();
                    var txnID = itemReceipt.Element("TxnID").SafeValue();
                    // lastTxnID is recorded before any parsing that can fail, so the log messages
                    // name the receipt being processed.
                    lastTxnID = txnID;
                    var linkedTxnTxnDate = itemReceipt.Element("LinkedTxn")?.SafeChildValue("TxnDate");
                    // DateTime.Parse throws on a missing or unparsable date. The outer catch then
                    // logs the error and skips the whole receipt.
                    var convertedTxnDate = DateTime.Parse(txnDate);
                    // The receipt must be dated on or after the first of the current month, and
                    // its linked transaction on or before the last day of the previous month.
                    // Example: if today is the 15th, AddDays(-15 + 1) gives the 1st and
                    // AddDays(-15) gives the last day of the prior month.
                    if (convertedTxnDate >= DateTime.Today.AddDays(-DateTime.Today.Day + 1) && DateTime.Parse(linkedTxnTxnDate) <= DateTime.Today.AddDays(-DateTime.Today.Day))
                    {
                        var refNumber = itemReceipt.Element("RefNumber").SafeValue();
                        var vendorRefFullName = itemReceipt.Element("VendorRef")?.SafeChildValue("FullName");
                        var currencyListID = itemReceipt.Element("CurrencyRef")?.SafeChildValue("ListID");                       
                        var linkedTxnTxnType = itemReceipt.Element("LinkedTxn")?.SafeChildValue("TxnType");
                        var linkedTxnRefNumber = itemReceipt.Element("LinkedTxn")?.SafeChildValue("RefNumber");                       
                        foreach (XElement itemLine in itemReceipt.Elements("ItemLineRet"))
                        {
                            try
                            {
                                // Every value is the text read from the XML, so any conversion to
                                // a column's type happens when it is assigned to the row.
                                var row = _dataSet.Tables[_dataSet.ItemReceipt.TableName].NewRow();
                                //Set IR values
                                row["TxnID"] = txnID;
                                row["TxnDate"] = txnDate;
                                row["RefNumber"] = refNumber;
                                row["VendorRefFullName"] = vendorRefFullName;
                                row["LocalCurrency"] = currencyListID;
                                row["linkedTxnTxnDate"] = linkedTxnTxnDate;
                                row["linkedTxnTxnType"] = linkedTxnTxnType;
                                row["linkedTxnRefNumber"] = linkedTxnRefNumber;
                                // Set ItemLine Values
                                row["TxnLineID"] = itemLine.Element("TxnLineID").SafeValue();
                                row["ItemLineCustomerRefFullName"] = itemLine.Element("CustomerRef")?.SafeChildValue("FullName");
                                row["ItemLineQuantity"] = itemLine.Element("Quantity").SafeValue();
                                row["ItemLineItemRefFullName"] = itemLine.Element("ItemRef")?.SafeChildValue("FullName");
                                row["ItemLineDesc"] = itemLine.Element("Desc").SafeValue();
                                row["ItemLineClassRefFullName"] = itemLine.Element("ClassRef")?.SafeChildValue("FullName");
                                row["Amount"] = itemLine.Element("Amount").SafeValue();                                
                                // The row is added only after all columns are set, so a line that
                                // fails leaves no partial row. Only that line is skipped, and the
                                // receipt's other lines continue.
                                _dataSet.Tables[_dataSet.ItemReceipt.TableName].Rows.Add(row);
                            }
                            catch (Exception ex)
                            {
                                EnvironmentStorageLogger.Instance.Info($"Error in PopulateItemReceiptTableItemsForCommitments method while reading ItemReceiptQueryRs and writing into ItemReceipt table. TxnID: {lastTxnID} TxnLineID {lastTxnLineID} Error description -  {ex.Message} ");

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error at receipt level skips all remaining lines of that receipt. Later
                    // receipts are still processed.
                    EnvironmentStorageLogger.Instance.Info($"Error in PopulateItemReceiptTableItemsForCommitments method while reading ItemReceiptQueryRs and writing into ItemReceipt table. TxnID: {lastTxnID} Error description -  {ex.Message} ");
                }

            }

        }
    }
}
