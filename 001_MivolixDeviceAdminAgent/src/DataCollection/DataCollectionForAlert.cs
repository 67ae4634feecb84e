/*
 * Collects alert data from the devices in alert groups and passes any alerts it finds to
 * NoticeAlert for a decision. DoWork loads the target devices and processes batches of them in
 * parallel. It sends each device to one of three collectors: MIB access through the USB agent, the
 * USB agent itself, or network SNMP through a printer factory. Each collector hands its result to
 * a matching OnCollected handler. That handler turns the collected properties into an alert list,
 * either from status-code properties or from ALERTT entries, updates a changed IP address in the
 * database, and checks the device's identity before notifying. All workers share one static
 * cancellation source and one worker counter, guarded by a single lock: the first worker creates
 * the source, IsCanceled trips it, and the last worker to finish disposes it.
 */
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.Alert;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.PCC;
using Mivolix.PCC.Network;
using Mivolix.PCC.USB;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace Mivolix.DeviceAdmin.Agent.DataCollection
{
    /// <summary>
    /// Class for Alert data collection.
    /// </summary>
    public class DataCollectionForAlert : IJobWorkable
    {
        /// <summary>
        /// One logger shared by every instance, keyed to the declaring type.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Guards m_ProcessThreadCount and the creation and disposal of m_CancellationTokenSource,
        /// so that a worker starting and a worker finishing cannot race on the shared source.
        /// </summary>
        private static Object m_Lock = new Object();

        /// <summary>
        /// Static, so every worker and every instance shares it. It is created lazily by the first
        /// worker and is passed to AlertPrinterFactory and MibAccessAlertUSBDeviceFactory.
        /// IsCanceled cancels it when the job asks to cancel, so other workers' in-flight
        /// collections see the same token. It is null whenever no worker is running.
        /// </summary>
        private static CancellationTokenSource m_CancellationTokenSource = null;
        /// <summary>
        /// Counts running workers. It only changes inside the lock on m_Lock. When it drops back to
        /// zero, the shared cancellation source is disposed and reset to null.
        /// </summary>
        private static volatile int m_ProcessThreadCount = 0;

        /// <summary>
        /// TokenChar for Alert data
        /// </summary>
        private const char ToknizeWord = '#';
        /// <summary>
        /// AlertSeparator
        /// </summary>
        private const string AlertSeparator = "|";

        /// <summary>
        /// Job parameter for Alert data collection.
        /// </summary>
        private JobParameter AlertParameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionForAlert"/> class.
        /// </summary>
        public DataCollectionForAlert()
        {
        }

        /// <summary>
        /// Do work per scheduled timing.
        /// </summary>
        /// <param name="inParameter">parameter</param>
        public void DoWork(JobParameter inParameter)
        {
            // A null job parameter throws before any device is read, so no worker is started and
            // the shared counter is left untouched.
            ArgumentChecker.ThrowIfNull(inParameter, "inParameter");

            // Stored on the instance so that the worker lambda and the collectors can read the
            // job's cancel request while they run.
            this.AlertParameter = inParameter;

            List<Device> devices = new List<Device>();

            // Get the devices of alert group members as data collection targets.
            devices = DBAccessProcedure.GetAlertGroupMemberDevice();
            // With no alert-group devices, no worker runs and no cancellation source is created.
            if (devices.Count != 0)
            {
                // Read once here and shared read-only by every worker. It decides whether ENPC
                // devices are probed when regular discovery is off.
                OptionSettings optionSettings = DBAccessProcedure.GetAppSetting();
                // The parallelism cap comes from configuration. Each call of the lambda receives a
                // batch of devices (arr) and the job parameter (par), and works through its batch
                // one device at a time.
                ThreadPoolUtility.DoParallel(devices, ConfigurationUtility.GetDataCollectForAlertMaxThreadCount(), AlertParameter, (arr, par) =>
                {
                    try
                    {
                        //Increment count of executing threads.
                        lock (m_Lock)
                        {
                            // The increment and the lazy creation share one lock, so a worker that
                            // ends at the same moment cannot dispose the source between this
                            // worker's count and its use of the source.
                            m_ProcessThreadCount++;
                            if (m_CancellationTokenSource == null)
                            {
                                m_CancellationTokenSource = new CancellationTokenSource();
                            }
                        }

                        // Set a culture for each thread of data collect.
                        CultureInfoUtility cultureInfoUtility = new CultureInfoUtility();
                        // Workers run on pool threads, which do not inherit the caller's culture,
                        // so each one sets its culture before it formats or parses anything.
                        cultureInfoUtility.SetCurrentCulture();

                        // Checked before any device is touched. A return here skips the whole
                        // batch, but the finally block still decrements the counter.
                        if (IsCanceled(par, m_CancellationTokenSource))
                        {
                            logger.DebugFormat("【Alert】canceled");
                            return;
                        }

                        /* arr is a list of 'Device' objects containing alert device information passed in
                         * from devices collected from DBAccessProcedure.GetAlertGroupMemberDevice()       */
                        foreach (var device in arr)
                        {
                            // Always Unknown here. It is passed unchanged as the profile to both
                            // printer factories.
                            ApplicationRole profile = ApplicationRole.Unknown;
                            logger.DebugFormat("【Alert】starting id={0} dhcp={1} enpc={2}", device.Id, device.Dhcp, device.Enpc);

                            // In this condition, data collection of other devices had finished.
                            if (IsCanceled(par, m_CancellationTokenSource))
                            {
                                logger.DebugFormat("【Alert】canceled");
                                return;
                            }

                            // The per-device try means that a failure on one device is logged and
                            // the loop moves on to the next device in the batch.
                            try
                            {
                                // For DHCP devices, Enpc 0 means the device is skipped entirely.
                                // Devices with a nonzero Enpc are probed only when regular
                                // discovery is not enabled, and a device whose probe comes back
                                // empty is skipped. Non-DHCP devices go on only if their stored Ip
                                // parses as an IP address.
                                if (1 == device.Dhcp)
                                {
                                    if (device.Enpc == 0)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (optionSettings.RegularDiscovery.IsEnableRegularDiscovery != 1)
                                        {
                                            // When regular discovery is not executed, 
                                            // Therefore, ENPC of Alert Agent searches device.
                                            string response = ConfigurationHelperENPC.Default.ProbeENPC(device, optionSettings);
                                            if (string.Empty == response)
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // IP address is used without ENPC, so it checks IP address.
                                    if (!Mivolix.Core.IPHelper.IsIPAddress(device.Ip))
                                    {
                                        continue;
                                    }
                                }

                                // In this condition, data collection of other devices had finished.
                                if (IsCanceled(par, m_CancellationTokenSource))
                                {
                                    logger.DebugFormat("【Alert】canceled");
                                    return;
                                }

                                // The collector is chosen in a fixed order: MIB access over USB
                                // first, then a plain USB device, then network. A network device
                                // that supports TCP port 64122 still goes through the USB agent
                                // collector.
                                if (DeviceBasicInfoUtility.CanMibAccessViaUsb(device))
                                {
                                    // To start data collect via USB.
                                    logger.DebugFormat("【Alert】data collect via USB and MIB start. device id = {0}", device.Id);
                                    // The Boolean result is discarded here. A false result, such
                                    // as a negative port or SNMPv1 being turned off, just leaves
                                    // this device without alerts for this run.
                                    this.CollectMibAccessUSBDeviceAlertInfo(device, AlertParameter, profile);

                                    // In this condition, data collection of other devices had finished.
                                    if (IsCanceled(par, m_CancellationTokenSource))
                                    {
                                        logger.DebugFormat("【Alert】canceled");
                                        return;
                                    }
                                }
                                else if (USBDeviceUtility.IsUsbDevice(device))
                                {
                                    logger.DebugFormat("【Alert】data collect via USB start. device id = {0}", device.Id);
                                    this.CollectUSBDeviceAlertInfo(device, AlertParameter);

                                    // In this condition, data collection of other devices had finished.
                                    if (IsCanceled(par, m_CancellationTokenSource))
                                    {
                                        logger.DebugFormat("【Alert】canceled");
                                        return;
                                    }
                                }
                                else
                                {
                                    // Disposed at the end of this device's iteration, including on
                                    // continue or return, because those leave the using block.
                                    using (var networkPrinterListItem = new ServicePrinterListItem(device, PrinterIDType.IPAddress, device.Ip))
                                    {
                                        int listeningPort;
                                        // The SNMP parameters are built from the device id. The
                                        // listening port output is not read in this branch.
                                        var snmpPropaties = SnmpUtility.BuildSnmpParamList(device.Id.ToString(), out listeningPort);
                                        // Devices that answer on port 64122 are collected through
                                        // the USB agent path and then checked for cancellation, so
                                        // they never reach the SNMP factory below.
                                        if (NetworkPrinterFactory.IsNicProtocolSupportTCP64122(networkPrinterListItem, snmpPropaties))
                                        {
                                            logger.DebugFormat("【Alert】data collect via TCP (Port=64122) start. device id = {0}", device.Id);
                                            this.CollectUSBDeviceAlertInfo(device, AlertParameter);

                                            // In this condition, data collection of other devices had finished.
                                            if (IsCanceled(par, m_CancellationTokenSource))
                                            {
                                                logger.DebugFormat("【Alert】canceled");
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // Collect data by ipaddress.
                                            using (IPrinterFactoryProvider factory = new AlertPrinterFactory(snmpPropaties, m_CancellationTokenSource))
                                            {
                                                // The factory receives the shared cancellation
                                                // source, so cancelling the job can also reach a
                                                // collection already in progress.
                                                logger.DebugFormat("【Alert】data collect start. device id = {0}", device.Id);
                                                // The cast to IDisposable means the object the
                                                // factory returns is expected to be disposable. It
                                                // is disposed when this using block exits.
                                                using (IDisposable printer = (IDisposable)factory.GetPrinter(networkPrinterListItem, profile))
                                                {
                                                    // Check that MIB of other device is collected or not asynchronously. 
                                                    if (IsCanceled(par, m_CancellationTokenSource))
                                                    {
                                                        // Unlike the other cancellation checks, this one
                                                        // returns without logging.
                                                        return;
                                                    }

                                                    // A null result, or a result that is not an
                                                    // IPrinter, skips only this device. The continue
                                                    // still disposes the printer, the factory and the
                                                    // list item.
                                                    if (printer == null || !(printer is IPrinter))
                                                    {
                                                        continue;
                                                    }

                                                    // The handler runs while the printer is still inside
                                                    // its using block, so every property it reads is
                                                    // still valid.
                                                    OnCollectedDevice(null, new PrinterEventArgs(networkPrinterListItem, (IPrinter)printer), par);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (SQLiteException se)
                            {
                                // SQLite errors are logged the same way as other errors. They are
                                // caught separately, but the handling is identical.
                                ErrorLogHelper.GetInstance().WriteEntry(se.ToString(), EventLogEntryType.Error);
                            }
                            catch (Exception ex)
                            {
                                // Any other failure for this device is logged and the loop
                                // continues with the next device.
                                ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures outside the per-device loop, such as setting the
                        // culture or creating the lock-guarded source, so the worker itself never
                        // throws out to the thread pool.
                        ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
                    }
                    finally
                    {
                        //Decrement count of executing threads.
                        lock (m_Lock)
                        {
                            // Runs on every exit path, including the early returns on
                            // cancellation, so the count always matches the number of live
                            // workers.
                            m_ProcessThreadCount--;
                            // Only the last worker to finish disposes the source. Setting the
                            // field to null lets the next DoWork create a fresh, uncancelled
                            // source. Example: with three workers, the source is created by the
                            // first worker to start and disposed when the count goes from 1 to 0.
                            if (m_ProcessThreadCount == 0 && m_CancellationTokenSource != null)
                            {
                                m_CancellationTokenSource.Dispose();
                                m_CancellationTokenSource = null;
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Execute after collecting device when collector is IP
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event that includes the notified information.</param>
        /// <param name="jobParameter">Job parameter for the Device object.</param>
        private void OnCollectedDevice(object sender, PrinterEventArgs e, JobParameter jobParameter)
        {
            // device info for DB
            ServicePrinterListItem servicePrinterListItem = e.PrinterListItem as ServicePrinterListItem;

            // not ready
            if (StatusCategory.NotReady != e.Value.StatusCategory)
            {
                // Handles the SNMP result for a network device. Nothing is processed when the
                // status category is NotReady, but the finish line is still logged. The device
                // counts as a scanner if it is an AlertScanner, an ENPCDevice, or reports a
                // scanner DEVICETYPE; that kind is passed to NoticeAlert.
                AlertDeviceType deviceKind = AlertDeviceType.Unknown;
                /* bool to determine if alert filtering has been enabled for global 
                 * forwarding alerts that contain indeterminate status */
                bool filteringAlerts = false;
                // IsScannerModel covers devices that report a scanner type through the DEVICETYPE
                // property without being one of the two scanner classes.
                if (e.Value is AlertScanner || e.Value is ENPCDevice || IsScannerModel(e.Value))
                {
                    deviceKind = AlertDeviceType.Scanner;
                }

                string[] alertTList = null;
                string snpc = null;

                // device info for network
                Device nwDevice = DeviceBasicInfoConverter.ToNwDevice(servicePrinterListItem, e.Value, DeviceBasicInfoConverter.ConvertType.All);
                // A conversion that returns null ends handling for this device before the database
                // or NoticeAlert is touched.
                if (nwDevice == null)
                {
                    logger.DebugFormat("【Alert】device is null. id = {0}", servicePrinterListItem.device.Id);
                    return;
                }

                List<IPrinterProperty> updatePropertyList = new List<IPrinterProperty>();
                // Runs before the alerts are built, so a changed IP address is written to the
                // database even when no alert is raised afterwards.
                UpdateNewDeviceBasicInfoForDB(servicePrinterListItem.device, nwDevice);

                foreach (IPrinterProperty prop in e.Value.Properties)
                {
                    // A non-empty ALERTT property switches the device to the ALERTT path below.
                    // Every property, including ALERTT, is still copied into updatePropertyList.
                    if (prop.Key == "ALERTT" && !string.IsNullOrEmpty(prop.Value))
                    {
                        filteringAlerts = true;
                        logger.DebugFormat("【Alert】ALERTT is {0}. id = {1}", prop.Value, servicePrinterListItem.device.Id);
                    }
                    updatePropertyList.Add(prop);
                }

                // Null when the device reports no non-empty DNS property. That null is passed
                // through to NoticeAlert as snpc.
                snpc = GetDNSName(e.Value);

                if (IsCanceled(jobParameter, m_CancellationTokenSource))
                {
                    logger.DebugFormat("【Alert】canceled");
                    return;
                }

                List<AlertNotified> alertNotifiedList = null;

                // There are two ways to build the alert list. Without ALERTT, it is built from the
                // status-code properties and the converted device. With ALERTT, it is built from
                // the deduplicated ALERTT entries, plus any scanner paper alerts, keyed by the
                // database device id.
                if (!filteringAlerts)
                {
                    List<IPrinterProperty> codelist = GetStatusCodeProperties(nwDevice, e.Value);
                    alertNotifiedList = DataCollectConverter.ToAlertNotified(nwDevice, codelist);
                }
                else
                {
                    alertTList = GetAlertTList(nwDevice, e.Value);
                    alertNotifiedList = DataCollectConverter.ToALertNotified(servicePrinterListItem.device.Id, alertTList);
                }

                if (IsCanceled(jobParameter, m_CancellationTokenSource))
                {
                    logger.DebugFormat("【Alert】canceled");
                    return;
                }

                // An empty alert list only logs. No NoticeAlert is created.
                if (alertNotifiedList.Count == 0)
                {
                    logger.DebugFormat("【Alert】no alert notified info. id = {0}", servicePrinterListItem.device.Id);
                }
                else
                {
                    // Check that collect data or item is confiltable or not
                    if (servicePrinterListItem.device.Mac == nwDevice.Mac)
                    {
                        /* if ALERTT exists then notify including empty codes.
                         * if ALERTT doesn't exist then notify excluding empty codes. */
                        if (!filteringAlerts)
                        {
                            // Without ALERTT, the collected properties are passed to
                            // NoticeAlert.Decision as well. On the ALERTT path below, that
                            // argument is null.
                            NoticeAlert noticeAlertEvent = new NoticeAlert(deviceKind, filteringAlerts);
                            // update alert
                            noticeAlertEvent.Decision(alertNotifiedList, snpc, nwDevice, updatePropertyList, null, null);
                        }
                        else
                        {
                            NoticeAlert noticeAlertEvent = new NoticeAlert(deviceKind, filteringAlerts);
                            // The property list is withheld when ALERTT is present, so Decision
                            // receives only the alert list, snpc and the device.
                            noticeAlertEvent.Decision(alertNotifiedList, snpc, nwDevice, null, null, null);
                        }

                    }
                    else
                    {
                        logger.DebugFormat("【Alert】ip contestable. id = {0}", servicePrinterListItem.device.Id);
                    }
                }
            }

            // Reached whether or not the status was NotReady, so each collected device logs
            // exactly one finish line.
            logger.DebugFormat("【Alert】data collect finish : id = {0} time = {1} status = {2}", servicePrinterListItem.device.Id, DateTime.Now, e.Value.Status);

            // Keeps the printer and list item reachable until this point, so they cannot be
            // finalized while the handler is still reading them.
            GC.KeepAlive(e.Value);
            GC.KeepAlive(e.PrinterListItem);
        }

        /// <summary>
        /// Execute after collecting device when collector is USB
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event that includes the notified information.</param>
        /// <param name="jobParameter">Job parameter for the Device object.</param>
        private void OnCollectedUSBDevice(object sender, PrinterEventArgs e, JobParameter jobParameter)
        {
            // device info for DB
            ServiceUsbDeviceListItem servicePrinterListItem = e.PrinterListItem as ServiceUsbDeviceListItem;

            // not ready
            if (StatusCategory.NotReady != e.Value.StatusCategory)
            {
                // Handles the USB agent result. It differs from the network handler in three ways:
                // filtering is set by the ILDISP ink-low display property instead of ALERTT, the
                // alert list always comes from status codes, and the identity check compares
                // serial numbers instead of MAC addresses.
                AlertDeviceType deviceKind = AlertDeviceType.Unknown;
                /* bool to determine if alert filtering has been enabled for global 
                 * forwarding alerts that contain indeterminate status */
                bool filteringAlerts = false;

                // The same scanner rule as the network handler: either scanner class, or a scanner
                // DEVICETYPE.
                if (e.Value is AlertScanner || e.Value is ENPCDevice || IsScannerModel(e.Value))
                {
                    deviceKind = AlertDeviceType.Scanner;
                }

                List<IPrinterProperty> updatePropertyList = new List<IPrinterProperty>();
                List<IPrinterProperty> updateStatusCodePropertyList = new List<IPrinterProperty>();
                string snpc = null;

                // device info for USB
                Device usbDevice = DeviceBasicInfoConverter.ToUsbDevice(servicePrinterListItem, e.Value, DeviceBasicInfoConverter.ConvertType.Update);
                // ConvertType.Update is used here, where the network handler uses ConvertType.All.
                // A null result ends handling before the database update.
                if (usbDevice == null)
                {
                    logger.DebugFormat("【Alert】device is null. id = {0}", servicePrinterListItem.device.Id);
                    return;
                }
                // The IP address is refreshed from the converted USB device before any alert work,
                // so the update happens even when no alert follows.
                UpdateNewDeviceBasicInfoForDB(servicePrinterListItem.device, usbDevice);

                foreach (IPrinterProperty prop in e.Value.Properties)
                {
                    // filteringAlerts becomes true only when ILDISP is non-empty and the ink-low
                    // helper reports that ink low should be hidden. The flag then goes to
                    // NoticeAlert as its third constructor argument.
                    if (prop.Key == "ILDISP" && !string.IsNullOrEmpty(prop.Value) && MivolixInkLowDisplayProperty.IsHideInkLow(prop.Value))
                    {
                        filteringAlerts = true;
                    }
                    updatePropertyList.Add(prop);
                }

                // The scanner paper jam and double-feed entries are added here, through the USB
                // variants of the cache calls.
                updateStatusCodePropertyList = GetStatusCodeProperties(usbDevice, e.Value);
                snpc = GetDNSName(e.Value);

                if (IsCanceled(jobParameter, m_CancellationTokenSource))
                {
                    logger.DebugFormat("【Alert】canceled");
                    return;
                }

                // This handler always builds the list from status codes, whatever ILDISP holds.
                List<AlertNotified> alertNotifiedList = DataCollectConverter.ToAlertNotified(usbDevice, updateStatusCodePropertyList);

                if (IsCanceled(jobParameter, m_CancellationTokenSource))
                {
                    logger.DebugFormat("【Alert】canceled");
                    return;
                }

                // An empty list only logs; otherwise the serial numbers must match before anyone
                // is notified.
                if (alertNotifiedList.Count == 0)
                {
                    logger.DebugFormat("【Alert】no alert notified info. id = {0}", servicePrinterListItem.device.Id);
                }
                else
                {
                    // Check that collect data or item is confiltable or not
                    if (servicePrinterListItem.device.Sn == usbDevice.Sn)
                    {
                        // The second constructor argument is false here. filteringAlerts takes the
                        // third position, and the collected properties are passed to Decision.
                        NoticeAlert noticeAlertEvent = new NoticeAlert(deviceKind, false, filteringAlerts);
                        noticeAlertEvent.Decision(alertNotifiedList, snpc, usbDevice, updatePropertyList, null, null);
                    }
                    else
                    {
                        logger.DebugFormat("【Alert】ip contestable. id = {0}", servicePrinterListItem.device.Id);
                    }
                }
            }

            // Logged for every call, including calls where the status category was NotReady.
            logger.DebugFormat("【Alert】data collect finish : id = {0} time = {1} status = {2}", servicePrinterListItem.device.Id, DateTime.Now, e.Value.Status);

            // Keeps the event's printer and list item alive until the handler has finished with
            // them.
            GC.KeepAlive(e.Value);
            GC.KeepAlive(e.PrinterListItem);
        }

        /// <summary>
        /// Handles a result from MIB access over USB. It builds alerts only from the ALERTT path
        /// (ALERTT entries plus scanner paper alerts), uses ConvertType.Update, and accepts the
        /// device when either the serial number or the MAC address matches the database record.
        /// </summary>
        private void OnCollectedMibAccessUSBDevice(object sender, PrinterEventArgs e, JobParameter jobParameter)
        {
            // device info for DB
            ServiceUsbDeviceListItem servicePrinterListItem = e.PrinterListItem as ServiceUsbDeviceListItem;

            // not ready
            if (StatusCategory.NotReady != e.Value.StatusCategory)
            {
                // The same scanner classification as the other handlers.
                AlertDeviceType deviceKind = AlertDeviceType.Unknown;
                /* bool to determine if alert filtering has been enabled for global 
                 * forwarding alerts that contain indeterminate status */
                bool filteringAlerts = false;

                if (e.Value is AlertScanner || e.Value is ENPCDevice || IsScannerModel(e.Value))
                {
                    deviceKind = AlertDeviceType.Scanner;
                }

                string[] alertTList = null;
                string snpc = null;

                // device info for UsbDevice
                Device usbDevice = DeviceBasicInfoConverter.ToUsbDevice(servicePrinterListItem, e.Value, DeviceBasicInfoConverter.ConvertType.Update);
                // A null conversion stops before the database update and before NoticeAlert.
                if (usbDevice == null)
                {
                    logger.DebugFormat("【Alert】device is null. id = {0}", servicePrinterListItem.device.Id);
                    return;
                }

                List<IPrinterProperty> updatePropertyList = new List<IPrinterProperty>();
                UpdateNewDeviceBasicInfoForDB(servicePrinterListItem.device, usbDevice);

                foreach (IPrinterProperty prop in e.Value.Properties)
                {
                    // The flag is set and logged when ALERTT is present. The alert list below is
                    // built from ALERTT whether or not the flag is set.
                    if (prop.Key == "ALERTT" && !string.IsNullOrEmpty(prop.Value))
                    {
                        filteringAlerts = true;
                        logger.DebugFormat("【Alert】ALERTT is {0}. id = {1}", prop.Value, servicePrinterListItem.device.Id);
                    }
                    updatePropertyList.Add(prop);
                }

                snpc = GetDNSName(e.Value);

                if (IsCanceled(jobParameter, m_CancellationTokenSource))
                {
                    logger.DebugFormat("【Alert】canceled");
                    return;
                }

                List<AlertNotified> alertNotifiedList = null;

                // Paper jam, double-feed and protection entries are merged in for AlertScanner and
                // ENPCDevice results when the setting is enabled.
                alertTList = GetAlertTList(usbDevice, e.Value);
                // The alerts are keyed by the database device id, not by the converted USB device.
                alertNotifiedList = DataCollectConverter.ToALertNotified(servicePrinterListItem.device.Id, alertTList);

                if (IsCanceled(jobParameter, m_CancellationTokenSource))
                {
                    logger.DebugFormat("【Alert】canceled");
                    return;
                }

                // An empty list only logs. Otherwise, a match on either the serial number or the
                // MAC address is enough to notify.
                if (alertNotifiedList.Count == 0)
                {
                    logger.DebugFormat("【Alert】no alert notified info. id = {0}", servicePrinterListItem.device.Id);
                }
                else
                {
                    // Check that collect data or item is confiltable or not
                    if (servicePrinterListItem.device.Sn == usbDevice.Sn || servicePrinterListItem.device.Mac == usbDevice.Mac)
                    {
                        // No property list is given to Decision on this path.
                        NoticeAlert noticeAlertEvent = new NoticeAlert(deviceKind, filteringAlerts);
                        noticeAlertEvent.Decision(alertNotifiedList, snpc, usbDevice, null, null, null);
                    }
                    else
                    {
                        logger.DebugFormat("【Alert】ip contestable. id = {0}", servicePrinterListItem.device.Id);
                    }
                }
            }

            // One finish line per call, whether or not anything was processed.
            logger.DebugFormat("【Alert】data collect finish : id = {0} time = {1} status = {2}", servicePrinterListItem.device.Id, DateTime.Now, e.Value.Status);

            GC.KeepAlive(e.Value);
            GC.KeepAlive(e.PrinterListItem);
        }

        /// <summary>
        /// Asks the USB agent for the device's alert data and hands a usable result to
        /// OnCollectedUSBDevice. If the first answer is NotReady, it tries once more at the IP
        /// address resolved from the device's host name. It returns false for a bad setting, SNMPv1
        /// off, cancellation, or an unusable result object; otherwise it returns true, even when
        /// the device stayed NotReady.
        /// </summary>
        private bool CollectUSBDeviceAlertInfo(Device device, JobParameter jobParameter)
        {
            // The port and the wait time are read from the cached application settings. A negative
            // value in either one stops collection with false.
            var usbAgentListeningPort = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
            var usbAgentWaitTime = AppSettingAccessor.GetInstance().OptionSettings.DeviceMenu.WaitTime;

            if (usbAgentListeningPort < 0 || usbAgentWaitTime < 0)
            {
                return false;
            }

            // SNMPv1 Setting
            if (AppSettingAccessor.GetInstance().OptionSettings.SNMPv1Settings.UseSNMPv1 == (int)EDASnmpv1UseSetting.NotUse)
            {
                // Not use SNMPv1
                return false;
            }

            // The list item is first addressed by the stored Ip. The retry below reuses this same
            // item with a different ID.
            using (ServiceUsbDeviceListItem listItem = new ServiceUsbDeviceListItem(device, PrinterIDType.IPAddress, device.Ip))
            {
                bool bRetFlag = false;

                listItem.SetUSBAgentListeningPort(usbAgentListeningPort.ToString());
                listItem.SetUSBAgentListeningTimeout(usbAgentWaitTime.ToString());
                listItem.SetUSBDeviceSerial(device.Sn);
                // The port, timeout, serial and secure-communication setting must all be set
                // before the agent call, because the call reads them from the list item.
                listItem.SetUSBAgentUseSecureCommunication(DBAccessCore.GetSecureCommunicationConfig());

                // Disposed before the retry starts, so only one agent result is held at a time.
                using (IDisposable printer = (IDisposable)USBAgentInterface.GetUSBDeviceAlertInfo(listItem))
                {
                    // Cancellation is checked after the agent call returns, so a result that
                    // arrives after the job has been cancelled is discarded.
                    if (IsCanceled(jobParameter, m_CancellationTokenSource))
                    {
                        return false;
                    }

                    if (printer == null || !(printer is IPrinter))
                    {
                        return false;
                    }

                    // A NotReady result leaves bRetFlag false, which is what triggers the
                    // host-name retry below.
                    if (!(printer is NotReady))
                    {
                        bRetFlag = true;
                    }

                    // If the result has no DNS value but the database record has a host name, that
                    // host name is added as a DNS property, so the handler's snpc is not null.
                    if (bRetFlag)
                    {
                        // Copy the hostname set for the device
                        if (!string.IsNullOrEmpty(device.HostName) && string.IsNullOrEmpty(GetDNSName(printer as IPrinter)))
                        {
                            (printer as IPrinter).Properties.Add(new DNSProperty(device.HostName));
                        }
                        OnCollectedUSBDevice(null, new PrinterEventArgs(listItem, (IPrinter)printer), jobParameter);
                    }
                }

                // The retry happens only when host-name resolution yields a non-empty address that
                // differs from the stored Ip. Example: if the stored Ip is A and the host name
                // resolves to B, the same list item is retargeted to B and queried once more. If
                // it resolves to A, or to nothing, there is no retry.
                if (!bRetFlag)
                {
                    string ipAddress = DatabaseDeviceInfoUtility.GetIPAddressFromHostName(device);
                    if (!string.IsNullOrEmpty(ipAddress) && ipAddress != device.Ip)
                    {
                        // Only the ID changes for the retry. The port, timeout, serial and
                        // secure-communication settings carry over from the first attempt.
                        listItem.ID = ipAddress;
                        using (IDisposable printer = (IDisposable)USBAgentInterface.GetUSBDeviceAlertInfo(listItem))
                        {
                            if (IsCanceled(jobParameter, m_CancellationTokenSource))
                            {
                                return false;
                            }

                            if (printer == null || !(printer is IPrinter))
                            {
                                return false;
                            }

                            if (!(printer is NotReady))
                            {
                                bRetFlag = true;
                            }

                            if (bRetFlag)
                            {
                                // Copy the hostname set for the device
                                if (!string.IsNullOrEmpty(device.HostName) && string.IsNullOrEmpty(GetDNSName(printer as IPrinter)))
                                {
                                    (printer as IPrinter).Properties.Add(new DNSProperty(device.HostName));
                                }
                                OnCollectedUSBDevice(null, new PrinterEventArgs(listItem, (IPrinter)printer), jobParameter);
                            }
                        }
                    }
                }
            }

            // Reached after a success, after a NotReady result with no retry, and after a retry
            // that was also NotReady.
            return true;
        }

        /// <summary>
        /// Collects over USB with MIB access through MibAccessAlertUSBDeviceFactory, which shares
        /// the job's cancellation source. A NotReady first answer triggers one retry at the
        /// host-name IP. If that retry is also NotReady, the original first result is handed to the
        /// handler instead. Early exits return false; every other path returns true.
        /// </summary>
        private bool CollectMibAccessUSBDeviceAlertInfo(Device device, JobParameter jobParameter, ApplicationRole profile)
        {
            bool bRetFlag = false;

            // Only the port is checked here. Unlike the plain USB collector, no wait time, timeout
            // or secure-communication setting is applied.
            var usbAgentListeningPort = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;

            if (usbAgentListeningPort < 0)
            {
                return false;
            }

            // SNMPv1 Setting
            if (AppSettingAccessor.GetInstance().OptionSettings.SNMPv1Settings.UseSNMPv1 == (int)EDASnmpv1UseSetting.NotUse)
            {
                //Not use SNMPv1
                return false;
            }

            // The first attempt uses the stored Ip. The retry below builds a separate list item,
            // so this one stays addressed to the stored Ip.
            using (ServiceUsbDeviceListItem listItem = new ServiceUsbDeviceListItem(device, PrinterIDType.IPAddress, device.Ip))
            {
                listItem.SetUSBDeviceSerial(device.Sn);
                listItem.SetUSBAgentListeningPort(usbAgentListeningPort.ToString());

                using (IPrinterFactoryProvider provider = new MibAccessAlertUSBDeviceFactory(m_CancellationTokenSource))
                {
                    // Unlike the plain USB collector, the first printer stays open during the
                    // retry, so it can still be handed to the handler if the retry fails.
                    using (IDisposable printer = (IDisposable)provider.GetPrinter(listItem, profile))
                    {
                        if (IsCanceled(jobParameter, m_CancellationTokenSource))
                        {
                            return false;
                        }

                        if (printer == null || !(printer is IPrinter))
                        {
                            return false;
                        }

                        // A NotReady result skips the handler for now and goes to the host-name
                        // retry.
                        if (printer is NotReady)
                        {
                            bRetFlag = false;
                        }
                        else
                        {
                            OnCollectedMibAccessUSBDevice(null, new PrinterEventArgs(listItem, (IPrinter)printer), jobParameter);
                            bRetFlag = true;
                        }

                        // When the resolved address is empty or equal to the stored Ip, nothing
                        // more happens and the NotReady result is not passed to any handler.
                        if (!bRetFlag)
                        {
                            // Retry with the IP address obtained from the hostname
                            string ipAddress = DatabaseDeviceInfoUtility.GetIPAddressFromHostName(device);
                            bool retryRetFlag = false;

                            if (!string.IsNullOrEmpty(ipAddress) && ipAddress != device.Ip)
                            {
                                // A new list item carries the resolved address with the same
                                // serial and port. It is disposed before any fallback to the first
                                // result.
                                using (ServiceUsbDeviceListItem retryListItem = new ServiceUsbDeviceListItem(device, PrinterIDType.IPAddress, ipAddress))
                                {
                                    retryListItem.SetUSBDeviceSerial(device.Sn);
                                    retryListItem.SetUSBAgentListeningPort(usbAgentListeningPort.ToString());

                                    // The same factory instance serves both attempts, so both use
                                    // the same shared cancellation source.
                                    using (IDisposable retryPrinter = (IDisposable)provider.GetPrinter(retryListItem, profile))
                                    {
                                        if (IsCanceled(jobParameter, m_CancellationTokenSource))
                                        {
                                            return false;
                                        }

                                        if (retryPrinter == null || !(retryPrinter is IPrinter))
                                        {
                                            return false;
                                        }

                                        if (retryPrinter is NotReady)
                                        {
                                            retryRetFlag = false;
                                        }
                                        else
                                        {
                                            retryRetFlag = true;
                                        }

                                        // Only a retry result that is not NotReady reaches the
                                        // handler with the retry list item.
                                        if (retryRetFlag)
                                        {
                                            OnCollectedMibAccessUSBDevice(null, new PrinterEventArgs(retryListItem, (IPrinter)retryPrinter), jobParameter);
                                        }
                                    }
                                }

                                if (!retryRetFlag)
                                {
                                    // When the retry was also NotReady, the handler gets the first
                                    // result with its original list item. Both are still open
                                    // here, because their using blocks have not ended.
                                    OnCollectedMibAccessUSBDevice(null, new PrinterEventArgs(listItem, (IPrinter)printer), jobParameter);
                                }
                            }
                        }
                    }
                }
            }

            // True means the collection ran, not that alerts were found or that the device was
            // ready.
            return true;
        }

        /// <summary>
        /// This method is returned on alert T information.
        /// </summary>
        /// <param name="inPrinter">In.</param>
        /// <returns>string[].</returns>
        private string[] GetAlertTList(IPrinter inPrinter)
        {
            // Keeps the first-seen order and drops repeated entries.
            List<string> alertSet = new List<string>();
            // Only the first ALERTT property is read; the break below stops the search there.
            foreach (IPrinterProperty prop in inPrinter.Properties)
            {
                if ("ALERTT" == prop.Key)
                {
                    // ALERTT holds entries separated by '#'. An entry is kept only if it contains
                    // '|' and has not been seen before. Example: "a|1#b|2#a|1#c" gives ["a|1",
                    // "b|2"]; "c" is dropped because it has no '|'.
                    string[] alertList = prop.Value.Split(ToknizeWord);
                    foreach (string alert in alertList)
                    {
                        if (alert.Contains(AlertSeparator) && !alertSet.Contains(alert))
                        {
                            alertSet.Add(alert);
                        }
                    }
                    break;
                }
            }

            // An empty array comes back when there is no ALERTT property or when no entry contains
            // '|'.
            return alertSet.ToArray();
        }

        /// <summary>
        /// This method is returned on alert T information, including the scanner paper alert information.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <param name="inPrinter">In.</param>
        /// <returns>string[].</returns>
        private string[] GetAlertTList(Device device, IPrinter inPrinter)
        {
            // Starts from the deduplicated ALERTT entries. Only AlertScanner and ENPCDevice
            // results get paper entries merged in; a scanner DEVICETYPE alone does not count here.
            string[] alertSet = GetAlertTList(inPrinter);
            bool targetPaperJamError = false;
            bool targetPaperDoubleFeedError = false;
            bool targetPaperProtectionError = false;

            if (inPrinter is AlertScanner || inPrinter is ENPCDevice)
            {
                // Settings are read again from the database on each call, instead of using the set
                // DoWork already loaded.
                OptionSettings optionSettings = DBAccessProcedure.GetAppSetting();
                // The paper jam setting gates all three merges: jam, double feed and protection.
                if (optionSettings.Alert.EnableAlertScannerPaperJam == (int)EnableSetting.Enable)
                {
                    // The cache call reports through its return value and the ref flag. When it
                    // returns false, the merge below receives false instead of the flag's value.
                    bool ret = AlertDataCasheManager.Instance.SetPaperJamAlertData(device, inPrinter.Properties, ref targetPaperJamError);
                    if (ret == true)
                    {
                        alertSet = AlertDataCasheManager.Instance.SetNWDevicePaperJamAlertInfo(device, alertSet, targetPaperJamError);
                    }
                    else
                    {
                        alertSet = AlertDataCasheManager.Instance.SetNWDevicePaperJamAlertInfo(device, alertSet, false);
                    }

                    // The same pattern for double feed. Each merge works on the array returned by
                    // the previous one, so the steps must run in this order.
                    bool ret2 = AlertDataCasheManager.Instance.SetPaperDoubleFeedAlertData(device, inPrinter.Properties, ref targetPaperDoubleFeedError);
                    if (ret2 == true)
                    {
                        alertSet = AlertDataCasheManager.Instance.SetNWDevicePaperDoubleFeedAlertInfo(device, alertSet, targetPaperDoubleFeedError);
                    }
                    else
                    {
                        alertSet = AlertDataCasheManager.Instance.SetNWDevicePaperDoubleFeedAlertInfo(device, alertSet, false);
                    }

                    // The protection merge comes last, on top of the jam and double-feed results.
                    // It uses the network-device variant, like the two before it.
                    bool ret3 = AlertDataCasheManager.Instance.SetPaperProtectionAlertData(device, inPrinter.Properties, ref targetPaperProtectionError);
                    if (ret3 == true)
                    {
                        alertSet = AlertDataCasheManager.Instance.SetNWDevicePaperProtectionAlertInfo(device, alertSet, targetPaperProtectionError);
                    }
                    else
                    {
                        alertSet = AlertDataCasheManager.Instance.SetNWDevicePaperProtectionAlertInfo(device, alertSet, false);
                    }
                }
            }
            return alertSet;
        }

        /// <summary>
        /// This method is returned property for dns.
        /// </summary>
        /// <param name="inPrinter">In.</param>
        /// <returns>string.</returns>
        private string GetDNSName(IPrinter inPrinter)
        {
            // Null, not empty, is returned when there is no DNS property or every DNS property is
            // empty. Callers pass it on as snpc or test it with IsNullOrEmpty.
            string retDns = null;
            foreach (IPrinterProperty prop in inPrinter.Properties)
            {
                // Empty DNS values are skipped, so a later non-empty DNS property can still be
                // used.
                if ("DNS" == prop.Key && !string.IsNullOrEmpty(prop.Value))
                {
                    retDns = prop.Value;
                    break;
                }
            }

            return retDns;
        }

        /// <summary>
        /// This method is returned property for mac.
        /// </summary>
        /// <param name="dataInfoList">In.</param>
        /// <returns>string.</returns>
        private string GetMacAddress(IList<IPrinterProperty> dataInfoList)
        {
            string retMac = string.Empty;
            foreach (IPrinterProperty prop in dataInfoList)
            {
                if ("MAC" == prop.Key)
                {
                    retMac = prop.Value;
                    break;
                }
            }

            return retMac;
        }

        /// <summary>
        /// This method is returned property for serial.
        /// </summary>
        /// <param name="dataInfoList">In.</param>
        /// <returns>string.</returns>
        private string GetSerial(IList<IPrinterProperty> dataInfoList)
        {
            string retSerial = string.Empty;
            foreach (IPrinterProperty prop in dataInfoList)
            {
                if ("SN" == prop.Key)
                {
                    retSerial = prop.Value;
                    break;
                }
            }

            return retSerial;
        }

        /// <summary>
        /// Flattens the status-code properties into one list for DataCollectConverter. STC, ERRC,
        /// CHECKSC and CARDSC are copied as they are. SSTC and WGC are split on ',', and CSSTC on
        /// '#', into one property per code under the original key. Other keys are ignored.
        /// </summary>
        private List<IPrinterProperty> GetStatusCodeProperties(IPrinter inDevice)
        {
            List<IPrinterProperty> retList = new List<IPrinterProperty>();

            foreach (IPrinterProperty prop in inDevice.Properties)
            {
                // These keys are copied even when their value is empty; only the split keys below
                // skip empty values.
                if ("STC" == prop.Key
                    || "ERRC" == prop.Key)
                {
                    retList.Add(prop);
                    logger.DebugFormat("【Alert】{0} is {1}.", prop.Key, prop.Value);
                }
                else if ("SSTC" == prop.Key
                    || "WGC" == prop.Key)
                {
                    string addStcValue = prop.Value;
                    if (!string.IsNullOrEmpty(addStcValue))
                    {
                        // Example: SSTC "10,20" becomes two properties, SSTC=10 and SSTC=20. An
                        // empty value adds nothing.
                        string[] addStcList = addStcValue.Split(',');
                        foreach (string addStc in addStcList)
                        {
                            NetworkPrinterProperty addRetList = new NetworkPrinterProperty(prop.Key, addStc);
                            retList.Add(addRetList);
                            logger.DebugFormat("【Alert】{0} is {1}.", addRetList.Key, addRetList.Value);
                        }
                    }
                }
                else if ("CSSTC" == prop.Key)
                {
                    string celeverStcValue = prop.Value;
                    if (!string.IsNullOrEmpty(celeverStcValue))
                    {
                        // CSSTC uses '#', the same separator as ALERTT. Example: "x#y" becomes
                        // CSSTC=x and CSSTC=y.
                        string[] celeverStcList = celeverStcValue.Split(ToknizeWord);
                        foreach (string celeverStc in celeverStcList)
                        {
                            NetworkPrinterProperty celeverRetList = new NetworkPrinterProperty(prop.Key, celeverStc);
                            retList.Add(celeverRetList);
                            logger.DebugFormat("【Alert】{0} is {1}.", celeverRetList.Key, celeverRetList.Value);
                        }
                    }
                }
                else if ("CHECKSC" == prop.Key
                    || "CARDSC" == prop.Key)
                {
                    // Copied unsplit, the same way as STC and ERRC.
                    retList.Add(prop);
                    logger.DebugFormat("【Alert】{0} is {1}.", prop.Key, prop.Value);
                }
            }

            return retList;
        }

        /// <summary>
        /// Extends the base status-code list with scanner paper jam and double-feed entries, using
        /// the USB-device cache variants. Unlike the ALERTT version, this one also accepts a
        /// scanner DEVICETYPE and does not add a protection entry.
        /// </summary>
        private List<IPrinterProperty> GetStatusCodeProperties(Device device, IPrinter inDevice)
        {
            logger.DebugFormat("【Alert】GetStatusCodeProperties. device id = {0}", device.Id);
            List<IPrinterProperty> retList = GetStatusCodeProperties(inDevice);
            bool bPaperJam = false;
            bool bPaperDoubleFeed = false;

            // A scanner type reported through DEVICETYPE alone is enough here.
            if (inDevice is AlertScanner || inDevice is ENPCDevice || IsScannerModel(inDevice))
            {
                OptionSettings optionSettings = DBAccessProcedure.GetAppSetting();
                // The paper jam setting gates both the jam merge and the double-feed merge.
                if (optionSettings.Alert.EnableAlertScannerPaperJam == (int)EnableSetting.Enable)
                {
                    // As in the ALERTT version, a false result from the cache call replaces the
                    // flag with false for the merge.
                    bool ret = AlertDataCasheManager.Instance.SetPaperJamAlertData(device, inDevice.Properties, ref bPaperJam);
                    if (ret == true)
                    {
                        retList = AlertDataCasheManager.Instance.SetUSBDevicePaperJamAlertInfo(device, retList, bPaperJam);
                    }
                    else
                    {
                        retList = AlertDataCasheManager.Instance.SetUSBDevicePaperJamAlertInfo(device, retList, false);
                    }

                    // The double-feed merge works on the list the jam merge returned, so the order
                    // matters.
                    bool ret2 = AlertDataCasheManager.Instance.SetPaperDoubleFeedAlertData(device, inDevice.Properties, ref bPaperDoubleFeed);
                    if (ret2 == true)
                    {
                        retList = AlertDataCasheManager.Instance.SetUSBDevicePaperDoubleFeedAlertInfo(device, retList, bPaperDoubleFeed);
                    }
                    else
                    {
                        retList = AlertDataCasheManager.Instance.SetUSBDevicePaperDoubleFeedAlertInfo(device, retList, false);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Decides scanner status from the DEVICETYPE property. Three values give true; any other
        /// value, or no DEVICETYPE property at all, gives false.
        /// </summary>
        private bool IsScannerModel(IPrinter inDevice)
        {
            bool ret = false;
            foreach (IPrinterProperty prop in inDevice.Properties)
            {
                // Only the first DEVICETYPE property counts; the outer break ends the loop after
                // it.
                if ("DEVICETYPE" == prop.Key)
                {
                    // The listed non-scanner values fall through to default, so they behave
                    // exactly like any unknown value.
                    switch (prop.Value)
                    {
                        case "MivolixScanner":
                        case "AlertScanner":
                        case "ENPCDevice":
                            ret = true;
                            break;
                        case "MivolixLasers":
                        case "MivolixInkjet":
                        case "NotReady":
                        case "GeneralPrinter":
                        default:
                            ret = false;
                            break;
                    }
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// check if jobParameter is Canceled or not.
        /// If cancel is requested, cancellation token will be set.
        /// </summary>
        /// <param name="jobParameter">JobParameter</param>
        /// <param name="cts">CancellationTokenSource</param>
        /// <returns>bool</returns>
        private bool IsCanceled(JobParameter jobParameter, CancellationTokenSource cts)
        {
            // A null job parameter counts as not cancelled.
            bool isCanceled = false;

            if (jobParameter != null)
            {
                isCanceled = jobParameter.IsCancelRequested;
            }

            if (cts != null)
            {
                // This is the only place that cancels the shared source, and it does so once, when
                // the job first reports a cancel request. From then on, the token already handed
                // to the factories reports cancellation.
                if (isCanceled && !cts.IsCancellationRequested)
                {
                    cts.Cancel();
                }
            }

            // The result reflects the job flag only, not the state of the token.
            return isCanceled;
        }

        /// <summary>
        /// update new ip address for db
        /// no ipaddr change: not update ipaddr 
        /// </summary>
        /// <param name="baseInfo">Device base information for DB.</param>
        /// <param name="compareInfo">Device compare information for network or usbhelper.</param>
        private bool UpdateNewDeviceBasicInfoForDB(Device baseInfo, Device compareInfo)
        {
            // Returns true only when the IP addresses differ and the database update touched as
            // many rows as were loaded. Matching IPs, null arguments, or an unknown id give false.
            // Callers in this class do not read the result.
            bool bResult = false;

            // Either device being null skips the update entirely.
            if (baseInfo == null || compareInfo == null)
            {
                return false;
            }

            // update new ipaddress for DB
            if (baseInfo.Ip != compareInfo.Ip)
            {
                // The row is looked up by compareInfo's id, so the converted device must carry the
                // database id.
                List<Device> updateDevice = DBAccessProcedure.GetDevice(compareInfo.Id, false);
                if (updateDevice != null && updateDevice.Count != 0)
                {
                    // Only the first row's Ip is changed. Example: if the database has address A
                    // and the collected device reports B, the row is rewritten to B and the other
                    // fields are left as loaded.
                    updateDevice[0].Ip = compareInfo.Ip;
                    int affected = DBAccessProcedure.UpdateDevice(updateDevice);
                    // A lower affected count than the number of rows loaded leaves the result
                    // false. The update itself is not rolled back here.
                    if (updateDevice.Count == affected)
                    {
                        bResult = true;
                    }
                }
            }

            return bResult;
        }
    }
}
