/*
 * Builds ENPC packet and probe options and queries a device through the BoronCustomClient
 * instance. MakeProbeOption turns the discovery settings into probe targets. Each getter first
 * tries unicast when the option allows it and falls back to broadcast if unicast found nothing. A
 * getter returns Unknown or an empty string instead of throwing, so callers test the value rather
 * than catch.
 */
using ElnoVan.Common;

namespace ElnoVan.Model
{
    public class EnpcCommunicationModel
    {
        private const int GET_IP_FROM_MAC_MAXRETRY = 2;

        private BoronCustomClient m_Client;

        public EnpcCommunicationModel()
        {
            this.m_Client = BoronCustomClient.GetInstance();
        }

        /// <summary>
        /// Returns null when both addresses are empty. The getters below treat a null option as
        /// "nothing found".
        /// </summary>
        public BoronCustomClientOptionForPacket MakePacketOption(string ipAddress, string macAddress)
        {
            if (Argument.IsNullOrEmpty(ipAddress) && Argument.IsNullOrEmpty(macAddress))
            {
                return null;
            }

            // An option with the IP filled and the MAC empty targets the device by IP; with the IP
            // empty and the MAC filled, it targets by MAC.
            return new BoronCustomClientOptionForPacket
            {
                TimeOut = 5000,
                MaxRetry = 1,
                IPAddress = ipAddress,
                MacAddress = macAddress,
                Type = BoronCustomClientOptionForPacket.PacketType.ENPC
            };
        }

        /// <summary>
        /// The probe targets come from the enabled discovery settings; entries that are not valid
        /// IP addresses are skipped.
        /// </summary>
        public BoronCustomClientOptionForProbe MakeProbeOption()
        {
            var ret = new BoronCustomClientOptionForProbe();
            var option = OptionSettings.GetInstance();

            // WaitTime is multiplied by 1000, so a WaitTime of 3 gives a TimeOut of 3000.
            ret.TimeOut = (uint)(option.DeviceMenu.WaitTime * 1000);
            ret.MaxRetry = 2;

            if (option.DiscoverSetting.DiscoverByIPAddress == NeedDeviceSearch.Yes)
            {
                foreach (string address in option.DiscoverSetting.UnicastAddresses)
                {
                    if (IPHelper.IsIPAddress(address))
                    {
                        ret.AddUnicastIPAddress(address);
                    }
                }
            }

            if (option.DiscoverSetting.DiscoverByIPAddressRange == NeedDeviceSearch.Yes)
            {
                foreach (IPAddressSet item in option.DiscoverSetting.GetEnablIPRangeList())
                {
                    if (IPHelper.IsIPAddress(item.IPAddress1) && IPHelper.IsIPAddress(item.IPAddress2))
                    {
                        ret.AddIPAddressRange(item.IPAddress1, item.IPAddress2);
                    }
                }
            }

            if (option.DiscoverSetting.DiscoverByNetworkAddress == NeedDeviceSearch.Yes)
            {
                foreach (IPAddressSet item in option.DiscoverSetting.NetworkAddresses)
                {
                    if (IPHelper.IsIPAddress(item.IPAddress1) && IPHelper.IsIPAddress(item.IPAddress2))
                    {
                        ret.AddIPv4AddressSet(item.IPAddress1, item.IPAddress2);
                    }
                }
            }

            if (option.DiscoverSetting.DiscoverByMulticastPacket == NeedDeviceSearch.Yes)
            {
                ret.SLPmultiCastTTL = (uint)(option.DiscoverSetting.MulticastTTL);
            }
            else
            {
                // A TTL of 0 is set when multicast discovery is off.
                ret.SLPmultiCastTTL = 0;
            }

            // SNMPv1 is disabled only when UseSNMPv1 is No.
            ret.DisableV1 = option.SNMPv1Settings.UseSNMPv1 == NeedDeviceSearch.No;

            return ret;
        }

        public DeviceTypeForENPC GetDeviceTypeForENPC(BoronCustomClientOptionForPacket option)
        {
            if (option == null)
            {
                return DeviceTypeForENPC.UnKnown;
            }

            if (Argument.IsNullOrEmpty(option.IPAddress) && Argument.IsNullOrEmpty(option.MacAddress))
            {
                return DeviceTypeForENPC.UnKnown;
            }

            try
            {
                var ret = DeviceTypeForENPC.UnKnown;

                // Unicast
                if (option.CanUnicast)
                {
                    // A unicast answer is kept; broadcast is tried only if this left the type
                    // Unknown.
                    ret = this.m_Client.GetDeviceType(option, true);
                }

                // Broadcast
                if (ret == DeviceTypeForENPC.UnKnown && option.CanBroadcast)
                {
                    ret = this.m_Client.GetDeviceType(option, false);
                }

                return ret;
            }
            catch
            {
                // Any exception from the client reads as an unrecognised device.
                return DeviceTypeForENPC.UnKnown;
            }
        }

        public IPSettingTypeForENPC GetIPSettingTypeForENPC(BoronCustomClientOptionForPacket option)
        {
            if (option == null)
            {
                return IPSettingTypeForENPC.Unknown;
            }

            if (Argument.IsNullOrEmpty(option.IPAddress) && Argument.IsNullOrEmpty(option.MacAddress))
            {
                return IPSettingTypeForENPC.Unknown;
            }

            try
            {
                var ret = IPSettingTypeForENPC.Unknown;

                // Unicast
                if (option.CanUnicast)
                {
                    ret = this.m_Client.GetIPSettingType(option, true);
                }

                // Broadcast
                if (ret == IPSettingTypeForENPC.Unknown && option.CanBroadcast)
                {
                    ret = this.m_Client.GetIPSettingType(option, false);
                }

                return ret;
            }
            catch
            {
                return IPSettingTypeForENPC.Unknown;
            }
        }

        public string GetModelName(BoronCustomClientOptionForPacket option, DeviceTypeForENPC deviceType)
        {
            if (option == null)
            {
                return string.Empty;
            }
            // Returns empty only when both addresses are empty and a device type is known. With an
            // Unknown type and no addresses, the query still goes ahead.
            if ((Argument.IsNullOrEmpty(option.IPAddress) && Argument.IsNullOrEmpty(option.MacAddress)) && deviceType != DeviceTypeForENPC.UnKnown)
            {
                return string.Empty;
            }

            try
            {
                var ret = string.Empty;

                // Unicast
                if (option.CanUnicast)
                {
                    ret = this.m_Client.GetModelName(deviceType, option, true);
                }

                // Broadcast
                if (Argument.IsNullOrEmpty(ret) && option.CanBroadcast)
                {
                    ret = this.m_Client.GetModelName(deviceType, option, false);
                }

                return ret;
            }
            catch
            {
                return string.Empty;
            }
        }

        public string GetMacAddress(BoronCustomClientOptionForPacket option)
        {
            if (option == null)
            {
                return string.Empty;
            }
            // Needs an IP even when a MAC is set, so an option built from a MAC alone always
            // yields an empty string.
            if (Argument.IsNullOrEmpty(option.IPAddress))
            {
                return string.Empty;
            }

            try
            {
                var ret = string.Empty;

                // Unicast
                if (option.CanUnicast)
                {
                    ret = this.m_Client.GetMacAddress(option, true);
                }

                // Broadcast
                if (Argument.IsNullOrEmpty(ret) && option.CanBroadcast)
                {
                    ret = this.m_Client.GetMacAddress(option, false);
                }

                return ret;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
