/*
 * Turns item receipt lines into commitment rows in the CommitmentOutput table. A query joins each
 * receipt to its item, currency and accounts and works out the memo, quantity and amount. The loop
 * then adds one output row per result, stamped with the name of the first company row.
 */
using System;
using System.Globalization;
using System.Linq;

using SOLRENEX.PELTALIN.Client.Business.DataSets;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public partial class QbRequest
    {       
        private void AddCurrentMonthCommitmentIRDataToOutputTable()
        {
            // The join to Item is an inner join, so a receipt whose item full name has no match is
            // dropped. The currency and account joins are left joins, so a missing match gives
            // null and later an empty string. Duplicate keys on the joined side repeat the receipt
            // line.
            var commitments = (from i in _dataSet.ItemReceipt
                           join j in _dataSet.Item on i.ItemLineItemRefFullName equals j.FullName
                           join k in _dataSet.Currency on i?.LocalCurrency equals k.ListID into currencyMatches
                           from currency in currencyMatches.DefaultIfEmpty()
                           join l in _dataSet.Account on j.SalesAndPurchaseExpenseAccountRefListID equals l.ListID into expjoin
                           from exp in expjoin.DefaultIfEmpty()
                           join n in _dataSet.Account on j.SalesOrPurchaseAccountRefListID equals n.ListID into incomeAccountMatches
                           from inc in incomeAccountMatches.DefaultIfEmpty()
                           select new
                           {
                               // CommitmentAmount is raised by ten percent when the line has no
                               // cost link and the item name ends in -US, -CAN or -MEX. Math.Round
                               // rounds midpoints to even, so 100.00 becomes "110.00". Otherwise a
                               // positive amount is kept as is, and a zero, negative or null
                               // amount becomes "1.00".
                               PODate = i.linkedTxnTxnDate,
                               PONumber = i.RefNumber,
                               AccountingUnit = i.ClassRefFullName,
                               IRDate = i.TxnDate,
                               IRNumber = i.TxnLineID,
                               Vendor = i.VendorRefFullName,
                               IRMemo = i.SerialNumber ?? i.PURCHASEDESC ?? i.Memo,
                               QuantityReceived = i.ItemLineQuantity ?? (i.Amount > 0.00m ? null : "1.00"),
                               Item = i.ItemLineItemRefFullName,
                               ItemDesc = i.ItemLineDesc ?? j.SalesOrPurchaseDesc,
                               ItemType = i.ItemLineItemType,
                               Class = i.ItemLineClassRefFullName,
                               CommitmentAmount = (i.CostLinkTxnLineID == null && (i.ItemLineItemRefFullName.EndsWith("-US") || i.ItemLineItemRefFullName.EndsWith("-CAN") || i.ItemLineItemRefFullName.EndsWith("-MEX"))) ? (Math.Round((i.Amount ?? 0.00m) * 1.10m, 2)).ToString(CultureInfo.InvariantCulture) : ((i.Amount ?? 0.00m) > 0.00m ? i.Amount.Value.ToString(CultureInfo.InvariantCulture) : "1.00"),
                               LocalCurrency = currency?.Name,
                               Account = exp?.FullName,
                               IncomeAccount = inc?.FullName
                           });
            // Only the first company row is read, and an empty table gives an empty company name.
            var companyRow = _dataSet.Company.FirstOrDefault();
            var companyName = companyRow == null ? "" : companyRow.CompanyName;
            foreach (var commitment in commitments)
            {
                // Arguments are positional, so their order must follow the table's columns. The
                // query is deferred and runs here as the loop enumerates it. Apostrophes in memo
                // and description are swapped for backticks, and the null arguments leave their
                // columns unset.
                _dataSet.CommitmentOutput.AddCommitmentOutputRow(companyName,
                            commitment.PODate ?? "",
                            commitment.PONumber ?? "",
                            commitment.AccountingUnit ?? "",
                            commitment?.IRDate,
                            commitment?.IRNumber,
                            commitment.Vendor ?? "",
                    string.IsNullOrEmpty(commitment.IRMemo) ? "" : commitment.IRMemo.Replace("'", "`"),
                    null,
                    null,
                    null,
                            commitment.QuantityReceived ?? "0.00",
                            null,
                            null,
                            commitment.Item ?? "",
                    string.IsNullOrEmpty(commitment.ItemDesc) ? "" : commitment.ItemDesc.Replace("'", "`"),
                            commitment.ItemType ?? "",
                            commitment.Class ?? "",
                            commitment.CommitmentAmount ?? "0.00",
                            commitment?.LocalCurrency ?? "",
                            commitment?.Account ?? "",
                            commitment?.IncomeAccount ?? "",
                            "");
            }
        }
    }
}
