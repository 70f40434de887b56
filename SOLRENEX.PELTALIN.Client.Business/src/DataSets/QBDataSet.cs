/*
 * Builds in code a DataSet of nineteen tables: input read from QuickBooks (accounts, company,
 * product, currencies, exchange rates, transactions, backposted transactions, inventory lines,
 * transaction and item details, purchase order lines, item receipts) and results derived from it
 * (ledger, inventory and commitment outputs, a summary row, an error list). Each table class
 * overrides NewRowFromBuilder so its rows are its own nested row class, which the casts in its
 * typed methods rely on. Row properties reach cells by column name, and typed Add methods pass
 * values by column position. No relations link the tables, so nothing here keeps shared keys such
 * as TxnID consistent.
 */
using System;
using System.Data;

namespace SOLRENEX.PELTALIN.Client.Business.DataSets
{
    /// <summary>
    /// The data read from QuickBooks (filled by QbRequest) and the output tables built from it.
    /// Hand-written typed DataSet holding only the members the code uses; Txt serves the values
    /// the code dereferences.
    /// </summary>
    public class QBDataSet : TypedDataSet
    {
        public QBDataSet()
        {
            // DataSetName is the root element name when the set is written to or read from XML.
            DataSetName = "QBDataSet";
            // QuickBooks' numbers have a decimal point, so the tables convert them alike on any machine.
            Locale = System.Globalization.CultureInfo.InvariantCulture;
            // Each table is stored in its get-only property inside the Add call, so the property
            // and Tables hold the same instance. No table sets its own Locale or CaseSensitive, so
            // all follow the set: invariant culture and, by DataSet default, case-insensitive
            // comparison of strings.
            Tables.Add(Account = new AccountDataTable());
            Tables.Add(Company = new CompanyDataTable());
            Tables.Add(ProductInfo = new ProductInfoDataTable());
            Tables.Add(Currency = new CurrencyDataTable());
            Tables.Add(ExchangeRates = new ExchangeRatesDataTable());
            // Transaction and Backposted are two instances of one table class; the names passed in
            // keep them apart, since a DataSet rejects two tables with the same name.
            Tables.Add(Transaction = new TransactionDataTable("Transaction"));
            Tables.Add(Backposted = new TransactionDataTable("Backposted"));
            Tables.Add(Inventory = new InventoryDataTable());
            Tables.Add(TxnDetail = new TxnDetailDataTable());
            Tables.Add(TxnDetailLineItem = new TxnDetailLineItemDataTable());
            Tables.Add(ItemDetail = new ItemDetailDataTable());
            Tables.Add(Item = new ItemDataTable());
            Tables.Add(PurchaseOrderDetails = new PurchaseOrderDetailsDataTable());
            Tables.Add(ItemReceipt = new ItemReceiptDataTable());
            Tables.Add(Output = new OutputDataTable());
            Tables.Add(InventoryOutput = new InventoryOutputDataTable());
            Tables.Add(CommitmentOutput = new CommitmentOutputDataTable());
            Tables.Add(Summary = new SummaryDataTable());
            // This Errors table is QBDataSet's own nested class, not the one in
            // DataFileInfoDataSet: the same table name, but here Sequence Number is an int and the
            // error code, type and description sit in the same row.
            Tables.Add(Errors = new ErrorsDataTable());
        }

        /// <summary>
        /// Get-only auto-properties, each assigned once in the constructor.
        /// </summary>
        public AccountDataTable Account { get; }
        public CompanyDataTable Company { get; }
        public ProductInfoDataTable ProductInfo { get; }
        public CurrencyDataTable Currency { get; }
        public ExchangeRatesDataTable ExchangeRates { get; }
        public TransactionDataTable Transaction { get; }
        /// <summary>Same columns as Transaction: both are filled from a custom detail report.</summary>
        public TransactionDataTable Backposted { get; }
        public InventoryDataTable Inventory { get; }
        public TxnDetailDataTable TxnDetail { get; }
        public TxnDetailLineItemDataTable TxnDetailLineItem { get; }
        public ItemDetailDataTable ItemDetail { get; }
        public ItemDataTable Item { get; }
        public PurchaseOrderDetailsDataTable PurchaseOrderDetails { get; }
        public ItemReceiptDataTable ItemReceipt { get; }
        public OutputDataTable Output { get; }
        public InventoryOutputDataTable InventoryOutput { get; }
        public CommitmentOutputDataTable CommitmentOutput { get; }
        public SummaryDataTable Summary { get; }
        public ErrorsDataTable Errors { get; }

        #region Account

        /// <summary>Keyed by AccountNumber. Unset AccountType, ListID and Sublevel read as "", "" and 0.</summary>
        public class AccountDataTable : TypedTableBase<AccountRow>
        {
            internal AccountDataTable()
            {
                TableName = "Account";
                AddColumns(this, typeof(string), "AccountNumber", "ListID");
                // Columns.Add returns the new column, so its DefaultValue is set on the same line;
                // Sublevel is the only int column of the table.
                Columns.Add("Sublevel", typeof(int)).DefaultValue = 0;
                AddColumns(this, typeof(string), "AccountType", "ParentListID", "FullName", "ParentFullName");
                // Defaults apply to rows made by NewRow or NewAccountRow before any value is set;
                // ParentListID, FullName and ParentFullName have no default and start as DBNull.
                Columns["ListID"].DefaultValue = "";
                Columns["AccountType"].DefaultValue = "";
                // AccountNumber must be unique and non-null, and adding a duplicate throws
                // ConstraintException. Because the set compares strings case-insensitively by
                // default, numbers that differ only in letter case, such as "a-1" and "A-1", count
                // as the same key and find each other.
                PrimaryKey = new[] { Columns["AccountNumber"] };
            }

            public AccountRow NewAccountRow() => (AccountRow)NewRow();
            /// <summary>
            /// Rows.Find searches the primary key and returns null when no row has that number, so
            /// a caller must check the result before using it; without the key set above, Find
            /// would throw.
            /// </summary>
            public AccountRow FindByAccountNumber(string accountNumber) => (AccountRow)Rows.Find(accountNumber);
            /// <summary>
            /// Arguments fill the first six columns in order, with Sublevel the only int;
            /// ParentFullName, the seventh column, gets no argument here.
            /// </summary>
            public AccountRow AddAccountRow(string accountNumber, string listID, int sublevel, string accountType, string parentListID, string fullName) =>
                AddRow<AccountRow>(this, accountNumber, listID, sublevel, accountType, parentListID, fullName);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AccountRow(builder);
        }

