using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.EDAdmin.ComLib.Dto.Option;

namespace Mivolix.PCC
{
    /// <summary>
    /// ENPC probe settings of the agent: the discovery addresses and wait time of the stored
    /// option settings, and the probe that looks a DHCP device up again by its MAC address.
    /// </summary>
    public class ConfigurationHelperENPC
    {
        public static readonly ConfigurationHelperENPC Default = new ConfigurationHelperENPC();

        public BoronCustomClientOptionForProbe MakeProbeOption()
        {
            OptionSettings settings = AppSettingAccessor.GetInstance().OptionSettings;
            var option = new BoronCustomClientOptionForProbe();
            // WaitTime is in seconds.
            option.TimeOut = (uint)(settings.DeviceMenu.WaitTime * 1000);
            option.MaxRetry = 2;

            DiscoverConditionSetting discover = settings.DiscoverSetting;
            if (discover.DiscoverByIPAddress == 1 && discover.UnicastAddresses != null)
            {
                foreach (string address in discover.UnicastAddresses)
                {
                    option.AddUnicastIPAddress(address);
                }
            }
            if (discover.DiscoverByIPAddressRange == 1 && discover.IPAddrRanges != null)
            {
                foreach (IPAddressSet range in discover.IPAddrRanges)
                {
                    if (range.IsChecked == 1)
                    {
                        option.AddIPAddressRange(range.IPAddress1, range.IPAddress2);
                    }
                }
            }
            if (discover.DiscoverByNetworkAddress == 1 && discover.NetworkAddresses != null)
            {
                foreach (IPAddressSet network in discover.NetworkAddresses)
                {
                    option.AddIPv4AddressSet(network.IPAddress1, network.IPAddress2);
                }
            }
            return option;
        }

        public BoronCustomClientOptionForProbe MakeProbeOption(string mac)
        {
            BoronCustomClientOptionForProbe option = MakeProbeOption();
            option.MacAddress = mac;
            return option;
        }

        /// <summary>
        /// Looks the device up by its MAC address. A new address is stored in the device and in
        /// the database.
        /// </summary>
        /// <returns>the device's IP address, "" when it does not answer</returns>
        public string ProbeENPC(Device device, OptionSettings settings)
        {
            string ip = BoronCustomClientForEDA.GetInstance().GetIpAddress(device.Ip, device.Mac);
            if (string.IsNullOrEmpty(ip))
            {
                return string.Empty;
            }
            if (ip != device.Ip)
            {
                DBAccessProcedure.UpdateDeviceIpAddress(device.Id, ip);
                device.Ip = ip;
            }
            return ip;
        }
    }
}
