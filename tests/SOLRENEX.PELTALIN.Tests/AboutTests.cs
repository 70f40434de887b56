/*
 * Drives the login window's system menu by handing WM_SYSCOMMAND messages to its protected
 * WndProc, then checks the About dialog against the compression and logging settings and the Help
 * site item against a configured or default address.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.ClientTool;
using SOLRENEX.PELTALIN.Resources;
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
            using (TestEnvironment.Settings("UseCompression", enabled, "LoggingEnabled", enabled))
            {
                // Configure runs after the temporary settings are in place, and once more after
                // they are restored, so each part sees the values under test.
                Program.Configure();
                File.Delete(EnvironmentStorageLogger.Instance.FilePath);
                EnvironmentStorageLogger.Instance.Info("a line");
                string[] shown = null;
                using (var login = TestEnvironment.ShowLogin())
                {
                    // Command 2 does not return while the About dialog is open, so the labels are
                    // read and the dialog closed from a one-shot tick at 500 ms; closing it is
                    // what lets the command return.
                    var timer = new Timer { Interval = 500 };
                    timer.Tick += (s, e) =>
                    {
                        timer.Stop();
                        var about = Application.OpenForms.OfType<AboutForm>().Single();
                        // The order is the compression, logging and version label texts, then the
                        // log link's visibility as True or False.
                        shown = new[] { "lblCompression", "lblLogging", "lblVersionNumber" }.Select(n => TestEnvironment.Field<Label>(about, n).Text)
                            .Concat(new[] { TestEnvironment.Field<LinkLabel>(about, "lnkLogFile").Visible.ToString() }).ToArray();
                        about.Close();
                    };
                    timer.Start();
                    SendSystemCommand(login, 2);
                }

                // For "true" the compression label must read Compression, a space, then Enabled.
                var state = enabled == "true" ? StatusMessageStrings.Enabled : StatusMessageStrings.Disabled;
                Assert.Equal(StatusMessageStrings.Compression + " " + state, shown[0]);
                Assert.Equal(StatusMessageStrings.Logging + " " + state, shown[1]);
                Assert.Equal(typeof(AboutForm).Assembly.GetName().Version.ToString(), shown[2]);
                Assert.Equal(enabled == "true" ? "True" : "False", shown[3]);
            }
            Program.Configure();
        }

        /// <summary>
        /// Mono hands a URL to no browser here, so the configured "site" is a program that records
        /// that it ran; without the setting the default URL is opened, which fails under Mono.
        /// </summary>
        [Fact]
        public void HelpSiteMenuOpensTheConfiguredSiteElseTheDefault()
        {
            Program.Configure();
            var marker = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var site = marker + ".sh";
            // The script only creates the marker file, and chmod makes it runnable so that
            // starting it as the site succeeds.
            File.WriteAllText(site, "#!/bin/sh\ntouch " + marker + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + site).WaitForExit();

            using (TestEnvironment.Settings("ApplicationHelpUrl", site))
            using (var login = TestEnvironment.ShowLogin())
                SendSystemCommand(login, 1);
            Assert.True(TestEnvironment.WaitFor(() => File.Exists(marker), 10));

            File.Delete(marker);
            using (var login = TestEnvironment.ShowLogin())
            {
                // With no setting the default address is started and fails; reflection wraps that
                // Win32Exception in a TargetInvocationException, and no marker appears.
                var error = Assert.Throws<TargetInvocationException>(() => SendSystemCommand(login, 1));
                Assert.IsType<System.ComponentModel.Win32Exception>(error.InnerException);
            }
            Assert.False(File.Exists(marker));
        }

        /// <summary>Delivers WM_SYSCOMMAND with the menu id to the login window.</summary>
        private static void SendSystemCommand(LoginForm form, int id)
        {
            var args = new object[] { Message.Create(form.Handle, 0x112, (IntPtr)id, IntPtr.Zero) };
            // WndProc is protected, so it is called by reflection, which is also why its
            // exceptions arrive wrapped.
            typeof(LoginForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }
    }
}
