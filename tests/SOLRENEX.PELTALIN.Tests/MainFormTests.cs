/*
 * Checks that the main window, once a session is signed in, lists the same submissions as the
 * service proxy and shows the newest first.
 */
using System.Linq;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo;
using SOLRENEX.PELTALIN.Client.ClientTool;
using Xunit;

namespace SOLRENEX.PELTALIN.Tests
{
    public class MainFormTests
    {
        public MainFormTests()
        {
            Program.Configure();
        }

        [Fact]
        public void MainWindowListsTheUsersSubmissions()
        {
            TestEnvironment.SignIn();
            var submissions = ClientServiceProxy.GetDataFileInfo();

            using (var main = new MainForm())
            {
                main.Show();
                var grid = TestEnvironment.Field<DataGridView>(main, "dgSubmissions");
                // The grid fills asynchronously, so the test waits until its row count matches the
                // proxy's list.
                Assert.True(TestEnvironment.WaitFor(() => grid.Rows.Count == submissions.Count));
                var newest = submissions.OrderByDescending(d => d.Workflow.CreatedDateTime).First();
                Assert.Equal(newest.ID, ((DataFile)grid.Rows[0].Tag).ID);
                // Each row carries its DataFile in Tag, and its first cell shows the file name
                // without the extension.
                Assert.Equal(System.IO.Path.GetFileNameWithoutExtension(newest.FileName), grid.Rows[0].Cells[0].Value);
            }
        }
    }
}