        public class AccountRow : DataRow
        {
            internal AccountRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Once the row is in the table, assigning an AccountNumber already used by another row
            /// throws ConstraintException at that assignment.
            /// </summary>
            public string AccountNumber { get => Str(this, "AccountNumber"); set => this["AccountNumber"] = value; }
            public string ListID { get => Str(this, "ListID"); set => this["ListID"] = value; }
            public int Sublevel { get => Val<int>(this, "Sublevel"); set => this["Sublevel"] = value; }
            public string AccountType { get => Str(this, "AccountType"); set => this["AccountType"] = value; }
            public string ParentListID { get => Str(this, "ParentListID"); set => this["ParentListID"] = value; }
            /// <summary>
            /// FullName is the only account property read through Txt; the others go through Str.
            /// </summary>
            public string FullName { get => Txt(this, "FullName"); set => this["FullName"] = value; }
            public string ParentFullName { get => Str(this, "ParentFullName"); set => this["ParentFullName"] = value; }
        }

        #endregion

        #region Company, ProductInfo, Currency, ExchangeRates

        public class CompanyDataTable : TypedTableBase<CompanyRow>
        {
            internal CompanyDataTable()
            {
                TableName = "Company";
                // Two string columns and no key, so the table accepts any number of rows, and
                // Count tells how many there are.
                AddColumns(this, typeof(string), "CompanyID", "CompanyName");
            }

            public int Count => Rows.Count;
            /// <summary>
            /// Fills CompanyID and CompanyName in that order and returns the added row.
            /// </summary>
            public CompanyRow AddCompanyRow(string companyID, string companyName) => AddRow<CompanyRow>(this, companyID, companyName);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CompanyRow(builder);
        }

        public class CompanyRow : DataRow
        {
            internal CompanyRow(DataRowBuilder builder) : base(builder) { }
            public string CompanyID { get => Str(this, "CompanyID"); set => this["CompanyID"] = value; }
            public string CompanyName { get => Str(this, "CompanyName"); set => this["CompanyName"] = value; }
        }

        public class ProductInfoDataTable : TypedTableBase<ProductInfoRow>
        {
            internal ProductInfoDataTable()
            {
                TableName = "ProductInfo";
                // Version numbers are kept as strings, in the order AddProductInfoRow takes its
                // arguments.
                AddColumns(this, typeof(string), "ProductName", "MajorVersion", "MinorVersion", "Country", "MaxSupportedQBXMLVersion");
            }

            public int Count => Rows.Count;
            public ProductInfoRow AddProductInfoRow(string productName, string majorVersion, string minorVersion, string country, string maxSupportedQBXMLVersion) =>
                AddRow<ProductInfoRow>(this, productName, majorVersion, minorVersion, country, maxSupportedQBXMLVersion);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ProductInfoRow(builder);
        }

        public class ProductInfoRow : DataRow
        {
            internal ProductInfoRow(DataRowBuilder builder) : base(builder) { }
            public string ProductName { get => Str(this, "ProductName"); set => this["ProductName"] = value; }
            public string MajorVersion { get => Str(this, "MajorVersion"); set => this["MajorVersion"] = value; }
            public string MinorVersion { get => Str(this, "MinorVersion"); set => this["MinorVersion"] = value; }
            public string Country { get => Str(this, "Country"); set => this["Country"] = value; }
            public string MaxSupportedQBXMLVersion { get => Str(this, "MaxSupportedQBXMLVersion"); set => this["MaxSupportedQBXMLVersion"] = value; }
        }

        /// <summary>Name holds the currency code.</summary>
        public class CurrencyDataTable : TypedTableBase<CurrencyRow>
        {
            internal CurrencyDataTable()
            {
                TableName = "Currency";
                // ExchangeRate and AsOfDate have columns but no property on CurrencyRow, so they
                // are read by column name; AddCurrencyRow fills the four columns in this order,
                // putting currencyCode into Name.
                AddColumns(this, typeof(string), "ListID", "Name", "ExchangeRate", "AsOfDate");
            }

            public CurrencyRow AddCurrencyRow(string listID, string currencyCode, string exchangeRate, string asOfDate) =>
                AddRow<CurrencyRow>(this, listID, currencyCode, exchangeRate, asOfDate);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CurrencyRow(builder);
        }

        public class CurrencyRow : DataRow
        {
            internal CurrencyRow(DataRowBuilder builder) : base(builder) { }
            public string ListID { get => Str(this, "ListID"); set => this["ListID"] = value; }
            public string Name { get => Str(this, "Name"); set => this["Name"] = value; }
        }

        public class ExchangeRatesDataTable : TypedTableBase<ExchangeRatesRow>
        {
            internal ExchangeRatesDataTable()
            {
                TableName = "ExchangeRates";
                // SellRate and AsOfDate are strings, so any arithmetic or date comparison needs
                // the caller to parse them, and without a key the same FromCode may appear in
                // several rows.
                AddColumns(this, typeof(string), "FromCode", "SellRate", "AsOfDate");
            }

            public int Count => Rows.Count;
            /// <summary>
            /// Arguments map in order to FromCode, SellRate and AsOfDate.
            /// </summary>
            public ExchangeRatesRow AddExchangeRatesRow(string fromCode, string sellRate, string asOfDate) =>
                AddRow<ExchangeRatesRow>(this, fromCode, sellRate, asOfDate);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ExchangeRatesRow(builder);
        }

        public class ExchangeRatesRow : DataRow
        {
            internal ExchangeRatesRow(DataRowBuilder builder) : base(builder) { }
            public string FromCode { get => Str(this, "FromCode"); set => this["FromCode"] = value; }
            public string SellRate { get => Str(this, "SellRate"); set => this["SellRate"] = value; }
            public string AsOfDate { get => Str(this, "AsOfDate"); set => this["AsOfDate"] = value; }
        }

        #endregion

        #region Transaction and Backposted

