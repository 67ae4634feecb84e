/*
 * Discovers printers behind USB agents by probing IP addresses from the configured ranges and
 * single addresses, then reconciles what it finds with stored devices by serial number. The
 * constructor loads stored USB devices, deleted ones included, into serial-to-ID maps and reads
 * the thread count, agent timeout, port and secure-communication setting. DiscoverDevices builds
 * the address list and probes it in parallel; each host is pinged and then asked for one device
 * per connection index. Every device reporting both a MAC and a serial goes through Completed.
 * Completed adds it as new, restores a deleted record, or updates the stored IP. Cleanup runs once
 * DoParallel returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SQLite;
using log4net;

using Mivolix.Core;

using Mivolix.PCC;
using Mivolix.PCC.Network;
using Mivolix.PCC.USB;
using Mivolix.PCC.Interfaces.Resources;
using Mivolix.PCC.Interfaces.Network;

using DbAccess = Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.DataCollection;
using Mivolix.DeviceAdmin.Agent.Utils;
using System.Reflection;

using Mivolix.EDAdmin.ComLib.Dto.Option;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.DTO;
using System.Runtime.Remoting.Channels;



namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// After construction, the two serial maps are shared by worker threads and are read or changed
    /// only under m_UsbSnDeviceIdDictLock.
    /// </summary>
    public sealed class UsbDiscoveryModel : DiscoveryModel
    {
        private const int PING_TIMEOUT = 500;
        private const int PING_RETRY = 2;
        private int m_Threads;
        /// <summary>
        /// Agent listening timeout: half the configured WaitTime by integer division, e.g. 25 gives
        /// 12.
        /// </summary>
        private int m_Timeout;
        private int m_USBAgentPort;
        private bool m_UseSecure;

        public UsbDiscoveryModel(DeviceDiscoveryParameter deviceDiscoveryParameter) :
            base(deviceDiscoveryParameter)
        {
            m_UsbSnDeviceIdDict = new Dictionary<string, long>();
            m_UsbSnDeviceIdDictDeleteDevices = new Dictionary<string, long>();
            List<Device> items = null;
            // devices including a delete flag
            lock (m_DBAccessLock)
            {
                items = DbAccess.DBAccessProcedure.GetDevice(-1, true);
            }

            if (items.Count != 0)
            {
                foreach (var item in items)
                {
                    // Only USB devices with a serial are mapped. When several records share a
                    // serial, the first one returned wins, and it enters the deleted map only if
                    // that first record is flagged deleted. So the deleted map is always a subset
                    // of the main map.
                    if (USBDeviceUtility.IsUsbDevice(item)
                        && item.Sn != null) // device sn comparison
                    {
                        if (!m_UsbSnDeviceIdDict.ContainsKey(item.Sn))
                        {
                            m_UsbSnDeviceIdDict.Add(item.Sn, item.Id);
                            if (item.DeleteFlag == 1 && !m_UsbSnDeviceIdDictDeleteDevices.ContainsKey(item.Sn))
                            {
                                m_UsbSnDeviceIdDictDeleteDevices.Add(item.Sn, item.Id);
                            }
                        }
                    }
                }
            }

            // Read here, but checked and made odd in DiscoverDevices.
            m_Threads = ConfigurationUtility.GetUSBDeviceDiscoveryMaxThreadCount();
            m_Timeout  = DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DeviceMenu.WaitTime / 2;
            m_USBAgentPort = DbAccess.AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
            m_UseSecure = DbAccess.DBAccessCore.GetSecureCommunicationConfig();
        }

        /// <summary>
        /// Returns without probing, and without calling Cleanup, when the thread count is zero or
        /// below.
        /// </summary>
        public override void DiscoverDevices()
        {
            logger.DebugFormat("[USB] Start device discovery. {0}.", m_DeviceDiscoveryParameter.ToString());

            if (m_Threads <= 0)
            {
                logger.DebugFormat("[USB] Stop discovery. m_Threads is a negative number.");
                return;
            }

            // Even counts become odd, e.g. 8 becomes 9.
            if (m_Threads % 2 == 0)
            {
                m_Threads += 1;
            }

            // set discovery address list
            var discoveryList = SetDiscoveryList();

            // Each worker handles a batch arr of addresses. An exception ends that worker's batch
            // and is written to the error log instead of propagating.
            ThreadPoolUtility.DoParallel(discoveryList, m_Threads, m_DeviceDiscoveryParameter, (arr, par) =>
            #region action

            {
                try
                {
                    // USB discovery.
                    foreach (var ipAddr in arr)
                    {
                        // Cancellation is checked before each address; DiscoverUSBDevice checks
                        // again between connection indexes.
                        if (IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
                        {
                            logger.DebugFormat("[USB] Cancel device discovery. CurrentMethod:{0}", System.Reflection.MethodBase.GetCurrentMethod().Name);
                            break;
                        }
                        DiscoverUSBDevice(ipAddr);
                    }
                }
                catch (System.Exception exception)
                {
                    ErrorLogHelper.GetInstance().WriteEntry(exception.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    discoveryList.Clear();
                }
            }
            #endregion
            );

            Cleanup();
        }

        /// <summary>
        /// Range addresses are appended as produced, while single addresses are added only when not
        /// already listed. For example, a range whose endpoints convert to 100 and 102 yields three
        /// addresses, and a single address equal to one of them adds nothing.
        /// </summary>
        private List<string> SetDiscoveryList()
        {
            // Address set to be discovered
            List<string> discoveryList = new List<string>();

            // Range specification
            if (DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DiscoverSetting.DiscoverByIPAddressRange == 1)
            {
                foreach (var IPAddrSet in DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DiscoverSetting.IPAddrRanges)
                {
                    // Only ranges flagged checked with two valid endpoint addresses are expanded.
                    if (IPAddrSet.IsChecked != 1)
                    {
                        continue;
                    }
                    if (IPHelper.IsIPAddress(IPAddrSet.IPAddress1) && IPHelper.IsIPAddress(IPAddrSet.IPAddress2))
                    {
                        // Retrieve from address range.
                        GetIpAddrListFromIpAddrRangeList(IPAddrSet, ref discoveryList);
                    }
                }
            }
            
            // Single Specification
            if (DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DiscoverSetting.DiscoverByIPAddress == 1)
            {
                foreach (var ip in DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DiscoverSetting.UnicastAddresses)
                {
                    if(IPHelper.IsIPAddress(ip) && !discoveryList.Contains(ip))
                    {
                        discoveryList.Add(ip);
                    }
                }
            }
            return discoveryList;
        }

        /// <summary>
        /// Returns true when at least one device with both a MAC and a serial was found on this
        /// host. It returns false for an invalid address, a host that does not answer the ping, or
        /// a host with no such device.
        /// </summary>
        private bool DiscoverUSBDevice(string ipAddr)
        {
            bool discover = false;
            if (!IPHelper.IsIPAddress(ipAddr))
            {
                return discover;
            }

            if (IPHelper.Ping(ipAddr, PING_TIMEOUT, PING_RETRY) == false)
            {
                return discover;
            }

            int connIndex = 0;
            // Reads one device per connection index 0, 1, 2 and so on, until the agent returns
            // none or the run is cancelled.
            for (; ; )
            {
                if (IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
                {
                    logger.DebugFormat("[USB] Cancel device discovery. CurrentMethod:{0}", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    break;
                }
                Device item = new Device();
                item.Ip = ipAddr;

                using (ServiceUsbDeviceListItem serviceUsbDeviceListItem = new ServiceUsbDeviceListItem(
                    item, PrinterIDType.IPAddress, ipAddr))
                {
                    serviceUsbDeviceListItem.SetUSBAgentListeningPort(m_USBAgentPort.ToString());
                    serviceUsbDeviceListItem.SetUSBAgentListeningTimeout(m_Timeout.ToString());
                    serviceUsbDeviceListItem.SetUSBAgentConnectIndex(connIndex.ToString());
                    serviceUsbDeviceListItem.SetUSBAgentUseSecureCommunication(m_UseSecure);

                    using (var printer = USBAgentInterface.GetUSBDeviceBasicInfo(serviceUsbDeviceListItem) as USBPrinter)
                    {
                        if (printer == null)
                        {
                            break;
                        }
                        else
                        {
                            DateTime discoveryTime = DateTime.Now;
                            var stateKind = DataCollectConverter.ToCollectStateKind(printer.StatusCategory);

                            Entity.DeviceDataSetContainer container = Utils.Converter.DeviceDataSetContainerConverter.ToDeviceDataSetContainer(
                                serviceUsbDeviceListItem, printer, stateKind, discoveryTime);
                            
                            // A device missing its MAC or serial is skipped, but the index still
                            // advances, so later paths are still read.
                            if (!string.IsNullOrEmpty(container.Device.Mac) && !string.IsNullOrEmpty(container.Device.Sn))
                            {
                                Completed(container.Device);
                                discover = true;
                            }
                        }

                        connIndex++;
                    }
                }
            }

            return discover;
        }

        /// <summary>
        /// Decides how a discovered device is stored, keyed by its serial. A deleted serial is
        /// always also in the main map, so it is never treated as new.
        /// </summary>
        private void Completed(Device item)
        {
            if (IsCanceled(m_DeviceDiscoveryParameter, m_Cts))
            {
                return;
            }

            bool isNew = false;
            bool isDeletedDevice = false;
            // A new serial is entered in the map under the same lock as the check, so only the
            // first host reporting it in this run registers it.
            lock (m_UsbSnDeviceIdDictLock)
            {
                isNew = !m_UsbSnDeviceIdDict.ContainsKey(item.Sn);
                isDeletedDevice = m_UsbSnDeviceIdDictDeleteDevices.ContainsKey(item.Sn);
                if (isNew)
                {
                    m_UsbSnDeviceIdDict.Add(item.Sn, item.Id);
                }
            }
            if (isNew)
            {
                RegisterNewDevice(item); // This process is Register DB.
            }
            else if (isDeletedDevice)
            {
                RegisterRediscoveryDevice(item);
            }
            else //IP change
            {
                // A known serial that is not deleted: only its IP can have changed.
                UpdateDevice(item);
            }
        }

        /// <summary>
        /// Sets the password keyed by MAC and adds the device in one m_DBAccessLock section. The
        /// serial map entry made in Completed is then replaced with the ID of the device AddDevice
        /// returns.
        /// </summary>
        private void RegisterNewDevice(Device item)
        {
            if (item == null)
            {
                return;
            }
            item.CreatedDatetime = DateTime.UtcNow;
            lock (m_DBAccessLock)
            {
                DevicePasswordManager.GetInstance().SetPassword(item.Mac);
                item = DbAccess.DBAccessProcedure.AddDevice(false, item);
            }
            lock (m_UsbSnDeviceIdDictLock)
            {
                m_UsbSnDeviceIdDict[item.Sn] = item.Id;
            }
            AutoSortingManager.GetInstance().ApplyAutoSortingToDevice(item);
            DiscoveryDataManager.Instance.SetDiscoveredDevices(m_DeviceDiscoveryParameter.RunId, item);
            DiscoveryLogger.GetInstance().InfoFormat("Add a new device. (MAC: {0}, IP: {1}, SN: {2})", item.Mac, item.Ip, item.Sn);
            logger.DebugFormat("[USB] Registerd new device. (MAC:{0}, IP:{1}, SN:{2}, ID:{3})", item.Mac, item.Ip, item.Sn, item.Id);
        }

        /// <summary>
        /// AddPastDataType selects how a deleted device that is found again gets restored. 0 leaves
        /// it deleted, 2 adds it again with a new creation time, and any other value updates the
        /// stored record. In both restoring cases the new IP is first copied into the stored
        /// record.
        /// </summary>
        private void RegisterRediscoveryDevice(Device item)
        {
            var rediscoveryDataType = DbAccess.AppSettingAccessor.GetInstance().OptionSettings.RegularDiscovery.AddPastDataType;
            if (rediscoveryDataType == 0)
            {
                return;
            }
            Device deletedDevice = GetDeviceFromDBByUsbSn(item.Sn);
            if (deletedDevice == null)
            {
                return;
            }

            if (deletedDevice.Ip != item.Ip)
            {
                deletedDevice.Ip = item.Ip;
            }

            int resultCode = -1;
            // For type 2, success is judged by the returned device having a MAC, which sets the
            // result code to 1.
            if (rediscoveryDataType == 2)
            {
                deletedDevice.CreatedDatetime = DateTime.UtcNow;
                deletedDevice = DbAccess.DBAccessProcedure.AddDevice(true, deletedDevice);
                if (!string.IsNullOrEmpty(deletedDevice.Mac))
                {
                    resultCode = 1;
                }
            }
            else
            {
                List<Device> devices = new List<Device>() { deletedDevice };
                lock (m_DBAccessLock)
                {
                    resultCode = DbAccess.DBAccessProcedure.UpdateDevice(devices);
                }
            }
            // After a successful add or update, DeleteDevice is called for the record with false.
            // Its in-memory DeleteFlag is cleared only if that call reports Success, and the
            // device is sorted and recorded for the run either way.
            if (resultCode > 0)
            {
                ResultCodeKind delResult = ResultCodeKind.DataNotFound;
                lock (m_DBAccessLock)
                {
                    delResult = DbAccess.DBAccessProcedure.DeleteDevice(deletedDevice.Id, false);
                }
                if (delResult == ResultCodeKind.Success)
                {// When Deletion succeeds
                    deletedDevice.DeleteFlag = 0;
                }

                AutoSortingManager.GetInstance().ApplyAutoSortingToDevice(deletedDevice);
                DiscoveryDataManager.Instance.SetDiscoveredDevices(m_DeviceDiscoveryParameter.RunId, deletedDevice);

                // Log lines are written only for types 1 and 2.
                if (rediscoveryDataType == 1)
                {
                    DiscoveryLogger.GetInstance().InfoFormat("Re-add device. (MAC: {0}, IP: {1}, SN: {2})", deletedDevice.Mac, deletedDevice.Ip, deletedDevice.Sn);
                    logger.DebugFormat("[USB] Registerd re-add device. (MAC:{0}, IP:{1}, ID:{2}, SN:{3})", deletedDevice.Mac, deletedDevice.Ip, deletedDevice.Id, deletedDevice.Sn);
                }
                else if (rediscoveryDataType == 2)
                {
                    DiscoveryLogger.GetInstance().InfoFormat("Replace device. (MAC: {0}, IP: {1}, SN: {2})", deletedDevice.Mac, deletedDevice.Ip, deletedDevice.Sn);
                    logger.DebugFormat("[USB] Registerd replace device. (MAC:{0}, IP:{1}, ID:{2}, SN:{3})", deletedDevice.Mac, deletedDevice.Ip, deletedDevice.Id, deletedDevice.Sn);
                }
            }
        }

        /// <summary>
        /// Only an IP change is written; a device found at its stored IP is neither updated nor
        /// recorded for the run. Sorting, run recording and logging follow only when at least one
        /// row was updated.
        /// </summary>
        private void UpdateDevice(Device item)
        {
            var deviceFromDB = GetDeviceFromDBByUsbSn(item.Sn);
            if (deviceFromDB == null)
            {
                logger.DebugFormat("[USB] Failed to get device information from DB. (SN: {0})", item.Sn);
                return;
            }
            if (deviceFromDB.Ip != item.Ip)
            {
                string beforeIP = deviceFromDB.Ip;
                deviceFromDB.Ip = item.Ip;
                List<Device> devices = new List<Device>() { deviceFromDB };
                int count = -1;
                lock (m_DBAccessLock)
                {
                    count = DbAccess.DBAccessProcedure.UpdateDevice(devices);
                }
                if (count > 0)
                {
                    AutoSortingManager.GetInstance().ApplyAutoSortingToDevice(deviceFromDB);
                    DiscoveryDataManager.Instance.SetDiscoveredDevices(m_DeviceDiscoveryParameter.RunId, deviceFromDB);
                    DiscoveryLogger.GetInstance().InfoFormat("Update device. (MAC: {0}, Before IP: {1}, After IP: {2}, SN: {3})", deviceFromDB.Mac, beforeIP, deviceFromDB.Ip, deviceFromDB.Sn);
                }
            }
        }
        private void Cleanup()
        {
            logger.DebugFormat("[USB] Cleanup discovery process.");
            base.Cleanup();
        }

        /// <summary>
        /// Appends every address from the start of the range to its end, both included. An endpoint
        /// that fails to convert, or a start above the end, adds nothing. A null list is replaced
        /// by a new one, which the caller sees through ref.
        /// </summary>
        private static void GetIpAddrListFromIpAddrRangeList(IPAddressSet IpAddrRange, ref List<string> discoveryList)
        {
            if (discoveryList == null)
            {
                discoveryList = new List<string>();
            }

            uint starrtIpAddrUint, endIpAddrUint;
            if (!DeviceDiscoveryParameter.ConvertIPAddressStringToUint(IpAddrRange.IPAddress1, out starrtIpAddrUint) ||
                !DeviceDiscoveryParameter.ConvertIPAddressStringToUint(IpAddrRange.IPAddress2, out endIpAddrUint))
            {
                return;
            }

            if (starrtIpAddrUint > endIpAddrUint)
            {
                return;
            }
            // The explicit break at the end address keeps the loop finite when a range ends at
            // uint.MaxValue, where ipAddr++ would wrap to 0 and the <= test would stay true.
            for (uint ipAddr = starrtIpAddrUint; ipAddr <= endIpAddrUint; ipAddr++)
            {
                string addr;
                // An address that fails to convert back is skipped without stopping the loop.
                if (DeviceDiscoveryParameter.ConvertIPAddressUintToString(ipAddr, out addr))
                {
                    discoveryList.Add(addr);
                }
                if (ipAddr == endIpAddrUint)
                {
                    break;
                }
            }
        }
    }
}
