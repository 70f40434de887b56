/*
 * Runs sign-in for a login view. LoginUser shows the view and, once Display returns, reports
 * whether authentication finished. AuthenticateUser locks the view, copies its field values and UI
 * culture on the calling thread, then queues Authenticate on the thread pool. Authenticate
 * validates the user, stores the credentials, loads the platform, records the client version, and
 * finally sets _authenticated and closes the view. Any refusal or exception goes through Refuse,
 * which shows the message as an error and unlocks the view for another try.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.ClientTool.View;
using SOLRENEX.PELTALIN.Resources;

namespace SOLRENEX.PELTALIN.Client.ClientTool.Presenter
{
    /// <summary>
    /// Checks the login view's fields, signs the user in against the membership service away from
    /// the UI thread, and keeps the signed-in user in CredentialManager.
    /// </summary>
    public class LoginPresenter : ILoginPresenter
    {
        private static readonly Regex EmailFormat = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        private readonly ILoginView _view;
        private readonly ICredentialProvider _credentialProvider;
        /// <summary>
        /// Written on the worker thread and read by LoginUser after Display returns; it becomes
        /// true only on the success path.
        /// </summary>
        private bool _authenticated;

        public LoginPresenter(ILoginView view, ICredentialProvider credentialProvider)
        {
            _view = view;
            _credentialProvider = credentialProvider;
            // Lets the view call back into this presenter for validation and sign-in.
            _view.Presenter = this;
        }

        public bool LoginUser()
        {
            _view.Display();
            return _authenticated;
        }

        public void RetrieveStoredCredentials()
        {
            string username, emailAddress;
            // Only the username and email are stored and restored; the password is never
            // prefilled.
            _credentialProvider.RetrieveCredentials(out username, out emailAddress);
            _view.PopulateCredentials(username, emailAddress);
        }

        public void AuthenticateUser()
        {
            _view.Lock(true);
            _view.ShowMessage(string.Empty, false);
            var username = _view.Username;
            var password = _view.Password;
            var emailAddress = _view.EmailAddress;
            // Values are read here because the worker does not read the view; the culture is
            // copied because thread-pool threads do not share this thread's UI culture, and
            // resource texts would otherwise come out in another language.
            var culture = Thread.CurrentThread.CurrentUICulture;
            ThreadPool.QueueUserWorkItem(state =>
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                Authenticate(username, password, emailAddress);
            });
        }

        /// <summary>
        /// Runs on a worker thread; the view marshals its own updates to the UI thread.
        /// </summary>
        internal void Authenticate(string username, string password, string emailAddress)
        {
            try
            {
                // Arguments go password first, then username. A false result is a refusal, not an
                // exception.
                if (!ClientServiceProxy.PerformRetryAction(ClientServiceProxy.ValidateUser, password, username))
                {
                    Refuse(StatusMessageStrings.InvalidLoginError);
                    return;
                }

                // The shared credentials are filled before the platform process runs.
                var credentials = CredentialManager.Instance();
                credentials.UserName = username;
                credentials.Password = password;
                credentials.Email = emailAddress;
                _credentialProvider.SaveCredentials(username, emailAddress);

                var platformProcess = new PopulatePlatformForUserDataBackgroundProcess();
                // Progress messages are relayed as ordinary messages, never as errors.
                platformProcess.StatusUpdate += (message, showProgress, done) => _view.ShowMessage(message, false);
                platformProcess.Start();
                // Join makes the process run to completion on this worker before the next step.
                platformProcess.Join();
                if (platformProcess.ExceptionOccurredInProcess)
                    throw platformProcess.Exception;

                // The outcome of recording the version does not affect the sign-in.
                ClientServiceProxy.PerformRetryAction(ClientServiceProxy.RecordPELTALINClientVersion, Assembly.GetExecutingAssembly().GetName().Version.ToString());

                // Set before CloseView so LoginUser returns true.
                _authenticated = true;
                _view.CloseView();
            }
            catch (TimeoutException ex)
            {
                EnvironmentStorageLogger.Instance.Error("LOGIN: " + ex.Message);
                // A timeout gets its own message instead of the exception text.
                Refuse(CommonStrings.Login_Timeout);
            }
            catch (Exception ex)
            {
                EnvironmentStorageLogger.Instance.Error("LOGIN: " + ex.Message);
                Refuse(ExceptionHelper.GetUserExceptionMessage(ex) ?? StatusMessageStrings.UnexpectedError + ex.Message);
            }
        }

        private void Refuse(string message)
        {
            _view.ShowMessage(message, true);
            // Unlocking lets the user correct the fields and try again.
            _view.Lock(false);
        }

        public void CancelLogin()
        {
            _view.CloseView();
        }

        public bool ValidateUserName(string userName, out string errorMessage)
        {
            // A username of only whitespace is refused.
            errorMessage = string.IsNullOrWhiteSpace(userName) ? StatusMessageStrings.UsernameIsRequired : string.Empty;
            return errorMessage.Length == 0;
        }

        public bool ValidatePassword(string password, out string errorMessage)
        {
            // Only an empty password is refused; whitespace counts as a password.
            errorMessage = string.IsNullOrEmpty(password) ? StatusMessageStrings.PasswordIsRequired : string.Empty;
            return errorMessage.Length == 0;
        }

        public bool ValidateEmailAddress(string emailAddress, out string message)
        {
            if (string.IsNullOrWhiteSpace(emailAddress))
                message = StatusMessageStrings.EmailAddressIsRequired;
            else if (!EmailFormat.IsMatch(emailAddress.Trim()))
                message = StatusMessageStrings.EmailAddressFormatInvalid;
            else
                message = string.Empty;
            return message.Length == 0;
        }
    }
}
