/*
 * Pairs the Basic settings that the IEEE8021XSection using directive supplies with a
 * ClientCertificate object.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity.IEEE8021XSection;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity
{
    public class IEEE8021X
    {
        public Basic Basic { get; set; }
        public ClientCertificate ClientCertificate { get; set; }
    }
}
