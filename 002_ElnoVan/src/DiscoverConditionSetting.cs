using System;
using System.Collections.Generic;
using System.Linq;
using ElnoVan.Common;
using System.Xml.Serialization;

namespace ElnoVan
{
    /// <summary>
    /// Device discovery settings, plus helpers that split IP-range searches into batches.
    /// </summary>
    public class DiscoverConditionSetting
    {
        #region Public Constructors
        public DiscoverConditionSetting()
        {
            // List fields begin as empty arrays, never null, so the helpers can enumerate them.
            DiscoverByIPAddress = (int)ONOFF.OFF;        // use discover by IP address
            List<string> list1 = new List<string>();     // advanced device discovery by IP address
            UnicastAddresses = list1.ToArray();
            DiscoverByIPAddressRange = (int)ONOFF.OFF;        // use discover by Range
            List<IPAddressSet> list2 = new List<IPAddressSet>();  // advanced device discovery by IP Address range
            IPAddrRanges = list2.ToArray();
            // Out of the box, multicast, USB and SNMP discovery are on; address-based methods are
            // off.
            DiscoverByMulticastPacket = (int)ONOFF.ON;       // use discover by multicast
            DiscoverByNetworkAddress = (int)ONOFF.OFF;        // use discover by LAN
            // A TTL of 1 keeps multicast packets on the local subnet.
            MulticastTTL = 1;              // multicast TTL
            List<IPAddressSet> list3 = new List<IPAddressSet>();  // advanced device discovery by LAN
            NetworkAddresses = list3.ToArray();
            UseUserCommunityName = (int)ONOFF.OFF;        // use default Net Community Name
            List<string> list4 = new List<string>();     // advanced device SNMP community names
            SNMPCommunityNames = list4.ToArray();
            UsbDiscovery = (int)ONOFF.ON;
            SnmpDiscovery = (int)ONOFF.ON;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// use discover by IP address
        /// </summary>
        [XmlElement("discoverByIPAddress")]
        public int DiscoverByIPAddress { get; set; }

        /// <summary>
        /// advanced device discovery by IP address
        /// </summary>
        [XmlElement("unicastAddresses")]
        public string[] UnicastAddresses { get; set; }

        /// <summary>
        /// use discover by Range
        /// </summary>
        [XmlElement("discoverByIPAddressRange")]
        public int DiscoverByIPAddressRange { get; set; }

        /// <summary>
        /// advanced device discovery by IP Address range
        /// </summary>
        [XmlElement("ipAddrRanges")]
        public IPAddressSet[] IPAddrRanges { get; set; }

        /// <summary>
        /// use discover by multicast
        /// </summary>
        [XmlElement("discoverByMulticastPacket")]
        public int DiscoverByMulticastPacket { get; set; }

        /// <summary>
        /// use discover by LAN
        /// </summary>
        [XmlElement("discoverByNetworkAddress")]
        public int DiscoverByNetworkAddress { get; set; }

        /// <summary>
        /// advanced device discovery by LAN
        /// </summary>
        [XmlElement("networkAddresses")]
        public IPAddressSet[] NetworkAddresses { get; set; }

        /// <summary>
        /// multicast TTL
        /// </summary>
        [XmlElement("multicastTTL")]
        public int MulticastTTL { get; set; }

        /// <summary>
        /// use default Net Community Name
        /// </summary>
        [XmlElement("useUserCommunityName")]
        public int UseUserCommunityName { get; set; }

        /// <summary>
        /// advanced device SNMP community names
        /// </summary>
        [XmlElement("snmpCommunities")]
        public string[] SNMPCommunityNames { get; set; }

        /// <summary>
        /// USB discovery
        /// </summary>
        [XmlElement("usbDiscovery")]
        public int UsbDiscovery { get; set; }

        /// <summary>
        /// SNMP Discovery
        /// </summary>
        [XmlElement("snmpDiscovery")]
        public int SnmpDiscovery { get; set; }

        #endregion

        #region Public Functions
        /// <summary>
        /// Only the first entry is returned; the rest go unused here, and an empty list gives an
        /// empty string.
        /// </summary>
        public string GetAvailableSNMPCommunityName()
        {
            if (SNMPCommunityNames.Length == 0)
            {
                return string.Empty;
            }

            return SNMPCommunityNames[0];
        }

        /// <summary>
        /// Keeps only the ranges whose IsChecked is 1, in the same order.
        /// </summary>
        public IPAddressSet[] GetEnablIPRangeList()
        {
            List<IPAddressSet> list = new List<IPAddressSet>();
            foreach (IPAddressSet ipaddrSet in this.IPAddrRanges)
            {
                if (ipaddrSet.IsChecked == 1)
                {
                    list.Add(ipaddrSet);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// 装置検索を複数回に分けて行うための処理
        /// </summary>
        public bool HasNextDiscoverConditionSetting(uint lastIndex)
        {
            // Only range discovery is split over several passes, so everything else is finished
            // after one.
            if (DiscoverByIPAddressRange != (int)ONOFF.ON)
            {
                return false;
            }

            // Stops once lastIndex reaches the number of ranges; it relies on the caller passing
            // back the lastIndex it got.
            if (lastIndex == IPAddrRanges.LongCount())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 変換した配列の取得
        /// </summary>
        public DiscoverConditionSetting GetAvailableDiscoverConditionSetting(uint index, ref uint lastIndex)
        {
            // A new instance begins with constructor defaults, so sections not copied here keep
            // them; multicast is switched off here and copied only into the first batch.
            DiscoverConditionSetting result = new DiscoverConditionSetting();
            result.DiscoverByMulticastPacket = (int)ONOFF.OFF;

            // １回目のみ設定する
            if (index == 0)
            {
                // Non-range methods go only into the first batch so they are not repeated on later
                // passes.
                result.DiscoverByIPAddress = this.DiscoverByIPAddress;
                result.UnicastAddresses = this.UnicastAddresses;

                result.DiscoverByMulticastPacket = this.DiscoverByMulticastPacket;
                result.DiscoverByNetworkAddress = this.DiscoverByNetworkAddress;
                result.MulticastTTL = this.MulticastTTL;
                result.NetworkAddresses = this.NetworkAddresses;
            }

            if (DiscoverByIPAddressRange != (int)ONOFF.ON)
            {
                return result;
            }
            result.DiscoverByIPAddressRange = this.DiscoverByIPAddressRange;

            // An index past the end returns a batch with no range filter applied to IPAddrRanges
            // (it keeps the default empty array).
            if (index >= IPAddrRanges.LongCount())
            {
                return result;
            }

            List<IPAddressSet> list = new List<IPAddressSet>();
            UInt32 totalCount = 0;
            // Moves the caller's index forward; the final value is handed back through lastIndex.
            for (; index < IPAddrRanges.Length; index++)
            {
                // 有効なアドレス以外は何もしない
                if (IPAddrRanges[index].IsChecked != (int)ONOFF.ON)
                {
                    continue;
                }

                UInt32 ipaddr1 = IpAddressUtility.StrIpAddrToUint32(IPAddrRanges[index].IPAddress1);
                UInt32 ipaddr2 = IpAddressUtility.StrIpAddrToUint32(IPAddrRanges[index].IPAddress2);

                // A range is stored in the order it was typed, so its end may be below its start.
                UInt32 span = (ipaddr2 < ipaddr1) ? ipaddr1 - ipaddr2 : ipaddr2 - ipaddr1;
                // A range the DLL cannot take in one pass would stop every batch at this index.
                if (span > 65534)
                {
                    continue;
                }

                totalCount += span + 1;

                // DLLに一回に渡せる検索対象数は65535なので
                // 検索対象数が、それを超える場合はここで一旦処理をとめる
                if (totalCount > 65535)
                {
                    break;
                }

                list.Add(IPAddrRanges[index]);
            }

            result.IPAddrRanges = list.ToArray();
            // Points at the first range not yet handled, or at Length once all have been used.
            lastIndex = index;

            return result;
        }
        #endregion
    }
}
