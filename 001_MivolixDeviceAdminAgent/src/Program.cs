/*
 * Runs the agent as a Windows service, enabling TLS settings first so they are in place before
 * AgentService starts.
 */
using Mivolix.DeviceAdmin.Agent;
using System.ServiceProcess;

namespace Mivolix.DeviceAdmin.Agent
{
    static class Program
    {
        static void Main()
        {
            Mivolix.Core.TLSHelper.EnableLatestTLS();

            ServiceBase[] ServicesToRun = new ServiceBase[] { new AgentService() };
            // Blocks until the service stops.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
