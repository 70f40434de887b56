// Plain stand-in for the central PELTALIN server: hosts the Membership, DataFileInfo and Workflow
// services on the BasicHttpBinding endpoints of App.config (system.serviceModel/services) until it
// is stopped (Ctrl+C or kill). It needs Azurite (or another storage account of App.config) for the
// upload URIs and for the workflow, which reads the uploaded files and writes validation reports.
namespace Stubs.Server
{
    using System;
    using System.ServiceModel;
    using System.Threading;

    public static class Program
    {
        public static int Main()
        {
            ServerData.Load();
            var hosts = new[]
            {
                new ServiceHost(typeof(MembershipService)),
                new ServiceHost(typeof(DataFileInfoService)),
                new ServiceHost(typeof(WorkflowService))
            };
            foreach (var host in hosts)
            {
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                    Console.WriteLine("listening: {0} ({1})", endpoint.Address, endpoint.Contract.Name);
            }
            Console.WriteLine("stand-in server ready");

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();

            foreach (var host in hosts)
                host.Close();
            return 0;
        }
    }
}