        /// <summary>
        /// Filled by column name from a custom detail report, so the column names are the report's
        /// ColType values, then CompanyID and AccountNumber. Every getter gives "" for an empty cell.
        /// </summary>
        public class TransactionDataTable : TypedTableBase<TransactionRow>
        {
            /// <summary>
            /// The name is a parameter so one class can back both the Transaction and Backposted
            /// tables.
            /// </summary>
            internal TransactionDataTable(string tableName)
            {
                TableName = tableName;
                // All seventeen columns are strings. The first fifteen match the first fifteen
                // members of DetailReportFields in order; ItemDesc and Quantity have no column
                // here. Because Date and Amount are text, sorting on them compares characters, so
                // "10.00" sorts before "9.00".
                AddColumns(this, typeof(string), "Account", "Date", "Class", "Memo", "Amount", "RefNumber", "Name", "SourceName",
                    "ModifiedTime", "TxnNumber", "TxnID", "TxnType", "Currency", "ExchangeRate", "Item", "CompanyID", "AccountNumber");
            }

            public int Count => Rows.Count;
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TransactionRow(builder);
        }

        public class TransactionRow : DataRow
        {
            internal TransactionRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Each property reads and writes the column of the same name.
            /// </summary>
            public string Account { get => Txt(this, "Account"); set => this["Account"] = value; }
            public string Date { get => Txt(this, "Date"); set => this["Date"] = value; }
            public string Class { get => Txt(this, "Class"); set => this["Class"] = value; }
            public string Memo { get => Txt(this, "Memo"); set => this["Memo"] = value; }
            public string Amount { get => Txt(this, "Amount"); set => this["Amount"] = value; }
            public string RefNumber { get => Txt(this, "RefNumber"); set => this["RefNumber"] = value; }
            public string Name { get => Txt(this, "Name"); set => this["Name"] = value; }
            public string SourceName { get => Txt(this, "SourceName"); set => this["SourceName"] = value; }
            public string ModifiedTime { get => Txt(this, "ModifiedTime"); set => this["ModifiedTime"] = value; }
            public string TxnNumber { get => Txt(this, "TxnNumber"); set => this["TxnNumber"] = value; }
            public string TxnID { get => Txt(this, "TxnID"); set => this["TxnID"] = value; }
            public string TxnType { get => Txt(this, "TxnType"); set => this["TxnType"] = value; }
            public string Currency { get => Txt(this, "Currency"); set => this["Currency"] = value; }
            public string ExchangeRate { get => Txt(this, "ExchangeRate"); set => this["ExchangeRate"] = value; }
            public string Item { get => Txt(this, "Item"); set => this["Item"] = value; }
            public string CompanyID { get => Txt(this, "CompanyID"); set => this["CompanyID"] = value; }
            public string AccountNumber { get => Txt(this, "AccountNumber"); set => this["AccountNumber"] = value; }
        }

        #endregion

        #region Inventory, TxnDetail, TxnDetailLineItem, ItemDetail, Item

        /// <summary>
        /// Filled by column name from a general detail report (ColType values), plus Processed,
        /// TxnJoinID, PONumber and Rep. No key: TxnJoinID is empty when a row is added.
        /// </summary>
        public class InventoryDataTable : TypedTableBase<InventoryRow>
        {
            internal InventoryDataTable()
            {
                TableName = "Inventory";
                // Fifteen string columns; the first thirteen are DetailReportFields names, though
                // TxnID, TxnType and Date stand in another order than in that enum. RefNumber,
                // Currency and Processed have columns but no property on InventoryRow, so they are
                // reached by column name.
                AddColumns(this, typeof(string), "Account", "TxnID", "TxnType", "Date", "RefNumber", "Name", "Item", "ItemDesc", "Class",
                    "Quantity", "Amount", "Currency", "TxnNumber", "Processed", "TxnJoinID");
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new InventoryRow(builder);
        }

        public class InventoryRow : DataRow
        {
            internal InventoryRow(DataRowBuilder builder) : base(builder) { }
            public string Account { get => Str(this, "Account"); set => this["Account"] = value; }
            public string TxnID { get => Str(this, "TxnID"); set => this["TxnID"] = value; }
            public string TxnType { get => Str(this, "TxnType"); set => this["TxnType"] = value; }
            public string Date { get => Str(this, "Date"); set => this["Date"] = value; }
            public string Name { get => Str(this, "Name"); set => this["Name"] = value; }
            public string Item { get => Str(this, "Item"); set => this["Item"] = value; }
            public string ItemDesc { get => Str(this, "ItemDesc"); set => this["ItemDesc"] = value; }
            public string Class { get => Str(this, "Class"); set => this["Class"] = value; }
            public string Quantity { get => Str(this, "Quantity"); set => this["Quantity"] = value; }
            public string Amount { get => Str(this, "Amount"); set => this["Amount"] = value; }
            public string TxnNumber { get => Str(this, "TxnNumber"); set => this["TxnNumber"] = value; }
            /// <summary>
            /// TxnJoinID is also a column of TxnDetailLineItem; no relation joins the two tables,
            /// so matching rows is left to the code that reads them.
            /// </summary>
            public string TxnJoinID { get => Str(this, "TxnJoinID"); set => this["TxnJoinID"] = value; }
        }

        /// <summary>Transaction headers. No key: a TxnID may be added more than once.</summary>
        public class TxnDetailDataTable : TypedTableBase<TxnDetailRow>
        {
            internal TxnDetailDataTable()
            {
                TableName = "TxnDetail";
                // Six string columns; InventorySite has no property on TxnDetailRow. Without a
                // key, a lookup by TxnID can return several rows.
                AddColumns(this, typeof(string), "TxnID", "CurrencyListID", "CustomFields", "Rep", "PONumber", "InventorySite");
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TxnDetailRow(builder);
        }

        public class TxnDetailRow : DataRow
        {
            internal TxnDetailRow(DataRowBuilder builder) : base(builder) { }
            public string TxnID { get => Str(this, "TxnID"); set => this["TxnID"] = value; }
            public string CurrencyListID { get => Str(this, "CurrencyListID"); set => this["CurrencyListID"] = value; }
            public string CustomFields { get => Str(this, "CustomFields"); set => this["CustomFields"] = value; }
            public string Rep { get => Str(this, "Rep"); set => this["Rep"] = value; }
            public string PONumber { get => Str(this, "PONumber"); set => this["PONumber"] = value; }
        }

        /// <summary>Transaction lines, one per TxnJoinID (the loaders check before adding).</summary>
        public class TxnDetailLineItemDataTable : TypedTableBase<TxnDetailLineItemRow>
        {
            internal TxnDetailLineItemDataTable()
            {
                TableName = "TxnDetailLineItem";
                // No key or unique constraint, so the table itself accepts a second row with the
                // same TxnJoinID; TxnJoinID and InventorySite are the only columns with typed
                // properties.
                AddColumns(this, typeof(string), "TxnID", "TxnLineID", "Item", "ItemListID", "InventorySite", "PONumber", "TxnJoinID");
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TxnDetailLineItemRow(builder);
        }

