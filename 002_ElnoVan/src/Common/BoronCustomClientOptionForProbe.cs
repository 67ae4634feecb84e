using System.Collections.Generic;

namespace ElnoVan.Common {
    /// <summary>
    /// Probe mode option
    /// </summary>
    public class BoronCustomClientOptionForProbe : BoronCustomClientOption {
        /// <summary>
        /// MultiCast TTL (less than 16)
        /// </summary>
        private uint m_SLPMultiCastTTL;

        /// <summary>
        /// Defaults to false, so V1/V2 stays enabled unless this is set.
        /// </summary>
        private bool m_DisableV1 = false;

        /// <summary>
        /// The getters hand out these lists directly, so callers can add or remove entries and skip
        /// the validation done by the Add methods.
        /// </summary>
        private List<string> m_UnicastIPAddressList = new List<string>();
        private List<string[]> m_IPAddressRangeList = new List<string[]>();
        private List<string[]> m_IPv4AddressSetList = new List<string[]>();

        /// <summary>
        /// Constructer
        /// </summary>
        public BoronCustomClientOptionForProbe() {
            m_OptionType = BoronCustomClient.OPTION_TYPE.OPTION_PROBE;
        }

        /// <summary>
        /// Set MultiCast TTL
        /// </summary>
        public uint SLPmultiCastTTL {
            get { return m_SLPMultiCastTTL; }
            set {
                // Values of 16 or more are ignored and the previous TTL is kept. The default is 0.
                if (value < 16) {
                    m_SLPMultiCastTTL = value;
                }
            }
        }

        /// <summary>
        /// Disable Packet V1/V2
        /// </summary>
        public bool DisableV1 {
            get { return m_DisableV1; }
            set { m_DisableV1 = value; }
        }

        /// <summary>
        /// Add IPAddress
        /// </summary>
        /// <param name="ipAddress">000,000,000,000 Format (after 0 blank)</param>
        public bool AddUnicastIPAddress(string ipAddress) {
            // Duplicates are not filtered. Adding the same address twice stores it twice.
            if (Argument.IsNullOrEmpty(ipAddress) ||
                !IPHelper.IsIPAddress(ipAddress)) {
                return false;
            }
            m_UnicastIPAddressList.Add(ipAddress);
            return true;
        }

        /// <summary>
        /// Get unicast IPAddress list
        /// </summary>
        /// <returns>000,000,000,000 format (after 0 blank) list</returns>
        public List<string> GetUnicastIPAddressList() {
            return m_UnicastIPAddressList;
        }

        /// <summary>
        /// Add IPv4 Address setting information
        /// </summary>
        /// <param name="ipAddress">000,000,000,000 Format (after 0 blank)</param>
        /// <param name="subnetAddress">000,000,000,000 Format (after 0 blank)</param>
        public bool AddIPv4AddressSet(string ipAddress,string subnetAddress) {
            if (Argument.IsNullOrEmpty(ipAddress) ||
                Argument.IsNullOrEmpty(subnetAddress)) { 
                return false;
            }
            // Only the host address gets the config check. The subnet only needs to parse as an
            // address.
            if (!IPHelper.IsIPAddress(ipAddress) || !IPHelper.IsValidIPAddressOnMivolixNetConfig(ipAddress)) {
                return false;
            }
            if (!IPHelper.IsIPAddress(subnetAddress)) {
                return false;
            }
            // Index 0 holds the address and index 1 the subnet.
            string[] ipv4address= { ipAddress, subnetAddress};
            m_IPv4AddressSetList.Add(ipv4address);
            return true;
        }

        /// <summary>
        /// Get IPv4 Address setting infomation
        /// </summary>
        /// <returns>000,000,000,000 format (after 0 blank)[IPAddressm,subnetAddress]list</returns>
        public List<string[]> GetIPv4AddressSetList() {
            return m_IPv4AddressSetList;
        }

        /// <summary>
        /// Add IPAddressRange setting information(Not include)
        /// </summary>
        /// <param name="startIPAddress">000,000,000,000 Format (after 0 blank)</param>
        /// <param name="endIPAddress">000,000,000,000 Format (after 0 blank)</param>
        public bool AddIPAddressRange(string startIPAddress,string endIPAddress) {
            if (Argument.IsNullOrEmpty(startIPAddress) ||
                Argument.IsNullOrEmpty(endIPAddress)) { 
                return false;
            }
            // The start and end are not compared, so a range whose start is after its end is still
            // accepted.
            if (!IPHelper.IsIPAddress(startIPAddress) || !IPHelper.IsValidIPAddressOnMivolixNetConfig(startIPAddress)) {
                return false;
            }
            if (!IPHelper.IsIPAddress(endIPAddress) || !IPHelper.IsValidIPAddressOnMivolixNetConfig(endIPAddress)) {
                return false;
            }
            // Index 0 holds the start and index 1 the end.
            string[] range = { startIPAddress, endIPAddress };
            m_IPAddressRangeList.Add(range);
            return true;
        }

        /// <summary>
        /// Get IPAddress range list
        /// </summary>
        /// <returns>000,000,000,000 format (after 0 blank)[startIPAddress,endIPAddress]list</returns>
        public List<string[]> GetIPAddressRangeList() {
            return m_IPAddressRangeList;
        }
    } // class
} // namespace
