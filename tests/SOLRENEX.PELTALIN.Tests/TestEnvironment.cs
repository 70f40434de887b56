using System;
using System.IO;
using System.Reflection;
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
    }
}