        public class TxnDetailLineItemRow : DataRow
        {
            internal TxnDetailLineItemRow(DataRowBuilder builder) : base(builder) { }
            public string TxnJoinID { get => Str(this, "TxnJoinID"); set => this["TxnJoinID"] = value; }
            public string InventorySite { get => Str(this, "InventorySite"); set => this["InventorySite"] = value; }
        }

        public class ItemDetailDataTable : TypedTableBase<ItemDetailRow>
        {
            internal ItemDetailDataTable()
            {
                TableName = "ItemDetail";
                // Seven string columns in the order AddItemDetailRow takes its arguments;
                // ItemDetailRow has no properties, so its values are read by column name.
                AddColumns(this, typeof(string), "ListID", "FullName", "SalesDesc", "ItemType", "AccountListID", "CogsListID", "AssetListID");
            }

            public ItemDetailRow AddItemDetailRow(string listID, string fullName, string salesDesc, string itemType, string accountListID, string cogsListID, string assetListID) =>
                AddRow<ItemDetailRow>(this, listID, fullName, salesDesc, itemType, accountListID, cogsListID, assetListID);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ItemDetailRow(builder);
        }

        public class ItemDetailRow : DataRow
        {
            internal ItemDetailRow(DataRowBuilder builder) : base(builder) { }
        }

        public class ItemDataTable : TypedTableBase<ItemRow>
        {
            internal ItemDataTable()
            {
                TableName = "Item";
                // Nine string columns and no Add method; ListID, TimeCreated and TimeModified have
                // no property on ItemRow.
                AddColumns(this, typeof(string), "ListID", "Name", "TimeCreated", "TimeModified", "Type", "FullName",
                    "SalesOrPurchaseAccountRefListID", "SalesAndPurchaseExpenseAccountRefListID", "SalesOrPurchaseDesc");
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ItemRow(builder);
        }

        public class ItemRow : DataRow
        {
            internal ItemRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get => Str(this, "Name"); set => this["Name"] = value; }
            public string Type { get => Str(this, "Type"); set => this["Type"] = value; }
            public string FullName { get => Str(this, "FullName"); set => this["FullName"] = value; }
            public string SalesOrPurchaseAccountRefListID { get => Str(this, "SalesOrPurchaseAccountRefListID"); set => this["SalesOrPurchaseAccountRefListID"] = value; }
            public string SalesAndPurchaseExpenseAccountRefListID { get => Str(this, "SalesAndPurchaseExpenseAccountRefListID"); set => this["SalesAndPurchaseExpenseAccountRefListID"] = value; }
            public string SalesOrPurchaseDesc { get => Str(this, "SalesOrPurchaseDesc"); set => this["SalesOrPurchaseDesc"] = value; }
        }

        #endregion

        #region PurchaseOrderDetails, ItemReceipt

        /// <summary>Open purchase order lines. AccountingUnit is read but never written.</summary>
        public class PurchaseOrderDetailsDataTable : TypedTableBase<PurchaseOrderDetailsRow>
        {
            internal PurchaseOrderDetailsDataTable()
            {
                TableName = "PurchaseOrderDetails";
                // Nineteen string columns, so quantities, amounts, rates and dates stay text until
                // a caller parses them; TxnID, TxnLineID and Name have no property on the row.
                AddColumns(this, typeof(string), "TxnID", "TxnDate", "RefNumber", "DueDate", "DeliveryDate", "VendorName", "Currency",
                    "TxnLineID", "Item", "ItemDesc", "Memo", "Quantity", "Amount", "ReceivedQuantity", "CommitmentAmount", "Name", "Class",
                    "ExchangeRate", "AccountingUnit");
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PurchaseOrderDetailsRow(builder);
        }

        public class PurchaseOrderDetailsRow : DataRow
        {
            internal PurchaseOrderDetailsRow(DataRowBuilder builder) : base(builder) { }
            public string TxnDate { get => Str(this, "TxnDate"); set => this["TxnDate"] = value; }
            public string RefNumber { get => Str(this, "RefNumber"); set => this["RefNumber"] = value; }
            public string DueDate { get => Str(this, "DueDate"); set => this["DueDate"] = value; }
            public string DeliveryDate { get => Str(this, "DeliveryDate"); set => this["DeliveryDate"] = value; }
            public string VendorName { get => Str(this, "VendorName"); set => this["VendorName"] = value; }
            public string Currency { get => Str(this, "Currency"); set => this["Currency"] = value; }
            public string Item { get => Str(this, "Item"); set => this["Item"] = value; }
            public string ItemDesc { get => Str(this, "ItemDesc"); set => this["ItemDesc"] = value; }
            public string Memo { get => Str(this, "Memo"); set => this["Memo"] = value; }
            public string Quantity { get => Str(this, "Quantity"); set => this["Quantity"] = value; }
            public string Amount { get => Str(this, "Amount"); set => this["Amount"] = value; }
            public string CommitmentAmount { get => Str(this, "CommitmentAmount"); set => this["CommitmentAmount"] = value; }
            public string ExchangeRate { get => Str(this, "ExchangeRate"); set => this["ExchangeRate"] = value; }
            public string AccountingUnit { get => Str(this, "AccountingUnit"); set => this["AccountingUnit"] = value; }
            public string ReceivedQuantity { get => Str(this, "ReceivedQuantity"); set => this["ReceivedQuantity"] = value; }
            public string Class { get => Str(this, "Class"); set => this["Class"] = value; }
        }

        /// <summary>
        /// Item receipt lines for the commitment output. The columns after Amount are read but
        /// never written; Amount is decimal.
        /// </summary>
        public class ItemReceiptDataTable : TypedTableBase<ItemReceiptRow>
        {
            internal ItemReceiptDataTable()
            {
                TableName = "ItemReceipt";
                // Every column is a string except Amount, the fifteenth, which is added on its own
                // between ItemLineClassRefFullName and ClassRefFullName.
                AddColumns(this, typeof(string), "TxnID", "TxnDate", "RefNumber", "VendorRefFullName", "LocalCurrency",
                    "linkedTxnTxnDate", "linkedTxnTxnType", "linkedTxnRefNumber", "TxnLineID", "ItemLineCustomerRefFullName",
                    "ItemLineQuantity", "ItemLineItemRefFullName", "ItemLineDesc", "ItemLineClassRefFullName");
                // Storing a value that cannot be converted to decimal in Amount throws
                // ArgumentException.
                Columns.Add("Amount", typeof(decimal));
                AddColumns(this, typeof(string), "ClassRefFullName", "SerialNumber", "PURCHASEDESC", "Memo", "ItemLineItemType", "CostLinkTxnLineID");
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ItemReceiptRow(builder);
        }

