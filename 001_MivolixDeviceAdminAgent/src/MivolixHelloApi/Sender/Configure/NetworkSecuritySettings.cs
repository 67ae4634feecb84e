/*
 * Top-level network security group, bundling the SSL/TLS, IPsec/IP filtering, IEEE 802.1X and CA
 * certificate sections from the NetworkSecurity namespace.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure
{
    public class NetworkSecuritySettings
    {
        public SSLTLS SSLTLS { get; set; }
        public IPsecIPFiltering IPsecIPFiltering { get; set; }
        public IEEE8021X IEEE8021X { get; set; }
        public CACertificate CACertificate { get; set; }
    }
}
