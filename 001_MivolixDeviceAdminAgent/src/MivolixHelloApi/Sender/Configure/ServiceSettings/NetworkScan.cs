/*
 * Holds two nullable flags: network scan use and eSCL use.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.ServiceSettings
{
    public class NetworkScan
    {
        public int? UseNWScan { get; set; }
        public int? UseESCL { get; set; }
    }
}
