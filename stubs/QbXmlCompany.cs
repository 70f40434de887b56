// Part of the QuickBooks request processor stand-in (see QBXMLRP2.cs): answers qbXML requests from a
// company file. Until the company data is served, every request is refused with an error.
using System;
using System.Xml.Linq;

namespace Interop.QBXMLRP2
{
    public class QbXmlCompany
    {
        private readonly XDocument _company;

        private QbXmlCompany(XDocument company)
        {
            _company = company;
        }

        public static QbXmlCompany Load(string path)
        {
            return new QbXmlCompany(XDocument.Load(path));
        }

        public string Answer(string request)
        {
            throw new NotSupportedException("The request processor stand-in does not answer requests yet.");
        }
    }
}
