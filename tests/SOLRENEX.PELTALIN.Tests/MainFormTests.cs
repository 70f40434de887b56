using System;
using System.Linq;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.Business.BL;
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
            SubmissionTests.Submit(ExtractionTests.SampleCompanyFile());
            var submissions = ClientServiceProxy.GetDataFileInfo();

            using (var main = new MainForm())
            {
                main.Show();
                var grid = TestEnvironment.Field<DataGridView>(main, "dgSubmissions");
                Assert.True(TestEnvironment.WaitFor(() => grid.Rows.Count == submissions.Count));
                var newest = submissions.OrderByDescending(d => d.Workflow.CreatedDateTime).First();
                Assert.Equal(newest.ID, ((DataFile)grid.Rows[0].Tag).ID);
                Assert.Equal(System.IO.Path.GetFileNameWithoutExtension(newest.FileName), grid.Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void TheOpenFileEntryGivesTheOpenFilesCompany()
        {
            var open = new QbFileInfo { CompanyName = "Open Company", QbFilePath = "/qb/open.qbw" };
            var listed = new QbFileInfo { CompanyName = "Listed Company", QbFilePath = "/qb/listed.qbw" };

            Assert.Same(open, MainForm.CompanyFileOf(new QbFileInfo { CompanyName = "Currently open", QbFilePath = "" }, open));
            Assert.Same(listed, MainForm.CompanyFileOf(listed, open));
        }

        [Fact]
        public void LastModifiedDateIsTheLatestOfTheCompanyFilesSubmissions()
        {
            Func<string, int, DataFile> file = (path, day) => new DataFile { FilePathOnClient = path, LatestModifiedTransactionDateTime = new DateTime(2026, 11, day) };
            var files = new[] { file("/qb/a.qbw", 3), file("/qb/b.qbw", 20), file("/qb/a.qbw", 9) };

            Assert.Equal(new DateTime(2026, 11, 9), MainForm.LastModifiedDate(files, "/qb/a.qbw"));
            Assert.Equal(default(DateTime), MainForm.LastModifiedDate(files, "/qb/c.qbw"));
        }

    }
}
