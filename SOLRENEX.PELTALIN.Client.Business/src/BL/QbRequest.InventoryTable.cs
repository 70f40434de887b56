/*
 * Turns the XML response held in _responseElement into rows of the typed _dataSet, using only
 * elements whose enclosing request carries the given requestID. Host details become ProductInfo
 * rows. Report DataRow elements become Inventory rows: each ColData value goes into the column
 * named by the ColType that its colID maps to in the same request's ColDesc list. The general
 * detail path keeps only selected accounts, copies a TxnID onto matching rows that lack one, and
 * then gives every Inventory row a counted TxnJoinID; the transfer path trims item names and
 * assigns the same kind of ID. The response must be loaded before these methods run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using SOLRENEX.PELTALIN.Client.Business.Common;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public partial class QbRequest
    {
        /// <summary>
        /// Populates the product information table.
        /// </summary>
        /// <param name="requestId">The request id.</param>
        private void PopulateProductInfoTable(string requestId)
        {
            // Last() throws when the response holds no SupportedQBXMLVersion element; the same
            // last value is written to every ProductInfo row.
            var maxSupportedQBXMLVersion = _responseElement.Descendants("SupportedQBXMLVersion").Last().Value;

            // The requestID is read from HostRet's parent, the HostQueryRs element.
            var productInfoItems = from hostRet in _responseElement.Descendants().Elements("HostQueryRs").Elements("HostRet")
                                   where hostRet.Parent.Attribute("requestID").SafeValue() == requestId
                                   select new
                                   {
                                       ProductName = hostRet.Element("ProductName").SafeValue(),
                                       MajorVersion = hostRet.Element("MajorVersion").SafeValue(),
                                       MinorVersion = hostRet.Element("MinorVersion").SafeValue(),
                                       Country = hostRet.Element("Country").SafeValue(),
                                       MaxSupportedQBXMLVersion = maxSupportedQBXMLVersion
                                   };

            foreach (var productInfo in productInfoItems)
            {
                _dataSet.ProductInfo.AddProductInfoRow(productInfo.ProductName, productInfo.MajorVersion, productInfo.MinorVersion, productInfo.Country, productInfo.MaxSupportedQBXMLVersion);
            }
        }

        /// <summary>
        /// Populates the inventory table items.
        /// </summary>
        /// <param name="requestId">The request id.</param>
        private void PopulateInventoryTableItems(string requestId)
        {
            // Maps each colID to its ColType; a ColDesc sits two levels below the element that
            // carries requestID. ToDictionary throws if one request lists the same colID twice.
            var columnNames = _responseElement.Descendants().Elements("ColDesc")
                                              .Where(col => col.Parent.Parent.Attribute("requestID").SafeValue() == requestId)
                                              .Select(col => new KeyValuePair<string, string>(col.Attribute("colID").SafeValue(), col.Element("ColType").SafeValue()))
                                              .ToDictionary(k => k.Key, v => v.Value);

            // A DataRow sits three levels below the element that carries requestID, so it is
            // matched against that element's attribute.
            var reportDataRowItems = _responseElement.Descendants().Elements("ReportData").Elements("DataRow")
                                                     .Where(items => items.Parent.Parent.Parent.Attribute("requestID").SafeValue() == requestId);

            var txnId = "";

            // A row is kept only if its account number is in this list or begins with 4200 or
            // 4205, tested once all its columns are read.
            var includedAccountNumbers = new string[] { "1401000", "1415000", "44050", "44060", "44080", "5300001", "5300002", "53901", "53905", "53906", "53915", "53917" };

            foreach (var reportDataRow in reportDataRowItems)
            {
                try
                {
                    // Cleared for each row, so a row that fails while its columns are read logs no
                    // TxnID of an earlier row.
                    txnId = "";
                    // The new row is not part of the table until Rows.Add, so a row that fails or
                    // is filtered out leaves nothing behind.
                    var inventoryRow = _dataSet.Tables[_dataSet.Inventory.TableName].NewRow();
                    foreach (var colData in reportDataRow.Elements("ColData"))
                    {
                        var colId = colData.Attribute("colID").SafeValue();
                        // The lookup throws for a colID with no ColDesc; the catch below logs this
                        // and drops the row. Columns typed Blank are skipped.
                        if (columnNames[colId] != "Blank")
                        {
                            if (columnNames[colId] == "Item")
                            {
                                var item = colData.Attribute("value")?.SafeValue();
                                // Splits "Name (Desc)". For "Widget (Blue)", "(" is at index 7, so
                                // Item takes the first 6 characters, "Widget", stopping one early
                                // to drop the space. ItemDesc takes the 4 characters between the
                                // parentheses, "Blue". Without "(", the whole value is Item and
                                // ItemDesc is empty.
                                inventoryRow["Item"] = item.IndexOf("(") != -1 ? item.Substring(0, item.IndexOf("(") - 1) : item;
                                inventoryRow["ItemDesc"] = (item.IndexOf("(") != -1 && item.IndexOf(")") != -1) ? item.Substring(item.IndexOf("(") + 1, (item.IndexOf(")") - item.IndexOf("(")) - 1) : "";
                            }
                            else if (columnNames[colId] == "Account")
                            {
                                var account = colData.Attribute("value")?.SafeValue();
                                // Keeps only the text before the first space, so "1401000
                                // Inventory" gives "1401000"; a null or empty value becomes "".
                                inventoryRow["Account"] = string.IsNullOrEmpty(account) ? "" : account.IndexOf(" ") == -1 ? account : account.Substring(0, account.IndexOf(" "));
                            }
                            else
                                inventoryRow[columnNames[colId]] = colData.Attribute("value")?.SafeValue();
                        } 
                    }

                    // Read only after every column is set, so the log message below names this
                    // row's own TxnID.
                    txnId = inventoryRow["TxnID"]?.ToString() ?? "";
                    var accountNumber = inventoryRow["Account"].ToString();
                    // The non-short-circuit | runs all three tests; any match keeps the row,
                    // marked unmatched with Processed "0".
                    if (includedAccountNumbers.Contains(accountNumber) | accountNumber.StartsWith("4200") | accountNumber.StartsWith("4205"))
                    {
                        inventoryRow["Processed"] = "0";
                        _dataSet.Tables[_dataSet.Inventory.TableName].Rows.Add(inventoryRow);
                    }
                }
                catch (Exception ex)
                {
                    // Logs the error and continues, so one bad row does not stop the remaining
                    // rows.
                    EnvironmentStorageLogger.Instance.Info($"Error in PopulateInventoryTableItems method while reading GeneralDetailReportQueryRq response and writing into Inventory table. TxnID: {txnId} Error description -  {ex.Message} ");
                }
            }


            //This copies the txnID value of the matching Cr/Db entry to ItemAccount transaction created by QB

            foreach (DataRow row in _dataSet.Inventory.Rows)
            {
                // Source rows have a TxnID and are still Processed "0". Rows filled by this pass
                // are set to "1", so they never act as sources themselves.
                if (!string.IsNullOrEmpty(row["TxnID"]?.ToString() ?? "") && (row["Processed"]?.ToString() ?? "") == "0")
                {
                    // Scans the whole table for rows with the same TxnNumber and Item and an empty
                    // TxnID; a source never matches itself because its own TxnID is set.
                    foreach (DataRow row1 in _dataSet.Inventory)
                    {
                        if ((row1["Processed"]?.ToString() ?? "") == "0" && (row["TxnNumber"]?.ToString() ?? "") == (row1["TxnNumber"]?.ToString() ?? "") && (row["Item"]?.ToString() ?? "") == (row1["Item"]?.ToString() ?? "") && string.IsNullOrEmpty(row1["TxnID"]?.ToString() ?? ""))
                        {
                            row1["TxnID"] = row["TxnID"];
                            row1["Processed"] = "1";
                        }
                    }
                }
            }

            //This appends an occurrence count (after the quantity for inventory transfers) to TxnJoinID so rows of the same transaction and item get unique IDs
            var txnJoinIds = new List<string>();
            // Covers every row now in the Inventory table. The count is how many times the same
            // key has appeared so far, this row included, so the first occurrence ends in -1 and
            // the second in -2.
            foreach (DataRow row in _dataSet.Inventory.Rows)
            {
                if ((row["TxnType"]?.ToString() ?? "") == "Inventory Transfer")
                {
                    // An Inventory Transfer key has its quantity before the count, e.g.
                    // "T1-Widget-Q5-1", as the transfer's line items are keyed.
                    string txnJoinID = $"{(row["TxnID"]?.ToString() ?? "")}-{(row["Item"]?.ToString() ?? "")}-{"Q" + row["Quantity"]?.ToString()}";
                    txnJoinIds.Add(txnJoinID);
                    var idCount = txnJoinIds.Count(i => i == txnJoinID);
                    row["TxnJoinID"] = $"{txnJoinID}-{idCount}";
                }
                else if ((row["TxnType"]?.ToString() ?? "") == "Item Receipt")
                {
                    string txnJoinID = $"{(row["TxnID"]?.ToString() ?? "")}-{(row["Item"]?.ToString() ?? "")}";
                    // Unlike the transfer key, there is no dash before Q: "T2-Bolt" with Quantity
                    // 3 becomes "T2-BoltQ3" and then "T2-BoltQ3-1".
                    txnJoinID = txnJoinID + "Q" + row["Quantity"]?.ToString();
                    txnJoinIds.Add(txnJoinID);
                    var idCount = txnJoinIds.Count(i => i == txnJoinID);
                    row["TxnJoinID"] = $"{txnJoinID}-{idCount}";
                }
                else
                {
                    // Other types key on TxnID and Item only; the second "T3-Nut" row gets
                    // "T3-Nut-2".
                    string txnJoinID = $"{(row["TxnID"]?.ToString() ?? "")}-{(row["Item"]?.ToString() ?? "")}";
                    txnJoinIds.Add(txnJoinID);
                    var idCount = txnJoinIds.Count(i => i == txnJoinID);
                    row["TxnJoinID"] = $"{txnJoinID}-{idCount}";
                }
            }
        }

        /// <summary>
        /// For Qty Change Report
        /// </summary>
        /// <param name="requestId"></param>
        private void PopulateTransferInventoryTableItems(string requestId)
        {
            var columnNames = _responseElement.Descendants().Elements("ColDesc")
                                              .Where(col => col.Parent.Parent.Attribute("requestID").SafeValue() == requestId)
                                              .Select(col => new KeyValuePair<string, string>(col.Attribute("colID").SafeValue(), col.Element("ColType").SafeValue()))
                                              .ToDictionary(k => k.Key, v => v.Value);

            var reportDataRowItems = _responseElement.Descendants().Elements("ReportData").Elements("DataRow")
                                                     .Where(items => items.Parent.Parent.Parent.Attribute("requestID").SafeValue() == requestId);

            foreach (var reportDataRow in reportDataRowItems)
            {
                // Unlike the general detail path, there is no Blank skip and no try/catch, so an
                // unknown colID or a ColType that names no column throws out of the method.
                var inventoryRow = _dataSet.Tables[_dataSet.Inventory.TableName].NewRow();
                foreach (var colData in reportDataRow.Elements("ColData"))
                {
                    var colId = colData.Attribute("colID").SafeValue();
                    inventoryRow[columnNames[colId]] = colData.Attribute("value").SafeValue();
                }

                // A row is added only if it has a TxnID and its Item contains " ("; all other rows
                // are dropped.
                if (!string.IsNullOrEmpty(inventoryRow["TxnID"]?.ToString() ?? ""))
                {
                    //This adds items with values containing SG(STG), TG(TXG), non-taxable (No Sales Tax) in ToTxnLine, FromTxnLine resulting in a line containing zero. Cutting out the extra text fixes this.
                    var item = inventoryRow["Item"]?.ToString() ?? "";
                    int l = item.IndexOf(" (");
                    if (l != -1)
                    {
                        // Cuts at the space before the parenthesis, so "Widget (STG)" becomes
                        // "Widget".
                        inventoryRow["Item"] = item.Substring(0, l);
                        _dataSet.Tables[_dataSet.Inventory.TableName].Rows.Add(inventoryRow);
                    }
                }
            }

            var txnJoinIds = new List<string>();
            // Uses the same counted TxnID-Item key as the general path's default case, with no
            // quantity, over every Inventory row.
            foreach (DataRow row in _dataSet.Inventory.Rows)
            {
                string txnJoinID = $"{(row["TxnID"]?.ToString() ?? "")}-{(row["Item"]?.ToString() ?? "")}";
                txnJoinIds.Add(txnJoinID);
                var idCount = txnJoinIds.Count(i => i == txnJoinID);
                row["TxnJoinID"] = $"{txnJoinID}-{idCount}";
            }

        }

        /// <summary>
        /// Populates the transactions output table.
        /// </summary>
        private void PopulateTransactionsToOutputTable()
        {
            // Transactions are added to the output first, then backposts.
            AddTransactionsToOutput();
            AddBackpostsToOutput();
        }
    }
}
