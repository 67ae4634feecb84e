using log4net;
using System;
using System.Reflection;
using System.Threading;
using System.ServiceProcess;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    public static class WindowsServiceUtility
    {
        #region private methods

        private static readonly log4net.ILog logger =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        #endregion

        #region public methods

        /// <summary>
        /// Start Local Service.
        /// </summary>
        /// <param name="name">Service Name</param>
        public static void StartLocalService(string name)
        {
            ArgumentChecker.ThrowIfNullOrWhiteSpace(name, "name");

            using (ServiceController sc = new ServiceController(name, "."))
            {
                // Returns at once if the service is already running, since Start throws on a
                // running service.
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    return;
                }

                sc.Start();
                // Waits while the service is starting; a service that fails during startup falls
                // back to Stopped, so any state other than Running is reported as an error.
                sc.Refresh();
                while (sc.Status == ServiceControllerStatus.StartPending)
                {
                    Thread.Sleep(250);
                    sc.Refresh();
                }
                if (sc.Status != ServiceControllerStatus.Running)
                {
                    throw new InvalidOperationException("Service " + name + " did not start.");
                }
            }
        }

        /// <summary>
        /// Stop Local Service.
        /// </summary>
        /// <param name="name">Service Name</param>
        public static void StopLocalService(string name)
        {
            ArgumentChecker.ThrowIfNullOrWhiteSpace(name, "name");

            using (ServiceController sc = new ServiceController(name, "."))
            {
                try
                {
                    // Reading Status throws InvalidOperationException when the service does not
                    // exist, so stopping a missing service is a no-op.
                    if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        return;
                    }
                }
                catch (InvalidOperationException)
                {
                    // Service not installed.
                    return;
                }

                sc.Stop();
                // Blocks with no timeout until the service reports Stopped.
                sc.WaitForStatus(ServiceControllerStatus.Stopped);
            }
        }
        #endregion
    }
}
