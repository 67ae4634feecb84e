/*
 * Discovers network devices by sending a probe through the shared BoronCustomClient and turning
 * each Found response into a new, re-registered or updated Device record. The constructor loads
 * known devices into the shared MAC-to-id dictionaries and subscribes to the client's events.
 * DiscoverDevices then starts the probe and blocks until the user cancels or an idle timer
 * expires. Each new MAC runs DoWork, which queries the device over ENPC, then optionally
 * DoWorkSnmp, then Completed, which picks the registration path. The Finished event triggers
 * Cleanup, which unsubscribes the handlers and disposes the timer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.PCC;

namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// NW-specific UDP discovery/probe execution.
    /// </summary>
    public sealed class NwDiscoveryModel : DiscoveryModel
    {
        /// <summary>
        /// Manufacturer name for MIVOLIX devices.
        /// </summary>
        private const string MANUFACTURER_MIVOLIX = "MIVOLIX";

        /// <summary>
        /// Number of times to repeat MAC address verification after discovery.
        /// If MAC addresses do not match consistently across repetitions,
        /// the device is considered inaccessible.
        /// </summary>
        private const int REPEAT_COUNT_VERIFY_MAC = 3;

        #region Constructor

        /// <summary>
        /// Static, so the lock is shared by every instance: the ENPC exchanges of all DoWork tasks
        /// run one at a time even though Found events start them in parallel.
        /// </summary>
        private static readonly object m_ENPCLock = new object();
        /// <summary>
        /// Index returned by Probe; Found events carrying any other index belong to another probe
        /// and are ignored.
        /// </summary>
        private int m_ProbeEventIndex;
        private BoronCustomClient m_BCClient;
        /// <summary>
        /// MACs already seen in this run. The first response per MAC starts work, and later ones,
        /// such as answers from other interfaces of the same device, are dropped.
        /// </summary>
        private HashSet<string> m_MacAddrTable;
        /// <summary>
        /// Idle timeout timer. Its Elapsed handler and Cleanup set this field to null, which is the
        /// signal the polling loop in DiscoverDevices waits for.
        /// </summary>
        private System.Timers.Timer m_DiscoveryTimer;
        /// <summary>
        /// Initialised to true but overwritten in the constructor from the SnmpDiscovery option,
        /// where 1 means on.
        /// </summary>
        private readonly bool m_SNMPDiscovery = true;

        public NwDiscoveryModel(DeviceDiscoveryParameter deviceDiscoveryParameter)
            : base(deviceDiscoveryParameter)
        {
            // The dictionaries are static, so constructing a model replaces them for all discovery
            // models with a fresh snapshot of the database.
            DiscoveryModel.m_MacDeviceIdDict = new Dictionary<string, long>();
            DiscoveryModel.m_MacDeviceIdDictDeleteDevices = new Dictionary<string, long>();
            List<Device> devices = null;
            lock (m_DBAccessLock)
            {
                // Read under the shared database lock, like every DBAccessProcedure call in this
                // class.
                devices = DBAccessProcedure.GetDevice(-1, true);
            }

            if (devices.Count != 0)
            {
                foreach (var device in devices)
                {
                    // Devices without a MAC cannot be matched against probe responses, so they are
                    // left out of both dictionaries.
                    if (device.Mac == null)
                    {
                        continue;
                    }

                    // When several rows share a MAC, only the first one in the returned order is
                    // kept, and only that row's DeleteFlag decides whether the MAC counts as
                    // deleted. Example: rows (id 5, deleted) then (id 9, active) with the same MAC
                    // map the MAC to 5 and also put it in the deleted dictionary.
                    if (!DiscoveryModel.m_MacDeviceIdDict.ContainsKey(device.Mac))
                    {
                        DiscoveryModel.m_MacDeviceIdDict.Add(device.Mac, device.Id);

                        // Registered previously deleted device information
                        if (device.DeleteFlag == 1
                            && !DiscoveryModel.m_MacDeviceIdDictDeleteDevices.ContainsKey(device.Mac))
                        {
                            DiscoveryModel.m_MacDeviceIdDictDeleteDevices.Add(device.Mac, device.Id);
                        }
                    }
                }
            }

            // Read before any probe starts: it decides whether DoWorkSnmp runs and whether
            // scanners are kept at all.
            m_SNMPDiscovery = AppSettingAccessor.GetInstance().OptionSettings.DiscoverSetting.SnmpDiscovery == 1;
            m_BCClient = BoronCustomClient.GetInstance();
            // Both handlers are removed again in Cleanup; Found is also removed when the polling
            // loop ends by cancel or timeout.
            m_BCClient.Found += BCClient_Found;
            m_BCClient.Finished += BCClient_Finished;

            m_MacAddrTable = new HashSet<string>();
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Run the device discovery.
        /// </summary>
        public override void DiscoverDevices()
        {
            logger.DebugFormat("[NW] Start device discovery. {0}.", this.m_DeviceDiscoveryParameter.ToString());
            logger.DebugFormat("SNMP discovery is {0}.", this.m_SNMPDiscovery.ToString());

            // The probe timeout from this option is reused below as the idle timer interval.
            BoronCustomClientOptionForProbe option = ConfigurationHelperENPC.Default.MakeProbeOption();
            m_ProbeEventIndex = m_BCClient.Probe(option, false);
            // A non-positive index means the probe was not started; no timer or polling loop is
            // created and the method returns at once.
            if (0 >= m_ProbeEventIndex)
            {
                return;
            }

            // Start a timer to stop Found event receiving processing when Timeout has occurred.
            m_DiscoveryTimer = new System.Timers.Timer(option.TimeOut);
            m_DiscoveryTimer.Elapsed += DiscoveryTimer_Elapsed;
            m_DiscoveryTimer.Start();
            GC.KeepAlive(m_DiscoveryTimer);

            // The polling task is waited on, so DiscoverDevices blocks its caller until discovery
            // is canceled or the timer field has been cleared.
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    // Checked once per second; user cancellation wins over timeout when both hold
                    // in the same pass.
                    if (this.IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
                    {
                        // Cancel device discovery by an application user
                        logger.DebugFormat("[NW] Cancel device discovery. CurrentMethod:{0}", MethodBase.GetCurrentMethod().Name);
                        m_BCClient.Found -= BCClient_Found;
                        // Found is unsubscribed before the probe is stopped, so no new DoWork
                        // tasks start while it shuts down.
                        m_BCClient.CancelProbe();

                        break;
                    }

                    // Null here means DiscoveryTimer_Elapsed or Cleanup ran, i.e. no accepted
                    // device arrived within one timeout interval since the last restart in
                    // Completed.
                    if (m_DiscoveryTimer == null)
                    {
                        // Device discovery is timeout.
                        logger.DebugFormat("[NW] Device discovery is timeout.");
                        m_BCClient.Found -= BCClient_Found;
                        m_BCClient.CancelProbe();

                        break;
                    }

                    // The one-second sleep means stopping can lag the actual cancel or timeout by
                    // up to a second.
                    Thread.Sleep(1000);
                }
            }).Wait();
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Extracts device information from the received response.
        /// If the network settings are DHCP, obtain the IP address from the received response,
        /// otherwise "NotSet" will be set for the IP address.
        /// </summary>
        /// <param name="ipAddress">IP address string</param>
        /// <param name="macAddress">MAC address string</param>
        private DiscoveryItem DoWork(string ipAddress, string macAddress)
        {
            // Cancellation is rechecked before each ENPC step so a canceled run stops early and
            // yields null, which Completed ignores.
            if (this.IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
            {
                logger.DebugFormat("[NW] Cancel device discovery. CurrentMethod:{0}", MethodBase.GetCurrentMethod().Name);

                return null;
            }

            bool isGetMACSuccess = true;
            DiscoveryItem item = new DiscoveryItem();
            item.RegisteredDate = DateTime.UtcNow;

            // All device communication happens inside the static lock; cancellation is checked
            // again after acquiring it because waiting for the lock may take a while.
            lock (m_ENPCLock)
            {
                if (this.IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
                {
                    logger.DebugFormat("[NW] Cancel device discovery. CurrentMethod:{0}", MethodBase.GetCurrentMethod().Name);

                    return null;
                }

                EnpcCommunicationModel enpcCommunication = new EnpcCommunicationModel();
                // The first option addresses the device by the IP from the probe response; later
                // steps switch to MAC addressing when the IP route fails or disagrees.
                var option = enpcCommunication.MakePacketOption(ipAddress, String.Empty);

                int index;
                // Reads the MAC by IP up to REPEAT_COUNT_VERIFY_MAC times. Each pass either breaks
                // on a failure or mismatch, or confirms the same MAC again; three matching reads
                // leave the option addressing the IP.
                for (index = 0; index < REPEAT_COUNT_VERIFY_MAC; index++)
                {
                    // Using IP address in the search option,
                    // get the MAC address by SetPramRequest
                    item.MACAddress = enpcCommunication.GetMacAddress(option);

                    // it could not connect to the device with IP address
                    if (String.IsNullOrEmpty(item.MACAddress))
                    {
                        // From here the device is addressed by MAC, and isGetMACSuccess false
                        // forces NotSet for the IP further down unless the device turns out to be
                        // a scanner.
                        isGetMACSuccess = false;
                        option = enpcCommunication.MakePacketOption(string.Empty, macAddress);
                        item.MACAddress = macAddress;
                        // The probe IP is kept only when it is a valid address and SNMP discovery
                        // is on; otherwise it is marked NotSet.
                        if (IpAddressUtility.IsValidIpAddress(ipAddress) && this.m_SNMPDiscovery)
                        {
                            item.IPAddress = ipAddress;
                        }
                        else
                        {
                            item.IPAddress = "NotSet";
                        }

                        break;
                    }

                    // using search response packet,
                    // get the MAC address by GetPramRequest.
                    // if they do not have the same MAC address, the device cannot be accessed
                    if (item.MACAddress != macAddress)
                    {
                        option = enpcCommunication.MakePacketOption(string.Empty, macAddress);
                        item.MACAddress = macAddress;

                        break;
                    }
                }

                if (this.IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
                {
                    logger.DebugFormat("[NW] Cancel device discovery. CurrentMethod:{0}", MethodBase.GetCurrentMethod().Name);

                    return null;
                }

                // Queried over whichever addressing option the verification loop left in place.
                item.IPSettingType = (int)enpcCommunication.GetIPSettingTypeForENPC(option);

                // Does not extract information when the IP address setting information communication fails or
                // the DHCP setting is not acquired.
                if ((int)DCPIPAddrTypeForENPC.IPSETTING_TYPE_OTHER == item.IPSettingType)
                {
                    option = enpcCommunication.MakePacketOption(string.Empty, macAddress);
                    if (IpAddressUtility.IsValidIpAddress(ipAddress) && this.m_SNMPDiscovery)
                    {
                        item.IPAddress = ipAddress;
                    }
                    else
                    {
                        item.IPAddress = "NotSet";
                    }
                }
                else
                {
                    // Otherwise the probe IP is taken, unless an earlier step already marked it
                    // NotSet.
                    if ("NotSet" != item.IPAddress)
                    {
                        item.IPAddress = ipAddress;
                    }
                }

                if (this.IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
                {
                    logger.DebugFormat("[NW] Cancel device discovery. CurrentMethod:{0}", MethodBase.GetCurrentMethod().Name);

                    return null;
                }

                // Scanners leave this method early without a model name or manufacturer; those
                // come from DoWorkSnmp.
                item.DeviceType = (int)enpcCommunication.GetDeviceTypeForENPC(option);
                // Scanners are kept only when they have a usable IP and SNMP discovery is on,
                // because their details come from SNMP; in the non-SNMP path a scanner always
                // yields null.
                if ((int)DeviceTypeForENPC.Scanner == item.DeviceType)
                {
                    if (IpAddressUtility.IsValidIpAddress(item.IPAddress) && m_SNMPDiscovery)
                    {
                        return item;
                    }

                    return null;
                }

                // For non-scanners a failed MAC read by IP overrides any IP kept above. Example:
                // the read failed, the address is valid and SNMP is on, so the IP was set to the
                // probe address in the failure branch and now becomes NotSet.
                if (isGetMACSuccess == false)
                {
                    item.IPAddress = "NotSet";
                }

                if (this.IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
                {
                    logger.DebugFormat("[NW] Cancel device discovery. CurrentMethod:{0}", MethodBase.GetCurrentMethod().Name);
                    return null;
                }

                item.ModelName = enpcCommunication.GetModelName(option, (DeviceTypeForENPC)item.DeviceType);
                // An empty model name drops the result, so the device is not registered.
                if (String.IsNullOrEmpty(item.ModelName))
                {
                    return null;
                }
            }

            // Set outside the lock; non-scanner results always carry this manufacturer, while
            // scanners get theirs from SNMP.
            item.Manufacturer = MANUFACTURER_MIVOLIX;

            return item;
        }

        /// <summary>
        /// Second stage of the SNMP pipeline: receives DoWork's result and enriches only scanners
        /// with a valid IP via SNMP. Every other item, including one with an empty IP, passes
        /// through unchanged; null input or cancellation yields null.
        /// </summary>
        private DiscoveryItem DoWorkSnmp(DiscoveryItem item)
        {
            if (this.IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
            {
                logger.DebugFormat("[NW] Cancel device discovery. CurrentMethod:{0}", MethodBase.GetCurrentMethod().Name);

                return null;
            }

            if (item == null)
            {
                return null;
            }

            if (String.IsNullOrEmpty(item.IPAddress))
            {
                return item;
            }

            if (item.DeviceType == (int)DeviceTypeForENPC.Scanner && IpAddressUtility.IsValidIpAddress(item.IPAddress))
            {
                SnmpCommunicationModel snmpComm = new SnmpCommunicationModel();
                SnmpResult result;
                SnmpClientVersion2 snmp = null;

                try
                {
                    // If no SNMP client can be obtained, the item is returned as DoWork left it,
                    // without manufacturer or model.
                    snmp = SnmpUtility.GetAvailableSnmpClient(item.IPAddress, out result, null);
                    if (snmp == null)
                    {
                        return item;
                    }

                    // Values are collected once and then read for manufacturer and model; the MAC
                    // is read over SNMP only if ENPC left it empty.
                    snmpComm.CollectValues(snmp);
                    item.Manufacturer = snmpComm.GetManufacturer();
                    item.ModelName = snmpComm.GetModelName(item.Manufacturer);
                    if (String.IsNullOrEmpty(item.MACAddress))
                    {
                        item.MACAddress = snmpComm.GetMacAddress(snmp);
                    }
                }
                finally
                {
                    if (snmp != null)
                    {
                        // snmp will be null when exception occurred
                        snmp.Dispose();
                    }
                }

                // A scanner queried over SNMP is discarded unless all three identity fields were
                // filled.
                if (String.IsNullOrEmpty(item.Manufacturer) || String.IsNullOrEmpty(item.ModelName)
                    || String.IsNullOrEmpty(item.MACAddress))
                {
                    return null;
                }
            }

            return item;
        }

        /// <summary>
        /// A method to call after task completion.
        /// If discovery result information is acquired,
        /// carry out the server registration process and pass the acquired device information as an argument.
        /// </summary>
        /// <param name="item">DiscoveryItem instance.</param>
        private void Completed(DiscoveryItem item)
        {
            if (this.IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
            {
                // This is to avoid adding a log for the canceled task.
                // Because the discovery thread won't be stopped until the task completes.
                return;
            }

            // Null means DoWork or DoWorkSnmp rejected the device or saw a cancel.
            if (item == null)
            {
                return;
            }

            // Restart the timer to stop Found event receiving processing when Timeout has occurred.
            if (m_DiscoveryTimer != null)
            {
                // Stop then Start restarts the countdown, so the timeout measures time since the
                // last accepted device rather than since the probe began. Example: with a 10 s
                // timeout and devices accepted at 4 s and 9 s, the timer fires at 19 s if nothing
                // else arrives.
                m_DiscoveryTimer.Stop();
                m_DiscoveryTimer.Start();
            }

            Boolean isNewDevice, isDeleteDevice;
            // Both lookups happen under one lock so the new-or-deleted decision uses one
            // consistent view of the shared dictionaries; the database work below runs outside
            // this lock.
            lock (m_MacDeviceIdDictLock)
            {
                isNewDevice = !DiscoveryModel.m_MacDeviceIdDict.ContainsKey(item.MACAddress);
                isDeleteDevice = DiscoveryModel.m_MacDeviceIdDictDeleteDevices.ContainsKey(item.MACAddress);
            }

            // A MAC absent from the snapshot is new; a known MAC also listed as deleted goes to
            // re-registration; any other known MAC only gets its IP checked.
            if (isNewDevice)
            {
                this.RegisterNewDevice(item);
            }
            else if (isDeleteDevice)
            {
                this.RegisterRediscoveryDevice(item);
            }
            else
            {
                this.UpdateDevice(item);
            }
        }

        /// <summary>
        /// Register new device
        /// </summary>
        /// <param name="item">DiscoveryItem instance</param>
        private void RegisterNewDevice(DiscoveryItem item)
        {
            // Get the new device object data from the DB
            Device device = CreateNwDeviceNewData(item);

            lock (m_DBAccessLock)
            {
                // EML Device overwrite racing countermeasures
                DevicePasswordManager.GetInstance().SetPassword(device.Mac);
                // The returned device replaces the local one, so the id and other stored values
                // used for sorting and logging come from AddDevice.
                device = DBAccessProcedure.AddDevice(false, device);
            }

            // Sorting and the in-memory record for this run use the device as stored.
            AutoSortingManager.GetInstance().ApplyAutoSortingToDevice(device);

            // Save discovered device in memory
            DiscoveryDataManager.Instance.SetDiscoveredDevices(this.m_DeviceDiscoveryParameter.RunId, device);
            DiscoveryLogger.GetInstance().InfoFormat("Add a new device. (MAC: {0}, IP: {1})", device.Mac, device.Ip);

            logger.DebugFormat("[NW] Registerd new device. (MAC:{0}, IP:{1}, ID:{2})",
                device.Mac, device.Ip, device.Id);
        }

        /// <summary>
        /// Reregister device
        /// </summary>
        /// <param name="item">DiscoveryItem instance</param>
        private void RegisterRediscoveryDevice(DiscoveryItem item)
        {
            // The AddPastDataType option selects the behavior: NotAdd skips, ReplaceToData
            // rewrites the row with a new creation time, and any other value updates the existing
            // row.
            int addPastDataType =
                AppSettingAccessor.GetInstance().OptionSettings.RegularDiscovery.AddPastDataType;

            // If Re-Add/Replace is disabled, do nothing.
            if (addPastDataType == (int)AddPastDataTypeKind.NotAdd)
            {
                return;
            }

            // Get a device object data that was searched and registered in the past from MAC address
            Device device = DiscoveryModel.GetDeviceFromDBByMacAddr(item.MACAddress);

            if (device == null)
            {
                return;
            }

            // DHCP and ENPC flags are recomputed only when the IP changed; otherwise the stored
            // flags stay.
            if (device.Ip != item.IPAddress)
            {
                // Update IP address
                device.Ip = item.IPAddress;
                SetDHCPAndENPCFlag(ref device, item);
            }

            int result = -1;

            if (AddPastDataTypeKind.ReplaceToData == (AddPastDataTypeKind)addPastDataType)
            {
                device.CreatedDatetime = item.RegisteredDate;
                lock (m_DBAccessLock)
                {
                    device = DBAccessProcedure.AddDevice(true, device);
                }
                // For replace, success is judged by the returned device having a MAC and is mapped
                // to result 1, so both paths share the check below.
                if (!String.IsNullOrEmpty(device.Mac))
                {
                    result = 1;
                }
            }
            else
            {
                List<Device> devices = new List<Device> { device };
                lock (m_DBAccessLock)
                {
                    // UpdateDevice returns a count; anything below 1 skips the flag reset, sorting
                    // and logging below.
                    result = DBAccessProcedure.UpdateDevice(devices);
                }
            }

            // Success if update result is 1 or more
            if (0 < result)
            {
                ResultCodeKind resultCode = ResultCodeKind.DataNotFound;
                lock (m_DBAccessLock)
                {
                    // A Success code clears DeleteFlag on the in-memory object; any other code
                    // leaves it as read, but sorting and recording still proceed.
                    resultCode = DBAccessProcedure.DeleteDevice(device.Id, false);
                }
                if (ResultCodeKind.Success == resultCode)
                {
                    device.DeleteFlag = 0;
                }

                AutoSortingManager.GetInstance().ApplyAutoSortingToDevice(device);

                // Save discovered device in memory
                DiscoveryDataManager.Instance.SetDiscoveredDevices(this.m_DeviceDiscoveryParameter.RunId, device);

                // Only ReAdd and Replace are logged; other values of the option still update the
                // device without a log entry.
                if (AddPastDataTypeKind.ReAddToData == (AddPastDataTypeKind)addPastDataType)
                {
                    DiscoveryLogger.GetInstance()
                        .InfoFormat("Re-add device. (MAC: {0}, IP: {1})", device.Mac, device.Ip);
                    logger.DebugFormat("[NW] Registerd re-add device. (MAC:{0}, IP:{1}, Id:{2})",
                        device.Mac, device.Ip, device.Id);
                }
                else if (AddPastDataTypeKind.ReplaceToData == (AddPastDataTypeKind)addPastDataType)
                {
                    DiscoveryLogger.GetInstance().InfoFormat("Replace device. (MAC: {0}, IP: {1})",
                        device.Mac, device.Ip);
                    logger.DebugFormat("[NW] Registerd replace device. (MAC:{0}, IP:{1}, Id:{2})",
                        device.Mac, device.Ip, device.Id);
                }
            }
        }

        /// <summary>
        /// Update device
        /// </summary>
        /// <param name="item">DiscoveryItem instance</param>
        private void UpdateDevice(DiscoveryItem item)
        {
            // Only an IP change leads to a write; a device found again at the same IP is neither
            // updated nor recorded among this run's discovered devices.
            Device device = GetDeviceFromDBByMacAddr(item.MACAddress);

            if (device == null)
            {
                logger.DebugFormat("[NW] Failed to get device information from DB. (MAC: {0})", item.MACAddress);
                return;
            }

            if (device.Ip != item.IPAddress)
            {
                // Update IP address
                string beforeIp = device.Ip;
                device.Ip = item.IPAddress;
                SetDHCPAndENPCFlag(ref device, item);

                List<Device> devices = new List<Device> { device };

                int result = -1;
                lock (m_DBAccessLock)
                {
                    result = DBAccessProcedure.UpdateDevice(devices);
                }

                // Success if update result is 1 or more
                if (0 < result)
                {
                    // Sorting and recording happen only after the database reported at least one
                    // updated row.
                    AutoSortingManager.GetInstance().ApplyAutoSortingToDevice(device);

                    // Save discovered device in memory
                    DiscoveryDataManager.Instance.SetDiscoveredDevices(this.m_DeviceDiscoveryParameter.RunId, device);

                    DiscoveryLogger.GetInstance()
                        .InfoFormat("Update device. (MAC: {0}, Before IP: {1}, After IP: {2})", device.Mac, beforeIp, device.Ip);
                }
            }
        }

        /// <summary>
        /// Close an application
        /// </summary>
        private void Close()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Clear global variables
        /// </summary>
        private void Cleanup()
        {
            logger.DebugFormat("[NW] Cleanup discovery process.");
            // Handlers are removed first, so later events from the shared client no longer reach
            // this instance.
            if (m_BCClient != null)
            {
                m_BCClient.Found -= BCClient_Found;
                m_BCClient.Finished -= BCClient_Finished;
            }

            if (m_MacAddrTable != null)
            {
                m_MacAddrTable.Clear();
                m_MacAddrTable = null;
            }

            if (m_DiscoveryTimer != null)
            {
                m_DiscoveryTimer.Stop();
                m_DiscoveryTimer.Dispose();
                // Nulling the timer also ends the DiscoverDevices polling loop on its next pass,
                // through its timeout branch.
                m_DiscoveryTimer = null;
            }

            base.Cleanup();
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// A handler to handle Probe's Found event.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">SearchEventArgs</param>
        private void BCClient_Found(Object sender, SearchEventArgs e)
        {
            if (this.IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
            {
                logger.DebugFormat("[NW] Cancel discovery. CurrentMethod:{0}", MethodBase.GetCurrentMethod().Name);

                return;
            }

            // The client is a shared singleton, so events from other probes are filtered out by
            // the index saved in DiscoverDevices.
            if (e.index != m_ProbeEventIndex)
            {
                return;
            }

            SearchEventArgs args = e;
            string macAddress = e.macAddress;

            // Response of multiple interfaces are acceptable.
            // Because they have the same mac address, discord the second and more response.
            if (m_MacAddrTable.Add(macAddress))
            {
                // Copied into locals that the task lambdas capture.
                string ip = args.ipAddress;
                string mac = args.macAddress;

                logger.DebugFormat("[NW] Found device. (MAC:{0}, IP:{1})", mac, ip);

                // Execute SNMP first then add a task for each item
                if (this.m_SNMPDiscovery)
                {
                    // Each stage runs with the run's token, and a continuation canceled through
                    // that token does not run, so Completed is skipped. DoWork serializes on
                    // m_ENPCLock, while SNMP and database work for different devices can overlap.
                    Task.Factory.StartNew(() => DoWork(ip, mac), m_Cts.Token)
                    .ContinueWith(t =>
                    {
                        return DoWorkSnmp(t.Result);
                    }, m_Cts.Token).ContinueWith(t =>
                    {
                        this.Completed(t.Result);
                    }, m_Cts.Token);
                }
                else
                {
                    // Without SNMP, DoWork's result goes straight to Completed, so scanners are
                    // never registered in this path.
                    Task.Factory.StartNew(() => DoWork(ip, mac), m_Cts.Token)
                        .ContinueWith(t =>
                        {
                            Completed(t.Result);
                        }, m_Cts.Token);
                }
            }
        }

        /// <summary>
        /// A handler to handle Probe's Finished event.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">FinishedSearchEventArgs</param>
        private void BCClient_Finished(Object sender, FinishedSearchEventArgs e)
        {
            // Finished ends the probe, so the handlers, the MAC table and the timer are released
            // through Cleanup.
            this.Close();
        }

        /// <summary>
        /// Timer timeout event
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">ElapsedEventArgs</param>
        private void DiscoveryTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            // Disposing the timer stops further Elapsed calls, and the null reference is what the
            // polling loop treats as the timeout.
            if (m_DiscoveryTimer != null)
            {
                m_DiscoveryTimer.Dispose();
                m_DiscoveryTimer = null;
            }
        }

        #endregion

        #region StaticPrivateMethods

        /// <summary>
        /// Generate device information for new device registration
        /// </summary>
        /// <param name="item">DiscoveryItem instance</param>
        /// <returns>Device entity instance</returns>
        private static Device CreateNwDeviceNewData(DiscoveryItem item)
        {
            // Id is 0 and fields that discovery does not read are null; RegisterNewDevice passes
            // this object to AddDevice and keeps the device it returns.
            Device device = new Device
            {
                Id = 0,
                CreatedDatetime = item.RegisteredDate,
                Manufacturer = item.Manufacturer,
                Modelname = item.ModelName,
                Ip = item.IPAddress,
                Mac = item.MACAddress,
                Sn = null,
                Memorysize = null,
                Usbid = null,
                Usbport = null,
                Usbemulation = null,
                Adapter = null,
                Firmwareversion = null,
                Userinput1 = null,
                Userinput2 = null,
                Userinput3 = null,
                Userinput4 = null,
                AdditionalInformation = (int)EDAdmin.ComLib.Dto.Device.AdditionalInformationType.NwConnect
            };

            // DHCP and ENPC flags derive from the IP setting type read in DoWork.
            SetDHCPAndENPCFlag(ref device, item);
            return device;
        }

        private static void SetDHCPAndENPCFlag(ref Device device, DiscoveryItem item)
        {
            // Example: a DHCP/AutoIP type yields Dhcp TrueValue and Enpc Enable, static IP yields
            // False and Enable, and OTHER or any unlisted value yields Unknown and Disable.
            switch (item.IPSettingType)
            {
                case (int)DCPIPAddrTypeForENPC.IPSETTING_TYPE_DHCP_AUTOIP: // DHCP/AUTO_IP
                    device.Dhcp = (int)Dhcp.TrueValue;
                    device.Enpc = (int)Enpc.Enable;
                    break;
                case (int)DCPIPAddrTypeForENPC.IPSETTING_TYPE_STATIC_IP: // Static IP
                    device.Dhcp = (int)Dhcp.False;
                    device.Enpc = (int)Enpc.Enable;
                    break;
                case (int)DCPIPAddrTypeForENPC.IPSETTING_TYPE_OTHER: // Other
                    device.Dhcp = (int)Dhcp.Unknown;
                    device.Enpc = (int)Enpc.Disable;
                    break;
                default:
                    device.Dhcp = (int)Dhcp.Unknown;
                    device.Enpc = (int)Enpc.Disable;
                    break;
            }
        }

        #endregion
    }
}