        public class ItemReceiptRow : DataRow
        {
            internal ItemReceiptRow(DataRowBuilder builder) : base(builder) { }
            public string RefNumber { get => Str(this, "RefNumber"); set => this["RefNumber"] = value; }
            public string VendorRefFullName { get => Str(this, "VendorRefFullName"); set => this["VendorRefFullName"] = value; }
            public string LocalCurrency { get => Str(this, "LocalCurrency"); set => this["LocalCurrency"] = value; }
            public string ItemLineItemRefFullName { get => Str(this, "ItemLineItemRefFullName"); set => this["ItemLineItemRefFullName"] = value; }
            public string TxnDate { get => Str(this, "TxnDate"); set => this["TxnDate"] = value; }
            public string linkedTxnTxnDate { get => Str(this, "linkedTxnTxnDate"); set => this["linkedTxnTxnDate"] = value; }
            public string TxnLineID { get => Str(this, "TxnLineID"); set => this["TxnLineID"] = value; }
            public string ItemLineQuantity { get => Str(this, "ItemLineQuantity"); set => this["ItemLineQuantity"] = value; }
            public string ItemLineDesc { get => Str(this, "ItemLineDesc"); set => this["ItemLineDesc"] = value; }
            public string ItemLineClassRefFullName { get => Str(this, "ItemLineClassRefFullName"); set => this["ItemLineClassRefFullName"] = value; }
            public string ClassRefFullName { get => Str(this, "ClassRefFullName"); set => this["ClassRefFullName"] = value; }
            public string SerialNumber { get => Str(this, "SerialNumber"); set => this["SerialNumber"] = value; }
            public string PURCHASEDESC { get => Str(this, "PURCHASEDESC"); set => this["PURCHASEDESC"] = value; }
            public string Memo { get => Str(this, "Memo"); set => this["Memo"] = value; }
            /// <summary>
            /// Casting DBNull to decimal would throw InvalidCastException, so the getter checks
            /// IsNull first and gives null. In the setter a null decimal? boxes to null, which ??
            /// turns into DBNull.Value, so Amount = null clears the cell and reading it back gives
            /// null.
            /// </summary>
            public decimal? Amount { get => IsNull("Amount") ? (decimal?)null : (decimal)this["Amount"]; set => this["Amount"] = (object)value ?? DBNull.Value; }
            public string ItemLineItemType { get => Str(this, "ItemLineItemType"); set => this["ItemLineItemType"] = value; }
            public string CostLinkTxnLineID { get => Str(this, "CostLinkTxnLineID"); set => this["CostLinkTxnLineID"] = value; }
        }

        #endregion

        #region Output, InventoryOutput, CommitmentOutput

        /// <summary>
        /// The ledger output. Sequence numbers rows from 1 (0 marks report-level errors); the other
        /// columns follow AddOutputRow. Every string getter gives "" for an empty cell.
        /// </summary>
        public class OutputDataTable : TypedTableBase<OutputRow>
        {
            internal OutputDataTable()
            {
                TableName = "Output";
                // The table fills Sequence itself: the first row added gets 1, the next 2, and so
                // on; the counter lives in the column, so numbers removed with their rows are not
                // given out again.
                Columns.Add(new DataColumn("Sequence", typeof(int)) { AutoIncrement = true, AutoIncrementSeed = 1, AutoIncrementStep = 1 });
                // Sublevel and RollupSublevel are strings here, whereas Account.Sublevel is an
                // int.
                AddColumns(this, typeof(string), "CompanyName", "Date", "Class", "Memo", "Amount", "RefNumber", "Name", "SourceName",
                    "ModifiedTime", "TxnNumber", "TxnID", "TxnType", "AccountNumber", "AccountType", "ListID", "Sublevel", "Errors",
                    "AccountFullName", "RollupAccountNumber", "RollupAccountType", "RollupSublevel");
                // IsBackpost is the only bool, between RollupSublevel and the last four string
                // columns; AddOutputRow passes its bool argument in that same position.
                Columns.Add("IsBackpost", typeof(bool));
                AddColumns(this, typeof(string), "Currency", "ExchangeRate", "Item", "ItemType");
            }

            /// <summary>
            /// Each column property looks its column up by name on every call; DataColumnCollection
            /// gives null for an unknown name, so renaming a column in the constructor makes its
            /// property return null rather than throw. The Errors column has no such property.
            /// </summary>
            public int Count => Rows.Count;
            public DataColumn SequenceColumn => Columns["Sequence"];
            public DataColumn CompanyNameColumn => Columns["CompanyName"];
            public DataColumn DateColumn => Columns["Date"];
            public DataColumn ClassColumn => Columns["Class"];
            public DataColumn MemoColumn => Columns["Memo"];
            public DataColumn AmountColumn => Columns["Amount"];
            public DataColumn RefNumberColumn => Columns["RefNumber"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn SourceNameColumn => Columns["SourceName"];
            public DataColumn ModifiedTimeColumn => Columns["ModifiedTime"];
            public DataColumn TxnNumberColumn => Columns["TxnNumber"];
            public DataColumn TxnIDColumn => Columns["TxnID"];
            public DataColumn TxnTypeColumn => Columns["TxnType"];
            public DataColumn AccountNumberColumn => Columns["AccountNumber"];
            public DataColumn AccountTypeColumn => Columns["AccountType"];
            public DataColumn ListIDColumn => Columns["ListID"];
            public DataColumn SublevelColumn => Columns["Sublevel"];
            public DataColumn AccountFullNameColumn => Columns["AccountFullName"];
            public DataColumn RollupAccountNumberColumn => Columns["RollupAccountNumber"];
            public DataColumn RollupAccountTypeColumn => Columns["RollupAccountType"];
            public DataColumn RollupSublevelColumn => Columns["RollupSublevel"];
            public DataColumn IsBackpostColumn => Columns["IsBackpost"];
            public DataColumn CurrencyColumn => Columns["Currency"];
            public DataColumn ExchangeRateColumn => Columns["ExchangeRate"];
            public DataColumn ItemColumn => Columns["Item"];
            public DataColumn ItemTypeColumn => Columns["ItemType"];

            /// <summary>
            /// Twenty-six arguments fill twenty-seven columns: the leading null holds the Sequence
            /// position, leaving that value to the auto-increment, and each following argument
            /// lands in the column at the same position.
            /// </summary>
            public OutputRow AddOutputRow(string companyName, string date, string @class, string memo, string amount, string refNumber,
                string name, string sourceName, string modifiedTime, string txnNumber, string txnID, string txnType, string accountNumber,
                string accountType, string listID, string sublevel, string errors, string accountFullName, string rollupAccountNumber,
                string rollupAccountType, string rollupSublevel, bool isBackpost, string currency, string exchangeRate, string item, string itemType) =>
                AddRow<OutputRow>(this, null, companyName, date, @class, memo, amount, refNumber, name, sourceName, modifiedTime, txnNumber,
                    txnID, txnType, accountNumber, accountType, listID, sublevel, errors, accountFullName, rollupAccountNumber,
                    rollupAccountType, rollupSublevel, isBackpost, currency, exchangeRate, item, itemType);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new OutputRow(builder);
        }

