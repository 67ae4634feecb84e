/*
 * Groups the SSLTLSSection Basic settings with a ServerCetificate object exposed as the
 * ServerCertificate property.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity.SSLTLSSection;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity
{
    public class SSLTLS
    {
        public Basic Basic { get; set; }
        public ServerCetificate ServerCertificate { get; set; }
    }
}
