/*
 * Holds the settings for the packet option type: target IP and MAC addresses, bind address, and
 * SNMP v1/v3 credentials. Every string setter ignores null, empty or rejected input and keeps the
 * previous value, which starts as string.Empty. Setting a valid IPAddress turns CanUnicast on, and
 * a MAC address accepted by the base class turns CanBroadcast on; neither flag is ever turned off
 * again. The constructor fixes OptionType to OPTION_PACKET through the base field.
 */
namespace ElnoVan.Common {
    public class BoronCustomClientOptionForPacket : BoronCustomClientOption {

        /// <summary>
        /// Values are 1, 2 and 4; Type stores any of them, or any other value cast to this enum,
        /// without a check.
        /// </summary>
        public enum PacketType {
            ALL = 1,
            ENPC = 2,
            SNMP = 4
        }

        /// <summary>
        /// Only the IPAddress setter writes this, and only to true, so it stays false until a valid
        /// address arrives.
        /// </summary>
        private bool m_CanUnicast;

        /// <summary>
        /// Only the MacAddress override writes this, and only to true.
        /// </summary>
        private bool m_CanBroadcast;

        private string m_IPAddress = string.Empty;

        private string m_BindAddress = string.Empty;
        private string m_SNMPPort = string.Empty;
        private string m_Community = string.Empty;
        private string m_Password = string.Empty;

        private string m_V3UserName = string.Empty;
        private string m_V3Auth = string.Empty;
        private string m_V3AuthPassword = string.Empty;
        private string m_V3Priv = string.Empty;
        private string m_V3PrivPassword = string.Empty;
        private string m_V3ContextName = string.Empty;

        private PacketType m_PacketType;
        private bool m_EnableV1Security = false;
        private bool m_ServiceSup = false;
        private int m_LoginMaxRetry = 0;

        private bool m_EnableV3 = false;

        /// <summary>
        /// Constructer
        /// </summary>
        public BoronCustomClientOptionForPacket() {
            // The base class exposes this through OptionType, which has no setter, so the
            // constructor is the only place it is fixed.
            m_OptionType = BoronCustomClient.OPTION_TYPE.OPTION_PACKET;
        }

        /// <summary>
        /// Get unicast option
        /// </summary>
        public bool CanUnicast {
            get { return m_CanUnicast; }
        }

        /// <summary>
        /// Get broadcast option
        /// </summary>
        public bool CanBroadcast {
            get { return m_CanBroadcast; }
        }

        /// <summary>
        /// IP Address(Format x.x.x.x[/nn])
        /// </summary>
        public string IPAddress {
            get {
                return m_IPAddress;
            }
            set {
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                string ip = value;
                // An address is stored only when both IPHelper checks accept it; otherwise the old
                // address and CanUnicast stay unchanged.
                if (!IPHelper.IsIPAddress(ip) || !IPHelper.IsValidIPAddressOnMivolixNetConfig(ip)) { 
                    return;
                }
                m_IPAddress = value;
                // Setting a second valid address replaces the first but leaves the flag true.
                m_CanUnicast = true;
            }
        }

        /// <summary>
        /// MAC Address(Format xx-xx-xx-xx-xx-xx)
        /// </summary>
        public override string MacAddress {
            get {
                return base.MacAddress;
            }
            set {
                // The base setter keeps only 17-character strings that contain a colon, for
                // example 00:11:22:33:44:55, and silently ignores the rest.
                base.MacAddress = value;

                // This checks the stored value, not the argument, so a rejected value leaves the
                // flag as it was; after one accepted address it stays true.
                if (!string.IsNullOrEmpty(base.MacAddress)) {
                    m_CanBroadcast = true;
                }
            }
        }

        /// <summary>
        /// PacketType
        /// </summary>
        public PacketType Type {
            get { return m_PacketType; }
            set { m_PacketType = value; }
        }

        /// <summary>
        /// Accepts only a value that IPHelper.IsIPAddress approves. Unlike IPAddress, it is not
        /// checked against IsValidIPAddressOnMivolixNetConfig.
        /// </summary>
        public string BindAddress {
            get {
                return m_BindAddress;
            }
            set {
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                if (!IPHelper.IsIPAddress(value)) { 
                    return;
                }
                m_BindAddress = value;
            }
        }

        public string SNMPPort {
            get {
                return m_SNMPPort;
            }
            set {
                int port;
                // Any string int.TryParse accepts is stored as given, for example 161 or -5; null,
                // empty or non-numeric text is ignored. No range check is made.
                if (!int.TryParse(value, out port)) {
                    return;
                }
                m_SNMPPort = value;
            }
        }

        public string Community {
            get {
                return m_Community;
            }
            set {
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                m_Community = value;
            }
        }

        public bool EnableV1Security {
            get {
                return m_EnableV1Security;
            }
            set {
                m_EnableV1Security = value;
            }
        }

        public string Password {
            get {
                return m_Password;
            }
            set {
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                m_Password = value;
            }
        }

        public bool ServiceSup {
            get {
                return m_ServiceSup;
            }
            set {
                m_ServiceSup = value;
            }
        }

        public int LoginMaxRetry {
            get {
                return m_LoginMaxRetry;
            }
            set {
                // Only positive values are accepted, so the default 0 remains until a positive
                // count is set and can't be set back to 0 afterwards.
                if (value > 0) {
                    m_LoginMaxRetry = value;
                }
            }
        }


        /// <summary>
        /// Enable use SNMPv3 for authentication.
        /// </summary>
        public bool EnableV3 {
            // Stored on its own; nothing here checks that the V3 fields are filled when this is
            // true.
            get {
                return m_EnableV3;
            }
            set {
                m_EnableV3 = value;
            }
        }

        /// <summary>
        /// SNMPv3 Authentication information
        /// </summary>
        public string V3UserName {
            get {
                return m_V3UserName;
            }
            set {
                // Like the other V3 setters, a null or empty value is ignored, so a V3 field can't
                // be cleared once it has been set.
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                m_V3UserName = value;
            }
        }
        public string V3Auth {
            get {
                return m_V3Auth;
            }
            set {
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                m_V3Auth = value;
            }
        }
        public string V3AuthPassword {
            get {
                return m_V3AuthPassword;
            }
            set {
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                m_V3AuthPassword = value;
            }
        }
        public string V3Priv {
            get {
                return m_V3Priv;
            }
            set {
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                m_V3Priv = value;
            }
        }
        public string V3PrivPassword {
            get {
                return m_V3PrivPassword;
            }
            set {
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                m_V3PrivPassword = value;
            }
        }
        public string V3ContextName {
            get {
                return m_V3ContextName;
            }
            set {
                if (Argument.IsNullOrEmpty(value)) {
                    return;
                }
                m_V3ContextName = value;
            }
        }
    }
}