        public class OutputRow : DataRow
        {
            internal OutputRow(DataRowBuilder builder) : base(builder) { }
            public int Sequence { get => Val<int>(this, "Sequence"); set => this["Sequence"] = value; }
            public string CompanyName { get => Txt(this, "CompanyName"); set => this["CompanyName"] = value; }
            public string Date { get => Txt(this, "Date"); set => this["Date"] = value; }
            public string Class { get => Txt(this, "Class"); set => this["Class"] = value; }
            public string Memo { get => Txt(this, "Memo"); set => this["Memo"] = value; }
            public string Amount { get => Txt(this, "Amount"); set => this["Amount"] = value; }
            public string RefNumber { get => Txt(this, "RefNumber"); set => this["RefNumber"] = value; }
            public string Name { get => Txt(this, "Name"); set => this["Name"] = value; }
            public string SourceName { get => Txt(this, "SourceName"); set => this["SourceName"] = value; }
            public string ModifiedTime { get => Txt(this, "ModifiedTime"); set => this["ModifiedTime"] = value; }
            public string TxnNumber { get => Txt(this, "TxnNumber"); set => this["TxnNumber"] = value; }
            public string TxnID { get => Txt(this, "TxnID"); set => this["TxnID"] = value; }
            public string TxnType { get => Txt(this, "TxnType"); set => this["TxnType"] = value; }
            public string AccountNumber { get => Txt(this, "AccountNumber"); set => this["AccountNumber"] = value; }
            public string AccountType { get => Txt(this, "AccountType"); set => this["AccountType"] = value; }
            public string ListID { get => Txt(this, "ListID"); set => this["ListID"] = value; }
            public string Sublevel { get => Txt(this, "Sublevel"); set => this["Sublevel"] = value; }
            public string AccountFullName { get => Txt(this, "AccountFullName"); set => this["AccountFullName"] = value; }
            public string RollupAccountNumber { get => Txt(this, "RollupAccountNumber"); set => this["RollupAccountNumber"] = value; }
            public string RollupAccountType { get => Txt(this, "RollupAccountType"); set => this["RollupAccountType"] = value; }
            public string RollupSublevel { get => Txt(this, "RollupSublevel"); set => this["RollupSublevel"] = value; }
            public bool IsBackpost { get => Val<bool>(this, "IsBackpost"); set => this["IsBackpost"] = value; }
            public string Currency { get => Txt(this, "Currency"); set => this["Currency"] = value; }
            public string ExchangeRate { get => Txt(this, "ExchangeRate"); set => this["ExchangeRate"] = value; }
            public string Item { get => Txt(this, "Item"); set => this["Item"] = value; }
            public string ItemType { get => Txt(this, "ItemType"); set => this["ItemType"] = value; }
        }

        /// <summary>The inventory output; columns follow AddInventoryOutputRow.</summary>
        public class InventoryOutputDataTable : TypedTableBase<InventoryOutputRow>
        {
            internal InventoryOutputDataTable()
            {
                TableName = "InventoryOutput";
                // Eighteen string columns, in the order AddInventoryOutputRow takes its arguments;
                // Processed has a row property but no column property below.
                AddColumns(this, typeof(string), "TxnID", "Account", "TxnNumber", "TxnType", "InventorySite", "Date", "RefNumber", "Rep",
                    "Name", "Item", "ItemDesc", "CustomFields", "Class", "Quantity", "Amount", "TransactionCurrency", "Company", "Processed");
            }

            public DataColumn TxnIDColumn => Columns["TxnID"];
            public DataColumn AccountColumn => Columns["Account"];
            public DataColumn TxnNumberColumn => Columns["TxnNumber"];
            public DataColumn TxnTypeColumn => Columns["TxnType"];
            public DataColumn InventorySiteColumn => Columns["InventorySite"];
            public DataColumn DateColumn => Columns["Date"];
            public DataColumn RefNumberColumn => Columns["RefNumber"];
            public DataColumn RepColumn => Columns["Rep"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ItemColumn => Columns["Item"];
            public DataColumn ItemDescColumn => Columns["ItemDesc"];
            public DataColumn CustomFieldsColumn => Columns["CustomFields"];
            public DataColumn ClassColumn => Columns["Class"];
            public DataColumn QuantityColumn => Columns["Quantity"];
            public DataColumn AmountColumn => Columns["Amount"];
            public DataColumn TransactionCurrencyColumn => Columns["TransactionCurrency"];
            public DataColumn CompanyColumn => Columns["Company"];

            /// <summary>
            /// Values are stored by position, so two string arguments swapped by a caller end up in
            /// each other's columns without any error.
            /// </summary>
            public InventoryOutputRow AddInventoryOutputRow(string txnID, string account, string txnNumber, string txnType, string inventorySite,
                string date, string refNumber, string rep, string name, string item, string itemDesc, string customFields, string @class,
                string quantity, string amount, string transactionCurrency, string company, string processed) =>
                AddRow<InventoryOutputRow>(this, txnID, account, txnNumber, txnType, inventorySite, date, refNumber, rep, name, item, itemDesc,
                    customFields, @class, quantity, amount, transactionCurrency, company, processed);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new InventoryOutputRow(builder);
        }

