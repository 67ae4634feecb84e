/*
 * Runs a USB device discovery job over a given list of USB agent connections and records a collect
 * state per connection. DoWork accepts only a DeviceDiscoveryParameter whose job type is
 * UsbDeviceDiscovery and passes it to DiscoverUsbDevices. That method gives each connection an ID
 * taken from its IP address, registers those IDs for status tracking, resets the run's discovery
 * data, then spreads the connections over parallel workers. Each worker pings a host, then asks
 * its USB agent for one device per connection index until none is left. Every device container it
 * finds is stored for the run.
 */
using System;
using System.Reflection;
using System.Threading;
using log4net;

using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.DataCollection;
using Mivolix.Core;
using Mivolix.PCC;
using Mivolix.PCC.USB;
using Mivolix.PCC.Network;

using DbAccess = Mivolix.DeviceAdmin.Agent.DbAccess;

namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    public class USBDeviceDiscovery : IJobWorkable
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Other parameter types and other job types are ignored without error.
        /// </summary>
        public void DoWork(JobParameter inParameter)
        {
            // check argument
            ArgumentChecker.ThrowIfNull(inParameter, "inParameter");
            Mivolix.DeviceAdmin.Agent.Core.DeviceDiscoveryParameter dev = inParameter as DeviceDiscoveryParameter;
            if (dev == null)
            {
                return;
            }
            if (dev.JobType == JobTypes.UsbDeviceDiscovery)
            {
                DiscoverUsbDevices(dev);
            }
        }

        private void DiscoverUsbDevices(DeviceDiscoveryParameter inParameter)
        {
            var items = new System.Collections.Generic.List<Device>();

            // Connections whose IP does not parse keep their current ID and are left out of the
            // status list, though the workers still process them.
            foreach (var conn in inParameter.UsbAgentConnectionList)
            {
                uint ipAddr;
                if (DeviceDiscoveryParameter.ConvertIPAddressStringToUint(conn.IPAddress, out ipAddr))
                {
                    // The ID is the address as an unsigned 32-bit value, so it is never negative,
                    // and two connections with the same IP get the same ID.
                    long ID = System.Convert.ToInt64(ipAddr);
                    conn.ID = ID;
                    items.Add(new Device() { Id = ID, Ip = conn.IPAddress });
                }
            }

            // Registered before any worker starts, so each parsed ID is already listed when
            // BeginDevice and EndDevice run for it.
            inParameter.SetCollectDeviceStatus(items); 
            items.Clear();

            // Resets this run's discovery data before workers store devices through
            // SetDiscoveredDevice.
            DiscoveryDataManager.Instance.Initialize(inParameter.RunId);
			
            int maxThreadCount = ConfigurationUtility.GetUSBDeviceDiscoveryMaxThreadCount();

            // With no threads configured, nothing is probed and every connection is marked
            // Canceled instead.
            if (maxThreadCount <= 0)
            {
                foreach (var conn in inParameter.UsbAgentConnectionList)
                {
                    logger.DebugFormat("【Device】canceled");
                    inParameter.EndDevice(conn.ID, DateTime.Now, CollectStateKind.Canceled);
                }
                return;
            }
            // An even count is raised by one, e.g. 4 becomes 5; odd counts are used as they are.
            if (maxThreadCount % 2 == 0) 
            { 
                maxThreadCount = maxThreadCount + 1; 
            }

            // Each worker gets a batch arr of connections and par, through which a cancel request
            // is seen.
            ThreadPoolUtility.DoParallel(inParameter.UsbAgentConnectionList, maxThreadCount, inParameter, (arr, par) =>
            #region action

            {
                try
                {

                    // USB device discovery.
                    foreach (var conn in arr)
                    {
                        try
                        {
                            inParameter.BeginDevice(conn.ID);
                            logger.DebugFormat("【Device】starting id = {0} ip={1}", conn.ID, conn.IPAddress);

                            // A cancel marks the current connection Canceled and ends the worker,
                            // leaving the rest of its batch unprocessed.
                            if (par.IsCancelRequested)
                            {
                                logger.DebugFormat("【Device】canceled");
                                inParameter.EndDevice(conn.ID, DateTime.Now, CollectStateKind.Canceled);
                                break;
                            }

                            // ping
                            int pingTimeout = 500;
                            int pingRetry = 2;

                            // 500 ms timeout with two retries; a host that does not answer is
                            // recorded NoResponse, and its agent is never contacted.
                            if (IPHelper.Ping(conn.IPAddress, pingTimeout, pingRetry) == false)
                            {
                                inParameter.EndDevice(conn.ID, DateTime.Now, CollectStateKind.NoResponse);
                                continue;
                            }

                            logger.DebugFormat("【Device】USB device discover start. device id = {0} ip = {1}", conn.ID, conn.IPAddress);
                            int connIndex = 0;
                            // connIndex selects the agent's communication path: 0, 1, 2 and so on,
                            // one device per index, until the agent returns nothing.
                            for (; ; )
                            {
                                // A cancel here ends only this host's loop; the next connection in
                                // the batch then hits the check above and ends the worker.
                                if (par.IsCancelRequested)
                                {
                                    logger.DebugFormat("【Device】canceled");
                                    inParameter.EndDevice(conn.ID, DateTime.Now, CollectStateKind.Canceled);
                                    break;
                                }

                                Device item = new Device();
                                item.Ip = conn.IPAddress;

                                using (ServiceUsbDeviceListItem serviceUsbDeviceListItem = new ServiceUsbDeviceListItem(
                                    item, PrinterIDType.IPAddress, conn.IPAddress))
                                {
                                    // Half the connection timeout by integer division, with
                                    // negatives treated as 0: 30 gives 15, 7 gives 3, -5 gives 0.
                                    int usbAgentlisteningTimeout = (conn.Timeout < 0) ? 0 : conn.Timeout / 2; // seconds
                                    serviceUsbDeviceListItem.SetUSBAgentListeningPort(conn.AgentPort.ToString());
                                    serviceUsbDeviceListItem.SetUSBAgentListeningTimeout(usbAgentlisteningTimeout.ToString());
                                    serviceUsbDeviceListItem.SetUSBAgentConnectIndex(connIndex.ToString());
                                    serviceUsbDeviceListItem.SetUSBAgentUseSecureCommunication(DbAccess.DBAccessCore.GetSecureCommunicationConfig());

                                    using (var printer = USBAgentInterface.GetUSBDeviceBasicInfo(serviceUsbDeviceListItem) as USBPrinter)
                                    {
                                        if (printer == null)
                                        {
                                            // No device at index 0 means the agent reported
                                            // nothing at all; at a later index it means every path
                                            // was read, so the host is Complete.
                                            if (connIndex == 0)//first time
                                            {
                                                inParameter.EndDevice(conn.ID, DateTime.Now, CollectStateKind.NoResponse);
                                            }
                                            else
                                            {
                                                //comm path list has ended
                                                inParameter.EndDevice(conn.ID, DateTime.Now, CollectStateKind.Complete);
                                            }
                                            break;

                                        }
                                        else
                                        {
                                            var discoveryTime = DateTime.Now;
                                            var stateKind = Utils.Converter.DataCollectConverter.ToCollectStateKind(printer.StatusCategory);
                                            var container = Utils.Converter.DeviceDataSetContainerConverter.ToDeviceDataSetContainer(
                                                serviceUsbDeviceListItem, printer, stateKind, discoveryTime);

                                            // A device without a MAC, or one the run's data
                                            // rejects, fails the whole connection and stops
                                            // reading further paths.
                                            if (string.IsNullOrEmpty(container.Device.Mac) || 
                                                !DiscoveryDataManager.Instance.SetDiscoveredDevice(inParameter.RunId, conn.ID, container))
                                            {
                                                inParameter.EndDevice(conn.ID, DateTime.Now, CollectStateKind.Failure);
                                                break; //thread end
                                            }

                                            logger.DebugFormat("【Device】USB device is discovered. device id = {0} ip = {1} AdditionalInformation = {2} EnableClientFunction = {3}",
                                                container.Device.Id, container.Device.Ip, 
                                                container.Device.AdditionalInformation.ToString(),
                                                container.Device.EnableClientFunction.ToString());

                                            // Advanced only after a device was stored, so the next
                                            // pass asks for the following path.
                                            connIndex++;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // An exception for one connection marks it Failure, and the worker
                            // moves on to the next connection in its batch.
                            inParameter.EndDevice(conn.ID, DateTime.Now, CollectStateKind.Failure);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions escaping the per-connection handler end this worker and are
                    // written to the error log instead of propagating.
                    ErrorLogHelper.GetInstance().WriteEntry(exception.ToString(), 
                        System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    inParameter.UsbAgentConnectionList.Clear();
                }
            }
            #endregion
            );
        }
    }
}
