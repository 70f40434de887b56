// Stand-in for QuickBooks' qbXML request processor (COM Interop.QBXMLRP2). QuickBooks Desktop does not
// run here; this RequestProcessor2 opens a company file (an XML file of the company's data, described in
// QbXmlCompany.cs) and answers qbXML requests from it through QbXmlCompany. With no path the company file
// "open in QuickBooks" is the one named by the environment variable QB_OPEN_COMPANY_FILE (a setting of this
// stand-in).
using System;
using System.Collections.Generic;
using System.IO;

namespace Interop.QBXMLRP2
{
    public enum QBXMLRPConnectionType
    {
        localQBD = 1
    }

    public enum QBFileMode
    {
        qbFileOpenSingleUser = 0,
        qbFileOpenMultiUser = 1,
        qbFileOpenDoNotCare = 2
    }

    public class RequestProcessor2
    {
        public const string OpenCompanyFileVariable = "QB_OPEN_COMPANY_FILE";

        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
        private bool _connected;

        public void OpenConnection2(string appID, string appName, QBXMLRPConnectionType connType)
        {
            _connected = true;
        }

        public string BeginSession(string qbFileName, QBFileMode reqFileMode)
        {
            if (!_connected)
                throw new InvalidOperationException("No connection is open.");
            var file = string.IsNullOrEmpty(qbFileName) ? Environment.GetEnvironmentVariable(OpenCompanyFileVariable) : qbFileName;
            if (string.IsNullOrEmpty(file))
                throw new InvalidOperationException("QuickBooks has no company file open.");
            if (!File.Exists(file))
                throw new FileNotFoundException("The company file could not be opened.", file);
            var ticket = Guid.NewGuid().ToString();
            _sessions[ticket] = Path.GetFullPath(file);
            return ticket;
        }

        public object GetCurrentCompanyFileName(string ticket)
        {
            return CompanyFile(ticket);
        }

        public string ProcessRequest(string ticket, string inputRequest)
        {
            return QbXmlCompany.Load(CompanyFile(ticket)).Answer(inputRequest);
        }

        public void EndSession(string ticket)
        {
            _sessions.Remove(ticket);
        }

        public void CloseConnection()
        {
            _connected = false;
        }

        private string CompanyFile(string ticket)
        {
            string file;
            if (ticket == null || !_sessions.TryGetValue(ticket, out file))
                throw new InvalidOperationException("The session ticket is not valid.");
            return file;
        }
    }
}
