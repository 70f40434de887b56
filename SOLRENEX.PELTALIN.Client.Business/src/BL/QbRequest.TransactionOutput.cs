/*
 * Turns the transaction and backposted rows already held in _dataSet into Output rows. Each row
 * passes the same steps: skip empty amounts, zero amounts and two fixed account numbers, keep the
 * last segment of the class, resolve the account and its rollup account, and divide the amount by
 * any exchange rate. Backposted rows also get a "07" error row, and a nonzero summary total adds a
 * general "09" error. The static entry points build a QbRequest, add queries, then call
 * PopulateQBDataSet. GetCurrentProductInfo sets the static _hostProductName, which later decides
 * how far GetRollupAccountRow climbs.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public partial class QbRequest
    {
        /// <summary>
        /// Reads the Transaction, Company, Item and Account tables and adds one Output row per kept
        /// transaction, flagged as not backposted.
        /// </summary>
        private void AddTransactionsToOutput()
        {
            // The Company join is an inner join, so a transaction whose CompanyID has no Company
            // row never reaches the output. The Item join is a left join, so item is null when no
            // item matches and ItemType becomes "".
            var rows = from t in _dataSet.Transaction
                       join c in _dataSet.Company on t.CompanyID equals c.CompanyID
                       join i in _dataSet.Item on t.Item equals i.Name
                       into itemMatches
                       from item in itemMatches.DefaultIfEmpty()
                       select new
                       {
                           CompanyName = (null == c ? "" : c.CompanyName),
                           Date = (null == t ? "" : t.Date),
                           Class = (null == t ? "" : t.Class),
                           Memo = (null == t ? "" : t.Memo),
                           Amount = (null == t ? "" : t.Amount),
                           RefNumber = (null == t ? "" : t.RefNumber),
                           Name = (null == t ? "" : t.Name),
                           SourceName = (null == t ? "" : t.SourceName),
                           ModifiedTime = (null == t ? "" : t.ModifiedTime),
                           TxnNumber = t.TxnNumber,
                           TxnID = (null == t ? "" : t.TxnID),
                           TxnType = (null == t ? "" : t.TxnType),
                           AccountFullName = (null == t ? "" : t.Account),
                           AccountNumber = (null == t ? "" : t.AccountNumber),
                           Currency = null == t ? "" : t.Currency,
                           ExchangeRate = null == t ? "" : t.ExchangeRate,
                           Errors = "",
                           Item = t.Item,
                           ItemType = (null == item ? "" : item.Type),
                       };


            foreach (var r in rows)
            {

                // A null or empty amount is logged and skipped, so the message ends in "is ." for
                // these rows.
                if (String.IsNullOrEmpty(r.Amount))
                {
                    EnvironmentStorageLogger.Instance.Info("Skipping QB Record: Do not process empty transactions - Transaction with TxnNumber "
                        + r.TxnNumber + " and with RefNumber " + r.RefNumber + " is " + r.Amount +".");
                    continue;
                }

                decimal amount;
                // NumberStyles.Number accepts a sign and thousands separators, so "1,234.50"
                // parses as 1234.50. Text that fails to parse is not skipped here and goes on as
                // its raw string.
                if (Decimal.TryParse(r.Amount, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
                {
                    // Any zero form, such as "0.00" or "-0", is skipped here.
                    if (amount == 0)
                    {
                        EnvironmentStorageLogger.Instance.Info("Skipping QB Record: Do not process transactions of 0 - Transaction with TxnNumber " 
                            + r.TxnNumber + " and with RefNumber " + r.RefNumber + " is " + r.Amount +".");
                        continue;
                    }
                }

                // The account numbers are compared as exact strings, so a value with spaces around
                // it is not skipped.
                if (r.AccountNumber == "4900" || r.AccountNumber == "2500") // year-end adjustments or deferred revenue
                {
                    EnvironmentStorageLogger.Instance.Info("Skipping QB Record: Do not process year-end adjustment transactions or deferred revenue transactions - Transaction with TxnNumber "
                                + r.TxnNumber + " and with RefNumber " + r.RefNumber + " is " + r.Amount + ".");
                    continue;
                }
                
                // The last colon segment is kept, so "East:Sales:120" gives "120". A class with no
                // colon is kept whole.
                var splitClass = r.Class.Split(':');
                var classNumber = splitClass[splitClass.Length - 1];

                // match query results with output
                var account = _dataSet.Account.FindByAccountNumber(r.AccountNumber);
                // When no account row has this number, the code falls back to matching the number
                // against the last segment of each account's full name.
                if (account == null)
                {
                    // The lambda's t is an account row. For a Bill or Check named "Sales Tax" or
                    // "Tax", only accounts whose FullName equals their own ParentFullName are
                    // candidates. For every other transaction the test compares FullName with
                    // itself, so every account is a candidate.
                    var candidates = _dataSet.Account.Where(t => t.FullName == (((r.TxnType == "Bill" || r.TxnType == "Check") && (r.Name == "Sales Tax" || r.Name == "Tax")) ? t.ParentFullName : t.FullName)).ToList();
                    foreach (var candidate in candidates)
                    {
                        var childAccount = candidate.FullName.Split(':');
                        // "Income:4000" matches account number "4000". Later matches overwrite
                        // earlier ones, so the last matching candidate wins.
                        if (childAccount[childAccount.Length - 1] == r.AccountNumber) account = candidate;
                    }
                }

                // The rollup is resolved before the placeholder below is made. An unknown account
                // therefore gets a null rollup, which also becomes a placeholder.
                var rollupAccount = GetRollupAccountRow(account);

                if (account == null)
                {
                    // This detached row is not added to the Account table. Only AccountNumber is
                    // set, and the other fields read at AddOutputRow keep whatever a new row
                    // holds.
                    account = _dataSet.Account.NewAccountRow();
                    account.AccountNumber = r.AccountNumber;
                }
                if (rollupAccount == null)
                {
                    rollupAccount = _dataSet.Account.NewAccountRow();
                    rollupAccount.AccountNumber = r.AccountNumber;
                }

                var outputAmount = r.Amount;
                // The rates "1" and "0" are excluded by string comparison only, so a rate written
                // as "1.00" still goes through the division.
                if (!string.IsNullOrEmpty(r.ExchangeRate) && r.ExchangeRate != "1" && r.ExchangeRate != "0")
                {
                    // Worked case: amount "150" with rate "1.25" gives 150 / 1.25 = 120.
                    var er = decimal.Parse(r.ExchangeRate, CultureInfo.InvariantCulture);
                    var am = decimal.Parse(r.Amount, CultureInfo.InvariantCulture);
                    var foreignRev = am / er;
                    // A quotient such as 0.0004 is set to 0. The row is still output, because the
                    // zero check above tested the unconverted amount.
                    if (Math.Abs(foreignRev) < 0.001m)
                    {
                        foreignRev = 0;
                    }
                    // Math.Round on a decimal rounds half to even, so 0.125 becomes 0.12. Like
                    // QuickBooks' own numbers, the string has a decimal point on any machine.
                    outputAmount = string.Format(CultureInfo.InvariantCulture, "{0}",Math.Round(foreignRev,2));
                }

                // The false argument marks the row as not backposted. Account fields come from the
                // matched row or the placeholder, and rollup fields from the rollup row.
                _dataSet.Output.AddOutputRow(r.CompanyName, r.Date, classNumber, r.Memo,
                   outputAmount, r.RefNumber, r.Name, r.SourceName, r.ModifiedTime, r.TxnNumber,
                   r.TxnID, r.TxnType, account.AccountNumber, account.AccountType,
                   account.ListID, account.Sublevel.ToString(CultureInfo.InvariantCulture), r.Errors,
                   r.AccountFullName, rollupAccount.AccountNumber, rollupAccount.AccountType,
                   rollupAccount.Sublevel.ToString(CultureInfo.InvariantCulture), false, r.Currency, 
                   r.ExchangeRate, r.Item, r.ItemType);
            }


            // GetSummaryRow creates a zero summary row if none exists, so with no summary data no
            // "09" error is added.
            if (GetSummaryRow().Transaction_Total != 0)
            {
                AddErrorRow("09");
            }
        }

        /// <summary>
        /// Sends a single-query request for one transaction and returns the FullName of its
        /// CurrencyRef.
        /// </summary>
        private string GetCurrencyForTxn(string txnID)
        {
            // Create the transaction request
            _requestDocument = new XDocument(
                new XDeclaration("1.0", "", ""),
                new XProcessingInstruction("qbxml", "version=\"" + _qbXMLVersion + "\""),
                new XElement("QBXML",
                    new XElement("QBXMLMsgsRq",
                        new XAttribute("onError", "stopOnError"))));

            // Clearing _queries and replacing _requestDocument discards any request being built.
            // This method must not be called in the middle of building another request.
            _queries.Clear();

            // After the clear, the count is 0, so this query's request ID is "0".
            var txnQuery = new QbQuery(QBXmlQueryType.TransactionQueryRq, _queries.Count().ToString(CultureInfo.InvariantCulture));
            
            txnQuery.AddTxnIDFilter(txnID);
            txnQuery.AddColumn("CurrencyRef");

            AddQueryToRequestDocument(txnQuery);

            // The response read below comes from _responseElement after this call.
            DoRequest();

            // Only the response to this query is read.
            var q = from txn in _responseElement.Descendants().Elements("TransactionQueryRs").Elements("TransactionRet")
                       where txn.Parent.Attribute("requestID").SafeValue() == txnQuery.RequestId
                       select new
                       {
                           // The null-conditional gives a null currency when the transaction has
                           // no CurrencyRef.
                           Currency = txn.Element("CurrencyRef")?.SafeChildValue("FullName")
                       };

            // With no matching TransactionRet, SingleOrDefault yields null and reading Currency
            // throws. Two or more matches make SingleOrDefault throw.
            return q.SingleOrDefault().Currency;

        }

        /// <summary>
        /// Runs the same filtering and conversion as AddTransactionsToOutput over the Backposted
        /// table. It has no Item join and no fallback account search, flags each row as backposted,
        /// and attaches a "07" error to each added row.
        /// </summary>
        private void AddBackpostsToOutput()
        {
            var rows = from t in _dataSet.Backposted
                       join c in _dataSet.Company on t.CompanyID equals c.CompanyID

                       select new
                       {
                           // The ?? operators turn null column values into "", so only the rows
                           // themselves come from the inner join with Company.
                           CompanyName = (c.CompanyName ?? ""),
                           Date = (t.Date ?? ""),
                           Class = (t.Class ?? ""),
                           Memo = (t.Memo ?? ""),
                           Amount = (t.Amount ?? ""),
                           RefNumber = (t.RefNumber ?? ""),
                           Name = (t.Name ?? ""),
                           SourceName = (t.SourceName ?? ""),
                           ModifiedTime = (t.ModifiedTime ?? ""),
                           TxnNumber = (t.TxnNumber ?? ""),
                           TxnID = (t.TxnID ?? ""),
                           TxnType = (t.TxnType ?? ""),
                           AccountFullName = (t.Account ?? ""),
                           AccountNumber = (t.AccountNumber ?? ""),
                           Currency = t.Currency ?? "",
                           ExchangeRate = t.ExchangeRate ?? "",
                           Errors = "",
                       };

            foreach (var r in rows)
            {

                if (String.IsNullOrEmpty(r.Amount))
                {
                    EnvironmentStorageLogger.Instance.Info("Skipping QB Record: Do not process empty transactions - Transaction with TxnNumber " 
                        + r.TxnNumber + " and with RefNumber " + r.RefNumber + " is " + r.Amount + ".");
                    continue;
                }

                decimal amount;
                if (Decimal.TryParse(r.Amount, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
                {
                    if (amount == 0)
                    {
                        EnvironmentStorageLogger.Instance.Info("Skipping QB Record: Do not process transactions of 0 - Transaction with TxnNumber "
                            + r.TxnNumber + " and with RefNumber " + r.RefNumber + " is " + r.Amount + ".");
                        continue;
                    }
                }

                if (r.AccountNumber == "4900" || r.AccountNumber == "2500") // year-end adjustments or deferred revenue
                {
                    EnvironmentStorageLogger.Instance.Info("Skipping QB Record: Do not process year-end adjustment transactions or deferred revenue transactions - Transaction with TxnNumber "
                                + r.TxnNumber + " and with RefNumber " + r.RefNumber + " is " + r.Amount + ".");
                    continue;
                }

                var splitClass = r.Class.Split(':');
                var classNumber = splitClass[splitClass.Length - 1];

                // match query results with output
                var account = _dataSet.Account.FindByAccountNumber(r.AccountNumber);
                // There is no name-based fallback here, so an account number not in the Account
                // table goes straight to a placeholder row.
                var rollupAccount = GetRollupAccountRow(account);

                if (account == null)
                {
                    account = _dataSet.Account.NewAccountRow();
                    account.AccountNumber = r.AccountNumber;
                }
                if (rollupAccount == null)
                {
                    rollupAccount = _dataSet.Account.NewAccountRow();
                    rollupAccount.AccountNumber = r.AccountNumber;
                }
                var outputAmount = r.Amount;
                if (!string.IsNullOrEmpty(r.ExchangeRate) && r.ExchangeRate != "1" && r.ExchangeRate != "0")
                {
                    var er = decimal.Parse(r.ExchangeRate, CultureInfo.InvariantCulture);
                    var am = decimal.Parse(r.Amount, CultureInfo.InvariantCulture);
                    var foreignRev = am / er;
                    if (Math.Abs(foreignRev) < 0.001m)
                    {
                        foreignRev = 0;
                    }
                    outputAmount = string.Format(CultureInfo.InvariantCulture, "{0}", Math.Round(foreignRev, 2));
                }
                // The true argument marks the row as backposted, and Item and ItemType are left
                // empty.
                var outputRow = _dataSet.Output.AddOutputRow(r.CompanyName, r.Date, classNumber, r.Memo,
                    outputAmount, r.RefNumber, r.Name, r.SourceName, r.ModifiedTime, r.TxnNumber,
                    r.TxnID, r.TxnType, account.AccountNumber, account.AccountType,
                    account.ListID, account.Sublevel.ToString(CultureInfo.InvariantCulture), r.Errors, r.AccountFullName,
                    rollupAccount.AccountNumber, rollupAccount.AccountType,
                    rollupAccount.Sublevel.ToString(CultureInfo.InvariantCulture), true, r.Currency, 
                    r.ExchangeRate, "", "");

                // The error row is linked to this output row through its Sequence value.
                AddErrorRow(outputRow, "07");
            }

            // Uses the backposted total, not the transaction total, to decide on the general "09"
            // error.
            if (GetSummaryRow().Backposted_Total != 0)
            {
                AddErrorRow("09");
            }
        }

        /// <summary>
        /// Builds an Errors row from an output row, copying its sequence, transaction number, type,
        /// date, name, memo, account, class and amount, with name and description looked up from
        /// the error code.
        /// </summary>
        private void AddErrorRow(QBDataSet.OutputRow row, string errorCode)
        {
            try
            {
                var error = _errResMgr.GetErrorMessageFromErrorCode(errorCode);
                var errorRow = _dataSet.Errors.NewErrorsRow();
                errorRow.Sequence_Number = row.Sequence;
                errorRow.Error_Code = errorCode;
                errorRow.Error_Type = error.Name;
                errorRow.Error_Description = error.Description;
                errorRow._Trans__ = row.TxnNumber;
                errorRow.Type = row.TxnType;
                
                // DateTime.Parse uses the current culture. An empty date gives the default
                // DateTime value.
                errorRow.Date = !string.IsNullOrEmpty(row.Date) ? DateTime.Parse(row.Date) : new DateTime();
                errorRow.Name = row.Name;
                errorRow.Memo = row.Memo;
                errorRow.Account = row.AccountNumber;
                errorRow.Class = row.Class;
                errorRow.Amount = row.Amount;

                _dataSet.Errors.AddErrorsRow(errorRow);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception whose message joins the original
                // message and stack trace, so the original exception type is not kept.
                throw new Exception(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Adds an error that belongs to no output row, so Sequence_Number is 0 and the transaction
        /// fields stay unset.
        /// </summary>
        private void AddErrorRow(string errorCode)
        {
            try
            {
                var error = _errResMgr.GetErrorMessageFromErrorCode(errorCode);
                var errorRow = _dataSet.Errors.NewErrorsRow();
                errorRow.Sequence_Number = 0;
                errorRow.Error_Code = errorCode;
                errorRow.Error_Type = error.Name;
                errorRow.Error_Description = error.Description;

                _dataSet.Errors.AddErrorsRow(errorRow);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Creates an all-zero summary row on first use, so callers can read totals before any
        /// summary data arrives.
        /// </summary>
        private QBDataSet.SummaryRow GetSummaryRow()
        {
            if (_dataSet.Summary.Count == 0)
            {
                _dataSet.Summary.AddSummaryRow(0, 0, 0, 0, 0, "", 0);
            }
            return _dataSet.Summary[0];
        }

        /// <summary>
        /// Climbs the ParentListID chain while Sublevel exceeds the allowed depth and returns the
        /// first ancestor within it. Null input returns null.
        /// </summary>
        private QBDataSet.AccountRow GetRollupAccountRow(QBDataSet.AccountRow accountRow)
        {
            var rollupAccountRow = accountRow;
            
            var allowedSubLevels = 1;
            // _hostProductName is set by GetCurrentProductInfo. Enterprise products allow 10
            // levels, all others 1.
            if (_hostProductName.Contains("Enterprise"))
            {
                allowedSubLevels = 10;
            }
            
            if (accountRow != null)
            {
                // Worked case with the limit at 1: an account at sublevel 3 climbs to its
                // sublevel-2 parent, then to the sublevel-1 grandparent, which is returned.
                if (!string.IsNullOrEmpty(accountRow.ParentListID) && accountRow.Sublevel > allowedSubLevels)
                {
                    var parentAccountRow = _dataSet.Account.Where(r => r.ListID == accountRow.ParentListID).FirstOrDefault();
                    // If the parent row is missing from the Account table, the current row is
                    // returned.
                    if (parentAccountRow != null)
                    {
                        rollupAccountRow = GetRollupAccountRow(parentAccountRow);
                    }
                }
            }

            return rollupAccountRow;
        }

        /// <summary>
        /// Keeps the text before the '·', minus the one character in front of it, so "4000 · Sales"
        /// gives "4000". Text with no '·' is returned unchanged.
        /// </summary>
        private static string ParseAccountNumberFromAccount(string account)
        {
            return account.Contains('·')
                ? account.Substring(0, account.IndexOf('·') - 1)
                : account;
        }

        private static string ParseDateTimeFromModifiedTime(string datetime)
        {
            // Parsing uses the current culture, while output uses en-US with a 24-hour clock, so
            // 2:05 PM becomes 14:05:00.
            var culture = new CultureInfo("en-US");
            const string format = "MM/dd/yyyy HH:mm:ss";
            return DateTime.Parse(datetime).ToString(format, culture);
        }

        public static QBDataSet PopulateQBDataSetWithFullTransactionReport(
            string qbFile, DateTime periodStartDate, DateTime periodEndDate, DateTime lastModifiedTxnDate, string productVersion)
        {
            var qbRequest = new QbRequest(qbFile, periodStartDate, periodEndDate, lastModifiedTxnDate, productVersion);
            // Queries must be added before PopulateQBDataSet runs them.
            qbRequest.AddQueries();

            qbRequest.PopulateQBDataSet();
            return qbRequest.QuickBooksDataSet;
        }

        /// <summary>
        /// Runs only the company query. The name comes from the first Company row and the file path
        /// from the first Summary row, and each stays unset when its table is empty.
        /// </summary>
        public static QbFileInfo GetCurrentCompanyAndFileName()
        {
            var info = new QbFileInfo();
            var qbRequest = new QbRequest();

            qbRequest.AddCompanyQuery();

            qbRequest.PopulateQBDataSet();

            if (qbRequest.QuickBooksDataSet.Company.Count > 0)
            {
                info.CompanyName = qbRequest.QuickBooksDataSet.Company.First().CompanyName;
            }

            if (qbRequest.QuickBooksDataSet.Summary.Count > 0)
            {
                info.QbFilePath = qbRequest.QuickBooksDataSet.Summary.First().FileName;
            }

            return info;
        }

        /// <summary>
        /// Runs only the host query and copies the product fields from the first ProductInfo row.
        /// </summary>
        public static QbProductInfo GetCurrentProductInfo()
        {
            var info = new QbProductInfo();
            var qbRequest = new QbRequest();

            qbRequest.AddHostQuery();

            qbRequest.PopulateQBDataSet();

            if (qbRequest.QuickBooksDataSet.ProductInfo.Count > 0)
            {
                info.ProductName = qbRequest.QuickBooksDataSet.ProductInfo.First().ProductName;
                // Sets the static _hostProductName as a side effect. This method must run before
                // output building for Enterprise products to get the deeper rollup limit.
                _hostProductName = info.ProductName;
                info.MajorVersion = qbRequest.QuickBooksDataSet.ProductInfo.First().MajorVersion;
                info.MinorVersion = qbRequest.QuickBooksDataSet.ProductInfo.First().MinorVersion;
                info.Country = qbRequest.QuickBooksDataSet.ProductInfo.First().Country;
                info.MaxSupportedQBXMLVersion = qbRequest.QuickBooksDataSet.ProductInfo.First().MaxSupportedQBXMLVersion;
            }

            return info;
        }

        /// <summary>
        /// Collects each DataExtRet child into a CustomField element holding its name, type and
        /// value. It returns "" when there are none.
        /// </summary>
        private static string GetCustomFieldsXML(XElement invoice)
        {

            if (!invoice.Elements("DataExtRet").Any()) return string.Empty;
            var customFields = new XElement("CustomFields");

            foreach (var dataExt in invoice.Elements("DataExtRet"))
            {
                customFields.Add(new XElement("CustomField",
                    new XElement("Name", dataExt.Element("DataExtName").SafeValue()),
                     new XElement("Type", dataExt.Element("DataExtType").SafeValue()),
                      new XElement("Value", dataExt.Element("DataExtValue").SafeValue())
                      ));

            }
            // Reparsing and saving with DisableFormatting returns the XML as one unindented
            // string.
            return XElement.Parse(customFields.ToString()).ToString(SaveOptions.DisableFormatting);

        }
    }
}