        public class InventoryOutputRow : DataRow
        {
            internal InventoryOutputRow(DataRowBuilder builder) : base(builder) { }
            public string TxnID { get => Str(this, "TxnID"); set => this["TxnID"] = value; }
            public string Account { get => Str(this, "Account"); set => this["Account"] = value; }
            public string TxnNumber { get => Str(this, "TxnNumber"); set => this["TxnNumber"] = value; }
            public string TxnType { get => Str(this, "TxnType"); set => this["TxnType"] = value; }
            public string InventorySite { get => Str(this, "InventorySite"); set => this["InventorySite"] = value; }
            public string Date { get => Str(this, "Date"); set => this["Date"] = value; }
            public string RefNumber { get => Str(this, "RefNumber"); set => this["RefNumber"] = value; }
            public string Rep { get => Str(this, "Rep"); set => this["Rep"] = value; }
            public string Name { get => Str(this, "Name"); set => this["Name"] = value; }
            public string Item { get => Str(this, "Item"); set => this["Item"] = value; }
            public string ItemDesc { get => Str(this, "ItemDesc"); set => this["ItemDesc"] = value; }
            public string CustomFields { get => Str(this, "CustomFields"); set => this["CustomFields"] = value; }
            public string Class { get => Str(this, "Class"); set => this["Class"] = value; }
            public string Quantity { get => Str(this, "Quantity"); set => this["Quantity"] = value; }
            public string Amount { get => Str(this, "Amount"); set => this["Amount"] = value; }
            public string TransactionCurrency { get => Str(this, "TransactionCurrency"); set => this["TransactionCurrency"] = value; }
            public string Company { get => Str(this, "Company"); set => this["Company"] = value; }
            public string Processed { get => Str(this, "Processed"); set => this["Processed"] = value; }
        }

        /// <summary>The commitment output; columns follow AddCommitmentOutputRow.</summary>
        public class CommitmentOutputDataTable : TypedTableBase<CommitmentOutputRow>
        {
            internal CommitmentOutputDataTable()
            {
                TableName = "CommitmentOutput";
                // Twenty-three string columns, in the order AddCommitmentOutputRow takes its
                // arguments, so amounts, quantities, dates and the exchange rate are all text.
                AddColumns(this, typeof(string), "CompanyNumber", "PODate", "PONumber", "AccountingUnit", "IRDate", "IRNumber", "Vendor",
                    "POMemo", "PODueDate", "PODeliveryDate", "Quantity", "QuantityReceived", "QuantityBackOrdered", "POFullAmount", "Item",
                    "ItemDescription", "ItemType", "Class", "TransactionAmount", "TransactionCurrency", "Account", "IncomeAccount", "ExchangeRate");
            }

            public DataColumn CompanyNumberColumn => Columns["CompanyNumber"];
            public DataColumn PODateColumn => Columns["PODate"];
            public DataColumn PONumberColumn => Columns["PONumber"];
            public DataColumn AccountingUnitColumn => Columns["AccountingUnit"];
            public DataColumn IRDateColumn => Columns["IRDate"];
            public DataColumn IRNumberColumn => Columns["IRNumber"];
            public DataColumn VendorColumn => Columns["Vendor"];
            public DataColumn POMemoColumn => Columns["POMemo"];
            public DataColumn PODueDateColumn => Columns["PODueDate"];
            public DataColumn PODeliveryDateColumn => Columns["PODeliveryDate"];
            public DataColumn QuantityColumn => Columns["Quantity"];
            public DataColumn QuantityReceivedColumn => Columns["QuantityReceived"];
            public DataColumn QuantityBackOrderedColumn => Columns["QuantityBackOrdered"];
            public DataColumn POFullAmountColumn => Columns["POFullAmount"];
            public DataColumn ItemColumn => Columns["Item"];
            public DataColumn ItemDescriptionColumn => Columns["ItemDescription"];
            public DataColumn ItemTypeColumn => Columns["ItemType"];
            public DataColumn ClassColumn => Columns["Class"];
            public DataColumn TransactionAmountColumn => Columns["TransactionAmount"];
            public DataColumn TransactionCurrencyColumn => Columns["TransactionCurrency"];
            public DataColumn AccountColumn => Columns["Account"];
            public DataColumn IncomeAccountColumn => Columns["IncomeAccount"];
            public DataColumn ExchangeRateColumn => Columns["ExchangeRate"];

            /// <summary>
            /// All twenty-three parameters are strings stored by position, so this argument order
            /// must stay in step with the column order above.
            /// </summary>
            public CommitmentOutputRow AddCommitmentOutputRow(string companyNumber, string poDate, string poNumber, string accountingUnit,
                string irDate, string irNumber, string vendor, string poMemo, string poDueDate, string poDeliveryDate, string quantity,
                string quantityReceived, string quantityBackOrdered, string poFullAmount, string item, string itemDescription, string itemType,
                string @class, string transactionAmount, string transactionCurrency, string account, string incomeAccount, string exchangeRate) =>
                AddRow<CommitmentOutputRow>(this, companyNumber, poDate, poNumber, accountingUnit, irDate, irNumber, vendor, poMemo, poDueDate,
                    poDeliveryDate, quantity, quantityReceived, quantityBackOrdered, poFullAmount, item, itemDescription, itemType, @class,
                    transactionAmount, transactionCurrency, account, incomeAccount, exchangeRate);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CommitmentOutputRow(builder);
        }

