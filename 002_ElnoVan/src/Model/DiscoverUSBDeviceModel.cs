using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.Common;

namespace ElnoVan.Model
{
    /// <summary>
    /// Discovery of the printers hanging on USB agents, run by the agent (StartUsbDeviceDiscovery)
    /// over the addresses of DiscoverSetting, or over the one address of the add-device dialog.
    /// Found is raised for each printer of each answering host, Add (add-device mode) once the
    /// hosts are done, then Finished.
    /// </summary>
    public class DiscoverUSBDeviceModel
    {
        /// <summary>
        /// Interval of the status polls (milliseconds)
        /// </summary>
        private const int STATUSCHECK_INTERVAL = 1000;

        public enum FinishedType
        {
            Complete,
            Error,
        }

        public delegate void DiscoverUSBDeviceModelEventHandler(object sender, DiscoverUSBDeviceModelEventArgs e);

        public delegate void FinishedDiscoverUSBDeviceModelEventHandler(object sender, FinishedDiscoverUSBDeviceModelEventArgs e);

        public delegate void AddNetworkDeviceModelEventHandler(object sender, EventArgs e);

        public event DiscoverUSBDeviceModelEventHandler Found;

        public event FinishedDiscoverUSBDeviceModelEventHandler Finished;

        /// <summary>
        /// Add-device mode: the USB hosts are done, the address may be a network printer.
        /// </summary>
        public event AddNetworkDeviceModelEventHandler Add;

        /// <summary>
        /// Address of the add-device dialog (empty in discovery mode)
        /// </summary>
        private string m_IPAddress = string.Empty;

        private volatile string m_RunId = string.Empty;

        private volatile bool m_IsStopped = false;

        public DiscoverUSBDeviceModel()
        {
        }

        public DiscoverUSBDeviceModel(string ipAddress)
        {
            this.m_IPAddress = ipAddress;
        }

        /// <summary>
        /// The discovery conditions (discovery mode)
        /// </summary>
        public DiscoverConditionSetting DiscoverSetting { get; set; }

        /// <summary>
        /// Starts the discovery.
        /// </summary>
        public void Execute()
        {
            Task.Factory.StartNew(() => this.Discover());
        }

        /// <summary>
        /// Stops the discovery.
        /// </summary>
        public void StopDiscover()
        {
            this.m_IsStopped = true;

            EDAComClient client = EDAComClient.GetInstance();
            if (client != null && !string.IsNullOrEmpty(this.m_RunId))
            {
                client.StopUsbDeviceDiscovery(this.m_RunId);
            }
        }

        private void Discover()
        {
            FinishedType type = FinishedType.Complete;
            EDAComClient client = EDAComClient.GetInstance();
            List<IPAddressRange> ranges = this.GetAddressRanges();

            if (client == null)
            {
                type = FinishedType.Error;
            }
            else if (ranges.Count > 0 && !this.m_IsStopped)
            {
                OptionSettings option = OptionSettings.GetInstance();
                DiscoveryConfiguration configuration = new DiscoveryConfiguration
                {
                    Timeout = option.DeviceMenu.WaitTime,
                    AgentPort = option.UsbSetting.UsbAgentPort,
                    IPAddressRangeList = ranges.ToArray()
                };
                this.m_RunId = client.StartUsbDeviceDiscovery(new List<DiscoveryConfiguration> { configuration });
                if (string.IsNullOrEmpty(this.m_RunId))
                {
                    type = FinishedType.Error;
                }

                // Each host is a status of the run, its ID the host's address as a number; the
                // printers of a host that ended Complete are read by that ID.
                HashSet<string> doneHosts = new HashSet<string>();
                while (type == FinishedType.Complete && !this.m_IsStopped)
                {
                    DeviceService service = client.GetUsbDeviceDiscoveryStatus(this.m_RunId);
                    if (service == null)
                    {
                        type = FinishedType.Error;
                        break;
                    }

                    foreach (CollectingStatus status in service.CollectingStatusList ?? new CollectingStatus[0])
                    {
                        if (status.Status == CollectingStatusCode.Complete && doneHosts.Add(status.DeviceId))
                        {
                            foreach (Device device in client.GetDiscoveredUsbDevices(status.DeviceId) ?? new Device[0])
                            {
                                if (!this.m_IsStopped && this.Found != null)
                                {
                                    this.Found(this, new DiscoverUSBDeviceModelEventArgs { device = device });
                                }
                            }
                        }
                    }

                    if (service.RunStatus == RunStatusCode.Complete || service.RunStatus == RunStatusCode.Canceled)
                    {
                        break;
                    }
                    if (service.RunStatus == RunStatusCode.Failure)
                    {
                        type = FinishedType.Error;
                        break;
                    }
                    Thread.Sleep(STATUSCHECK_INTERVAL);
                }
            }

            if (!string.IsNullOrEmpty(this.m_IPAddress) && type == FinishedType.Complete && !this.m_IsStopped && this.Add != null)
            {
                this.Add(this, EventArgs.Empty);
            }

            if (this.Finished != null)
            {
                this.Finished(this, new FinishedDiscoverUSBDeviceModelEventArgs { type = type });
            }
        }

        /// <summary>
        /// The dialog's address, or the enabled ranges and single addresses of DiscoverSetting
        /// when the option's USB discovery is on.
        /// </summary>
        private List<IPAddressRange> GetAddressRanges()
        {
            List<IPAddressRange> ranges = new List<IPAddressRange>();

            if (!string.IsNullOrEmpty(this.m_IPAddress))
            {
                ranges.Add(new IPAddressRange { StartIPAddress = this.m_IPAddress, EndIPAddress = this.m_IPAddress });
                return ranges;
            }

            DiscoverConditionSetting setting = this.DiscoverSetting;
            if (setting == null || OptionSettings.GetInstance().DiscoverSetting.UsbDiscovery != (int)ONOFF.ON)
            {
                return ranges;
            }

            if (setting.DiscoverByIPAddressRange == NeedDeviceSearch.Yes)
            {
                foreach (IPAddressSet item in setting.GetEnablIPRangeList())
                {
                    if (IPHelper.IsIPAddress(item.IPAddress1) && IPHelper.IsIPAddress(item.IPAddress2))
                    {
                        ranges.Add(new IPAddressRange { StartIPAddress = item.IPAddress1, EndIPAddress = item.IPAddress2 });
                    }
                }
            }

            if (setting.DiscoverByIPAddress == NeedDeviceSearch.Yes)
            {
                foreach (string address in setting.UnicastAddresses)
                {
                    if (IPHelper.IsIPAddress(address))
                    {
                        ranges.Add(new IPAddressRange { StartIPAddress = address, EndIPAddress = address });
                    }
                }
            }

            return ranges;
        }

        public class DiscoverUSBDeviceModelEventArgs : EventArgs
        {
            public Device device;
        }

        public class FinishedDiscoverUSBDeviceModelEventArgs : EventArgs
        {
            public FinishedType type;
        }
    }
}
