/*
 * Top-level services group bundling the protocol, MS network, network scan, WiFiDirect and
 * DocumentCapturePro sections; the scanner validator's check list names fields under
 * Services.DocumentCapturePro.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.ServiceSettings;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure
{
    public class Services
    {
        public ServiceSettings.Protocol Protocol { get; set; }
        public ServiceSettings.MSNetwork MSNetwork { get; set; }
        public ServiceSettings.NetworkScan NetworkScan { get; set; }
        public ServiceSettings.WiFiDirect WiFiDirect { get; set; }
        public ServiceSettings.DocumentCapturePro DocumentCapturePro { get; set; }
    }
}
