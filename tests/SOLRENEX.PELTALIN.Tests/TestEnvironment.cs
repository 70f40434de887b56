using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.ClientTool;
using SOLRENEX.PELTALIN.Client.ClientTool.Presenter;
using Xunit;

namespace SOLRENEX.PELTALIN.Tests
{
    /// <summary>
    /// Paths of what tests/run.sh starts, and small helpers for driving forms.
    /// </summary>
    internal static class TestEnvironment
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TestEnvironment).Assembly.Location), "..", "..", ".."));

        public static string RecordFile
        {
            get { return Path.Combine(Root, "stubs", "Server", "bin", "Debug", "run", "record.log"); }
        }

        /// <summary>Signs the stand-in's user in and fills the session as the login does.</summary>
        public static void SignIn()
        {
            Assert.True(ClientServiceProxy.ValidateUser("Passw0rd!", "jsmith"));
            var session = CredentialManager.Instance();
            session.UserName = "jsmith";
            session.Email = "jsmith@example.com";
            session.Platform = ClientServiceProxy.GetPlatformForUser();
        }

        /// <summary>Shows a login window joined to its presenter as the program joins them.</summary>
        public static LoginForm ShowLogin()
        {
            var form = new LoginForm();
            new LoginPresenter(form, new CredentialProvider());
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Chooses a language (culture name) in the login window's list, as a user does.</summary>
        public static void ChooseLanguage(LoginForm form, string culture)
        {
            var languages = Field<ComboBox>(form, "cmbbxLanguages");
            languages.SelectedItem = languages.Items.Cast<KeyValuePair<string, string>>().Single(l => l.Value == culture);
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action on the UI thread once an open form matches, e.g. a dialog that a pressed
        /// button shows modally. A failure in the action is handed back by the returned function.
        /// </summary>
        public static Func<Exception> WhenShown(Func<Form, bool> match, Action<Form> action)
        {
            Exception failure = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                timer.Dispose();
                try { action(form); }
                catch (Exception ex) { failure = ex; form.Close(); }
            };
            timer.Start();
            return () => failure;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Pumps the UI thread's messages until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// Changes settings of the test's .config (key, value, key, value, ...; an endpoint's name
        /// takes its address) until disposed. Mono reloads no changed section, so its cached
        /// configuration is dropped as well.
        /// </summary>
        public static IDisposable Settings(params string[] settings)
        {
            var path = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            var original = File.ReadAllText(path);
            var config = XDocument.Load(path);
            for (int i = 0; i < settings.Length; i += 2)
            {
                var setting = config.Descendants().Single(e => (string)e.Attribute(e.Name == "endpoint" ? "name" : "key") == settings[i]);
                setting.SetAttributeValue(setting.Name == "endpoint" ? "address" : "value", settings[i + 1]);
            }
            config.Save(path);
            Reload();
            return new Restore(() => { File.WriteAllText(path, original); Reload(); });
        }

        private static void Reload()
        {
            ConfigurationManager.RefreshSection("appSettings");
            var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            system?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(system, null);
        }

        private class Restore : IDisposable
        {
            private readonly Action _restore;
            public Restore(Action restore) { _restore = restore; }
            public void Dispose() { _restore(); }
        }
    }
}
