/*
 * Flat holder for basic network settings: device name and location, IPv4 address, mask and
 * gateway, DNS server, host and domain options, proxy server and credentials, and IPv6 address,
 * gateway and DNS values. Numeric options are nullable ints and addresses or names are strings, so
 * every field starts as null until a caller assigns it.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.Network
{
    public class Basic
    {
        public string DeviceName { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// Option fields such as this one keep raw integer codes; this class defines no enum or
        /// mapping for their values.
        /// </summary>
        public int? ObtainIPAddr { get; set; }
        public int? BOOTPSetting { get; set; }
        public int? APIPASetting { get; set; }
        /// <summary>
        /// Addresses are kept as plain strings, with no format check in this class.
        /// </summary>
        public string IPAddr { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public int? DNSServerSetting { get; set; }
        public string PrimaryDNS { get; set; }
        public string SecondaryDNS { get; set; }
        public int? DNSHostSetting { get; set; }
        public int? DNSDomainSetting { get; set; }
        public string DNSDomain { get; set; }
        public int? RegisterToDNS { get; set; }
        public int? ProxyServerSetting { get; set; }
        public string ProxyServer { get; set; }
        public int? ProxyPort { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }
        public int? IPv6Setting { get; set; }
        public int? IPv6PrivacyExtension { get; set; }
        public int? IPv6DHCP { get; set; }
        public string IPv6Addr { get; set; }
        public string IPv6DefaultGateway { get; set; }
        public string IPv6PrimaryDNS { get; set; }
        public string IPv6SecondaryDNS { get; set; }
    }
}
