/*
 * Turns the parsed qbXML response in _responseElement into rows of the typed dataset _dataSet,
 * using only results whose parent response carries a given requestID. Build assemblies and
 * inventory transfers become TxnDetail and TxnDetailLineItem rows. Inventory and assembly items
 * become ItemDetail rows, and open purchase order lines become PurchaseOrderDetails rows. The two
 * transaction methods first copy header elements such as TxnID into each child line element, then
 * read the lines on their own, so that copying has to happen first. Line rows whose TxnJoinID is
 * already in the table are skipped, so repeating a call does not duplicate them.
 */
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SOLRENEX.PELTALIN.Client.Business.Common;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public partial class QbRequest
    {
        /// <summary>
        /// Writes one TxnDetail header per build assembly, one line item for the assembly itself,
        /// and one line item per component line. Component rows get their TxnID from the element
        /// copied into each component line in the first loop.
        /// </summary>
        private void AddBuildAssembliesToTxnDetailsTable(string requestId)
        {
            // The query is deferred, so it is re-run each time it is enumerated below. It finds
            // the same BuildAssemblyRet elements each time, and the changes made to them in the
            // first loop stay visible.
            var buildAssemblies = from element in _responseElement.Descendants()
                                  .Elements("BuildAssemblyQueryRs")
                                  .Elements("BuildAssemblyRet")
                                  where element.Parent.Attribute("requestID").SafeValue() == requestId
                                  select element;
            foreach (var buildAssembly in buildAssemblies)
            {
                foreach (var componentLine in buildAssembly.Elements("ComponentItemLineRet"))
                {
                    // The TxnID already has a parent, so LINQ to XML adds a copy here and the
                    // header keeps its own TxnID. The component loop reads this copied child, so
                    // this loop must run before that one.
                    componentLine.AddFirst(buildAssembly.Element("TxnID"));
                }
            }
            //add to TxnDetailsTable
            var results = from txn in buildAssemblies.Where(txn => txn.Parent.Attribute("requestID").SafeValue() == requestId)
                          select new
                          {
                              TxnID = txn.Element("TxnID").SafeValue(),
                              ItemInventoryAssemblyListID = txn.Element("ItemInventoryAssemblyRef")?.SafeChildValue("ListID"),
                              ItemInventoryAssemblyName = txn.Element("ItemInventoryAssemblyRef")?.SafeChildValue("FullName"),
                              InventorySite = txn.Element("InventorySiteRef")?.SafeChildValue("FullName"),
                              PONumber = txn.Element("RefNumber").SafeValue(),
                          };

            // Counts how often each TxnID-assemblyName key has been seen in this call. The count
            // becomes the key's suffix, so a repeated pair gets -1, -2 and so on instead of one
            // overwriting the other.
            var txnJoinIds = new List<string>();
            foreach (var item in results)
            {
                var row = _dataSet.Tables[_dataSet.TxnDetail.TableName].NewRow();
                row["TxnID"] = item.TxnID;
                // The header row is added only if no TxnDetail row has this TxnID yet. A
                // transaction already loaded keeps its first header.
                var total = _dataSet.TxnDetail.AsEnumerable().Count(il => il.TxnID == (row["TxnID"]?.ToString() ?? ""));
                if (total == 0)
                {
                    _dataSet.TxnDetail.Rows.Add(row);
                }

                string txnJoinID = $"{item.TxnID}-{item.ItemInventoryAssemblyName}";
                txnJoinIds.Add(txnJoinID);
                // For example, TxnID T1 and assembly Widget seen twice give the keys T1-Widget-1
                // and then T1-Widget-2.
                var index = txnJoinIds.Count(i => i == txnJoinID);

                var itemRow = _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].NewRow();
                itemRow["Item"] = !String.IsNullOrEmpty(item.ItemInventoryAssemblyName) ? item.ItemInventoryAssemblyName : "";
                itemRow["ItemListID"] = !String.IsNullOrEmpty(item.ItemInventoryAssemblyListID) ? item.ItemInventoryAssemblyListID : "";
                itemRow["InventorySite"] = item.InventorySite;
                itemRow["PONumber"] = item.PONumber;
                itemRow["TxnID"] = item.TxnID;
                // TxnLineID is built from the assembly's ListID, not its name, so it does not
                // carry the occurrence suffix. Two rows for the same assembly therefore share a
                // TxnLineID.
                itemRow["TxnLineID"] = $"{item.TxnID}-{item.ItemInventoryAssemblyListID}";
                itemRow["TxnJoinID"] = $"{txnJoinID}-{index}";

                // The de-duplication check is on TxnJoinID alone. A row whose key is already in
                // the table from an earlier call is dropped, not updated.
                var itemTotal = _dataSet.TxnDetailLineItem.AsEnumerable().Count(il => il.TxnJoinID == (itemRow["TxnJoinID"]?.ToString() ?? ""));
                if (itemTotal == 0)
                {
                    _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].Rows.Add(itemRow);
                }
            }

            // The counter starts over for component lines. Each key still includes its TxnID, so
            // counts from different assemblies do not mix.
            txnJoinIds = new List<string>();
            // Component rows leave InventorySite and PONumber unset, unlike the assembly row
            // above.
            foreach (var componentLine in buildAssemblies.Elements("ComponentItemLineRet"))
            {
                // The key uses the component item's name. The suffix numbers repeats of the same
                // item within one assembly, for example T1-Screw-1 and T1-Screw-2.
                var txnJoinID = string.Format("{0}-{1}", componentLine.Element("TxnID").SafeValue(), componentLine.Element("ItemRef")?.SafeChildValue("FullName"));
                txnJoinIds.Add(txnJoinID);
                var index = txnJoinIds.Count(i => i == txnJoinID);
                var itemRow = _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].NewRow();
                itemRow["Item"] = componentLine.Element("ItemRef")?.SafeChildValue("FullName");
                itemRow["ItemListID"] = componentLine.Element("ItemRef")?.SafeChildValue("ListID");
                itemRow["TxnID"] = componentLine.Element("TxnID").SafeValue();
                itemRow["TxnLineID"] = string.Format("{0}-{1}", componentLine.Element("TxnID").SafeValue(),
                    componentLine.Element("ItemRef")?.SafeChildValue("ListID"));
                itemRow["TxnJoinID"] = $"{txnJoinID}-{index}";

                // This uses the same skip-if-present rule as the assembly row. A component already
                // loaded under this TxnJoinID is left as is.
                var itemTotal = _dataSet.TxnDetailLineItem.AsEnumerable().Count(il => il.TxnJoinID == (itemRow["TxnJoinID"]?.ToString() ?? ""));
                if (itemTotal == 0)
                {
                    _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].Rows.Add(itemRow);
                }
            }
        }

        /// <summary>
        /// Writes two TxnDetailLineItem rows per transfer line: one for the source site and one for
        /// the destination site. Both rows share the line's TxnID, TxnLineID and item.
        /// </summary>
        private void AddTransferInventoryToTxnDetailsTable(string requestId)
        {
            var txnDetails = from element in _responseElement.Descendants()
                                  .Elements("TransferInventoryQueryRs")
                                  .Elements("TransferInventoryRet")
                             where element.Parent.Attribute("requestID").SafeValue() == requestId
                             select element;
            // The results are held in an array, so the lines changed in the loop below are the same
            // element instances that the line loop reads.
            var transferInventoryRets = txnDetails.ToArray();
            foreach (var txn in transferInventoryRets)
            {
                foreach (var transferLine in txn.Elements("TransferInventoryLineRet"))
                {
                    // TxnID goes first and a copy of RefNumber goes last in each line. The row
                    // loop reads both from the line itself rather than from the transfer header.
                    transferLine.AddFirst(txn.Element("TxnID"));
                    transferLine.Add(txn.Element("RefNumber"));
                }
            }

            //add to TxnDetailsLineItemsTable
            var txnJoinIds = new List<string>();
            // The flag starts true and flips after every row. Each line writes exactly two rows,
            // so every line starts on the source site and ends on the destination site.
            var blnFromInventorySiteRef = true;
            foreach (var lineItem in transferInventoryRets.Elements("TransferInventoryLineRet"))
                    {
                        // Pass 1 builds the source-site row and pass 2 builds the destination-site
                        // row.
                        for (var i = 1; i <= 2; i++)
                        {
                            var txnJoinID = string.Format("{0}-{1}", lineItem.Element("TxnID").SafeValue(), lineItem.Element("ItemRef")?.SafeChildValue("FullName"));
                            var lineItemRow = _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].NewRow();
                            lineItemRow["TxnID"] =
                                lineItem.Element("TxnID").SafeValue();
                            lineItemRow["TxnLineID"] =
                                lineItem.Element("TxnLineID").SafeValue();
                            lineItemRow["Item"] =
                                lineItem.Element("ItemRef")?.SafeChildValue("FullName");
                            lineItemRow["ItemListID"] =
                                lineItem.Element("ItemRef")?.SafeChildValue("ListID");
                            // The line's parent is its TransferInventoryRet, which holds both site
                            // references. A missing reference leaves the site null.
                            var fromInventorySite = lineItem.Parent.Element("FromInventorySiteRef")?.SafeChildValue("FullName");
                            var toInventorySite = lineItem.Parent.Element("ToInventorySiteRef")?.SafeChildValue("FullName");
                            // The quantity key differs only by the dash. A line of quantity 5
                            // gives Q-5 for the source row and Q5 for the destination row, so the
                            // two rows get different TxnJoinIDs.
                            var quantityKey = "";
                            if (blnFromInventorySiteRef)
                            {
                                // If QuantityTransferred is absent, the key is just Q- here or Q
                                // below. Two such lines of the same item then count as repeats of
                                // one key.
                                quantityKey = "Q-" + lineItem.Element("QuantityTransferred")?.SafeValue();
                            }
                            else
                            {
                                quantityKey = "Q" + lineItem.Element("QuantityTransferred")?.SafeValue();
                            }

                            lineItemRow["InventorySite"] = blnFromInventorySiteRef ? fromInventorySite : toInventorySite;
                            blnFromInventorySiteRef = !blnFromInventorySiteRef;
                            // RefNumber is read from the copy appended to the line earlier.
                            lineItemRow["PONumber"] = lineItem.Element("RefNumber").SafeValue();
                            // The key is TxnID-item-Q-quantity or TxnID-item-Qquantity, then the
                            // count of that key so far, so two lines with the same item and
                            // quantity in one transfer get keys ending -1 and -2.
                            var lineJoinId = $"{txnJoinID}-{quantityKey}";
                            txnJoinIds.Add(lineJoinId);
                            // The counter is shared by all lines of every transfer in this call.
                            // Keys include the TxnID, so counts only collide within one transfer.
                            var index = txnJoinIds.Count(t => t == lineJoinId);
                            lineItemRow["TxnJoinID"] = $"{lineJoinId}-{index}";

                            // The row is added only when its full TxnJoinID is not already in the
                            // table.
                            var total = _dataSet.TxnDetailLineItem.AsEnumerable().Count(il => il.TxnJoinID == (lineItemRow["TxnJoinID"]?.ToString() ?? ""));
                            if (total == 0)
                            {
                                _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].Rows.Add(lineItemRow);
                            }
                        }
                    }
        }

        /// <summary>
        /// Only the two inventory item query types fill ItemDetail here. Any other QueryType leaves
        /// the table unchanged.
        /// </summary>
        private void PopulateItemDetailsTableForInventory(QbQuery query)
        {
            if (query.QueryType == QBXmlQueryType.ItemInventoryQueryRq)
                AddItemInventoryToItemDetailsTable(query.RequestId);

            if (query.QueryType == QBXmlQueryType.ItemInventoryAssemblyQueryRq)
                AddItemInventoryAssembliesToItemDetailsTable(query.RequestId);
        }

        /// <summary>
        /// Adds one ItemDetail row per assembly item in the response, tagged Assembly.
        /// </summary>
        private void AddItemInventoryAssembliesToItemDetailsTable(string requestId)
        {
            var itemDetails = from element in _responseElement.Descendants()
                                  .Elements("ItemInventoryAssemblyQueryRs")
                                  .Elements("ItemInventoryAssemblyRet")
                              where element.Parent.Attribute("requestID").SafeValue() == requestId
                              select new
                              {
                                  // The account references are optional. When one is absent, the
                                  // ?. operator passes null for its ListID.
                                  ListID = element.Element("ListID").SafeValue(),
                                  FullName = element.Element("FullName").SafeValue(),
                                  SalesDesc = element.Element("SalesDesc").SafeValue(),
                                  ItemType = "Assembly",
                                  AccountListID = element.Element("IncomeAccountRef")?.SafeChildValue("ListID"),
                                  CogsListID = element.Element("COGSAccountRef")?.SafeChildValue("ListID"),
                                  AssetListID = element.Element("AssetAccountRef")?.SafeChildValue("ListID"),
                              };
            foreach (var item in itemDetails)
            {
                // No existence check is made here, unlike the transaction tables. Each call adds a
                // row for every matching element.
                _dataSet.ItemDetail.AddItemDetailRow(item.ListID, item.FullName, item.SalesDesc, item.ItemType, item.AccountListID,
                    item.CogsListID, item.AssetListID);
            }
        }

        /// <summary>
        /// Matches the assembly version above, but reads ItemInventoryRet elements and tags rows
        /// Inventory.
        /// </summary>
        private void AddItemInventoryToItemDetailsTable(string requestId)
        {
            var itemDetails = from element in _responseElement.Descendants()
                                  .Elements("ItemInventoryQueryRs")
                                  .Elements("ItemInventoryRet")
                              where element.Parent.Attribute("requestID").SafeValue() == requestId
                              select new
                              {
                                  ListID = element.Element("ListID").SafeValue(),
                                  FullName = element.Element("FullName").SafeValue(),
                                  SalesDesc = element.Element("SalesDesc").SafeValue(),
                                  ItemType = "Inventory",
                                  AccountListID = element.Element("IncomeAccountRef")?.SafeChildValue("ListID"),
                                  CogsListID = element.Element("COGSAccountRef")?.SafeChildValue("ListID"),
                                  AssetListID = element.Element("AssetAccountRef")?.SafeChildValue("ListID"),
                              };
            foreach (var item in itemDetails)
            {
                // Rows are added in response order, with null for any absent account reference.
                _dataSet.ItemDetail.AddItemDetailRow(item.ListID, item.FullName, item.SalesDesc, item.ItemType, item.AccountListID,
                    item.CogsListID, item.AssetListID);
            }
        }

        //Getting PO details from XML PO response.
        private void PopulatePurchaseOrderDetailsTable(string requestId)
        {
            // Keeps only orders that are neither fully received nor manually closed. The check is
            // an exact match on the text false.
            var purchaseOrders = from element in _responseElement.Descendants()
                                  .Elements("PurchaseOrderQueryRs")
                                  .Elements("PurchaseOrderRet")
                                 where element.Parent.Attribute("requestID").SafeValue() == requestId
                                    && element.Element("IsFullyReceived").SafeValue() == "false"
                                    && element.Element("IsManuallyClosed").SafeValue() == "false"
                                 select element;
            string itemValues = "";
            // The deferred query is re-run for Count() and for each ElementAt(i). Every pass
            // through the loop therefore re-reads the response.
            for (int i = 0; i < purchaseOrders.Count(); i++)
            {
                // A failure while handling one order is logged and skipped, so the remaining
                // orders are still processed.
                try
                {
                    var purchaseOrder = purchaseOrders.ElementAt(i);

                    var txnDate = purchaseOrder.Element("TxnDate").SafeValue();
                    DateTime fromDate = DateTime.Today;
                    // This gives the first day of the current month. On the 17th, for example, it
                    // subtracts 16 days.
                    fromDate = fromDate.AddDays(-(fromDate.Day - 1));
                    var refNumber = purchaseOrder.Element("RefNumber").SafeValue();
                    // itemValues gathers the reference number, and later the vendor, so the outer
                    // log can say which order failed.
                    itemValues = "refNumber = " + refNumber;

                    string itemRef = "";
                    // Only orders dated before the first of the current month are loaded. An order
                    // with no TxnDate is skipped, and a date that does not parse fails to the
                    // outer catch.
                    if (!String.IsNullOrEmpty(txnDate) && DateTime.Parse(txnDate) < fromDate)
                    {
                        var txnID = purchaseOrder.Element("TxnID")?.SafeValue();
                        var dueDate = purchaseOrder.Element("DueDate")?.SafeValue();
                        var expectedDate = purchaseOrder.Element("ExpectedDate")?.SafeValue();
                        var vendorName = purchaseOrder.Element("VendorRef")?.SafeChildValue("FullName");
                        itemValues = itemValues + "; vendorName =" + vendorName;
                        var currency = purchaseOrder.Element("CurrencyRef")?.SafeChildValue("ListID");
                        var exchangeRate = purchaseOrder.Element("ExchangeRate")?.SafeValue();
                        // Each CRLF, lone CR or LF in the memo becomes one space, so the memo fits
                        // in a single cell.
                        var memo = purchaseOrder.Element("Memo") == null ? "" : System.Text.RegularExpressions.Regex.Replace(purchaseOrder.Element("Memo")?.SafeValue(), @"\r\n?|\n", " ");

                        foreach (var purchaseOrderLine in purchaseOrder.Elements("PurchaseOrderLineRet"))
                        {
                            try
                            {
                                // Manually closed lines are left out even when the order itself is
                                // open.
                                if (purchaseOrderLine.Element("IsManuallyClosed").SafeValue() == "false")
                                {
                                    // A missing Quantity counts as 1 and a missing
                                    // ReceivedQuantity as 0. A line with neither still passes the
                                    // check below.
                                    var quantity = purchaseOrderLine.Element("Quantity") == null ? "1" :
                                                      purchaseOrderLine.Element("Quantity").SafeValue();
                                    var quantityReceived = purchaseOrderLine.Element("ReceivedQuantity") == null ? "0" :
                                                      purchaseOrderLine.Element("ReceivedQuantity").SafeValue();

                                    // A row is written only while something is still outstanding.
                                    // Ordered 10 with 10 received is skipped; ordered 10 with 4
                                    // received is kept.
                                    if (Decimal.Parse(quantity, CultureInfo.InvariantCulture) > Decimal.Parse(quantityReceived, CultureInfo.InvariantCulture))
                                    {
                                        DataRow dr = _dataSet.PurchaseOrderDetails.NewRow();
                                        dr["TxnID"] = txnID;
                                        dr["TxnDate"] = txnDate;
                                        dr["RefNumber"] = refNumber;
                                        dr["DueDate"] = dueDate;
                                        dr["DeliveryDate"] = expectedDate;
                                        dr["VendorName"] = vendorName;
                                        dr["Currency"] = currency;
                                        dr["TxnLineID"] = purchaseOrderLine.Element("TxnLineID")?.SafeValue();
                                        dr["Item"] = purchaseOrderLine.Element("ItemRef")?.SafeChildValue("FullName");
                                        // itemRef is set only once a line passes the quantity
                                        // check. The line log below therefore names the item most
                                        // recently reached in this order, or is empty.
                                        itemRef = purchaseOrderLine.Element("ItemRef")?.SafeChildValue("FullName");
                                        dr["ItemDesc"] = purchaseOrderLine.Element("Desc") == null ? "" : 
                                                        System.Text.RegularExpressions.Regex.Replace(purchaseOrderLine.Element("Desc")?.SafeValue(), @"\r\n?|\n", " ");
                                        dr["Memo"] = memo;
                                        dr["Quantity"] = quantity;
                                        dr["Amount"] = purchaseOrderLine.Element("Amount")?.SafeValue();
                                        dr["ReceivedQuantity"] = quantityReceived;
                                        var amount = (purchaseOrderLine.Element("Amount") != null ? purchaseOrderLine.Element("Amount").SafeValue() : "0.00");
                                        var rate = purchaseOrderLine.Element("Rate") != null ? purchaseOrderLine.Element("Rate").SafeValue() : "0.00";
                                        // The commitment is the amount minus the value already
                                        // received. For example, amount 100.00, rate 10 and
                                        // received 4 give 100 - 40 = 60. A missing amount or rate
                                        // counts as 0.00, and the invariant culture means a period
                                        // is the decimal separator.
                                        dr["CommitmentAmount"] = (Decimal.Parse(amount, CultureInfo.InvariantCulture) - (Decimal.Parse(quantityReceived, CultureInfo.InvariantCulture) * Decimal.Parse(rate, CultureInfo.InvariantCulture))).ToString(CultureInfo.InvariantCulture);
                                        dr["Name"] = purchaseOrderLine.Element("CustomerRef")?.SafeChildValue("FullName");
                                        dr["Class"] = purchaseOrderLine.Element("ClassRef")?.SafeChildValue("FullName");
                                        dr["ExchangeRate"] = exchangeRate;
                                        _dataSet.Tables[_dataSet.PurchaseOrderDetails.TableName].Rows.Add(dr);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A line that fails, such as one with an unparsable quantity, is
                                // logged at Info level and skipped. The other lines of the same
                                // order are still processed.
                                EnvironmentStorageLogger.Instance.Info($"Error in" +
                                    $" PopulatePurchaseOrderDetailsTable method while reading" +
                                    $" PurchaseOrderQueryRs LINE ITEMs and writing into" +
                                    $" PurchaseOrderDetails table for ITEM {itemRef}." +
                                    $" Error description -  {ex.Message} ");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed order is logged with its reference number and vendor as far as they
                    // were read, and the loop moves on to the next order.
                    EnvironmentStorageLogger.Instance.Info($"Error in" +
                                    $" PopulatePurchaseOrderDetailsTable method while reading" +
                                    $" PurchaseOrderQueryRs and writing into PurchaseOrderDetails" +
                                    $" table for {itemValues}." +
                                    $" Error description -  {ex.Message} ");
                }
            }
        }
    }
}
