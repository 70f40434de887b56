using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.ClientTool;
using SOLRENEX.PELTALIN.Client.ClientTool.Presenter;
using SOLRENEX.PELTALIN.Resources;
using Xunit;

namespace SOLRENEX.PELTALIN.Tests
{
    /// <summary>
    /// Mono does not reload changed settings, so each case runs the program's code in an application
    /// domain of its own whose .config holds the settings of that case.
    /// </summary>
    public class AboutTests
    {
        [Theory]
        [InlineData("true")]
        [InlineData("false")]
        public void AboutShowsCompressionAndLoggingFromTheSettings(string enabled)
        {
            var shown = InProgram(p => p.About(), "UseCompression", enabled, "LoggingEnabled", enabled);

            var state = enabled == "true" ? StatusMessageStrings.Enabled : StatusMessageStrings.Disabled;
            Assert.Equal(StatusMessageStrings.Compression + " " + state, shown[0]);
            Assert.Equal(StatusMessageStrings.Logging + " " + state, shown[1]);
            Assert.Equal(typeof(AboutForm).Assembly.GetName().Version.ToString(), shown[2]);
            Assert.Equal(enabled == "true" ? "True" : "False", shown[3]);
        }

        /// <summary>
        /// Mono hands a URL to no browser here, so the configured "site" is a program that records
        /// that it ran; without the setting the default URL is opened, which fails under Mono.
        /// </summary>
        [Fact]
        public void HelpSiteMenuOpensTheConfiguredSiteElseTheDefault()
        {
            var marker = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var site = marker + ".sh";
            File.WriteAllText(site, "#!/bin/sh\ntouch " + marker + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + site).WaitForExit();

            Assert.Null(InProgram(p => p.LaunchHelpSite(), "ApplicationHelpUrl", site));
            Assert.True(TestEnvironment.WaitFor(() => File.Exists(marker), 10));

            File.Delete(marker);
            Assert.Equal("Win32Exception", InProgram(p => p.LaunchHelpSite(), "ApplicationHelpUrl", ""));
            Assert.False(File.Exists(marker));
        }

        private static T InProgram<T>(Func<ProgramProbe, T> run, params string[] settings)
        {
            var setup = AppDomain.CurrentDomain.SetupInformation;
            var config = XDocument.Load(setup.ConfigurationFile);
            for (int i = 0; i < settings.Length; i += 2)
                config.Descendants("add").Single(a => (string)a.Attribute("key") == settings[i]).SetAttributeValue("value", settings[i + 1]);
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            config.Save(path);
            var domain = AppDomain.CreateDomain(path, null, new AppDomainSetup { ApplicationBase = setup.ApplicationBase, ConfigurationFile = path });
            try
            {
                return run((ProgramProbe)domain.CreateInstanceAndUnwrap(typeof(ProgramProbe).Assembly.FullName, typeof(ProgramProbe).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    /// <summary>Runs the program's windows inside the test's application domain of its own.</summary>
    public class ProgramProbe : MarshalByRefObject
    {
        public ProgramProbe()
        {
            Program.Configure();
        }

        /// <summary>Returns the About dialog's compression, logging and version texts and whether the log link shows.</summary>
        public string[] About()
        {
            var logFile = EnvironmentStorageLogger.Instance.FilePath;
            File.Delete(logFile);
            EnvironmentStorageLogger.Instance.Info("a line");
            using (var login = ShowLogin())
            {
                SendSystemCommand(login, 2, () =>
                {
                    var about = Application.OpenForms.OfType<AboutForm>().Single();
                    Application.DoEvents();
                    var shown = new[] { "lblCompression", "lblLogging", "lblVersionNumber" }.Select(n => TestEnvironment.Field<Label>(about, n).Text)
                        .Concat(new[] { TestEnvironment.Field<LinkLabel>(about, "lnkLogFile").Visible.ToString() }).ToArray();
                    about.Close();
                    return shown;
                });
                return _shown;
            }
        }

        /// <summary>Sends the help-site menu command; returns the name of the exception it threw, if any.</summary>
        public string LaunchHelpSite()
        {
            using (var login = ShowLogin())
            {
                try
                {
                    SendSystemCommand(login, 1, null);
                    return null;
                }
                catch (TargetInvocationException e)
                {
                    return e.InnerException.GetType().Name;
                }
            }
        }

        private string[] _shown;

        private static LoginForm ShowLogin()
        {
            var form = new LoginForm();
            new LoginPresenter(form, new CredentialProvider());
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Delivers WM_SYSCOMMAND with the menu id to the login window; a dialog it opens is read by onDialog.</summary>
        private void SendSystemCommand(LoginForm form, int id, Func<string[]> onDialog)
        {
            if (onDialog != null)
            {
                var timer = new Timer { Interval = 500 };
                timer.Tick += (s, e) => { timer.Stop(); _shown = onDialog(); };
                timer.Start();
            }
            var args = new object[] { Message.Create(form.Handle, 0x112, (IntPtr)id, IntPtr.Zero) };
            typeof(LoginForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }
    }
}
