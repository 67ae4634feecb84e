using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ElnoVan.Common;

namespace ElnoVan.Model
{
    /// <summary>
    /// Details about one device found by a search, passed to listeners.
    /// </summary>
    public class SearchModelEventArgs : System.EventArgs
    {
        public string ipAddress;

        public string macAddress;

        public string modelName;

        public Mivolix.EDAdmin.ComLib.Dto.Device.DHCPFlag dhcp;

        public Mivolix.EDAdmin.ComLib.Dto.Device.ENPCFlag enpc;

        public string manufacturer;

        public DateTime registeredDate;
    }

    /// <summary>
    /// Reports, by index, whether a search finished successfully.
    /// </summary>
    public class FinishedSearchModelEventArgs : System.EventArgs
    {
        public int index;

        public bool success;
    }

    /// <summary>
    /// Network search for the client's discovery: an ENPC probe over the addresses of
    /// DiscoverSetting through the device link (BoronCustomClient), then per answering device its
    /// MAC, IP setting, device type and model name over ENPC (scanners over SNMP). Found is raised
    /// for each device, Finished when the probe has ended; the probe is cancelled once no device
    /// was found for the option's wait time (ResetStopTimer restarts that wait).
    /// </summary>
    public class SearchModel
    {
        private const string MANUFACTURER_MIVOLIX = "MIVOLIX";

        /// <summary>
        /// Times the MAC read through the IP address must equal the MAC of the probe answer.
        /// </summary>
        private const int REPEAT_COUNT_VERIFY_MAC = 3;

        public delegate void SearchModelEventHandler(object sender, SearchModelEventArgs e);

        public delegate void FinishedSearchModelEventHandler(object sender, FinishedSearchModelEventArgs e);

        public event SearchModelEventHandler Found;

        public event FinishedSearchModelEventHandler Finished;

        /// <summary>
        /// ENPC exchanges run one device at a time.
        /// </summary>
        private static readonly object m_ENPCLock = new object();

        private BoronCustomClient m_BCClient;

        private HashSet<string> m_MacAddrTable = new HashSet<string>();

        private List<Task> m_Tasks = new List<Task>();

        private System.Timers.Timer m_StopTimer;

        private volatile bool m_IsStopped = false;

        private readonly bool m_SNMPDiscovery;

        public SearchModel()
        {
            this.m_SNMPDiscovery = OptionSettings.GetInstance().DiscoverSetting.SnmpDiscovery == (int)ONOFF.ON;
            this.m_BCClient = BoronCustomClient.GetInstance();
            this.m_BCClient.Found += this.BCClient_Found;
            this.m_BCClient.Finished += this.BCClient_Finished;
        }

        /// <summary>
        /// The discovery conditions of this search
        /// </summary>
        public DiscoverConditionSetting DiscoverSetting { get; set; }

        /// <summary>
        /// Index of the running probe; Found and Finished events of other probes are not this search's.
        /// </summary>
        public int ProbeEventIndex { get; private set; }

        /// <summary>
        /// Starts the probe; false when it did not start.
        /// </summary>
        public bool Execute()
        {
            BoronCustomClientOptionForProbe option = this.MakeProbeOption();
            this.ProbeEventIndex = this.m_BCClient.Probe(option, false);
            if (0 >= this.ProbeEventIndex)
            {
                return false;
            }

            this.m_StopTimer = new System.Timers.Timer(Math.Max(option.TimeOut, 1)) { AutoReset = false };
            this.m_StopTimer.Elapsed += (sender, e) => this.m_BCClient.CancelProbe();
            this.m_StopTimer.Start();
            return true;
        }

        /// <summary>
        /// Stops the search; the probe ends with Finished.
        /// </summary>
        public void StopDiscover()
        {
            this.m_IsStopped = true;
            if (this.m_StopTimer != null)
            {
                this.m_StopTimer.Stop();
            }
            this.m_BCClient.CancelProbe();
        }

        /// <summary>
        /// Restarts the wait after which the probe is cancelled.
        /// </summary>
        public void ResetStopTimer()
        {
            System.Timers.Timer timer = this.m_StopTimer;
            if (timer != null && !this.m_IsStopped)
            {
                timer.Stop();
                timer.Start();
            }
        }

        /// <summary>
        /// Detaches from the device link.
        /// </summary>
        public void Cleanup()
        {
            this.m_BCClient.Found -= this.BCClient_Found;
            this.m_BCClient.Finished -= this.BCClient_Finished;
            if (this.m_StopTimer != null)
            {
                this.m_StopTimer.Stop();
                this.m_StopTimer.Dispose();
                this.m_StopTimer = null;
            }
        }

