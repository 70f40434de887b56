using System;
using System.Globalization;
using System.Linq;
using System.Xml.XPath;

using SOLRENEX.PELTALIN.Client.Business.DataSets;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public partial class QbRequest
    {       
        private void AddCurrentMonthCommitmentIRDataToOutputTable()
        {
            // The item join is an inner join, so a receipt line whose item name matches no item
            // row is dropped. Currency and both accounts are left joins and come out null when
            // there is no match.
            var fincoll = (from i in _dataSet.ItemReceipt
                           join j in _dataSet.Item on i.ItemLineItemRefFullName equals j.FullName
                           join k in _dataSet.Currency on i?.LocalCurrency equals k.ListID into itemrecjoin
                           from itm in itemrecjoin.DefaultIfEmpty()
                           join l in _dataSet.Account on j.SalesAndPurchaseExpenseAccountRefListID equals l.ListID into expjoin
                           from exp in expjoin.DefaultIfEmpty()
                           join n in _dataSet.Account on j.SalesOrPurchaseAccountRefListID equals n.ListID into itmacc
                           from inc in itmacc.DefaultIfEmpty()
                           select new
                           {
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
                               LocalCurrency = itm?.Name,
                               Account = exp?.FullName,
                               IncomeAccount = inc?.FullName
                           });
            // With no company row, every output row gets an empty company name.
            var compName = _dataSet.Company.FirstOrDefault();
            var quickBookCompanyName = compName == null ? "" : compName.CompanyName;
            // The query runs lazily, once, inside this loop.
            foreach (var fincollline in fincoll)
            {
                _dataSet.CommitmentOutput.AddCommitmentOutputRow(quickBookCompanyName,
                            fincollline.PODate ?? "",
                            fincollline.PONumber ?? "",
                            fincollline.AccountingUnit ?? "",
                            fincollline?.IRDate,
                            fincollline?.IRNumber,
                            fincollline.Vendor ?? "",
                    string.IsNullOrEmpty(fincollline.IRMemo) ? "" : fincollline.IRMemo.Replace("'", "`"),
                    null,
                    null,
                    null,
                            fincollline.QuantityReceived ?? "0.00",
                            null,
                            null,
                            fincollline.Item ?? "",
                    string.IsNullOrEmpty(fincollline.ItemDesc) ? "" : fincollline.ItemDesc.Replace("'", "`"),
                            fincollline.ItemType ?? "",
                            fincollline.Class ?? "",
                            fincollline.CommitmentAmount ?? "0.00",
                            fincollline?.LocalCurrency ?? "",
                            fincollline?.Account ?? "",
                            fincollline?.IncomeAccount ?? "",
                            "");
            }
        }
    }
}
