/*
 * Holds SMTP and POP3 settings: authentication method, account and password, sender address,
 * server addresses and ports, a secure-connection option and a certificate-validation flag, all
 * nullable and null until assigned.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.Network
{
    public class EmailServer
    {
        public int? AuthMethod { get; set; }
        public string AuthAccount { get; set; }
        public string AuthPassword { get; set; }
        public string SenderAddr { get; set; }
        public string SMTPServerAddr { get; set; }
        public int? SMTPSecureConnect { get; set; }
        public int? SMTPServerPort { get; set; }
        public int? EnableCertValidate { get; set; }
        public string POP3ServerAddr { get; set; }
        public int? POP3ServerPort { get; set; }
    }
}
