using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Forms;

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
        /// Mono does not reload changed settings, so code that needs other settings runs in an
        /// application domain of its own whose .config holds them (key, value, key, value, ...).
        /// </summary>
        public static T InProgram<T>(Func<ProgramProbe, T> run, params string[] settings)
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
}
