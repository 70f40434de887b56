// Part of the QuickBooks request processor stand-in (see QBXMLRP2.cs): stands in for QuickBooks Desktop
// itself, answering qbXML query requests from a company file. The company file is an XML document whose
// root holds the company's data under qbXML's own names (HostRet, CompanyRet, AccountRet, CurrencyRet,
// the item Rets, InvoiceRet, ItemReceiptRet, ...) and one TxnLine element per report row, with one child
// per report column (Account, Date, Amount, ModifiedTime, ...).
// A query XxxQueryRq is answered with the file's XxxRet elements (ItemQueryRq: every item Ret), narrowed by
// TxnDateRangeFilter; IncludeRetElement, IncludeLineItems and OwnerID are ignored, so Rets come whole.
// CustomDetailReportQueryRq and GeneralDetailReportQueryRq are answered with a ReportRet made from the
// TxnLines within ReportPeriod (and ReportModifiedDateRangeFilter): one ColDesc per IncludeColumn, one
// DataRow per line (like QuickBooks, empty cells get no ColData) and a TotalRow holding the Amount total.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Interop.QBXMLRP2
{
    public class QbXmlCompany
    {
        // The Rets an ItemQueryRs may hold.
        private static readonly HashSet<string> ItemRets = new HashSet<string>
        {
            "ItemServiceRet", "ItemNonInventoryRet", "ItemOtherChargeRet", "ItemInventoryRet", "ItemInventoryAssemblyRet",
            "ItemFixedAssetRet", "ItemSubtotalRet", "ItemDiscountRet", "ItemPaymentRet", "ItemSalesTaxRet",
            "ItemSalesTaxGroupRet", "ItemGroupRet"
        };

        private readonly XDocument _company;

        private QbXmlCompany(XDocument company)
        {
            _company = company;
        }

        public static QbXmlCompany Load(string path)
        {
            return new QbXmlCompany(XDocument.Load(path));
        }

        /// <summary>
        /// Answers a qbXML request document: one XxxRs under QBXML/QBXMLMsgsRs for each XxxRq, in order.
        /// </summary>
        public string Answer(string request)
        {
            var requests = XDocument.Parse(request).Root.Element("QBXMLMsgsRq");
            if (requests == null)
                throw new ArgumentException("The request has no QBXML/QBXMLMsgsRq element.", "request");
            var responses = new XElement("QBXMLMsgsRs", requests.Elements().Select(Respond));
            return "<?xml version=\"1.0\" ?>" + new XElement("QBXML", responses);
        }

        private XElement Respond(XElement query)
        {
            var name = query.Name.LocalName;
            if (!name.EndsWith("QueryRq", StringComparison.Ordinal))
                throw new NotSupportedException(name + ": the stand-in answers query requests only.");
            var response = new XElement(name.Substring(0, name.Length - 2) + "Rs",
                query.Attribute("requestID"),
                new XAttribute("statusCode", "0"),
                new XAttribute("statusSeverity", "Info"),
                new XAttribute("statusMessage", "Status OK"));
            if (name.EndsWith("ReportQueryRq", StringComparison.Ordinal))
                response.Add(Report(query));
            else
                response.Add(Rets(name.Substring(0, name.Length - "QueryRq".Length), query.Element("TxnDateRangeFilter")));
            return response;
        }

        private IEnumerable<XElement> Rets(string type, XElement txnDateRange)
        {
            var rets = type == "Item"
                ? _company.Root.Elements().Where(e => ItemRets.Contains(e.Name.LocalName))
                : _company.Root.Elements(type + "Ret");
            return rets.Where(r => Within((string)r.Element("TxnDate"), txnDateRange, "FromTxnDate", "ToTxnDate"));
        }

        private XElement Report(XElement query)
        {
            var columns = query.Elements("IncludeColumn").Select(c => c.Value).ToList();
            var lines = _company.Root.Elements("TxnLine")
                .Where(l => Within((string)l.Element("Date"), query.Element("ReportPeriod"), "FromReportDate", "ToReportDate")
                         && Within((string)l.Element("ModifiedTime"), query.Element("ReportModifiedDateRangeFilter"),
                                   "FromReportModifiedDate", "ToReportModifiedDate"))
                .ToList();

            var data = new XElement("ReportData", lines.Select((line, row) => new XElement("DataRow",
                new XAttribute("rowNumber", row + 1),
                columns.Select((column, i) => ColData(i + 1, (string)line.Element(column))))));
            var amountColumn = columns.IndexOf("Amount");
            if (amountColumn >= 0)
            {
                var total = lines.Select(l => (string)l.Element("Amount")).Where(a => !string.IsNullOrEmpty(a))
                    .Sum(a => decimal.Parse(a, CultureInfo.InvariantCulture));
                data.Add(new XElement("TotalRow", new XAttribute("rowNumber", lines.Count + 1),
                    ColData(amountColumn + 1, total.ToString(CultureInfo.InvariantCulture))));
            }

            return new XElement("ReportRet",
                columns.Select((column, i) => new XElement("ColDesc", new XAttribute("colID", i + 1), new XElement("ColType", column))),
                data);
        }

        private static XElement ColData(int colID, string value)
        {
            return string.IsNullOrEmpty(value) ? null
                : new XElement("ColData", new XAttribute("colID", colID), new XAttribute("value", value));
        }

        /// <summary>
        /// True when the day of the value (a date or a date-time) lies within the filter's bounds;
        /// no filter lets everything through, a missing bound is open.
        /// </summary>
        private static bool Within(string value, XElement filter, string fromName, string toName)
        {
            if (filter == null)
                return true;
            if (string.IsNullOrEmpty(value))
                return false;
            var day = Day(value);
            var from = filter.Element(fromName);
            var to = filter.Element(toName);
            return (from == null || day >= Day(from.Value)) && (to == null || day <= Day(to.Value));
        }

        private static DateTime Day(string value)
        {
            return DateTimeOffset.Parse(value, CultureInfo.InvariantCulture).Date;
        }
    }
}
