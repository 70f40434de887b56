using System;
using System.IO;
using System.Reflection;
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
            Program.Configure();
        }

        [Fact]
        public void FieldRulesGiveTheirMessages()
        {
            var presenter = new LoginPresenter(new LoginForm(), new CredentialProvider());
            string message;

            Assert.False(presenter.ValidateUserName(" ", out message));
            Assert.Equal(StatusMessageStrings.UsernameIsRequired, message);
            Assert.True(presenter.ValidateUserName("jsmith", out message));

            Assert.False(presenter.ValidatePassword("", out message));
            Assert.Equal(StatusMessageStrings.PasswordIsRequired, message);
            Assert.True(presenter.ValidatePassword("x", out message));

            Assert.False(presenter.ValidateEmailAddress("", out message));
            Assert.Equal(StatusMessageStrings.EmailAddressIsRequired, message);
            Assert.False(presenter.ValidateEmailAddress("jsmith@example", out message));
            Assert.Equal(StatusMessageStrings.EmailAddressFormatInvalid, message);
            Assert.True(presenter.ValidateEmailAddress("jsmith@example.com", out message));
        }

        [Fact]
        public void StoredCredentialsRoundTripThroughTheProgramsFolder()
        {
            var provider = new CredentialProvider("login-test.dat");
            provider.SaveCredentials("jsmith", "jsmith@example.com");

            var path = ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath("login-test.dat");
            Assert.Equal("jsmith|jsmith@example.com", File.ReadAllText(path).Trim());

            string username, email;
            provider.RetrieveCredentials(out username, out email);
            Assert.Equal("jsmith", username);
            Assert.Equal("jsmith@example.com", email);
        }

        [Fact]
        public void LoginFormPrefillsStoredCredentialsAndRefusesAnEmptyPassword()
        {
            new CredentialProvider().SaveCredentials("jsmith", "jsmith@example.com");
            using (var form = new LoginForm())
            {
                new LoginPresenter(form, new CredentialProvider());
                form.Show();
                Application.DoEvents();
                Assert.Equal("jsmith", form.Username);
                Assert.Equal("jsmith@example.com", form.EmailAddress);

                Assert.False(form.ValidateChildren());
                var errorProvider = (ErrorProvider)typeof(LoginForm).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var password = (Control)typeof(LoginForm).GetField("txtPassword", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(StatusMessageStrings.PasswordIsRequired, errorProvider.GetError(password));
            }
        }

        [Fact]
        public void RetryRunsTheActionOnceMoreThanTheRetryCountSetting()
        {
            int calls = 0;
            Assert.Throws<InvalidOperationException>(() => ClientServiceProxy.PerformRetryAction(new Func<int>(() => { calls++; throw new InvalidOperationException(); })));
            Assert.Equal(2, calls);

            calls = 0;
            Assert.Equal(7, ClientServiceProxy.PerformRetryAction(() => ++calls == 1 ? throw new TimeoutException() : 7));
            Assert.Equal(2, calls);
        }
    }
}
