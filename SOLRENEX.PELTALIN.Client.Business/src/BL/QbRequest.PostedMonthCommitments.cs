/*
 * Builds the commitment output table from purchase order detail rows. Each detail is matched to
 * its item by full name, then to a currency and to expense and income accounts by list ID. The
 * resulting rows are sorted by reference number and written one by one into CommitmentOutput, each
 * stamped with the company name.
 */
using System;
using System.Linq;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using System.Data;
using System.Globalization;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public partial class QbRequest
    {
        /// <summary>
        /// Adds rows to CommitmentOutput without clearing it, so calling this twice adds every
        /// commitment twice.
        /// </summary>
        private void AddPostedMonthCommitmentToOutputTable()
        {
            // The item join is an inner join, so a detail whose Item matches no item FullName
            // produces no output. The currency and account lookups are left joins: with no match,
            // the row is kept with a null Currency, Account or IncomeAccount. A key that matches
            // several rows gives one result per match. Each join layer wraps the previous result
            // in another object named c. After the last layer, the detail row is reached as
            // c.c.c.c.c.c.x and the item as c.c.c.c.c.c.y. Adding or removing a join changes every
            // one of these paths. For example, the expense account key c.c.c.y reaches the item
            // through the currency layer.
            var resultset = _dataSet.PurchaseOrderDetails
                .Join(
                _dataSet.Item,
                x => x.Item,
                y => y.FullName,
                (x, y) => new { x, y })
                .GroupJoin(
                    _dataSet.Currency,
                    c => c.x?.Currency,
                    currency => currency.ListID,
                    (c, currencyMatches) => new { c, currencyMatches })
                .SelectMany(
                    c => c.currencyMatches.DefaultIfEmpty(),
                    (c, currency) => new { c, currency })
                .GroupJoin(
                    _dataSet.Account,
                    c => c.c.c.y.SalesAndPurchaseExpenseAccountRefListID,
                    acc => acc.ListID,
                    (c, expenseAccountMatches) => new { c, expenseAccountMatches })
                .SelectMany(
                    c => c.expenseAccountMatches.DefaultIfEmpty(),
                    (c, expenseAccount) => new { c, expenseAccount })
                .GroupJoin(
                    _dataSet.Account,
                    c => c.c.c.c.c.y.SalesOrPurchaseAccountRefListID,
                    acc => acc.ListID,
                    (c, incomeAccountMatches) => new { c, incomeAccountMatches })
                .SelectMany(
                    c => c.incomeAccountMatches.DefaultIfEmpty(),
                    (c, incomeAccount) =>
                        new
                        {
                            TxnDate = c.c.c.c.c.c.x.TxnDate,
                            RefNumber = c.c.c.c.c.c.x.RefNumber,
                            AccountingUnit = c.c.c.c.c.c.x.AccountingUnit != null ? c.c.c.c.c.c.x.AccountingUnit : string.Empty,
                            VendorName = c.c.c.c.c.c.x.VendorName,
                            Memo = c.c.c.c.c.c.x.Memo,
                            DueDate = c.c.c.c.c.c.x.DueDate,
                            DeliveryDate = c.c.c.c.c.c.x.DeliveryDate,
                            Quantity = c.c.c.c.c.c.x.Quantity,
                            QuantityReceived = c.c.c.c.c.c.x.ReceivedQuantity,
                            Amount = c.c.c.c.c.c.x.Amount,
                            Item = c.c.c.c.c.c.x.Item,
                            ItemDesc = c.c.c.c.c.c.x.ItemDesc,
                            ItemType = c.c.c.c.c.c.y.Type,
                            Class = c.c.c.c.c.c.x.Class,
                            CommitmentAmount = c.c.c.c.c.c.x.CommitmentAmount,
                            Currency = c.c.c.c.currency?.Name,
                            Account = c.c.expenseAccount?.AccountType,
                            IncomeAccount = incomeAccount?.AccountType,
                            ExchangeRate = c.c.c.c.c.c.x.ExchangeRate
                        });

            // Only the first Company row is used. An empty Company table gives an empty company
            // name rather than an exception.
            var companyRow = _dataSet.Company.FirstOrDefault();
            var companyName = companyRow == null ? "" : companyRow.CompanyName;
            // ToList runs the whole query before any row is added to CommitmentOutput. RefNumber
            // is compared as text, so "10" comes before "9". Records with equal RefNumber keep the
            // order they came out of the joins in. The two null columns are passed as they are.
            // Currency, Account, IncomeAccount and ExchangeRate are not given defaults and may be
            // null.
            foreach (var rec in resultset.OrderBy(t => t.RefNumber).ToList())
            {
                // The open quantity is Quantity minus QuantityReceived, with an empty or null
                // value counted as 0.00. For example, 10 ordered and 4 received gives 6.
                // QuickBooks' numbers have a decimal point on any machine; decimal.Parse throws on
                // text that is not a number, which stops the whole run. Apostrophes in Memo and
                // ItemDesc become backticks, and missing text fields become empty strings.
                _dataSet.CommitmentOutput.AddCommitmentOutputRow(
                        companyName,
                        rec.TxnDate ?? "",
                        rec.RefNumber ?? "",
                        rec.AccountingUnit ?? "",
                        null,
                        null,
                        rec.VendorName ?? "",
                        string.IsNullOrEmpty(rec.Memo) ? "" : rec.Memo.Replace("'", "`"),
                        rec.DueDate ?? "",
                        rec.DeliveryDate ?? "",
                        rec.Quantity ?? "0.00",
                        rec.QuantityReceived ?? "0.00",
                        (decimal.Parse(string.IsNullOrEmpty(rec?.Quantity) ? "0.00" : rec.Quantity, CultureInfo.InvariantCulture) - decimal.Parse(string.IsNullOrEmpty(rec?.QuantityReceived) ? "0.00" : rec.QuantityReceived, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture),
                        rec.Amount ?? "",
                        rec.Item ?? "",
                        string.IsNullOrEmpty(rec.ItemDesc) ? "" : rec.ItemDesc.Replace("'", "`"),
                        rec.ItemType ?? "",
                        rec.Class ?? "",
                        rec.CommitmentAmount ?? "",
                        rec.Currency,
                        rec.Account,
                        rec.IncomeAccount,
                        rec.ExchangeRate
                    );
            }
        }
    }
}
