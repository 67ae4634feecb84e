/*
 * Pairs the IPSecIPFilteringSection Basic policy, with its group list, and a ClientCertificate
 * object.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity.IPSecIPFilteringSection;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity
{
    public class IPsecIPFiltering
    {
        public Basic Basic { get; set; }
        public ClientCertificate ClientCertificate { get; set; }
    }
}
