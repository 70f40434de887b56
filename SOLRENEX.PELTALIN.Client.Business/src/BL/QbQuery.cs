using System;
using System.Xml.Linq;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
	/// <summary>
	/// Builds one qbXML query element whose child order matters: most nodes are placed relative to
	/// nodes added earlier.
	/// </summary>
	internal class QbQuery
	{
		private XElement _queryElement;
		private readonly QBXmlQueryType _queryType;
		private readonly string _requestId = string.Empty;
		private readonly string _tableName = string.Empty;

		/// <summary>
		/// QbQuery constructor
		/// </summary>
		/// <param name="queryType">The type of query</param>
		/// <param name="requestId">The id of the request</param>
		/// <param name="tableName">The name of the table to build</param>
		internal QbQuery(QBXmlQueryType queryType, string requestId, string tableName = "")
		{
			this._tableName = tableName;
			this._requestId = requestId;
			this._queryType = queryType;
			this.AddQuery();
		}

		/// <summary>
		/// Returns the completed Query Element
		/// </summary>
		internal XElement Query
		{
			get { return _queryElement; }
		}

		/// <summary>
		/// Returns a request id
		/// </summary>
		internal string RequestId
		{
			get { return _requestId; }
		}

		/// <summary>
		/// Returns the name of the table to build
		/// </summary>
		internal string TableName
		{
			get { return _tableName; }
		}

		/// <summary>
		/// Returns the type of Query element
		/// </summary>
		internal QBXmlQueryType QueryType
		{
			get { return _queryType; }
		}

		/// <summary>
		/// Adds the main query node
		/// </summary>
		internal XElement AddQuery()
		{
			// OpenPOHeaderRq and OpenPODetailByJobRq have no request element of their own; they are
			// sent as general detail reports with report type OpenPOs or OpenPOsByJob.
			if (this._queryType.Equals(QBXmlQueryType.OpenPODetailByJobRq) || this._queryType.Equals(QBXmlQueryType.OpenPOHeaderRq))
			{
				_queryElement = new XElement("GeneralDetailReportQueryRq", new XAttribute("requestID", this.RequestId));
			}
			else
			{
				_queryElement = new XElement(this._queryType.Name(), new XAttribute("requestID", this.RequestId));
			}
			this.AddRequiredNodes();
			return _queryElement;
		}

		/// <summary>
		/// Used to add any required nodes
		/// </summary>
		internal void AddRequiredNodes()
		{
			// ReportBasis must come last, because AddColumn for custom reports inserts
			// IncludeColumn nodes before it.
			if (this._queryType.Equals(QBXmlQueryType.CustomDetailReportQueryRq))
			{
				_queryElement.Add(
					new XElement("CustomDetailReportType", "CustomTxnDetail"),
					new XElement("SummarizeRowsBy", "TotalOnly"),
					new XElement("ReportBasis", "Accrual")
					);
			}

			if (this._queryType.Equals(QBXmlQueryType.GeneralDetailReportQueryRq))
			{
				_queryElement.Add(
					new XElement("GeneralDetailReportType", "TxnDetailByAccount"));
			}

			if (this._queryType.Equals(QBXmlQueryType.InvoiceQueryRq))
			{
				_queryElement.Add(
					new XElement("IncludeLineItems", "true"));
			}

			if (this._queryType.Equals(QBXmlQueryType.ItemReceiptQueryRq))
			{
				_queryElement.Add(
					new XElement("IncludeLineItems", "true"));
				_queryElement.Add(
					new XElement("IncludeLinkedTxns", "true"));
			}

			if (this._queryType.Equals(QBXmlQueryType.InventoryAdjustmentQueryRq))
			{
				_queryElement.Add(
					new XElement("IncludeLineItems", "true"));
			}

			if (this._queryType.Equals(QBXmlQueryType.OpenPOHeaderRq))
			{
				_queryElement.Add(
					new XElement("GeneralDetailReportType", "OpenPOs"));
			}

			if (this._queryType.Equals(QBXmlQueryType.OpenPODetailByJobRq))
			{
				_queryElement.Add(
					new XElement("GeneralDetailReportType", "OpenPOsByJob"));
			}
		}

		/// <summary>
		/// Add the OwnerID to the End of the Query
		/// </summary>
		internal void AddOwnerID(string value)
		{
			_queryElement.Add(new XElement("OwnerID", value));
		}

		/// <summary>
		/// Add a report range to the query
		/// </summary>
		/// <param name="fromDate">The From Date Nullable</param>
		/// <param name="toDate">The To Date Nullable</param>
		/// <param name="reportType">The Report Type</param>
		internal void AddReportRange(DateTime? fromDate, DateTime? toDate, string reportType)
		{
			if (fromDate != null || toDate != null)
			{
				XElement dateRange = new XElement("ReportPeriod",
					fromDate != null ? new XElement("FromReportDate", FormatDate(fromDate)) : null,
					toDate != null ? new XElement("ToReportDate", FormatDate(toDate)) : null);
				_queryElement.Element(reportType).AddAfterSelf(dateRange);
			}
		}

		/// <summary>
		/// Requires ReportPeriod to exist first, so call AddReportRange with at least one date
		/// before this.
		/// </summary>
		internal void AddReportItemFilter()
		{
			XElement itemFilter = new XElement("ReportItemFilter", 
							new XElement("ItemTypeFilter", "InventoryAndAssembly"));
			_queryElement.Element("ReportPeriod").AddAfterSelf(itemFilter);
		}

		/// <summary>
		/// Add a transaction range to the query
		/// </summary>
		/// <param name="fromDate">The Nullable From Date</param>
		/// <param name="toDate">The Nullable To Date</param>
		internal void AddTxnRange(DateTime? fromDate, DateTime? toDate)
		{
			if (fromDate != null || toDate != null)
			{
				XElement dateRange = new XElement("TxnDateRangeFilter",
					fromDate != null ? new XElement("FromTxnDate", FormatDate(fromDate)) : null,
					toDate != null ? new XElement("ToTxnDate", FormatDate(toDate)) : null);
				_queryElement.AddFirst(dateRange);
			}
		}

		/// <summary>
		/// Add Modified Date Range
		/// </summary>
		internal void AddModifiedDateRangeFilter(DateTime? fromDate, DateTime? toDate)
		{
			if (this._queryType.Equals(QBXmlQueryType.CustomDetailReportQueryRq))
			{
				if (fromDate != null || toDate != null)
				{
					XElement modifiedDateRange = new XElement("ReportModifiedDateRangeFilter",
						fromDate != null ? new XElement("FromReportModifiedDate", FormatDate(fromDate)) : null,
						toDate != null ? new XElement("ToReportModifiedDate", FormatDate(toDate)) : null);

					if (_queryElement.Element("ReportPeriod") != null)
					{
						_queryElement.Element("ReportPeriod").AddAfterSelf(modifiedDateRange);
					}
					else
					{
						_queryElement.Element("CustomDetailReportType").AddAfterSelf(modifiedDateRange);
					}
				}
			}
		}

		/// <summary>
		/// Add the query to look for the specific transaction to update
		/// </summary>
		internal void AddTxnIDFilter(string txnID)
		{
			_queryElement.Add(new XElement("TxnID", txnID));
		}

		/// <summary>
		/// Add a column to the results
		/// </summary>
		/// <param name="columnName">The name of the column</param>
		internal void AddColumn(string columnName)
		{
			switch (_queryType)
			{
				case QBXmlQueryType.CustomDetailReportQueryRq:
					_queryElement.Element("ReportBasis").AddBeforeSelf(new XElement("IncludeColumn", columnName));
					break;
				case QBXmlQueryType.GeneralDetailReportQueryRq:
					_queryElement.Add(new XElement("IncludeColumn", columnName));
					break;
				case QBXmlQueryType.OpenPOHeaderRq:
					_queryElement.Add(new XElement("IncludeColumn", columnName));
					break;
				case QBXmlQueryType.OpenPODetailByJobRq:
					_queryElement.Add(new XElement("IncludeColumn", columnName));
					break;
				default:
					_queryElement.Add(new XElement("IncludeRetElement", columnName));
					break;
			}
		}

		/// <summary>
		/// Formats a date for QuickBooks
		/// </summary>
		/// <param name="date">The DateTime to format</param>
		private string FormatDate(DateTime? date)
		{
			if (date == null)
			{
				return null;
			}
			else
			{
				return date.Value.ToString("yyyy-MM-dd");
			}
		}
	}
}
