/*
 * Flat holder for network protocol switches and timeouts: discovery protocols (UseBonjour, UPnP,
 * SLP, WSD with print and scan timeouts, LLTD, LLMNR), LPR, RAW and IPP printing with their
 * timeouts, and an FTP server switch with a timeout. SNMPv1 fields hold an access authority and
 * read-only and read-write community strings. The fields after EnableSNMPv3 hold a user name,
 * authentication and encryption algorithms with their passwords, and a context name. Every field
 * is nullable and starts as null.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.ServiceSettings
{
    public class Protocol
    {
        public int? UseBonjour { get; set; }
        public int? EnableUPnP { get; set; }
        public int? EnableSLP { get; set; }
        public int? EnableWSD { get; set; }
        public int? WSDPrintTimeout { get; set; }
        public int? WSDScanTimeout { get; set; }
        public int? EnableLLTD { get; set; }
        public int? EnableLLMNR { get; set; }
        public int? AllowLPRPrint { get; set; }
        public int? LPRPrintTimeout { get; set; }
        public int? AllowRAWPrint { get; set; }
        public int? RAWPrintTimeout { get; set; }
        public int? EnableIPP { get; set; }
        public int? AllowNonSecure { get; set; }
        public int? IPPTimeout { get; set; }
        public int? EnableFTPServer { get; set; }
        public int? FTPTimeout { get; set; }
        public int? EnableSNMPv1 { get; set; }
        public int? AccessAuthority { get; set; }
        public string ReadOnlyCommunity { get; set; }
        public string ReadWriteCommunity { get; set; }
        public int? EnableSNMPv3 { get; set; }
        public string UserName { get; set; }
        public int? AuthAlgorithm { get; set; }
        public string AuthPassword { get; set; }
        public int? EncryptAlgorithm { get; set; }
        public string EncryptPassword { get; set; }
        public string ContextName { get; set; }
    }
}
