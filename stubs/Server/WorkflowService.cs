// Plain stand-in for the central PELTALIN server: the workflow service. Neither operation is
// implemented yet; an implementation would add the submission to ServerData.DataFiles, which
// DataFileInfoService.GetDataFileInfo returns.
namespace Stubs.Server
{
    using System;
    using System.ServiceModel;

    public class WorkflowService : IFFIWorkflowV1
    {
        public void StartFDCWorkflow(int platformID, DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName, string emailAddress, Uri dataFileUri, bool shouldCommitToLawson, string filePathOnClient, string clientCulture)
        {
            throw NotImplemented("StartFDCWorkflow");
        }

        /// <summary>
        /// One-way: the client never sees this fault, only the stand-in's console does.
        /// </summary>
        public void ContinueWorkflowWithWarnings(int dataFileID, string emailAddress, bool IgnoreValidationWarnings, string dataFileCorrelationToken)
        {
            throw NotImplemented("ContinueWorkflowWithWarnings");
        }

        private static FaultException NotImplemented(string operation)
        {
            Console.WriteLine("{0}: not implemented by the stand-in", operation);
            return new FaultException("not implemented by the stand-in");
        }
    }
}
