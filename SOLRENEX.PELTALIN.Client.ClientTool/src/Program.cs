using System;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.ClientTool.Presenter;
using StructureMap;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SOLRENEX.PELTALIN.Tests")]

namespace SOLRENEX.PELTALIN.Client.ClientTool
{
    public static class Program
    {
        /// <summary>
        /// Registers what the program resolves through ObjectFactory, signs the user in and then
        /// shows the main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Configure();

            var presenter = new LoginPresenter(new LoginForm(), new CredentialProvider());
            if (presenter.LoginUser())
            {
                Application.Run(new MainForm());
            }
        }

        /// <summary>
        /// Registers the file locater and the background processes that the forms resolve, and sets
        /// the logger.
        /// </summary>
        public static void Configure()
        {
            ObjectFactory.Initialize(x =>
            {
                x.For<IFileStorageLocater>().Use(new EnvironmentFileLocater(Environment.SpecialFolder.Personal));
                x.For<PopulateProcessDetailsDataBackgroundProcess>().Use<PopulateProcessDetailsDataBackgroundProcess>();
                x.For<WorkflowCommunicationDataBackgroundProcess>().Use<WorkflowCommunicationDataBackgroundProcess>();
            });
            EnvironmentStorageLogger.Instance = new EnvironmentStorageLogger();
        }
    }
}
