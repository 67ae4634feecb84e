/*
 * Models IPsec/IP filtering as a default policy plus a list of GroupPolicy entries. The default
 * policy holds the filtering switch, access control, authentication method with pre-shared key,
 * encapsulation, remote gateway and security protocol. Each GroupPolicy adds an enable flag and
 * selects traffic by local and remote address, then by either service names or transport protocol
 * with local and remote port strings.
 */
using System.Collections.Generic;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity.IPSecIPFilteringSection
{
    public class Basic
    {
        public int? IPsecFiltering { get; set; }
        public int? AccessControl { get; set; }
        public int? AuthMethod { get; set; }
        public string PreSharedKey { get; set; }
        public int? Encapsulation { get; set; }
        public string RemoteGateway { get; set; }
        public int? SecurityProtocol { get; set; }
        public List<GroupPolicy> GroupPolicy { get; set; }
    }

    /// <summary>
    /// One entry of the Basic.GroupPolicy list; its security fields mirror the default policy, so
    /// each entry carries its own key, gateway and protocol.
    /// </summary>
    public class GroupPolicy
    {
        public int? EnableGroupPolicy { get; set; }
        public int? AccessControl { get; set; }
        public string LocalAddr { get; set; }
        public string RemoteAddr { get; set; }
        public int? ChoosingPortMethod { get; set; }
        /// <summary>
        /// A list, so one entry can name several services, while the ports below are single
        /// strings.
        /// </summary>
        public List<string> ServiceName { get; set; }
        public int? TransportProtocol { get; set; }
        public string LocalPort { get; set; }
        public string RemotePort { get; set; }
        public int? AuthMethod { get; set; }
        public string PreSharedKey { get; set; }
        public int? Encapsulation { get; set; }
        public string RemoteGateway { get; set; }
        public int? SecurityProtocol { get; set; }
    }
}
