// Stand-in for ClickOnce's System.Deployment.Application.ApplicationDeployment, which Mono does not have.
// This program is never network-deployed here, so it reports exactly that; only the members that
// FormNotifyIcon.PublishVersion calls are present.
namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        private ApplicationDeployment() { }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("Application identity is not set: the program is not network-deployed."); }
        }

        public Version CurrentVersion { get; private set; }
    }
}
