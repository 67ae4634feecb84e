/*
 * Defines one Kerberos entry (realm, KDC address, port) and a settings class that holds a list of
 * such entries.
 */
using System.Collections.Generic;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.Network
{
    public class KerberosInfo
    {
        public string KerberosRealm { get; set; }
        public string KerrberosKDCAddr { get; set; }
        public int? KerberosPort { get; set; }
    }

    public class KerberosSettings
    {
        public List<KerberosInfo> KerberosInfo { get; set; }
    }
}
