namespace SOLRENEX.PELTALIN.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StatusMessageStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StatusMessageStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SOLRENEX.PELTALIN.Resources.StatusMessageStrings", typeof(StatusMessageStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Compression {
            get {
                return ResourceManager.GetString("Compression", resourceCulture);
            }
        }
        
        public static string ConfirmSubmissionWithWarnings_Description {
            get {
                return ResourceManager.GetString("ConfirmSubmissionWithWarnings_Description", resourceCulture);
            }
        }
        
        public static string ConfirmSubmissionWithWarnings_Title {
            get {
                return ResourceManager.GetString("ConfirmSubmissionWithWarnings_Title", resourceCulture);
            }
        }
        
        public static string ConfirmUploadCancel_Description {
            get {
                return ResourceManager.GetString("ConfirmUploadCancel_Description", resourceCulture);
            }
        }
        
        public static string ConfirmUploadCancel_Title {
            get {
                return ResourceManager.GetString("ConfirmUploadCancel_Title", resourceCulture);
            }
        }
        
        public static string CurrentlyOpenQuickBooksFile {
            get {
                return ResourceManager.GetString("CurrentlyOpenQuickBooksFile", resourceCulture);
            }
        }
        
        public static string DataFileSubmitted {
            get {
                return ResourceManager.GetString("DataFileSubmitted", resourceCulture);
            }
        }
        
        public static string DetailInformationLoaded {
            get {
                return ResourceManager.GetString("DetailInformationLoaded", resourceCulture);
            }
        }
        
        public static string DetailInformationRetrieved {
            get {
                return ResourceManager.GetString("DetailInformationRetrieved", resourceCulture);
            }
        }
        
        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        public static string EmailAddressFormatInvalid {
            get {
                return ResourceManager.GetString("EmailAddressFormatInvalid", resourceCulture);
            }
        }
        
        public static string EmailAddressIsRequired {
            get {
                return ResourceManager.GetString("EmailAddressIsRequired", resourceCulture);
            }
        }
        
        public static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        public static string FileReadyForSubmission {
            get {
                return ResourceManager.GetString("FileReadyForSubmission", resourceCulture);
            }
        }
        
        public static string IdentifyingQuickBooksFile {
            get {
                return ResourceManager.GetString("IdentifyingQuickBooksFile", resourceCulture);
            }
        }
        
        public static string InvalidCredentialsError {
            get {
                return ResourceManager.GetString("InvalidCredentialsError", resourceCulture);
            }
        }
        
        public static string InvalidLoginError {
            get {
                return ResourceManager.GetString("InvalidLoginError", resourceCulture);
            }
        }
        
        public static string LoadingDetailInformation {
            get {
                return ResourceManager.GetString("LoadingDetailInformation", resourceCulture);
            }
        }
        
        public static string Logging {
            get {
                return ResourceManager.GetString("Logging", resourceCulture);
            }
        }
        
        public static string NoPeriodsAvailable {
            get {
                return ResourceManager.GetString("NoPeriodsAvailable", resourceCulture);
            }
        }
        
        public static string PasswordIsRequired {
            get {
                return ResourceManager.GetString("PasswordIsRequired", resourceCulture);
            }
        }
        
        public static string ProcessingQuickBooksData {
            get {
                return ResourceManager.GetString("ProcessingQuickBooksData", resourceCulture);
            }
        }
        
        public static string QuickBooksDataExtracted {
            get {
                return ResourceManager.GetString("QuickBooksDataExtracted", resourceCulture);
            }
        }
        
        public static string RetrievingDetailInformation {
            get {
                return ResourceManager.GetString("RetrievingDetailInformation", resourceCulture);
            }
        }
        
        public static string RetrievingPeriods {
            get {
                return ResourceManager.GetString("RetrievingPeriods", resourceCulture);
            }
        }
        
        public static string SelectQuickBooksFile {
            get {
                return ResourceManager.GetString("SelectQuickBooksFile", resourceCulture);
            }
        }
        
        public static string SubmittingDataFile {
            get {
                return ResourceManager.GetString("SubmittingDataFile", resourceCulture);
            }
        }
        
        public static string SubmittingWorkflow {
            get {
                return ResourceManager.GetString("SubmittingWorkflow", resourceCulture);
            }
        }
        
        public static string SubmitWorkflowCancelled {
            get {
                return ResourceManager.GetString("SubmitWorkflowCancelled", resourceCulture);
            }
        }
        
        public static string UnableToContinueWorkflow {
            get {
                return ResourceManager.GetString("UnableToContinueWorkflow", resourceCulture);
            }
        }
        
        public static string UnableToExtractQuickBooksData {
            get {
                return ResourceManager.GetString("UnableToExtractQuickBooksData", resourceCulture);
            }
        }
        
        public static string UnableToGenerateFileForSubmission {
            get {
                return ResourceManager.GetString("UnableToGenerateFileForSubmission", resourceCulture);
            }
        }
        
        public static string UnableToLoadDetailInformation {
            get {
                return ResourceManager.GetString("UnableToLoadDetailInformation", resourceCulture);
            }
        }
        
        public static string UnableToLoadReportingPeriods {
            get {
                return ResourceManager.GetString("UnableToLoadReportingPeriods", resourceCulture);
            }
        }
        
        public static string UnableToRetrieveDetailInformation {
            get {
                return ResourceManager.GetString("UnableToRetrieveDetailInformation", resourceCulture);
            }
        }
        
        public static string UnableToSubmitDataFile {
            get {
                return ResourceManager.GetString("UnableToSubmitDataFile", resourceCulture);
            }
        }
        
        public static string UnexpectedError {
            get {
                return ResourceManager.GetString("UnexpectedError", resourceCulture);
            }
        }
        
        public static string UploadPendingForFile {
            get {
                return ResourceManager.GetString("UploadPendingForFile", resourceCulture);
            }
        }
        
        public static string UsernameIsRequired {
            get {
                return ResourceManager.GetString("UsernameIsRequired", resourceCulture);
            }
        }
        
        public static string WorkflowCancelation {
            get {
                return ResourceManager.GetString("WorkflowCancelation", resourceCulture);
            }
        }
        
        public static string WorkflowContinuation {
            get {
                return ResourceManager.GetString("WorkflowContinuation", resourceCulture);
            }
        }
    }
}
