using System;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    /// <summary>
    /// Locates, and deletes, the program's local files.
    /// </summary>
    public interface IFileStorageLocater
    {
        string GetFolderPath();

        string GetFilePath(string fileName);

        void DeleteFile(string fileName);
    }

    /// <summary>
    /// Keeps the last signed-in user's name and email address.
    /// </summary>
    public interface ICredentialProvider
    {
        void SaveCredentials(string username, string emailAddress);

        void RetrieveCredentials(out string username, out string emailAddress);
    }

    public delegate void StatusUpdateEventHandler(string message, bool showProgress, bool done);

    public delegate void ProgressUpdateEventHandler(int minimum, int maximum, int current, string status);

    public delegate void ExceptionHandler(Exception ex);

    /// <summary>
    /// What the server's workflow is started with for a submitted data file.
    /// </summary>
    public class WorkflowInitiationData
    {
        public DateTime PeriodStartDate { get; set; }

        public DateTime PeriodEndDate { get; set; }

        public string CompanyName { get; set; }

        public Uri RemoteFileBaseUri { get; set; }

        public bool ShouldCommitToLawson { get; set; }

        public string QbFile { get; set; }

        public string CultureName { get; set; }
    }

    /// <summary>
    /// The user's answer to a submission pending approval. The details window names the same two
    /// instructions ContinueProcessToNextOperation and CancelProcess.
    /// </summary>
    public enum WorkFlowInstruction
    {
        IgnoreWarningsAndContinue,
        Terminate,
        ContinueProcessToNextOperation = IgnoreWarningsAndContinue,
        CancelProcess = Terminate
    }
}
