/*
 * Top-level network group bundling the basic addressing, wired LAN, Wi-Fi, email server, LDAP and
 * Kerberos sections from the Network namespace; each section is null until assigned.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure
{
    public class NetworkSettings
    {
        public Network.Basic Basic { get; set; }
        public Network.WiredLAN WiredLAN { get; set; }
        public Network.WiFi WiFi { get; set; }
        public Network.EmailServer EmailServer { get; set; }
        public Network.LDAPServer LDAPServer { get; set; }
        public Network.KerberosSettings KerberosSettings { get; set; }
    }

}
