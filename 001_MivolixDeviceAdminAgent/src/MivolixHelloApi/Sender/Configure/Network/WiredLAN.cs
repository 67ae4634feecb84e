/*
 * Holds one nullable integer link-speed setting for the wired LAN.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.Network
{
    public class WiredLAN
    {
        public int? LinkSpeed { get; set; }
    }
}
