using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using SOLRENEX.PELTALIN.Client.Business;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using SOLRENEX.PELTALIN.Client.ClientTool;
using SOLRENEX.PELTALIN.Client.ClientTool.Presenter;
using SOLRENEX.PELTALIN.Resources;
using StructureMap;
using Xunit;

namespace SOLRENEX.PELTALIN.Tests
{
    public class AboutTests
    {
        [Theory]
        [InlineData("true")]
        [InlineData("false")]
        public void AboutShowsCompressionAndLoggingFromTheSettings(string enabled)
        {
            var shown = TestEnvironment.InProgram(p => p.About(), "UseCompression", enabled, "LoggingEnabled", enabled);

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

            Assert.Null(TestEnvironment.InProgram(p => p.LaunchHelpSite(), "ApplicationHelpUrl", site));
            Assert.True(TestEnvironment.WaitFor(() => File.Exists(marker), 10));

            File.Delete(marker);
            Assert.Equal("Win32Exception", TestEnvironment.InProgram(p => p.LaunchHelpSite(), "ApplicationHelpUrl", ""));
            Assert.False(File.Exists(marker));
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

        /// <summary>Writes an output file of one row and tells whether it is gzip-compressed and named so.</summary>
        public bool WritesCompressedOutput()
        {
            var output = new QBDataSet().Output;
            output.AddOutputRow("Company", "2026-11-05", "101", "", "10.00", "1", "", "", "", "1", "T1", "Invoice", "4000", "Income", "L1", "0", "", "4000 · Sales", "4000", "Income", "0", false, "", "", "", "");
            var file = OutputWriter.WriteOutputFile(output);
            using (var stream = File.OpenRead(ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath(file)))
                return file.EndsWith(".csv.gz") && stream.HasGZipSignature();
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
