/*
 * Holds a use-certificate flag, a CA-signed certificate and its key, and two CA certificate
 * strings.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity.SSLTLSSection
{
    public class ServerCetificate
    {
        public int? UseCert { get; set; }
        public string CASignedCert { get; set; }
        public string CASignedCertKey { get; set; }
        public string CACert1 { get; set; }
        public string CACert2 { get; set; }
    }
}
