/*
 * Fills the shared typed data set from the XML response held in _responseElement with company
 * names, currencies with exchange rates, and transaction header and line-item rows. Each method
 * reads only the ...Ret elements whose parent response element has a requestID attribute equal to
 * the given request ID, so responses to several requests can sit in one document.
 * PopulateTxnDetailsTable sends a query to the matching Add... method by its query type. Each
 * Add... method first copies the transaction's TxnID onto every line element, then writes one
 * TxnDetail row per transaction, then one TxnDetailLineItem row per line under a composed
 * TxnJoinID that stops a line with the same key from being added twice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SOLRENEX.PELTALIN.Client.Business.DataSets;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public partial class QbRequest
    {
        /// <summary>
        /// Adds one Company row per CompanyRet of the request. The key is the zero-based position
        /// as an invariant-culture string, so two companies get "0" and "1". A request with no
        /// CompanyRet adds nothing.
        /// </summary>
        private void PopulateCompanyTable(string requestId)
        {
            var companies = _responseElement.Descendants().Elements("CompanyQueryRs")
                   .Elements("CompanyRet")
                   .Where(comp => comp.Parent.Attribute("requestID").SafeValue() == requestId)
                   .Select(comp =>
                       new
                       {
                           CompanyName = comp.Element("CompanyName").SafeValue()
                       });

            int counter = 0;

            foreach (var company in companies)
            {
                _dataSet.Company.AddCompanyRow(counter.ToString(CultureInfo.InvariantCulture), company.CompanyName);
                counter++;
            }
        }

        private void PopulateCurrencyTable(string requestId)
        {
            // A missing ExchangeRate element becomes the string "1". AsOfDate falls back to ""
            // when SafeValue yields null.
            var currencies = _responseElement.Descendants().Elements("CurrencyQueryRs")
                  .Elements("CurrencyRet")
                  .Where(currencyRet => currencyRet.Parent.Attribute("requestID").SafeValue() == requestId)
                  .Select(currencyRet =>
                      new
                      {
                          ListID = currencyRet.Element("ListID").SafeValue(),
                          CurrencyCode = currencyRet.Element("CurrencyCode").SafeValue(),
                          ExchangeRate = currencyRet.Element("ExchangeRate") != null ? currencyRet.Element("ExchangeRate").SafeValue() : "1",
                          AsOfDate = currencyRet.Element("AsOfDate").SafeValue() != null ? currencyRet.Element("AsOfDate").SafeValue() : ""
                      });

            foreach (var currency in currencies)
            {
                _dataSet.Currency.AddCurrencyRow(currency.ListID, currency.CurrencyCode, currency.ExchangeRate, currency.AsOfDate);
                // A missing rate was already replaced by "1", so this only skips a rate whose
                // value comes back null or empty. Such a currency keeps its Currency row but gets
                // no ExchangeRates row.
                if (!string.IsNullOrEmpty(currency.ExchangeRate))
                {
                    _dataSet.ExchangeRates.AddExchangeRatesRow(currency.CurrencyCode, currency.ExchangeRate, currency.AsOfDate);
                }
            }
        }

        /// <summary>
        /// A query has one QueryType, so at most one branch runs. Any other type leaves the tables
        /// unchanged.
        /// </summary>
        private void PopulateTxnDetailsTable(QbQuery query)
        {
            if (query.QueryType == QBXmlQueryType.InvoiceQueryRq) AddInvoicesToTxnDetailsTable(query.RequestId);
            if (query.QueryType == QBXmlQueryType.ItemReceiptQueryRq) AddItemReceiptsToTxnDetailsTable(query.RequestId);
            if (query.QueryType == QBXmlQueryType.InventoryAdjustmentQueryRq) AddInventoryAdjustmentsToTxnDetailsTable(query.RequestId);
            if (query.QueryType == QBXmlQueryType.CreditMemoQueryRq) AddCreditMemosToTxnDetailsTable(query.RequestId);
            if (query.QueryType == QBXmlQueryType.BuildAssemblyQueryRq) AddBuildAssembliesToTxnDetailsTable(query.RequestId);
            if (query.QueryType == QBXmlQueryType.TransferInventoryQueryRq) AddTransferInventoryToTxnDetailsTable(query.RequestId);
        }

        private void AddInvoicesToTxnDetailsTable(string requestId)
        {
            // invoices is a deferred query. The TxnID copy loop, the header projection and the
            // line loop each run it again, and the later runs see the lines as changed by the
            // first loop.
            var invoices = _responseElement.Descendants().Elements("InvoiceQueryRs")
                    .Elements("InvoiceRet").Where(invoice => invoice.Parent.Attribute("requestID").SafeValue() == requestId);

            foreach (var invoice in invoices)
            {
                foreach (var invoiceLine in invoice.Elements("InvoiceLineRet"))
                {
                    // The parent's TxnID element is copied onto each line so the line loop below
                    // can read it with line.Element("TxnID"). This mutates the shared response
                    // tree, so a second call for the same requestId prepends another TxnID;
                    // Element() still returns the first one.
                    invoiceLine.AddFirst(invoice.Element("TxnID"));
                }
            }

            // Rep is the sales rep's full name and PONumber is the invoice RefNumber. The ?.
            // operators leave a field null when its reference element is absent.
            var txns = invoices.Where(txn => txn.Parent.Attribute("requestID").SafeValue() == requestId)
                  .Select(txn => new
                  {
                      TxnID = txn.Element("TxnID").SafeValue(),
                      SalesRep = txn.Element("SalesRepRef")?.SafeChildValue("FullName"),
                      RefNumber = txn.Element("RefNumber")?.SafeValue(),
                      CurrencyListID = txn.Element("CurrencyRef")?.SafeChildValue("ListID"),
                      CustomFields = GetCustomFieldsXML(txn),
                      InventorySite = txn.Element("InventorySiteRef")?.SafeChildValue("FullName")
                  });

            foreach (var txn in txns)
            {
                // Rows are built through the untyped table indexer with column names, so a renamed
                // column fails only at run time.
                DataRow row = _dataSet.Tables[_dataSet.TxnDetail.TableName].NewRow();
                row["TxnID"] = txn.TxnID;
                row["CurrencyListID"] = txn.CurrencyListID;
                row["CustomFields"] = txn.CustomFields;
                row["Rep"] = txn.SalesRep;
                row["PONumber"] = txn.RefNumber;
                row["InventorySite"] = txn.InventorySite;
                _dataSet.Tables[_dataSet.TxnDetail.TableName].Rows.Add(row);
            }

            // Collects every base join ID seen in this call, so the count below numbers repeats of
            // the same transaction and item in document order.
            var txnJoinIds = new List<string>();

            foreach (var line in invoices.Elements("InvoiceLineRet"))
            {
                var txnID = line.Element("TxnID").SafeValue();
                var itemRef = line.Element("ItemRef")?.SafeChildValue("FullName");

                // Example: TxnID "A1" with two lines for item "Widget" gives the base "A1-Widget"
                // twice. The first line becomes "A1-Widget-1" and the second "A1-Widget-2". A line
                // without ItemRef formats the null as empty and gives "A1-".
                var txnJoinID = string.Format("{0}-{1}", txnID, itemRef);

                txnJoinIds.Add(txnJoinID);
                var idCount = txnJoinIds.Count(i => i == txnJoinID);

                DataRow row = _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].NewRow();

                row["Item"] = line.Element("ItemRef")?.SafeChildValue("FullName");
                row["ItemListID"] = line.Element("ItemRef")?.SafeChildValue("ListID");
                row["InventorySite"] = line.Element("InventorySiteRef")?.SafeChildValue("FullName");
                row["TxnID"] = line.Element("TxnID").SafeValue();
                row["TxnLineID"] = line.Element("TxnLineID").SafeValue();
                row["TxnJoinID"] = $"{txnJoinID}-{idCount}";

                // txnJoinIds starts empty on each call, so a second call for the same response
                // rebuilds the same keys. This lookup against rows already in the table then skips
                // them instead of adding duplicates.
                int txnDetailLineItemCount = _dataSet.TxnDetailLineItem.AsEnumerable()
                    .Count(il => il.TxnJoinID == (row["TxnJoinID"]?.ToString() ?? ""));

                if (txnDetailLineItemCount == 0)
                {
                    _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Follows the invoice flow for ItemReceiptRet elements, except that headers are filtered
        /// by date and line keys also include the quantity.
        /// </summary>
        private void AddItemReceiptsToTxnDetailsTable(string requestId)
        {
            var itemReceipts = _responseElement.Descendants().Elements("ItemReceiptQueryRs")
                    .Elements("ItemReceiptRet").Where(element => element.Parent.Attribute("requestID").SafeValue() == requestId);

            foreach (var itemReceipt in itemReceipts)
            {
                foreach (var receiptLine in itemReceipt.Elements("ItemLineRet"))
                {
                    // Copies the receipt's TxnID onto each ItemLineRet so the line loop can read
                    // it. It must run before that loop.
                    receiptLine.AddFirst(itemReceipt.Element("TxnID"));
                }
            }

            // PONumber comes from the RefNumber of the first LinkedTxn, not from the receipt's own
            // RefNumber.
            var txns = itemReceipts.Where(txn => txn.Parent.Attribute("requestID").SafeValue() == requestId)
                  .Select(txn => new
                  {
                      TxnID = txn.Element("TxnID").SafeValue(),
                      PONumber = txn.Element("LinkedTxn")?.SafeChildValue("RefNumber"),
                      CurrencyListID = txn.Element("CurrencyRef")?.SafeChildValue("ListID"),
                      TxnDate = txn.Element("TxnDate").SafeValue(),
                      InventorySite = txn.Element("InventorySiteRef")?.SafeChildValue("FullName")
                  });

            foreach (var txn in txns)
            {
                // DateTime.Parse reads TxnDate with the current culture. Receipts dated after
                // _periodEndDate get no header row, and a receipt dated exactly on it is kept.
                // Only header rows are limited by date; the line loop below has no date check.
                if (DateTime.Parse(txn.TxnDate) <= _periodEndDate)
                {
                    DataRow row = _dataSet.Tables[_dataSet.TxnDetail.TableName].NewRow();
                    row["TxnID"] = txn.TxnID;
                    row["CurrencyListID"] = txn.CurrencyListID;
                    row["PONumber"] = txn.PONumber;
                    row["InventorySite"] = txn.InventorySite;
                    _dataSet.Tables[_dataSet.TxnDetail.TableName].Rows.Add(row);
                }
            }

            var txnJoinIds = new List<string>();

            foreach (var line in itemReceipts.Elements("ItemLineRet"))
            {
                var quantity = "Q" + line.Element("Quantity").SafeValue();
                var txnID = line.Element("TxnID").SafeValue();
                var itemRef = line.Element("ItemRef")?.SafeChildValue("FullName");

                var txnJoinID = string.Format("{0}-{1}", txnID, itemRef);

                // Appending "Q" plus the quantity separates lines of one item that have different
                // quantities. TxnID "B7", item "Bolt" and quantity "5" give "B7-BoltQ5-1", and a
                // later "Bolt" line with quantity "3" gives "B7-BoltQ3-1" rather than a "-2"
                // suffix. Only lines that match in item and quantity get rising suffixes.
                txnJoinID += quantity;

                txnJoinIds.Add(txnJoinID);
                var idCount = txnJoinIds.Count(i => i == txnJoinID);

                DataRow row = _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].NewRow();
                row["TxnJoinID"] = $"{txnJoinID}-{idCount}";
                row["Item"] = line.Element("ItemRef")?.SafeChildValue("FullName");
                row["ItemListID"] = line.Element("ItemRef")?.SafeChildValue("ListID");
                row["TxnID"] = line.Element("TxnID").SafeValue();
                row["TxnLineID"] = line.Element("TxnLineID").SafeValue();
                row["InventorySite"] = line.Element("InventorySiteRef")?.SafeChildValue("FullName");

                int txnDetailLineItemCount = _dataSet.TxnDetailLineItem.AsEnumerable()
                    .Count(il => il.TxnJoinID == (row["TxnJoinID"]?.ToString() ?? ""));

                if (txnDetailLineItemCount == 0)
                {
                    _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Handles InventoryAdjustmentRet elements. Header rows carry no currency, and the
        /// adjustment's inventory site is pushed down onto each line.
        /// </summary>
        private void AddInventoryAdjustmentsToTxnDetailsTable(string requestId)
        {
            var inventoryAdjs = _responseElement.Descendants().Elements("InventoryAdjustmentQueryRs")
                    .Elements("InventoryAdjustmentRet").Where(element => element.Parent.Attribute("requestID").SafeValue() == requestId);

            foreach (var inventoryAdj in inventoryAdjs)
            {
                foreach (var adjLine in inventoryAdj.Elements("InventoryAdjustmentLineRet"))
                {
                    adjLine.AddFirst(inventoryAdj.Element("TxnID"));
                    // Add appends the adjustment's InventorySiteRef after the line's own children.
                    // If a line already has its own InventorySiteRef, Element() in the line loop
                    // finds that one first; otherwise the line takes the header site. An
                    // adjustment with no site adds nothing here, because null content is ignored.
                    adjLine.Add(inventoryAdj.Element("InventorySiteRef"));
                }
            }

            // PONumber is the adjustment's RefNumber. CurrencyListID and Rep are not set for
            // adjustments.
            var txns = inventoryAdjs.Where(txn => txn.Parent.Attribute("requestID").SafeValue() == requestId)
                  .Select(txn => new
                  {
                      TxnID = txn.Element("TxnID").SafeValue(),
                      PONumber = txn.Element("RefNumber").SafeValue(),
                      InventorySite = txn.Element("InventorySiteRef")?.SafeChildValue("FullName")
                  });

            foreach (var txn in txns)
            {
                DataRow row = _dataSet.Tables[_dataSet.TxnDetail.TableName].NewRow();
                row["TxnID"] = txn.TxnID;
                row["PONumber"] = txn.PONumber;
                row["InventorySite"] = txn.InventorySite;
                _dataSet.Tables[_dataSet.TxnDetail.TableName].Rows.Add(row);
            }

            var txnJoinIds = new List<string>();

            foreach (var line in inventoryAdjs.Elements("InventoryAdjustmentLineRet"))
            {
                var txnID = line.Element("TxnID").SafeValue();
                var itemRef = line.Element("ItemRef")?.SafeChildValue("FullName");

                var txnJoinID = string.Format("{0}-{1}", txnID, itemRef);

                txnJoinIds.Add(txnJoinID);
                var idCount = txnJoinIds.Count(i => i == txnJoinID);

                DataRow row = _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].NewRow();

                row["TxnID"] = line.Element("TxnID").SafeValue();
                row["Item"] = line.Element("ItemRef")?.SafeChildValue("FullName");
                row["ItemListID"] = line.Element("ItemRef")?.SafeChildValue("ListID");
                row["InventorySite"] = line.Element("InventorySiteRef")?.SafeChildValue("FullName");
                row["TxnLineID"] = line.Element("TxnLineID").SafeValue();
                // Keys use only TxnID and item, as for invoices, so the same item twice in one
                // adjustment gets "-1" and "-2".
                row["TxnJoinID"] = $"{txnJoinID}-{idCount}";

                int txnDetailLineItemCount = _dataSet.TxnDetailLineItem.AsEnumerable()
                    .Count(il => il.TxnJoinID == (row["TxnJoinID"]?.ToString() ?? ""));

                if (txnDetailLineItemCount == 0)
                {
                    _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Handles CreditMemoRet elements. Header rows record only TxnID, currency and RefNumber as
        /// PONumber, and leave Rep and InventorySite unset. Line rows still read their own
        /// InventorySiteRef.
        /// </summary>
        private void AddCreditMemosToTxnDetailsTable(string requestId)
        {
            var creditMemos = _responseElement.Descendants().Elements("CreditMemoQueryRs")
                    .Elements("CreditMemoRet").Where(element => element.Parent.Attribute("requestID").SafeValue() == requestId);

            foreach (var creditMemo in creditMemos)
            {
                foreach (var memoLine in creditMemo.Elements("CreditMemoLineRet"))
                {
                    // Copies the memo's TxnID onto each line before the line loop reads
                    // line.Element("TxnID").
                    memoLine.AddFirst(creditMemo.Element("TxnID"));
                }
            }

            var txns = creditMemos.Where(txn => txn.Parent.Attribute("requestID").SafeValue() == requestId)
                  .Select(txn => new
                  {
                      TxnID = txn.Element("TxnID").SafeValue(),
                      CurrencyListID = txn.Element("CurrencyRef")?.SafeChildValue("ListID"),
                      PONumber = txn.Element("RefNumber").SafeValue()
                  });

            foreach (var txn in txns)
            {
                DataRow row = _dataSet.Tables[_dataSet.TxnDetail.TableName].NewRow();
                row["TxnID"] = txn.TxnID;
                row["CurrencyListID"] = txn.CurrencyListID;
                row["PONumber"] = txn.PONumber;
                _dataSet.Tables[_dataSet.TxnDetail.TableName].Rows.Add(row);
            }

            var txnJoinIds = new List<string>();

            foreach (var line in creditMemos.Elements("CreditMemoLineRet"))
            {
                var txnID = line.Element("TxnID").SafeValue();
                var itemRef = line.Element("ItemRef")?.SafeChildValue("FullName");

                // Credit memo keys follow the invoice pattern. All transaction types write to the
                // one TxnDetailLineItem table, so the check below also compares against keys
                // written by the other methods.
                var txnJoinID = string.Format("{0}-{1}", txnID, itemRef);

                txnJoinIds.Add(txnJoinID);
                var idCount = txnJoinIds.Count(i => i == txnJoinID);

                DataRow row = _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].NewRow();

                row["Item"] = line.Element("ItemRef")?.SafeChildValue("FullName");
                row["ItemListID"] = line.Element("ItemRef")?.SafeChildValue("ListID");
                row["InventorySite"] = line.Element("InventorySiteRef")?.SafeChildValue("FullName");
                row["TxnID"] = line.Element("TxnID").SafeValue();
                row["TxnLineID"] = line.Element("TxnLineID").SafeValue();
                row["TxnJoinID"] = $"{txnJoinID}-{idCount}";

                int txnDetailLineItemCount = _dataSet.TxnDetailLineItem.AsEnumerable()
                    .Count(il => il.TxnJoinID == (row["TxnJoinID"]?.ToString() ?? ""));

                // A line whose key is already in the table is dropped without a message, and the
                // existing row is not updated.
                if (txnDetailLineItemCount == 0)
                {
                    _dataSet.Tables[_dataSet.TxnDetailLineItem.TableName].Rows.Add(row);
                }
            }
        }
    }
}
