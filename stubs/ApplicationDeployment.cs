// Stand-in for ClickOnce's System.Deployment.Application.ApplicationDeployment, which Mono lacks.
// The program here is never network-deployed, so CurrentDeployment is refused as ClickOnce refuses it.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("The application is not network deployed."); }
        }

        public Version CurrentVersion { get; private set; }
    }
}