        public class CommitmentOutputRow : DataRow
        {
            internal CommitmentOutputRow(DataRowBuilder builder) : base(builder) { }
            public string CompanyNumber { get => Str(this, "CompanyNumber"); set => this["CompanyNumber"] = value; }
            public string PODate { get => Str(this, "PODate"); set => this["PODate"] = value; }
            public string PONumber { get => Str(this, "PONumber"); set => this["PONumber"] = value; }
            public string AccountingUnit { get => Str(this, "AccountingUnit"); set => this["AccountingUnit"] = value; }
            public string IRDate { get => Str(this, "IRDate"); set => this["IRDate"] = value; }
            public string IRNumber { get => Str(this, "IRNumber"); set => this["IRNumber"] = value; }
            public string Vendor { get => Str(this, "Vendor"); set => this["Vendor"] = value; }
            public string POMemo { get => Str(this, "POMemo"); set => this["POMemo"] = value; }
            public string PODueDate { get => Str(this, "PODueDate"); set => this["PODueDate"] = value; }
            public string PODeliveryDate { get => Str(this, "PODeliveryDate"); set => this["PODeliveryDate"] = value; }
            public string Quantity { get => Str(this, "Quantity"); set => this["Quantity"] = value; }
            public string QuantityReceived { get => Str(this, "QuantityReceived"); set => this["QuantityReceived"] = value; }
            public string QuantityBackOrdered { get => Str(this, "QuantityBackOrdered"); set => this["QuantityBackOrdered"] = value; }
            public string POFullAmount { get => Str(this, "POFullAmount"); set => this["POFullAmount"] = value; }
            public string Item { get => Str(this, "Item"); set => this["Item"] = value; }
            public string ItemDescription { get => Str(this, "ItemDescription"); set => this["ItemDescription"] = value; }
            public string ItemType { get => Str(this, "ItemType"); set => this["ItemType"] = value; }
            public string Class { get => Str(this, "Class"); set => this["Class"] = value; }
            public string TransactionAmount { get => Str(this, "TransactionAmount"); set => this["TransactionAmount"] = value; }
            public string TransactionCurrency { get => Str(this, "TransactionCurrency"); set => this["TransactionCurrency"] = value; }
            public string Account { get => Str(this, "Account"); set => this["Account"] = value; }
            public string IncomeAccount { get => Str(this, "IncomeAccount"); set => this["IncomeAccount"] = value; }
            public string ExchangeRate { get => Str(this, "ExchangeRate"); set => this["ExchangeRate"] = value; }
        }

        #endregion

        #region Summary, Errors

        /// <summary>One row of totals and counts, created by QbRequest.GetSummaryRow.</summary>
        public class SummaryDataTable : TypedTableBase<SummaryRow>
        {
            internal SummaryDataTable()
            {
                TableName = "Summary";
                // Totals are double and counts int, in the order AddSummaryRow takes them;
                // FileName is the only string.
                Columns.Add("Transaction_Total", typeof(double));
                Columns.Add("Transaction_Count", typeof(int));
                Columns.Add("Backposted_Total", typeof(double));
                Columns.Add("Backposted_Count", typeof(int));
                Columns.Add("ErrorCount", typeof(int));
                Columns.Add("FileName", typeof(string));
                Columns.Add("Inventory_Transaction_Count", typeof(int));
            }

            public int Count => Rows.Count;
            /// <summary>
            /// Summary[0] reads the first row; on an empty table it throws
            /// IndexOutOfRangeException, so Count can be checked first.
            /// </summary>
            public SummaryRow this[int index] => (SummaryRow)Rows[index];
            public SummaryRow AddSummaryRow(double transactionTotal, int transactionCount, double backpostedTotal, int backpostedCount,
                int errorCount, string fileName, int inventoryTransactionCount) =>
                AddRow<SummaryRow>(this, transactionTotal, transactionCount, backpostedTotal, backpostedCount, errorCount, fileName, inventoryTransactionCount);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SummaryRow(builder);
        }

        public class SummaryRow : DataRow
        {
            internal SummaryRow(DataRowBuilder builder) : base(builder) { }
            public double Transaction_Total { get => Val<double>(this, "Transaction_Total"); set => this["Transaction_Total"] = value; }
            public int Transaction_Count { get => Val<int>(this, "Transaction_Count"); set => this["Transaction_Count"] = value; }
            public double Backposted_Total { get => Val<double>(this, "Backposted_Total"); set => this["Backposted_Total"] = value; }
            public int Backposted_Count { get => Val<int>(this, "Backposted_Count"); set => this["Backposted_Count"] = value; }
            public int ErrorCount { get => Val<int>(this, "ErrorCount"); set => this["ErrorCount"] = value; }
            public string FileName { get => Str(this, "FileName"); set => this["FileName"] = value; }
            public int Inventory_Transaction_Count { get => Val<int>(this, "Inventory_Transaction_Count"); set => this["Inventory_Transaction_Count"] = value; }
        }

        /// <summary>
        /// Errors found while building the output, tied to Output.Sequence (0 for the whole report).
        /// No key: several rows may carry sequence 0.
        /// </summary>
        public class ErrorsDataTable : TypedTableBase<ErrorsRow>
        {
            internal ErrorsDataTable()
            {
                TableName = "Errors";
                // Sequence Number is an int here, the same type as Output.Sequence, so the two can
                // be compared without conversion.
                Columns.Add("Sequence Number", typeof(int));
                AddColumns(this, typeof(string), "Error Code", "Error Type", "Error Description", "Trans #", "Type");
                // Date is the only DateTime column, unlike the text dates of the input tables, so
                // a value stored there must convert to DateTime.
                Columns.Add("Date", typeof(DateTime));
                AddColumns(this, typeof(string), "Name", "Memo", "Account", "Class", "Amount");
            }

            /// <summary>
            /// NewErrorsRow gives a detached row with its cells unset; it enters the table only
            /// through AddErrorsRow.
            /// </summary>
            public ErrorsRow NewErrorsRow() => (ErrorsRow)NewRow();
            public void AddErrorsRow(ErrorsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ErrorsRow(builder);
        }

        public class ErrorsRow : DataRow
        {
            internal ErrorsRow(DataRowBuilder builder) : base(builder) { }
            public int Sequence_Number { get => Val<int>(this, "Sequence Number"); set => this["Sequence Number"] = value; }
            public string Error_Code { get => Str(this, "Error Code"); set => this["Error Code"] = value; }
            public string Error_Type { get => Str(this, "Error Type"); set => this["Error Type"] = value; }
            public string Error_Description { get => Str(this, "Error Description"); set => this["Error Description"] = value; }
            public string _Trans__ { get => Str(this, "Trans #"); set => this["Trans #"] = value; }
            public string Type { get => Str(this, "Type"); set => this["Type"] = value; }
            public DateTime Date { get => Val<DateTime>(this, "Date"); set => this["Date"] = value; }
            public string Name { get => Str(this, "Name"); set => this["Name"] = value; }
            public string Memo { get => Str(this, "Memo"); set => this["Memo"] = value; }
            public string Account { get => Str(this, "Account"); set => this["Account"] = value; }
            public string Class { get => Str(this, "Class"); set => this["Class"] = value; }
            public string Amount { get => Str(this, "Amount"); set => this["Amount"] = value; }
        }

        #endregion
    }
}
