// Stand-in for ClickOnce (System.Deployment), which Mono ships empty. This build is never
// network-deployed.
namespace System.Deployment.Application
{
    using System.Reflection;

    public class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("The application is not network deployed."); }
        }

        public Version CurrentVersion
        {
            get { return Assembly.GetEntryAssembly().GetName().Version; }
        }
    }
}
