using System;
using Interop.QBXMLRP2;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    /// <summary>
    /// One session on the QuickBooks request processor: the constructor opens the connection and a
    /// session on the given company file (null or "" means the file open in QuickBooks).
    /// </summary>
    public class QbSession
    {
        private const string ApplicationName = "PELTALIN Client";

        private RequestProcessor2 _processor;
        private string _ticket;

        public QbSession(string qbFile)
        {
            _processor = new RequestProcessor2();
            _processor.OpenConnection2(string.Empty, ApplicationName, QBXMLRPConnectionType.localQBD);
            try
            {
                _ticket = _processor.BeginSession(qbFile ?? string.Empty, QBFileMode.qbFileOpenDoNotCare);
                QBFile = (string)_processor.GetCurrentCompanyFileName(_ticket);
            }
            catch
            {
                Close();
                throw;
            }
        }

        public string QBFile { get; private set; }

        /// <summary>
        /// Sends a qbXML request and returns the response; with throwOnError false a failure gives null.
        /// </summary>
        public string DoRequest(string request, bool throwOnError)
        {
            try
            {
                return _processor.ProcessRequest(_ticket, request);
            }
            catch
            {
                if (throwOnError)
                    throw;
                return null;
            }
        }

        /// <summary>
        /// Ends the session and the connection; a second call does nothing.
        /// </summary>
        public void Close()
        {
            if (_processor == null)
                return;
            if (_ticket != null)
                _processor.EndSession(_ticket);
            _processor.CloseConnection();
            _ticket = null;
            _processor = null;
        }
    }
}
