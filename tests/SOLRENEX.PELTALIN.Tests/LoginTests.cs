/*
 * Covers the sign-in path from end to end: the presenter's field rules, the credential file that
 * pre-fills the login window, a successful sign-in that fills the shared session and is written to
 * the server's record log, a failed sign-in, and the proxy's retry loop. Each test first runs
 * Program.Configure so that container lookups such as IFileStorageLocater resolve. The assembly
 * attribute turns off parallel runs because these tests share the session singleton, the default
 * credential file and the test's config file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.ClientTool;
using SOLRENEX.PELTALIN.Client.ClientTool.Presenter;
using SOLRENEX.PELTALIN.Resources;
using StructureMap;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SOLRENEX.PELTALIN.Tests
{
    public class LoginTests
    {
        public LoginTests()
        {
            // xUnit builds a new instance for each test, so the configuration is set up again
            // before every one.
            Program.Configure();
        }

        [Fact]
        public void FieldRulesGiveTheirMessages()
        {
            var presenter = new LoginPresenter(new LoginForm(), new CredentialProvider());
            string message;

            // A single space fails the rule, so names made only of whitespace are rejected along
            // with empty ones.
            Assert.False(presenter.ValidateUserName(" ", out message));
            Assert.Equal(StatusMessageStrings.UsernameIsRequired, message);
            Assert.True(presenter.ValidateUserName("jsmith", out message));

            Assert.False(presenter.ValidatePassword("", out message));
            Assert.Equal(StatusMessageStrings.PasswordIsRequired, message);
            Assert.True(presenter.ValidatePassword("x", out message));

            Assert.False(presenter.ValidateEmailAddress("", out message));
            Assert.Equal(StatusMessageStrings.EmailAddressIsRequired, message);
            // An address with no dot after the @ passes the required check but fails the format
            // check, so the two rules give different messages.
            Assert.False(presenter.ValidateEmailAddress("jsmith@example", out message));
            Assert.Equal(StatusMessageStrings.EmailAddressFormatInvalid, message);
            Assert.True(presenter.ValidateEmailAddress("jsmith@example.com", out message));
        }

        [Fact]
        public void StoredCredentialsRoundTripThroughTheProgramsFolder()
        {
            // A named store file keeps this test apart from the default store that the window
            // tests below read.
            var provider = new CredentialProvider("login-test.dat");
            provider.SaveCredentials("jsmith", "jsmith@example.com");

            var path = ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath("login-test.dat");
            // The store holds the user name and the email on one line, joined by a pipe; Trim
            // drops any trailing line ending.
            Assert.Equal("jsmith|jsmith@example.com", File.ReadAllText(path).Trim());

            string username, email;
            provider.RetrieveCredentials(out username, out email);
            Assert.Equal("jsmith", username);
            Assert.Equal("jsmith@example.com", email);
        }

        [Fact]
        public void LoginFormPrefillsStoredCredentialsAndRefusesAnEmptyPassword()
        {
            // Saving to the default store first is what lets the window that opens next pre-fill
            // both fields.
            new CredentialProvider().SaveCredentials("jsmith", "jsmith@example.com");
            using (var form = TestEnvironment.ShowLogin())
            {
                Assert.Equal("jsmith", form.Username);
                Assert.Equal("jsmith@example.com", form.EmailAddress);

                // ValidateChildren runs each control's validation. The empty password fails, and
                // its message is set on the form's ErrorProvider against the password box.
                Assert.False(form.ValidateChildren());
                var password = TestEnvironment.Field<TextBox>(form, "txtPassword");
                Assert.Equal(StatusMessageStrings.PasswordIsRequired, TestEnvironment.Field<ErrorProvider>(form, "errorProvider").GetError(password));
            }
        }

        [Fact]
        public void SignInWithAKnownUserFillsTheSessionAndClosesTheWindow()
        {
            var form = SignIn("jsmith", "Passw0rd!", "jsmith@example.com");
            // The sign-in completes later, so the test pumps messages until the window is closed
            // or hidden.
            Assert.True(TestEnvironment.WaitFor(() => form.IsDisposed || !form.Visible));

            var session = CredentialManager.Instance();
            Assert.Equal("jsmith", session.UserName);
            Assert.Equal("Passw0rd!", session.Password);
            Assert.Equal("jsmith@example.com", session.Email);
            // Platform is filled from the server after the credentials pass. This user is expected
            // to get platform ID 1.
            Assert.Equal(1, session.Platform.PlatformID);
            var path = ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath(CredentialProvider.DefaultCredentialStoreFileName);
            Assert.Equal("jsmith|jsmith@example.com", File.ReadAllText(path).Trim());
            var version = typeof(LoginPresenter).Assembly.GetName().Version.ToString();
            // The server writes each call as a tab-separated line in its record log. That line
            // must carry the platform and this assembly's version.
            Assert.Contains(File.ReadAllLines(TestEnvironment.RecordFile), l => l.Contains("RecordPELTALINClientVersion\tplatformID=1\tpeltalinClientVersionNumber=" + version));
        }

        [Fact]
        public void SignInWithAWrongPasswordShowsTheMessageAndUnlocksTheWindow()
        {
            var form = SignIn("jsmith", "wrong", "jsmith@example.com");
            var message = TestEnvironment.Field<Label>(form, "lblMessage");
            // The message and the re-enabled button both come from the asynchronous sign-in, so
            // each one is waited for rather than read at once.
            Assert.True(TestEnvironment.WaitFor(() => message.Text == StatusMessageStrings.InvalidLoginError));
            Assert.True(TestEnvironment.WaitFor(() => TestEnvironment.Field<Button>(form, "btnLogin").Enabled));
            Assert.True(form.Visible);
            // A failed sign-in leaves the window open, so the test disposes it itself.
            form.Dispose();
        }

        /// <summary>
        /// Sets the three private text boxes by reflection and presses Login. The form is returned
        /// still open because the sign-in finishes later.
        /// </summary>
        private static LoginForm SignIn(string username, string password, string email)
        {
            var form = TestEnvironment.ShowLogin();
            TestEnvironment.Field<TextBox>(form, "txtUsername").Text = username;
            TestEnvironment.Field<TextBox>(form, "txtPassword").Text = password;
            TestEnvironment.Field<TextBox>(form, "txtEmailAddress").Text = email;
            TestEnvironment.Field<Button>(form, "btnLogin").PerformClick();
            return form;
        }

        [Fact]
        public void RetryRunsTheActionOnceMoreThanTheRetryCountSetting()
        {
            int calls = 0;
            // The action throws every time, and the test expects exactly two calls before the
            // exception escapes to the caller.
            Assert.Throws<InvalidOperationException>(() => ClientServiceProxy.PerformRetryAction(new Func<int>(() => { calls++; throw new InvalidOperationException(); })));
            Assert.Equal(2, calls);

            calls = 0;
            // Here the first call throws a timeout and the second returns 7, so the result of the
            // retried call is handed back after two calls.
            Assert.Equal(7, ClientServiceProxy.PerformRetryAction(() => ++calls == 1 ? throw new TimeoutException() : 7));
            Assert.Equal(2, calls);
        }
    }
}