        /// <summary>
        /// Probe option of DiscoverSetting (EnpcCommunicationModel.MakeProbeOption over these conditions).
        /// </summary>
        private BoronCustomClientOptionForProbe MakeProbeOption()
        {
            var ret = new BoronCustomClientOptionForProbe();
            var option = OptionSettings.GetInstance();
            DiscoverConditionSetting setting = this.DiscoverSetting ?? option.DiscoverSetting;

            ret.TimeOut = (uint)(option.DeviceMenu.WaitTime * 1000);
            ret.MaxRetry = 2;

            if (setting.DiscoverByIPAddress == NeedDeviceSearch.Yes)
            {
                foreach (string address in setting.UnicastAddresses)
                {
                    if (IPHelper.IsIPAddress(address))
                    {
                        ret.AddUnicastIPAddress(address);
                    }
                }
            }

            if (setting.DiscoverByIPAddressRange == NeedDeviceSearch.Yes)
            {
                foreach (IPAddressSet item in setting.GetEnablIPRangeList())
                {
                    if (IPHelper.IsIPAddress(item.IPAddress1) && IPHelper.IsIPAddress(item.IPAddress2))
                    {
                        ret.AddIPAddressRange(item.IPAddress1, item.IPAddress2);
                    }
                }
            }

            if (setting.DiscoverByNetworkAddress == NeedDeviceSearch.Yes)
            {
                foreach (IPAddressSet item in setting.NetworkAddresses)
                {
                    if (IPHelper.IsIPAddress(item.IPAddress1) && IPHelper.IsIPAddress(item.IPAddress2))
                    {
                        ret.AddIPv4AddressSet(item.IPAddress1, item.IPAddress2);
                    }
                }
            }

            ret.SLPmultiCastTTL = setting.DiscoverByMulticastPacket == NeedDeviceSearch.Yes ? (uint)setting.MulticastTTL : 0;
            ret.DisableV1 = option.SNMPv1Settings.UseSNMPv1 == NeedDeviceSearch.No;

            return ret;
        }

        private void BCClient_Found(object sender, Mivolix.Core.SearchEventArgs e)
        {
            if (this.m_IsStopped || e.index != this.ProbeEventIndex)
            {
                return;
            }

            string ip = e.ipAddress;
            string mac = e.macAddress;
            lock (this.m_Tasks)
            {
                // A device answering on several interfaces is taken once.
                if (!this.m_MacAddrTable.Add(mac))
                {
                    return;
                }
                this.m_Tasks.Add(Task.Factory.StartNew(() => this.Completed(this.DoWorkSnmp(this.DoWork(ip, mac)))));
            }
        }

        private void BCClient_Finished(object sender, Mivolix.Core.FinishedSearchEventArgs e)
        {
            if (e.index != this.ProbeEventIndex)
            {
                return;
            }

            // The devices that answered are looked up before the search counts as finished.
            Task[] tasks;
            lock (this.m_Tasks)
            {
                tasks = this.m_Tasks.ToArray();
            }
            Task.WaitAll(tasks);

            if (this.Finished != null)
            {
                this.Finished(this, new FinishedSearchModelEventArgs { index = e.index, success = e.success });
            }
        }

