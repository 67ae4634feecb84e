/*
 * Holds up to ten CA certificate strings in fixed properties CACert1 through CACert10 rather than
 * a list, so a certificate's slot is fixed by its property name; each is null until set.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity
{
    public class CACertificate
    {
        public string CACert1 { get; set; }
        public string CACert2 { get; set; }
        public string CACert3 { get; set; }
        public string CACert4 { get; set; }
        public string CACert5 { get; set; }
        public string CACert6 { get; set; }
        public string CACert7 { get; set; }
        public string CACert8 { get; set; }
        public string CACert9 { get; set; }
        public string CACert10 { get; set; }
    }
}
