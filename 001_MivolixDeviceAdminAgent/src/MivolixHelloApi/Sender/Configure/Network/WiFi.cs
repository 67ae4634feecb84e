/*
 * Holds Wi-Fi settings: enable flag, connection mode, SSID, security setting and key, all null
 * until assigned.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.Network
{
    public class WiFi
    {
        public int? WiFiEnable { get; set; }
        public int? ConnectionMode { get; set; }
        public string SSID { get; set; }
        public int? SecuritySetting { get; set; }
        public string SecurityKey { get; set; }
    }
}
