// Stand-in for System.Deployment.Application (ClickOnce deployment), which Mono's System.Deployment
// does not hold. A program started here is never installed by ClickOnce: IsNetworkDeployed is
// false, and CurrentDeployment throws as it does for a program that is not network deployed.
using System;

namespace System.Deployment.Application
{
    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message) { }
    }

    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment() { }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("Application identity is not set."); }
        }

        /// <summary>The address the application was started from, with its query string.</summary>
        public Uri ActivationUri { get; private set; }

        /// <summary>The application's data folder.</summary>
        public string DataDirectory { get; private set; }
    }
}
