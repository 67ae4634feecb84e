/*
 * Holds LDAP server settings: a use flag, server address, port and search timeout, bind
 * authentication method with user name and password, a Kerberos realm, search base and entry
 * count, and the attribute names read for user name, display name, fax number, email and four
 * arbitrary attributes. Every field is a nullable int or a string and starts as null.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.Network
{
    public class LDAPServer
    {
        public int? UseLdapServer { get; set; }
        public string LDAPServerAddr { get; set; }
        public int? LDAPServerPort { get; set; }
        public int? SearchTimeout { get; set; }
        public int? AuthMethod { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string LDAPKerberosRealm { get; set; }
        public string SearchBase { get; set; }
        public int? SearchEntriesNum { get; set; }
        public string UserNameAttri { get; set; }
        public string UserNameDisplayAttri { get; set; }
        public string FaxNumAttri { get; set; }
        public string EmailAddrAttri { get; set; }
        public string ArbitraryAttri1 { get; set; }
        public string ArbitraryAttri2 { get; set; }
        public string ArbitraryAttri3 { get; set; }
        public string ArbitraryAttri4 { get; set; }
    }
}
