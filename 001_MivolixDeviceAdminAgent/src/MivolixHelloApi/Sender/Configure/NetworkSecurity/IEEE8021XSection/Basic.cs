/*
 * Holds basic IEEE 802.1X and Wi-Fi settings: the EAP type, credentials, server ID, certificate
 * validation, anonymous name, SSID and security options.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.NetworkSecurity.IEEE8021XSection
{
    public class Basic
    {
        /// <summary>
        /// The numeric settings are nullable ints, so an unset value stays distinct from an
        /// explicit zero.
        /// </summary>
        public int? EnableIEEE8021X { set; get; }
        public int? EAPType { set; get; }
        public string UserID { set; get; }
        public string Password { set; get; }
        public string ServerID { set; get; }
        public int? EnableCertValidate { set; get; }
        public string AnonymousName { set; get; }
        public int? EncryptionStrength { set; get; }
        public int? WiFiEnable { set; get; }
        public int? ConnectionMode { set; get; }
        public string SSID { set; get; }
        public int? SecuritySetting { set; get; }
    }
}
