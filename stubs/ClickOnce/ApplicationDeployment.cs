// Stand-in for ClickOnce's System.Deployment.Application.ApplicationDeployment, which Mono's
// System.Deployment lacks. Compiled into the program only where the OS is not Windows, where
// nothing is installed through ClickOnce.
namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        /// <summary>False: the program was not installed through ClickOnce.</summary>
        public static bool IsNetworkDeployed => false;

        /// <summary>As in ClickOnce, there is no deployment to read where IsNetworkDeployed is false.</summary>
        public static ApplicationDeployment CurrentDeployment =>
            throw new InvalidOperationException("Application identity is not set.");

        public Version CurrentVersion { get; }
    }
}