        /// <summary>
        /// Reads the device's data over ENPC; null when it is not to be reported.
        /// </summary>
        private SearchModelEventArgs DoWork(string ipAddress, string macAddress)
        {
            bool isGetMACSuccess = true;
            SearchModelEventArgs item = new SearchModelEventArgs { registeredDate = DateTime.Now };
            IPSettingTypeForENPC ipSettingType;

            lock (m_ENPCLock)
            {
                if (this.m_IsStopped)
                {
                    return null;
                }

                EnpcCommunicationModel enpcCommunication = new EnpcCommunicationModel();
                var option = enpcCommunication.MakePacketOption(ipAddress, string.Empty);

                for (int index = 0; index < REPEAT_COUNT_VERIFY_MAC; index++)
                {
                    item.macAddress = enpcCommunication.GetMacAddress(option);

                    // it could not connect to the device with IP address
                    if (string.IsNullOrEmpty(item.macAddress))
                    {
                        isGetMACSuccess = false;
                        option = enpcCommunication.MakePacketOption(string.Empty, macAddress);
                        item.macAddress = macAddress;
                        item.ipAddress = (IpAddressUtility.IsValidIpAddress(ipAddress) && this.m_SNMPDiscovery) ? ipAddress : "NotSet";
                        break;
                    }

                    // the device answering on the IP address is not the one of the probe answer
                    if (item.macAddress != macAddress)
                    {
                        option = enpcCommunication.MakePacketOption(string.Empty, macAddress);
                        item.macAddress = macAddress;
                        break;
                    }
                }

                ipSettingType = enpcCommunication.GetIPSettingTypeForENPC(option);
                if (IPSettingTypeForENPC.Other == ipSettingType)
                {
                    option = enpcCommunication.MakePacketOption(string.Empty, macAddress);
                    item.ipAddress = (IpAddressUtility.IsValidIpAddress(ipAddress) && this.m_SNMPDiscovery) ? ipAddress : "NotSet";
                }
                else if ("NotSet" != item.ipAddress)
                {
                    item.ipAddress = ipAddress;
                }

                DeviceTypeForENPC deviceType = enpcCommunication.GetDeviceTypeForENPC(option);
                if (DeviceTypeForENPC.Scanner == deviceType)
                {
                    // Scanners are read over SNMP (DoWorkSnmp).
                    if (IpAddressUtility.IsValidIpAddress(item.ipAddress) && this.m_SNMPDiscovery)
                    {
                        item.manufacturer = null;
                        SetDHCPAndENPCFlag(item, ipSettingType);
                        return item;
                    }
                    return null;
                }

                if (isGetMACSuccess == false)
                {
                    item.ipAddress = "NotSet";
                }

                item.modelName = enpcCommunication.GetModelName(option, deviceType);
                if (string.IsNullOrEmpty(item.modelName))
                {
                    return null;
                }
            }

            item.manufacturer = MANUFACTURER_MIVOLIX;
            SetDHCPAndENPCFlag(item, ipSettingType);
            return item;
        }

        /// <summary>
        /// Reads a scanner's manufacturer, model name and MAC over SNMP.
        /// </summary>
        private SearchModelEventArgs DoWorkSnmp(SearchModelEventArgs item)
        {
            if (item == null || this.m_IsStopped)
            {
                return null;
            }
            if (item.manufacturer != null)
            {
                return item;
            }

            SnmpCommunicationModel snmpComm = new SnmpCommunicationModel();
            SnmpResult result;
            SnmpClientVersion2 snmp = null;
            try
            {
                snmp = SnmpUtility.GetAvailableSnmpClient(item.ipAddress, out result, null);
                if (snmp == null)
                {
                    return null;
                }

                snmpComm.CollectValues(snmp);
                item.manufacturer = snmpComm.GetManufacturer();
                item.modelName = snmpComm.GetModelName(item.manufacturer);
                if (string.IsNullOrEmpty(item.macAddress))
                {
                    item.macAddress = snmpComm.GetMacAddress(snmp);
                }
            }
            finally
            {
                if (snmp != null)
                {
                    snmp.Dispose();
                }
            }

            if (string.IsNullOrEmpty(item.manufacturer) || string.IsNullOrEmpty(item.modelName) || string.IsNullOrEmpty(item.macAddress))
            {
                return null;
            }
            return item;
        }

        private void Completed(SearchModelEventArgs item)
        {
            if (item == null || this.m_IsStopped)
            {
                return;
            }
            if (this.Found != null)
            {
                this.Found(this, item);
            }
        }

        /// <summary>
        /// DHCP and ENPC flags of the IP setting type: DHCP/AutoIP and static are ENPC devices.
        /// </summary>
        private static void SetDHCPAndENPCFlag(SearchModelEventArgs item, IPSettingTypeForENPC ipSettingType)
        {
            switch (ipSettingType)
            {
                case IPSettingTypeForENPC.Auto:
                    item.dhcp = Mivolix.EDAdmin.ComLib.Dto.Device.DHCPFlag.Enable;
                    item.enpc = Mivolix.EDAdmin.ComLib.Dto.Device.ENPCFlag.Enable;
                    break;
                case IPSettingTypeForENPC.Manual:
                    item.dhcp = Mivolix.EDAdmin.ComLib.Dto.Device.DHCPFlag.Disable;
                    item.enpc = Mivolix.EDAdmin.ComLib.Dto.Device.ENPCFlag.Enable;
                    break;
                default:
                    item.dhcp = Mivolix.EDAdmin.ComLib.Dto.Device.DHCPFlag.NotSpecified;
                    item.enpc = Mivolix.EDAdmin.ComLib.Dto.Device.ENPCFlag.Disable;
                    break;
            }
        }
    }
}
