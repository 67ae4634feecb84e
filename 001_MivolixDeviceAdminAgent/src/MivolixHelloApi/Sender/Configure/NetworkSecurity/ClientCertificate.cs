/*
 * Holds a client certificate, its key and two CA certificate strings, all null by default.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity
{
    public class ClientCertificate
    {
        public string ClientCert { get; set; }
        public string ClientCertKey { get; set; }
        public string CACert1 { get; set; }
        public string CACert2 { get; set; }
    }
}
