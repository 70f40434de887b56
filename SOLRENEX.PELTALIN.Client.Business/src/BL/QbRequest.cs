/*
 * Builds one qbXML request that holds several queries, sends it through a QbSession, and loads the
 * parsed response into a QBDataSet. A caller constructs the object, adds queries with AddQueries
 * or the public Add* methods, then calls PopulateQBDataSet, which runs DoRequest and then
 * LoadDataSet; that order matters because LoadDataSet reads the _responseElement that DoRequest
 * stores. Each Add* method wraps a QbQuery whose request ID is the number of queries already
 * added, appends its XML under QBXMLMsgsRq and records it in _queries. LoadDataSet walks _queries
 * in insertion order, finds each query's response section by that request ID and routes it by the
 * query's target table name.
 */
using System;
using System.Xml.Linq;
using System.Data;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    /// <summary>
    /// This class sends a request to QBSDK and gets the results as a DataSet
    /// </summary>
    public partial class QbRequest
    {
        /// <summary>
        /// Format for a total table name: string.Format with "Transaction" gives
        /// "Transaction_Total".
        /// </summary>
        public const string _totalTableFormat = "{0}_Total";
        public const string _totalFieldName = "Total";
        public const double _totalZeroAmount = 0.0;

        /// <summary>
        /// Queries in the order they were added; its count before each add becomes the next request
        /// ID, so IDs run "0", "1", "2" and match each query's position in this list.
        /// </summary>
        private readonly List<QbQuery> _queries = new List<QbQuery>();
        /// <summary>
        /// Request built by Initialize; every added query becomes a child of its QBXMLMsgsRq
        /// element.
        /// </summary>
        private XDocument _requestDocument;
        /// <summary>
        /// Root of the parsed response, null until DoRequest parses one; every Populate* method
        /// searches it by requestID.
        /// </summary>
        private XElement _responseElement;
        private QBDataSet _dataSet;
        private readonly ErrorResourceManager _errResMgr = new ErrorResourceManager();
        private readonly string _qbFile;
        /// <summary>
        /// Empty until DoRequest opens a session, then holds the file name the session reports;
        /// LoadDataSet writes it to the summary row.
        /// </summary>
        private string _sessionQBFile = string.Empty;
        private DateTime _periodStartDate;
        /// <summary>
        /// Only the parameterised constructor assigns this; the other constructors leave it at
        /// default(DateTime).
        /// </summary>
        private readonly DateTime _periodEndDate;
        /// <summary>
        /// A default value here means no backposted query is added, as AddBackpostedQuery checks.
        /// </summary>
        private DateTime _lastModifiedTxnDate;
        /// <summary>
        /// Parsed as a decimal with the invariant culture in AddQueries and
        /// AddTxnCustomQueryColumns, so it must be a number such as "10.0" or "13.0", or
        /// decimal.Parse throws; 13 or more enables the extra queries and currency columns.
        /// </summary>
        private readonly string _qbXMLVersion;
        private static string _hostProductName;

        public QbRequest()
        {
            // Default version used when none is given; Initialize writes it into the qbxml
            // processing instruction.
            _qbXMLVersion = "10.0";
            Initialize();
        }

        public QbRequest(string version) : this()
        {
            // The chained constructor has already built the document with "10.0"; assigning the
            // given version and calling Initialize again rebuilds both the data set and the
            // request document, so "13.0" ends up in the processing instruction.
            _qbXMLVersion = version;
            Initialize();
        }

        private void Initialize()
        {
            // A new, empty data set; any tables filled before are dropped.
            _dataSet = new QBDataSet { DataSetName = "QBDataSet" };

            //Build QBXML - This is same in all cases...
            _requestDocument =
                new XDocument(
                    new XDeclaration("1.0", "", ""),
                    new XProcessingInstruction("qbxml", string.Format("version=\"{0}\"", _qbXMLVersion)),
                    new XElement(
                        "QBXML",
                        new XElement(
                            "QBXMLMsgsRq",
                            new XAttribute(
                                "onError",
                                "stopOnError"))));
        }

        /// <summary>
        /// Parameterised constructor. Use this to initialise the QBRequest and supply the necessary parameters.
        /// </summary>
        /// <param name="qbFile">The QB file name along with path</param>
        /// <param name="periodStartDate">Period start date</param>
        /// <param name="periodEndDate">Period end date</param>
        public QbRequest(string qbFile, DateTime periodStartDate, DateTime periodEndDate, DateTime lastModifiedTxnDate, 
           string productVersion) : this(productVersion)
        {
            // Replaces the data set that Initialize made with another empty one before the period
            // values are stored.
            _dataSet = new QBDataSet { DataSetName = "QBDataSet" };
            _qbFile = qbFile;
            _periodStartDate = periodStartDate;
            _periodEndDate = periodEndDate;
            _lastModifiedTxnDate = lastModifiedTxnDate;
        }

        /// <summary>
        /// Gets the DataSet that is populated
        /// </summary>
        public QBDataSet QuickBooksDataSet
        {
            get { return _dataSet; }
        }

        public string RequestString
        {
            // XDocument.ToString leaves out the XML declaration, so one is prepended as text; this
            // string is what DoRequest sends through the session.
            get { return "<?xml version=\"1.0\" ?>" + _requestDocument.ToString(); }
        }

        public string SessionQBFile
        {
            get { return _sessionQBFile; }
        }

        /// <summary>
        /// Populates the QuickBooksDataSet dataset accessible by this class
        /// </summary>
        public void PopulateQBDataSet()
        {
            // DoRequest must run first, because LoadDataSet reads the response element it stores.
            DoRequest();
            LoadDataSet();
        }

        /// <summary>
        /// Performs the request for the customised request
        /// </summary>
        public void DoRequest()
        {
            // Declared outside the try so the finally block can still close the session when the
            // request or the parsing throws.
            QbSession session = null;
            try
            {
                session = new QbSession(_qbFile);
                _sessionQBFile = session.QBFile;
                string strResponse = session.DoRequest(RequestString, true);
                // Throws if the response is not well-formed XML; _responseElement then keeps its
                // earlier value and the finally block still closes the session.
                _responseElement = XElement.Parse(strResponse);
                session.Close();
            }
            finally
            {
                // Null only when the QbSession constructor itself threw.
                if (session != null)
                    session.Close();
            }
        }

       
        /// <summary>
        /// Adds all the queries to be executed by QBSDK
        /// </summary>
        public void AddQueries()
        {
            // The call order fixes the request IDs: account "0", company "1", transaction "2", and
            // backposted "3" when it is added; if backposted is skipped, every later query's ID is
            // one lower.
            AddAccountQuery();
            AddCompanyQuery();
            AddTransactionQuery();
            AddBackpostedQuery();
            // Example: "13.0" parses to 13 and adds the inventory, currency, commitment and item
            // queries; "10.0" parses to 10 and the request ends after the backposted query.
            if (decimal.Parse(_qbXMLVersion, CultureInfo.InvariantCulture) >= 13)
            {
                AddInventoryQueries();
                AddCurrencyQuery();
                AddCommitmentQueries();
                AddItemQuery();
            }
        }

        private void AddAccountQuery()
        {
            // get all the Account info
            var qry = new QbQuery(
                QBXmlQueryType.AccountQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.Account.TableName);
            // These six columns are the same elements PopulateAccountTable reads back from each
            // AccountRet.
            qry.AddColumn(AccountFields.AccountNumber.Name());
            qry.AddColumn(AccountFields.AccountType.Name());
            qry.AddColumn(AccountFields.ListID.Name());
            qry.AddColumn(AccountFields.Sublevel.Name());
            qry.AddColumn(AccountFields.ParentRef.Name());
            qry.AddColumn(AccountFields.FullName.Name());

            AddQueryToRequestDocument(qry);
        }

        /// <summary>
        /// Public so a caller can add the company query alone; its request ID still depends on how
        /// many queries were added before it.
        /// </summary>
        public void AddCompanyQuery()
        {
            var qry = new QbQuery(
                QBXmlQueryType.CompanyQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.Company.TableName);
            qry.AddColumn(CompanyFields.CompanyName.Name());

            AddQueryToRequestDocument(qry);
        }

        /// <summary>
        /// Not called by AddQueries; when a caller adds it, LoadDataSet routes its response by the
        /// ProductInfo table name to PopulateProductInfoTable.
        /// </summary>
        public void AddHostQuery()
        {
            var qry = new QbQuery(
                QBXmlQueryType.HostQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.ProductInfo.TableName);

            AddQueryToRequestDocument(qry);
        }

        private void AddTransactionQuery()
        {
            var qry = new QbQuery(
                QBXmlQueryType.CustomDetailReportQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.Transaction.TableName);

            // Bounds the report by the period start and end dates.
            qry.AddReportRange(_periodStartDate, _periodEndDate, "CustomDetailReportType");

            // Shares the column list with the backposted query, so the Transaction and Backposted
            // tables receive the same column names.
            AddTxnCustomQueryColumns(ref qry);

            AddQueryToRequestDocument(qry);
        }

        /// <summary>
        /// Adds seven queries in a fixed order: a general detail report for the Inventory table,
        /// then invoice, item receipt, inventory adjustment, credit memo, build assembly and
        /// transfer queries; those last six all target TxnDetail, and LoadDataSet passes each of
        /// them whole to PopulateTxnDetailsTable.
        /// </summary>
        private void AddInventoryQueries()
        {
            // Item DetailsQuery
            var qry = new QbQuery(
                QBXmlQueryType.GeneralDetailReportQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.Inventory.TableName);

            // Same period range as the transaction report; AddItemCustomQueryColumns then picks
            // the general detail column set from the query type.
            qry.AddReportRange(_periodStartDate, _periodEndDate, "GeneralDetailReportType");

            AddItemCustomQueryColumns(ref qry);

            AddQueryToRequestDocument(qry);

            // Get Invoices...
            qry = new QbQuery(
                QBXmlQueryType.InvoiceQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.TxnDetail.TableName);

            qry.AddTxnRange(_periodStartDate, _periodEndDate);
            qry.AddColumn("TxnID");
            qry.AddColumn("TxnNumber");
            qry.AddColumn("RefNumber");
            qry.AddColumn("SalesRepRef");
            qry.AddColumn("CurrencyRef");
            qry.AddColumn("InventorySiteRef");
            qry.AddColumn("InvoiceLineRet");
            qry.AddColumn("DataExtRet");
            qry.AddOwnerID("0");    //Only those txns for the OwnerID = 0 will be returned in Invoice/Sales Query

            AddQueryToRequestDocument(qry);

            // Get Inventory Receiving Details. The end date is DateTime.Now
            qry = new QbQuery(
                QBXmlQueryType.ItemReceiptQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.TxnDetail.TableName);

            // Unlike the other transaction queries here, receipts dated after the period end are
            // included, up to the moment the request is built.
            qry.AddTxnRange(_periodStartDate, DateTime.Now);
            qry.AddColumn("TxnID");
            qry.AddColumn("TxnNumber");
            qry.AddColumn("VendorRef");
            qry.AddColumn("TxnDate");
            qry.AddColumn("RefNumber");
            qry.AddColumn("Memo");
            qry.AddColumn("ItemRef");
            qry.AddColumn("CurrencyRef");
            qry.AddColumn("InventorySiteRef");
            qry.AddColumn("ItemLineRet");
            qry.AddColumn("LinkedTxn");

            AddQueryToRequestDocument(qry);

            // Get Inventory Adjustment Details
            qry = new QbQuery(
                QBXmlQueryType.InventoryAdjustmentQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.TxnDetail.TableName);

            //Now, get inv adj
            qry.AddTxnRange(_periodStartDate, _periodEndDate);
            qry.AddColumn("TxnID");
            qry.AddColumn("TxnNumber");
            qry.AddColumn("InventorySiteRef");
            qry.AddColumn("RefNumber");
            qry.AddColumn("InventoryAdjustmentLineRet");

            AddQueryToRequestDocument(qry);

            // Get Sales Return Details
            qry = new QbQuery(
                QBXmlQueryType.CreditMemoQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.TxnDetail.TableName);

            qry.AddTxnRange(_periodStartDate, _periodEndDate);
            qry.AddColumn("TxnID");
            qry.AddColumn("TxnNumber");
            qry.AddColumn("ItemRef");
            qry.AddColumn("CurrencyRef");
            qry.AddColumn("InventorySiteRef");
            qry.AddColumn("RefNumber");
            qry.AddColumn("CreditMemoLineRet");

            AddQueryToRequestDocument(qry);

            // Get Inventory Build Details
            qry = new QbQuery(
                QBXmlQueryType.BuildAssemblyQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.TxnDetail.TableName);

            qry.AddTxnRange(_periodStartDate, _periodEndDate);
            qry.AddColumn("TxnID");
            qry.AddColumn("TxnNumber");
            qry.AddColumn("ItemInventoryAssemblyRef");
            qry.AddColumn("InventorySiteRef");
            qry.AddColumn("RefNumber");
            qry.AddColumn("ComponentItemLineRet");

            AddQueryToRequestDocument(qry);

            // Get Inventory Transfer Details
            qry = new QbQuery(
                QBXmlQueryType.TransferInventoryQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.TxnDetail.TableName);

            qry.AddTxnRange(_periodStartDate, _periodEndDate);
            qry.AddColumn("TxnID");
            qry.AddColumn("TxnNumber");
            qry.AddColumn("FromInventorySiteRef");
            qry.AddColumn("ToInventorySiteRef");
            qry.AddColumn("RefNumber");
            qry.AddColumn("TransferInventoryLineRet");

            AddQueryToRequestDocument(qry);
        }


        /// <summary>
        /// Like AddHostQuery, this query requests no columns of its own.
        /// </summary>
        public void AddCurrencyQuery()
        {
            // get all the Currency info
            var qry = new QbQuery(
                QBXmlQueryType.CurrencyQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.Currency.TableName);

            AddQueryToRequestDocument(qry);
        }

        /// <summary>
        /// No date range is added to this query, unlike the transaction queries, so purchase orders
        /// are not limited to the period.
        /// </summary>
        private void AddCommitmentQueries()
        {
            // get all the Commitment Details
            var qry = new QbQuery(
                QBXmlQueryType.PurchaseOrderQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.PurchaseOrderDetails.TableName);

            qry.AddColumn("TxnID");
            qry.AddColumn("TxnDate");
            qry.AddColumn("RefNumber");
            qry.AddColumn("VendorRef");
            qry.AddColumn("SourceName");
            qry.AddColumn("Memo");
            qry.AddColumn("DueDate");
            qry.AddColumn("ExpectedDate");
            qry.AddColumn("IsFullyReceived");
            qry.AddColumn("IsManuallyClosed");
            qry.AddColumn("CurrencyRef");
            qry.AddColumn("ExchangeRate");
            qry.AddColumn("PurchaseOrderLineRet");

            AddQueryToRequestDocument(qry);
        }

        private void AddItemQuery()
        {
            // get all the Item details
            var qry = new QbQuery(
                QBXmlQueryType.ItemQueryRq,
                _queries.Count().ToString(CultureInfo.InvariantCulture),
                _dataSet.Item.TableName);

            // Adds IncludeRetElement children straight onto the query element rather than through
            // AddColumn; each names one element to return for every item.
            qry.Query.Add(new XElement("IncludeRetElement", "ListID"));
            qry.Query.Add(new XElement("IncludeRetElement", "TimeCreated"));
            qry.Query.Add(new XElement("IncludeRetElement", "TimeModified"));
            qry.Query.Add(new XElement("IncludeRetElement", "Name"));
            qry.Query.Add(new XElement("IncludeRetElement", "FullName"));
            qry.Query.Add(new XElement("IncludeRetElement", "SalesOrPurchase"));
            qry.Query.Add(new XElement("IncludeRetElement", "SalesAndPurchase"));

            AddQueryToRequestDocument(qry);

        }

        /// <summary>
        /// Gives null for a null date; otherwise a four-digit year, two-digit month and two-digit
        /// day joined by hyphens.
        /// </summary>
        private string FormatDate(DateTime? date)
        {
            return (date == null) ? null : ((DateTime)date).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Adds the query to get Backposted Transactions if Beginning Balance Edit Date is not null.
        /// </summary>
        private void AddBackpostedQuery()
        {
            // default(DateTime) means no last-modified date was supplied, as with the shorter
            // constructors; the query is then skipped and every later request ID is one lower.
            if (_lastModifiedTxnDate == default(DateTime))
            {
                return;
            }

            //Get all the txns
            var qry = new QbQuery(QBXmlQueryType.CustomDetailReportQueryRq,
                                _queries.Count().ToString(CultureInfo.InvariantCulture),
                                _dataSet.Backposted.TableName);

            // The report covers all transactions dated up to the day before the period start,
            // limited to those modified after the last modified transaction date.
            qry.AddReportRange(null, _periodStartDate.Subtract(TimeSpan.FromDays(1)), "CustomDetailReportType");
            // AddDays(1) keeps the time of day, so a last-modified value at noon gives a lower
            // bound at noon on the next day; the upper bound is the time the request is built.
            qry.AddModifiedDateRangeFilter(_lastModifiedTxnDate.AddDays(1), DateTime.Now);
            // Same columns as the period transaction report, so PopulateTransactionTable can fill
            // Backposted the same way it fills Transaction.
            AddTxnCustomQueryColumns(ref qry);
            AddQueryToRequestDocument(qry);

        }

        /// <summary>
        /// Adds the columns that need to be fetched out of a query against 
        /// Transaction query type
        /// </summary>
        /// <param name="query"></param>
        private void AddTxnCustomQueryColumns(ref QbQuery query)
        {
            // Each column's type name must also exist as a column of the Transaction and
            // Backposted tables, since PopulateTransactionTable writes values under the ColType
            // names and a DataRow indexer throws on an unknown column name.
            query.AddColumn(DetailReportFields.Account.Name());
            query.AddColumn(DetailReportFields.Date.Name());
            query.AddColumn(DetailReportFields.Class.Name());
            query.AddColumn(DetailReportFields.Memo.Name());
            query.AddColumn(DetailReportFields.Amount.Name());
            query.AddColumn(DetailReportFields.RefNumber.Name());
            query.AddColumn(DetailReportFields.Name.Name());
            query.AddColumn(DetailReportFields.SourceName.Name());
            query.AddColumn(DetailReportFields.ModifiedTime.Name());
            query.AddColumn(DetailReportFields.TxnNumber.Name());
            query.AddColumn(DetailReportFields.TxnID.Name());
            query.AddColumn(DetailReportFields.TxnType.Name());

            // Currency and exchange rate are only requested for version 13 or above, so they are
            // missing for the default "10.0".
            if (decimal.Parse(_qbXMLVersion, CultureInfo.InvariantCulture) >= 13)
            {
                query.AddColumn(DetailReportFields.Currency.Name());
                query.AddColumn(DetailReportFields.ExchangeRate.Name());
            }

            // PopulateTransactionTable cuts this Item value at its first parenthesis.
            query.AddColumn(DetailReportFields.Item.Name());
        }

        /// <summary>
        /// Adds the columns that need to be fetched out of a query against 
        /// Item/Transaction query type
        /// </summary>
        /// <param name="query"></param>
        private void AddItemCustomQueryColumns(ref QbQuery query)
        {
           // The column set follows the query type, and a query of any other type gets no columns;
           // the general detail set differs from the custom detail set only by ItemDesc.
           if (query.QueryType == QBXmlQueryType.GeneralDetailReportQueryRq)
            {
                query.AddColumn(DetailReportFields.Account.Name());
                query.AddColumn(DetailReportFields.TxnID.Name());
                query.AddColumn(DetailReportFields.TxnType.Name());
                query.AddColumn(DetailReportFields.Date.Name());
                query.AddColumn(DetailReportFields.RefNumber.Name());
                query.AddColumn(DetailReportFields.Name.Name());
                query.AddColumn(DetailReportFields.Item.Name());
                query.AddColumn(DetailReportFields.ItemDesc.Name());
                query.AddColumn(DetailReportFields.Class.Name());
                query.AddColumn(DetailReportFields.Quantity.Name());
                query.AddColumn(DetailReportFields.Amount.Name());
                query.AddColumn(DetailReportFields.Currency.Name());
                query.AddColumn(DetailReportFields.TxnNumber.Name());
            }
            // AddInventoryQueries passes a general detail report, so this branch applies only to a
            // custom detail query.
            if (query.QueryType == QBXmlQueryType.CustomDetailReportQueryRq)
            {
                query.AddColumn(DetailReportFields.Account.Name());
                query.AddColumn(DetailReportFields.TxnID.Name());
                query.AddColumn(DetailReportFields.TxnType.Name());
                query.AddColumn(DetailReportFields.Date.Name());
                query.AddColumn(DetailReportFields.RefNumber.Name());
                query.AddColumn(DetailReportFields.Name.Name());
                query.AddColumn(DetailReportFields.Item.Name());
                query.AddColumn(DetailReportFields.Class.Name());
                query.AddColumn(DetailReportFields.Quantity.Name());
                query.AddColumn(DetailReportFields.Amount.Name());
                query.AddColumn(DetailReportFields.Currency.Name());
                query.AddColumn(DetailReportFields.TxnNumber.Name());
            }
        }

        /// <summary>
        /// Adds the query xml to the request document
        /// </summary>
        /// <param name="query"></param>
        private void AddQueryToRequestDocument(QbQuery query)
        {
            // Appends to the single QBXMLMsgsRq element, so the messages go out in the order they
            // were added.
            _requestDocument
                .Element("QBXML")
                .Element("QBXMLMsgsRq")
                .Add(query.Query);

            // Each Add* method builds its ID from _queries.Count before this runs, so skipping
            // this step would give the next query the same request ID.
            _queries.Add(query);
        }

        /// <summary>
        /// Loads the DataSet with the received XML
        /// </summary>
        private void LoadDataSet()
        {
            try
            {
                // Routing goes by target table name, checked in this fixed order; a query whose
                // table matches none of the branches loads nothing.
                foreach (var query in _queries)
                {
                    // Account, company, transaction and backposted queries come first in _queries,
                    // so their tables are filled before the inventory and detail tables.
                    if (query.TableName == _dataSet.Account.TableName)
                    {
                        PopulateAccountTable(query.RequestId);
                    }
                    else if (query.TableName == _dataSet.Company.TableName)
                    {
                        PopulateCompanyTable(query.RequestId);
                    }
                    else if (query.TableName == _dataSet.Transaction.TableName)
                    {
                        PopulateTransactionTable(query.RequestId, _dataSet.Transaction.TableName, false);
                    }
                    else if (query.TableName == _dataSet.Backposted.TableName)
                    {
                        PopulateTransactionTable(query.RequestId, _dataSet.Backposted.TableName, true);
                    }
                    else if (query.TableName == _dataSet.ProductInfo.TableName)
                    {
                        PopulateProductInfoTable(query.RequestId);
                    }
                    else if (query.TableName == _dataSet.Inventory.TableName)
                    {
                        // The inventory query of AddInventoryQueries is a general detail report, so it goes to
                        // PopulateInventoryTableItems. The custom detail branch applies only to
                        // custom detail reports for this table.
                        if (query.QueryType == QBXmlQueryType.CustomDetailReportQueryRq)
                        {
                            PopulateTransferInventoryTableItems(query.RequestId);
                        }
                        else
                        {
                            PopulateInventoryTableItems(query.RequestId);
                        }
                    }
                    else if (query.TableName == _dataSet.PurchaseOrderDetails.TableName)
                    {
                        PopulatePurchaseOrderDetailsTable(query.RequestId);
                    }
                    else if (query.TableName == _dataSet.Currency.TableName)
                    {
                        PopulateCurrencyTable(query.RequestId);
                    }
                    else if (query.TableName == _dataSet.TxnDetail.TableName)
                    {
                        PopulateTxnDetailsTable(query);
                    }
                    else if (query.TableName == _dataSet.ItemDetail.TableName)
                    {
                        PopulateItemDetailsTableForInventory(query);
                    }
                }
                //Again, these queries are to be run after getting the items over into the data table
                PopulateItemTableItemsForCommitments();

                //Output tables
                PopulateTransactionsToOutputTable();
                // Output tables are built only after every per-query table has been loaded.
                PopulateInventoryOutputTable();
                PopulateCommitmentOutputTable();

                //Update errors
                GetSummaryRow().ErrorCount = _dataSet.Errors.Count();
                // Comes from SessionQBFile, which DoRequest takes from the session rather than
                // from the constructor argument.
                GetSummaryRow().FileName = SessionQBFile;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Fills the Transaction or Backposted table from one report response, then writes that
        /// report's total and the table's row count to the summary row. Example: with ColDesc colID
        /// 1 of type Account and colID 2 of type Amount, a DataRow's ColData with colID 2 is
        /// written to the row's Amount column.
        /// </summary>
        private void PopulateTransactionTable(string requestId, string txnTableName, bool isBackposted)
        {
            // Maps each colID to its ColType for this request only; ColDesc sits two levels below
            // the element carrying the requestID, and a repeated colID would make ToDictionary
            // throw.
            var colIndexTypeMap =
                (from col in _responseElement.Descendants().Elements("ColDesc")
                 where col.Parent.Parent.Attribute("requestID").SafeValue() == requestId
                 select new
                 {
                     Key = col.Attribute("colID").SafeValue(),
                     Value = col.Element("ColType").SafeValue()
                 }).ToDictionary(k => k.Key, k => k.Value);

            // DataRow sits three levels below the element carrying the requestID, one level deeper
            // than ColDesc.
            var txns = from reportData in _responseElement.Descendants().Elements("ReportData").Elements("DataRow")
                       where reportData.Parent.Parent.Parent.Attribute("requestID").SafeValue() == requestId
                       select reportData;

            foreach (var txn in txns)
            {
                var tRow = _dataSet.Tables[txnTableName].NewRow();

                foreach (var colData in txn.Elements("ColData"))
                {
                    var colId = colData.Attribute("colID").SafeValue();
                    // Skips ColData whose numeric colID is larger than the number of described
                    // columns, so with 13 columns described, colID 14 is ignored; int.Parse throws
                    // if the colID is not numeric.
                    if (int.Parse(colId) > colIndexTypeMap.Count)
                        continue;

                    //Get Item Description
                    if (colIndexTypeMap[colId] == "Item")
                    {
                        // Keeps only the trimmed text before the first "(", so "Widget (blue)"
                        // becomes "Widget"; a value without "(" is kept whole, and an empty value
                        // leaves the column unset.
                        var itemDesc = colData.Attribute("value").SafeValue();
                        if (!string.IsNullOrEmpty(itemDesc))
                        {
                            var itemIndex = itemDesc.IndexOf("(");
                            tRow[colIndexTypeMap[colId]] = itemIndex >= 0 ? itemDesc.Substring(0, itemIndex).Trim() : itemDesc;
                        }
                    }
                    else
                    {
                        // Every other value is stored as the attribute text.
                        tRow[colIndexTypeMap[colId]] = colData.Attribute("value").SafeValue();
                    }
                }
                tRow["CompanyID"] = "0";
                // A row without ModifiedTime or Account data holds DBNull, whose ToString gives an
                // empty string, so that is what the parse helpers receive.
                tRow["ModifiedTime"] = ParseDateTimeFromModifiedTime(tRow["ModifiedTime"].ToString());
                tRow["AccountNumber"] = ParseAccountNumberFromAccount(tRow["Account"].ToString());
                _dataSet.Tables[txnTableName].Rows.Add(tRow);
            }

            //Transactions Total - we have this in a total row. 
            var colDesc = _responseElement.Descendants().Elements("ColDesc")
                    .Where(c => c.Element("ColType").SafeValue().Equals(DetailReportFields.Amount.Name(), StringComparison.InvariantCultureIgnoreCase) 
                    && c.Parent.Parent.Attribute("requestID").SafeValue() == requestId).FirstOrDefault();

            XElement totalColData = null;
            // Finds the Amount column's colID first, then the TotalRow ColData with that colID for
            // this request; TotalRow ColData sits four levels below the element carrying the
            // requestID.
            if (colDesc != null)
            {
                var amountColumnId = colDesc.Attribute("colID").SafeValue();

                //Get ColData
                totalColData = _responseElement.Descendants()
                    .Elements("TotalRow").Elements("ColData")
                    .Where(t => t.Attribute("colID").SafeValue() == amountColumnId
                        && t.Parent.Parent.Parent.Parent.Attribute("requestID").SafeValue() == requestId).FirstOrDefault();
            }
            
            // No Amount column or no total row gives 0; otherwise the value is parsed with the
            // invariant culture, so "1234.50" reads with a dot as the decimal separator, and a
            // non-numeric total throws.
            double amount = totalColData == null ? 0 :
                double.Parse(totalColData.Attribute("value").SafeValue(), CultureInfo.InvariantCulture);

            //Save Transaction Amounts
            var rowSummary = GetSummaryRow();
            // The count is the table's whole row count, including any rows already added to that
            // table before this call.
            if (isBackposted)
            {
                rowSummary.Backposted_Total = amount;
                rowSummary.Backposted_Count = _dataSet.Backposted.Count;
            }
            else
            {
                rowSummary.Transaction_Total = amount;
                rowSummary.Transaction_Count = _dataSet.Transaction.Count;
            }
        }

        /// <summary>
        /// Adds one Account row for each AccountRet of this request unless a matching row is
        /// already in the table; a missing or non-numeric Sublevel becomes -1.
        /// </summary>
        private void PopulateAccountTable(string requestId)
        {
            var accountRets = from accts in _responseElement.Descendants().Elements("AccountQueryRs").Elements("AccountRet")
                where accts.Parent.Attribute("requestID").SafeValue() == requestId
                select new
                {
                    ListId = accts.Element("ListID").SafeValue(),
                    Sublevel = int.TryParse(accts.Element("Sublevel").SafeValue(), out int subLevel) ? subLevel : -1,
                    AccountType = accts.Element("AccountType").SafeValue(),
                    AccountNumber = accts.Element("AccountNumber").SafeValue(),
                    ParentListId = accts.Element("ParentRef").SafeChildValue("ListID"),
                    FullName = accts.Element("FullName").SafeValue()
                };
            foreach (var acct in accountRets)
            {
                //Since we also use Backposted query for Accounts, ensure Account number is not repeated. Valid 
                //for ALL accounts
                //The check is different for Accounts with AccountNumber and without. This is to also
                //   handle - QB Account does not have an account number but prefixed with a number. E.g. we have
                //      2.1, but the account written to receive request is 1.1. In this case, the only way
                //      to identify is by the name. 
                if (!String.IsNullOrEmpty(acct.AccountNumber)) 
                {
                    // Compares against every row already in the table, whichever request added it.
                    var c = _dataSet.Account.AsEnumerable().Count(x => x.AccountNumber == acct.AccountNumber);
                    if (c == 0)
                    {
                        _dataSet.Account.AddAccountRow(acct.AccountNumber, acct.ListId, acct.Sublevel,
                                                            acct.AccountType, acct.ParentListId, acct.FullName); //We add FullName in Remarks column.
                    }
                }
                else
                {
                    // Accounts without a number are matched by name, so each name is added once.
                    var c = _dataSet.Account.AsEnumerable().Count(x => x.FullName == acct.FullName);
                    if (c == 0)
                    {
                        // FullName is written into the account-number position too, so a numbered
                        // account whose number equals this name would later count as already
                        // present.
                        _dataSet.Account.AddAccountRow(acct.FullName, acct.ListId, acct.Sublevel,
                                                            acct.AccountType, acct.ParentListId, acct.FullName); //We add FullName in both columns.
                    }
                }
            }
        }
    }
}
