/*
 * Holds one nullable integer, DisableWiFiD, null until assigned.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.ServiceSettings
{
    public class WiFiDirect
    {
        public int? DisableWiFiD { get; set; }
    }
}
