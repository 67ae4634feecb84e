/*
 * Holds two nullable integers: encryption strength and the redirect-to-HTTPS setting.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity.SSLTLSSection
{
    public class Basic
    {
        public int? EncryptionStrength { get; set; }
        public int? RedirectToHTTPS { get; set; }
    }
}
