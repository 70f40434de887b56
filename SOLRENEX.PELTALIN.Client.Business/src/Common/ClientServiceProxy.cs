/*
 * Wraps calls to three remote services (data file info, workflow and membership) behind static
 * methods. Each public call first refreshes shared static state from the CredentialManager
 * singleton, then builds a fresh service client that carries the stored user name and password.
 * The static fields hold that shared state: the credentials, email and platform copied on each
 * call, plus retry settings that the static constructor seeds with defaults and app settings can
 * override. Most data-file calls pass the cached platform's ID, so a platform has to be held in
 * CredentialManager before they run; GetPlatformForUser fetches one and stores it back there, and
 * password changes and resets also write back there. The PerformRetryAction overloads run a
 * delegate repeatedly, with waits between attempts, using the retry settings as last read.
 */
namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.Linq;
    using SOLRENEX.PELTALIN.Client.Business.BL;
    using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo;
    using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.PELTALINWorkflow;
    using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.Membership;
    using System.ServiceModel.Security;
    using System.Threading;
    using SOLRENEX.PELTALIN.Resources;
    using Platform = SOLRENEX.PELTALIN.Client.Business.BL.Platform;
    using ReportingPeriod = SOLRENEX.PELTALIN.Client.Business.BL.ReportingPeriod;
    /// <summary>
    /// Static, so every caller shares one copy of the fields below, and each public call overwrites
    /// them through UpdateMembers.
    /// </summary>
    public static class ClientServiceProxy
    {
        #region Fields

        /// <summary>
        /// Copied from CredentialManager by UpdateMembers and put on every client the Create*Client
        /// helpers build, together with _password.
        /// </summary>
        private static string _username;
        private static string _password;
        /// <summary>
        /// Refreshed from CredentialManager on each call and also set directly by
        /// GetPlatformForUser; its PlatformID goes with most data-file calls.
        /// </summary>
        private static Platform _platform;
        /// <summary>
        /// Sent as the user's email with the workflow start and continue calls.
        /// </summary>
        private static string _emailAddress;
        /// <summary>
        /// Number of retries after the first failed attempt, so total attempts are this plus one;
        /// zero or a negative value gives a single attempt.
        /// </summary>
        private static int _serviceRetryCount;
        /// <summary>
        /// Seconds to sleep between attempts; the retry loops clamp a negative setting to zero with
        /// Math.Max.
        /// </summary>
        private static int _serviceRetryWaitSeconds;

        #endregion

        #region Constructors

        /// <summary>
        /// Runs once before first use. It sets the defaults of 3 retries and 2 seconds first, so
        /// absent or non-numeric app settings leave those values in place, and then loads the
        /// credentials and settings.
        /// </summary>
        static ClientServiceProxy()
        {
            //hardcode default and try to get from config
            _serviceRetryCount = 3;
            _serviceRetryWaitSeconds = 2;
            UpdateMembers();
        }

        #endregion

        /// <summary>
        /// Asks the data file service for an upload URI for a named company document under the
        /// current platform, returning the service's Uri as is.
        /// </summary>
        public static Uri GetBlobUploadLocation(string fileName)
        {
            // Refreshes the credentials and platform first, so the client below and the PlatformID
            // reflect what CredentialManager holds at this moment; every public service method
            // starts the same way.
            UpdateMembers();

            return CreateDataFileClient().Invoke(proxy => proxy.GetCompanyDocumentUploadUri(_platform.PlatformID, fileName));
        }
   
        /// <summary>
        /// Gets the upload URI for a data file that covers the given period and company; the qbXML
        /// version string is passed through unchanged.
        /// </summary>
        public static Uri GetBlobUploadLocation(DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName, string qbXMLVersion)
        {
            UpdateMembers();

            return CreateDataFileClient().Invoke(proxy => proxy.GetDataFileUploadUri(_platform.PlatformID, periodStartDateTime, periodEndDateTime, companyName, qbXMLVersion));
        }

        /// <summary>
        /// Same shape as the data file overload, but requests the inventory file location for the
        /// period and company.
        /// </summary>
        public static Uri GetInventoryBlobUploadLocation(DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName)
        {
            UpdateMembers();

            return CreateDataFileClient().Invoke(proxy => proxy.GetInventoryFileUploadUri(_platform.PlatformID, periodStartDateTime, periodEndDateTime, companyName));
        }

        /// <summary>
        /// Same shape again, requesting the commitment file location for the period and company.
        /// </summary>
        public static Uri GetCommitmentBlobUploadLocation(DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName)
        {
            UpdateMembers();

            return CreateDataFileClient().Invoke(proxy => proxy.GetCommitmentFileUploadUri(_platform.PlatformID, periodStartDateTime, periodEndDateTime, companyName));
        }

        /// <summary>
        /// Fetches the reporting periods available to the platform for one company.
        /// </summary>
        public static List<ReportingPeriod> RetrieveReportingPeriods(string companyName)
        {
            UpdateMembers();

            var peltalinReportingPeriods = CreateDataFileClient().Invoke(proxy => proxy.GetAvailableReportingPeriods(_platform.PlatformID, companyName));

            // Maps each service object into the client-side ReportingPeriod, copying the start and
            // end dates, the self-administered schedule value and the first-upload value; an empty
            // service result gives an empty list.
            return peltalinReportingPeriods.Select(r => new ReportingPeriod() { StartDate = r.StartDateTime, EndDate = r.EndDateTime, SelfAdministeredUploadSchedule = r.SelfAdministeredUploadSchedule,FirstUpload=r.FirstUpload }).ToList();
        }
        
        /// <summary>
        /// Records this client's version number against the platform, sending the platform name
        /// along with its ID.
        /// </summary>
        public static void RecordPELTALINClientVersion(string peltalinClientVersionNumber)
        {
            UpdateMembers();

            CreateDataFileClient().Invoke(proxy => proxy.RecordPELTALINClientVersion(_platform.PlatformID, peltalinClientVersionNumber, _platform.PlatformName));          
        }

        /// <summary>
        /// Sends exchange-rate data for a company; the codes, rates and as-of date are passed
        /// exactly as the CurrencyValueData holds them.
        /// </summary>
        public static void RecordCurrencyValues(CurrencyValueData currencyValue)
        {
            UpdateMembers();

            CreateDataFileClient().Invoke(proxy => proxy.RecordCurrencyValues(_platform.PlatformID, currencyValue.companyName, currencyValue.fromCodes, currencyValue.sellRates, currencyValue.asOfDate));
        }

        public static void RecordBillTypeEntries(BillTypeEntry billTypeEntry)
        {
            UpdateMembers();

            // Each list on the entry is copied to an array with ToArray and passed in the order
            // the service call takes them, alongside the company name and the period bounds.
            CreateDataFileClient().Invoke(proxy => proxy.RecordBillTypeEntries(_platform.PlatformID,
                    billTypeEntry.CompanyName,
                    billTypeEntry.TransactionNumbers.ToArray(),
                    billTypeEntry.TransactionIDs.ToArray(),
                    billTypeEntry.AccountNumbers.ToArray(),
                    billTypeEntry.Items.ToArray(),
                    billTypeEntry.Classes.ToArray(),
                    billTypeEntry.Amounts.ToArray(),
                    billTypeEntry.PeriodStartDateTime,
                    billTypeEntry.PeriodEndDateTime));
        }

        /// <summary>
        /// Asks the service which platform belongs to the authenticated user and keeps only its ID
        /// and name.
        /// </summary>
        public static Platform GetPlatformForUser()
        {
            UpdateMembers();

            var peltalinPlatform = CreateDataFileClient().Invoke(proxy => proxy.GetPlatformForUser());

            var returnValue = new Platform() { PlatformID = peltalinPlatform.PlatformID, PlatformName = peltalinPlatform.PlatformName };

            // Both stores are needed: UpdateMembers reloads _platform from CredentialManager on
            // every call, so setting only the field would be undone by the next call.
            _platform = returnValue;
            CredentialManager.Instance().Platform = _platform;

            return returnValue;
        }

        /// <summary>
        /// Returns the data file records for the current platform; the service's array is turned
        /// into a list inside the call.
        /// </summary>
        public static List<DataFile> GetDataFileInfo()
        {
            UpdateMembers();

            return CreateDataFileClient().Invoke(proxy => proxy.GetDataFileInfo(_platform.PlatformID).ToList());
        }

        /// <summary>
        /// Starts the server workflow for an uploaded period; the email comes from the stored
        /// credentials, not from data.
        /// </summary>
        public static void StartWorkflow(WorkflowInitiationData data)
        {
            UpdateMembers();

            // Fills an empty culture name with the current UI culture name, e.g. "fr-FR" under a
            // French UI, and writes it back into the caller's data object.
            if (String.IsNullOrEmpty(data.CultureName))
                data.CultureName = CultureInfo.CurrentUICulture.Name;

            CreateWorkflowClient().Invoke(proxy => proxy.StartFDCWorkflow(_platform.PlatformID, data.PeriodStartDate, data.PeriodEndDate, data.CompanyName, _emailAddress, data.RemoteFileBaseUri, data.ShouldCommitToLawson, data.QbFile, data.CultureName));
        }

        /// <summary>
        /// Maps the choice for a workflow that stopped on warnings onto one service call.
        /// IgnoreWarningsAndContinue sends true, Terminate sends false, and both pass the data file
        /// ID and correlation token. Any other instruction value makes no call.
        /// </summary>
        public static void UpdateWorkflow(int dataFileId, WorkFlowInstruction instruction, String workflowCorrelationToken)
        {
            UpdateMembers();
            switch (instruction)
            {
                case WorkFlowInstruction.IgnoreWarningsAndContinue:
                    CreateWorkflowClient().Invoke(proxy => proxy.ContinueWorkflowWithWarnings(dataFileId, _emailAddress, true,workflowCorrelationToken));
                    break;
                case WorkFlowInstruction.Terminate:
                    CreateWorkflowClient().Invoke(proxy => proxy.ContinueWorkflowWithWarnings(dataFileId, _emailAddress, false,workflowCorrelationToken));
                    break;
            }
        }

        /// <summary>
        /// Asks the membership service to check the given credentials and returns its answer; the
        /// client itself is still built from the stored credentials.
        /// </summary>
        public static bool ValidateUser(String password, String userName)
        {
            UpdateMembers();

            return CreateMembershipClient().Invoke(proxy => proxy.ValidateUser(password, userName));
        }

        /// <summary>
        /// Changes the password through the membership service.
        /// </summary>
        public static bool ChangePassword(String oldPassword, String userName, String newPassword)
        {
            UpdateMembers();

            var result = CreateMembershipClient().Invoke(proxy => proxy.ChangePassword(oldPassword, userName, newPassword));

            // Stores the new password only when the service reports success, so later clients
            // authenticate with it; on failure the old password stays in use.
            if (result == true)
            {
                CredentialManager.Instance().Password = newPassword;
            }

            return result;
        }

        /// <summary>
        /// Resets the password using the security answer.
        /// </summary>
        public static string ResetPassword(string userName,string answer)
        {
            UpdateMembers();

            string newPassword = CreateMembershipClient().Invoke(proxy => proxy.ResetPassword(userName, answer));

            // Stores the returned password in CredentialManager whatever its value, so the next
            // client built uses it, and then hands it back to the caller.
            CredentialManager.Instance().Password = newPassword;

            return newPassword;
        }

        /// <summary>
        /// Runs the action. On any exception it logs a warning, sleeps and tries again until the
        /// retries are used up, then logs an error and rethrows. With the defaults of 3 and 2, the
        /// action runs at most four times with three 2-second waits before the fourth failure is
        /// rethrown. The overloads below follow the same loop and differ only in argument count and
        /// return value.
        /// </summary>
        public static void PerformRetryAction(Action action)
        {
            // Settings are copied at entry, and these methods never call UpdateMembers, so a run
            // uses whatever values the last public call loaded.
            int tryCount = _serviceRetryCount;
            int waitInSeconds = _serviceRetryWaitSeconds;

            if (action == null)
                throw new ArgumentNullException("action");

            while (true)
            {
                try
                {
                    action();
                    // Leaves the loop on the first success, so no further attempts run.
                    break;

                }
                catch 
                {
                    // tryCount holds the remaining retries and is decremented only after a failure
                    // that was retried, because success breaks before reaching the decrement. The
                    // logged name is the delegate's method name.
                    if (tryCount > 0)
                    {
                        // We are going to retry, so log the warning
                        EnvironmentStorageLogger.Instance.Warning(string.Format("ClientServiceProxy: Operation {0} failed. Retrying the operation...", action.Method.Name));
                        // Wait time 
                        Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, waitInSeconds)));
                    }
                    else
                    {
                        // No more chances. Rethrow the exception
                        EnvironmentStorageLogger.Instance.Error(string.Format("ClientServiceProxy: Operation {0} failed and retry count has been exceeded.", action.Method.Name));
                        // A bare throw keeps the original exception and its stack trace for the
                        // caller.
                        throw;
                    }
                }
                tryCount--;
            }
        }

        /// <summary>
        /// Same retry loop, passing the same param1 to every attempt.
        /// </summary>
        public static void PerformRetryAction<P1>(Action<P1> action, P1 param1)
        {
            int tryCount = _serviceRetryCount;
            int waitInSeconds = _serviceRetryWaitSeconds;
            
            if (action == null)
                throw new ArgumentNullException("action");

            while (true)
            {
                try
                {
                    action(param1);
                    break;

                }
                catch (Exception)
                {
                    if (tryCount > 0)
                    {
                        // We are going to retry, so log the warning
                        EnvironmentStorageLogger.Instance.Warning(string.Format("ClientServiceProxy: Operation {0} failed. Retrying the operation...", action.Method.Name));
                        // Wait time 
                        Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, waitInSeconds)));
                    }
                    else
                    {
                        // No more chances. Rethrow the exception
                        EnvironmentStorageLogger.Instance.Error(string.Format("ClientServiceProxy: Operation {0} failed and retry count has been exceeded.", action.Method.Name));
                        throw;
                    }
                }
                tryCount--;
            }
        }

        /// <summary>
        /// Same retry loop with two arguments reused on every attempt.
        /// </summary>
        public static void PerformRetryAction<P1, P2>(Action<P1, P2> action, P1 param1, P2 param2)
        {
            int tryCount = _serviceRetryCount;
            int waitInSeconds = _serviceRetryWaitSeconds;

            if (action == null)
                throw new ArgumentNullException("action");

            while (true)
            {
                try
                {
                    action(param1, param2);
                    break;

                }
                catch
                {
                    if (tryCount > 0)
                    {
                        // We are going to retry, so log the warning
                        EnvironmentStorageLogger.Instance.Warning(string.Format("ClientServiceProxy: Operation {0} failed. Retrying the operation...", action.Method.Name));
                        // Wait time 
                        Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, waitInSeconds)));
                    }
                    else
                    {
                        // No more chances. Rethrow the exception
                        EnvironmentStorageLogger.Instance.Error(string.Format("ClientServiceProxy: Operation {0} failed and retry count has been exceeded.", action.Method.Name));
                        throw;
                    }
                }
                tryCount--;
            }
        }

        /// <summary>
        /// Same retry loop with three arguments reused on every attempt.
        /// </summary>
        public static void PerformRetryAction<P1, P2, P3>(Action<P1, P2, P3> action, P1 param1, P2 param2, P3 param3)
        {
            int tryCount = _serviceRetryCount;
            int waitInSeconds = _serviceRetryWaitSeconds;

            if (action == null)
                throw new ArgumentNullException("action");

            while (true)
            {
                try
                {
                    action(param1, param2, param3);
                    break;

                }
                catch
                {
                    if (tryCount > 0)
                    {
                        // We are going to retry, so log the warning
                        EnvironmentStorageLogger.Instance.Warning(string.Format("ClientServiceProxy: Operation {0} failed. Retrying the operation...", action.Method.Name));
                        // Wait time 
                        Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, waitInSeconds)));
                    }
                    else
                    {
                        // No more chances. Rethrow the exception
                        EnvironmentStorageLogger.Instance.Error(string.Format("ClientServiceProxy: Operation {0} failed and retry count has been exceeded.", action.Method.Name));
                        throw;
                    }
                }
                tryCount--;
            }
        }

        /// <summary>
        /// Returns the value from the first attempt that succeeds. result starts as default(R), but
        /// the loop only exits through a break after a successful assignment, so that default is
        /// never returned.
        /// </summary>
        public static R PerformRetryAction<R>(Func<R> action)
        {
            R result = default(R);
            int tryCount = _serviceRetryCount;
            int waitInSeconds = _serviceRetryWaitSeconds;

            if (action == null)
                throw new ArgumentNullException("action");

            while (true)
            {
                try
                {
                    result = action();
                    break;

                }
                catch
                {
                    if (tryCount > 0)
                    {
                        // We are going to retry, so log the warning
                        EnvironmentStorageLogger.Instance.Warning(string.Format("ClientServiceProxy: Operation {0} failed. Retrying the operation...", action.Method.Name));
                        // Wait time 
                        Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, waitInSeconds)));
                    }
                    else
                    {
                        // No more chances. Rethrow the exception
                        EnvironmentStorageLogger.Instance.Error(string.Format("ClientServiceProxy: Operation {0} failed and retry count has been exceeded.", action.Method.Name));
                        throw;
                    }
                }
                tryCount--;
            }

            return result;
        }

        /// <summary>
        /// Same as the overload above, passing param1 to every attempt.
        /// </summary>
        public static R PerformRetryAction<P1, R>(Func<P1, R> action, P1 param1)
        {
            R result = default(R);
            int tryCount = _serviceRetryCount;
            int waitInSeconds = _serviceRetryWaitSeconds;

            if (action == null)
                throw new ArgumentNullException("action");

            while (true)
            {
                try
                {
                    result = action(param1);
                    break;

                }
                catch
                {
                    if (tryCount > 0)
                    {
                        // We are going to retry, so log the warning
                        EnvironmentStorageLogger.Instance.Warning(string.Format("ClientServiceProxy: Operation {0} failed. Retrying the operation...", action.Method.Name));
                        // Wait time 
                        Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, waitInSeconds)));
                    }
                    else
                    {
                        // No more chances. Rethrow the exception
                        EnvironmentStorageLogger.Instance.Error(string.Format("ClientServiceProxy: Operation {0} failed and retry count has been exceeded.", action.Method.Name));
                        throw;
                    }
                }
                tryCount--;
            }

            return result;
        }

        /// <summary>
        /// Same value-returning loop with two arguments.
        /// </summary>
        public static R PerformRetryAction<P1, P2, R>(Func<P1, P2, R> action, P1 param1, P2 param2)
        {
            R result = default(R);
            int tryCount = _serviceRetryCount;
            int waitInSeconds = _serviceRetryWaitSeconds;

            if (action == null)
                throw new ArgumentNullException("action");

            while (true)
            {
                try
                {
                    result = action(param1, param2);
                    break;

                }
                catch
                {
                    if (tryCount > 0)
                    {
                        // We are going to retry, so log the warning
                        EnvironmentStorageLogger.Instance.Warning(string.Format("ClientServiceProxy: Operation {0} failed. Retrying the operation...", action.Method.Name));
                        // Wait time 
                        Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, waitInSeconds)));
                    }
                    else
                    {
                        // No more chances. Rethrow the exception
                        EnvironmentStorageLogger.Instance.Error(string.Format("ClientServiceProxy: Operation {0} failed and retry count has been exceeded.", action.Method.Name));
                        throw;
                    }
                }
                tryCount--;
            }

            return result;
        }

        /// <summary>
        /// Same value-returning loop with three arguments.
        /// </summary>
        public static R PerformRetryAction<P1, P2, P3, R>(Func<P1, P2, P3, R> action, P1 param1, P2 param2, P3 param3)
        {
            R result = default(R);
            int tryCount = _serviceRetryCount;
            int waitInSeconds = _serviceRetryWaitSeconds;

            if (action == null)
                throw new ArgumentNullException("action");

            while (true)
            {
                try
                {
                    result = action(param1, param2, param3);
                    break;

                }
                catch
                {
                    if (tryCount > 0)
                    {
                        // We are going to retry, so log the warning
                        EnvironmentStorageLogger.Instance.Warning(string.Format("ClientServiceProxy: Operation {0} failed. Retrying the operation...", action.Method.Name));
                        // Wait time 
                        Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, waitInSeconds)));
                    }
                    else
                    {
                        // No more chances. Rethrow the exception
                        EnvironmentStorageLogger.Instance.Error(string.Format("ClientServiceProxy: Operation {0} failed and retry count has been exceeded.", action.Method.Name));
                        throw;
                    }
                }
                tryCount--;
            }

            return result;
        }

        /// <summary>
        /// Same value-returning loop with four arguments.
        /// </summary>
        public static R PerformRetryAction<P1, P2, P3, P4, R>(Func<P1, P2, P3,P4, R> action, P1 param1, P2 param2, P3 param3, P4 param4)
        {
            R result = default(R);
            int tryCount = _serviceRetryCount;
            int waitInSeconds = _serviceRetryWaitSeconds;

            if (action == null)
                throw new ArgumentNullException("action");

            while (true)
            {
                try
                {
                    result = action(param1, param2, param3,param4);
                    break;

                }
                catch
                {
                    if (tryCount > 0)
                    {
                        // We are going to retry, so log the warning
                        EnvironmentStorageLogger.Instance.Warning(string.Format("ClientServiceProxy: Operation {0} failed. Retrying the operation...", action.Method.Name));
                        // Wait time 
                        Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, waitInSeconds)));
                    }
                    else
                    {
                        // No more chances. Rethrow the exception
                        EnvironmentStorageLogger.Instance.Error(string.Format("ClientServiceProxy: Operation {0} failed and retry count has been exceeded.", action.Method.Name));
                        throw;
                    }
                }
                tryCount--;
            }

            return result;
        }

        /// <summary>
        /// Refreshes the shared state before each service call and copies the four credential
        /// values from the CredentialManager singleton.
        /// </summary>
        private static void UpdateMembers()
        {
            _username = CredentialManager.Instance().UserName;
            _password = CredentialManager.Instance().Password;
            _emailAddress = CredentialManager.Instance().Email;
            _platform = CredentialManager.Instance().Platform;
            

            // Points the three resource string classes at the current thread's UI culture, so
            // messages follow the caller's language.
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentUICulture;
            CommonStrings.Culture = cultureInfo;
            ErrorCodeStrings.Culture = cultureInfo;
            StatusMessageStrings.Culture = cultureInfo;

            //try to read the retry count and wait seconds from config file
            int retryCount;
            // A missing key yields null, so TryParse returns false and the current value, the
            // default or an earlier setting, is kept; e.g. "5" sets 5 retries, while "abc" leaves
            // the value unchanged.
            if (int.TryParse(ConfigurationManager.AppSettings["ServiceRetryCount"], out retryCount))
                _serviceRetryCount = retryCount;

            int waitSeconds;
            // Parsed the same way; a negative result is accepted here and clamped to zero only
            // when the loops sleep.
            if (int.TryParse(ConfigurationManager.AppSettings["ServiceRetryWaitSeconds"], out waitSeconds))
                _serviceRetryWaitSeconds = waitSeconds;
        }

        #region Private Helper Methods

        /// <summary>
        /// Builds a new workflow client for each call with the stored user name and password.
        /// </summary>
        private static PELTALINWorkflowV1Client CreateWorkflowClient()
        {
            var client = new PELTALINWorkflowV1Client();
            client.ClientCredentials.UserName.UserName = _username;
            client.ClientCredentials.UserName.Password = _password;
            // ChainTrust accepts the service certificate only if it chains to a trusted root
            // authority.
            client.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.ChainTrust;

            return client;
        }

        /// <summary>
        /// Builds a new data file client for each call, with the same credentials and certificate
        /// checking as the workflow client.
        /// </summary>
        private static DataFileInfoServiceClient CreateDataFileClient()
        {
            var client = new DataFileInfoServiceClient();
            client.ClientCredentials.UserName.UserName = _username;
            client.ClientCredentials.UserName.Password = _password;
            client.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.ChainTrust;

            return client;
        }

        /// <summary>
        /// Builds a new membership client for each call, with the same credentials and certificate
        /// checking.
        /// </summary>
        private static MembershipServiceClient CreateMembershipClient()
        {
            var client = new MembershipServiceClient();
            client.ClientCredentials.UserName.UserName = _username;
            client.ClientCredentials.UserName.Password = _password;
            client.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.ChainTrust;

            return client;
        }

        #endregion
    }
}
