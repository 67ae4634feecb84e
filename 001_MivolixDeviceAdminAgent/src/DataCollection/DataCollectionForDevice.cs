/*
 * Collects detailed data for registered devices in parallel and stores the results in the local
 * database. DoWork loads the target devices, marks them as started and hands them to worker
 * callbacks. Each device takes one of three routes: MIB access through the USB agent, the USB
 * agent alone, or a network SNMP factory, and devices exposing EMDAGT go on to the USB agent after
 * the network pass. Each route ends the device through EndDevice, either directly on failure or
 * through an OnCollected handler that writes the record or a NoResponse entry. Workers share a
 * static CancellationTokenSource and thread counter under a static lock, and a separate static
 * method launches the firmware update tool.
 */
using Mivolix.EDAdmin.ComLib.Dto.Option;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.PCC;
using Mivolix.PCC.Network;
using Mivolix.PCC.USB;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using System.Data.SQLite;

namespace Mivolix.DeviceAdmin.Agent.DataCollection
{
    /// <summary>
    /// Implements IJobWorkable. The job parameter of the latest DoWork call is kept per instance in
    /// DeviceJobParameter, which the private handlers read, while the token source, thread count
    /// and lock are static and so shared by every instance.
    /// </summary>
    public class DataCollectionForDevice : IJobWorkable
    {
        /// <summary>
        /// Runs one collection job. The settings are read once before the workers start, and that
        /// same OptionSettings object, which is also passed to UpdateUsingSettings for each network
        /// device, is the one written back at the end.
        /// </summary>
        public void DoWork(JobParameter inParameter)
        {
            // 検証
            ArgumentChecker.ThrowIfNull(inParameter, "inParameter");
            // The as cast yields null for any other JobParameter type. The result goes into the
            // instance field because the worker lambda and the OnCollected handlers read
            // DeviceJobParameter rather than taking it as an argument.
            DeviceJobParameter = inParameter as DeviceDataCollectParameter;

            // デバイスリスト取得
            List<Device> listDeviceData = new List<Device>();
            // IsAllDevices selects every device through the id -1; otherwise each selected id is
            // looked up on its own.
            if (DeviceJobParameter.IsAllDevices)
            {
                // 全デバイスをメンテナンス対象
                listDeviceData = DBAccessProcedure.GetDevice(-1, false);
            }
            else
            {
                // 個別指定
                foreach (DeviceParameter param in DeviceJobParameter.SelectedDevices)
                {
                    List<Device> listDevice = new List<Device>();
                    listDevice = DBAccessProcedure.GetDevice(param.DeviceId, false);
                    // Only the first row returned for each id is added; an empty result makes the
                    // indexer throw before any worker starts.
                    listDeviceData.Add(listDevice[0]);
                }
            }

           // デバイスリストを取得できない場合、終了
           if (listDeviceData.Count == 0)
            {
                // With no devices nothing is marked started, no worker runs and the settings
                // write-back at the end is skipped.
                return;
            }

            // デバイスステータス取得を開始済みにする
            DeviceJobParameter.SetCollectDeviceStatus(listDeviceData);

            // 設定情報取得
            OptionSettings dbOptSettings = DBAccessProcedure.GetAppSetting();

            // Each callback receives arr, the devices it handles in turn, and par, the job
            // parameter used for cancel checks and EndDevice; the thread cap comes from
            // configuration. Exceptions from one device are caught inside the loop, so the rest of
            // arr still runs.
            ThreadPoolUtility.DoParallel(listDeviceData, ConfigurationUtility.GetDataCollectForDeviceMaxThreadCount(), DeviceJobParameter, (arr, par) =>
            {
                try
                {
                    // The first worker to enter creates the shared token source and later workers
                    // reuse it. The counter lets the finally block know when the last worker
                    // leaves, so only that one disposes it.
                    lock (m_Lock)
                    {
                        m_ProcessThreadCount++;
                        if (m_CancellationTokenSource == null)
                        {
                            m_CancellationTokenSource = new CancellationTokenSource();
                        }
                    }

                    // The culture is set inside the callback, on the thread that runs it, before
                    // any device is handled.
                    var culture = new CultureInfoUtility();
                    culture.SetCurrentCulture();
                    foreach (Device deviceData in arr)
                    {
                        // Profile 0 is passed unchanged to the factories; it is declared per
                        // device, so each GetPrinter call starts from the same value.
                        ApplicationRole profile = 0;
                        logger.DebugFormat("【Device】starting id={0} dhcp={1} enpc={2}", deviceData.Id, deviceData.Dhcp, deviceData.Enpc);
                        // A cancel seen between devices returns from the whole callback, so the
                        // remaining devices in arr get no EndDevice call from this worker.
                        if (IsCanceled(par, m_CancellationTokenSource))
                        {
                            logger.DebugFormat("【Device】canceled");
                            return;
                        }

                        try
                        {
                            // BeginDevice marks this device as in progress; every branch below
                            // then ends it through EndDevice, except the Enpc skip just after.
                            DeviceJobParameter.BeginDevice(deviceData.Id);

                            // Dhcp 1 devices are checked against ENPC discovery. Enpc 0 skips the
                            // device with no end state. When regular discovery is off the device
                            // is probed first, and when it is on (value 1) the device goes
                            // straight to collection.
                            if (1 == deviceData.Dhcp)
                            {
                                if (deviceData.Enpc == 0)
                                {
                                    // ENPCで取得していたのに、今回の定期検索でアナウンスを受信していないものはノンレスポンスとみなし終了する
                                    continue;
                                }
                                else if (dbOptSettings.RegularDiscovery.IsEnableRegularDiscovery != 1)
                                {
                                    string macAddress =
                                        ConfigurationHelperENPC.Default
                                            .ProbeENPC(deviceData, dbOptSettings);
                                    // Only an empty string counts as a failed probe; the device
                                    // then gets both the NoResponse end state and a NoResponse
                                    // record through SetNoResponseDevice.
                                    if (string.Empty == macAddress)
                                    {
                                        // ENPCで取得したデバイスに対するプローブに失敗したらNoResponse
                                        var endTime = DateTime.Now;
                                        DeviceJobParameter.EndDevice(deviceData.Id, endTime, CollectStateKind.NoResponse);
                                        SetNoResponseDevice(deviceData);
                                        continue;
                                    }
                                }
                                // 定期検索が有効であり、ENPCでアナウンスを受信したものは、情報収集を実行する
                            }
                            else
                            {
                                // DHCP無効機の場合は、データベースに登録のあるIPアドレスが
                                // IPV4アドレス又は、IPV6アドレスのどちらかでない場合は未収集とする
                                if (!IPHelper.IsIPAddress(deviceData.Ip))
                                {
                                    // A fixed-address device whose stored Ip is not a valid
                                    // address ends as NotCollected without a NoResponse record,
                                    // unlike the ENPC probe failure above.
                                    var endTime = DateTime.Now;
                                    DeviceJobParameter.EndDevice(deviceData.Id, endTime, CollectStateKind.NotCollected);
                                    continue;
                                }
                            }

                            // The route is chosen in order: MIB access via USB first, then plain
                            // USB devices, then the network SNMP path. A device matching the first
                            // test never reaches the second.
                            if (DeviceBasicInfoUtility.CanMibAccessViaUsb(deviceData))
                            {
                                logger.DebugFormat("【Device】data collect via USB and MIB start. device id = {0}", deviceData.Id);
                                // CollectMibAccessUSBDeviceDetailInfo ends the device itself on
                                // every outcome, so the cancel check after it only decides whether
                                // this worker stops.
                                this.CollectMibAccessUSBDeviceDetailInfo(deviceData, DeviceJobParameter, profile);
                                if (this.IsCanceled(par, m_CancellationTokenSource))
                                {
                                    logger.DebugFormat("【Device】canceled");
                                    return;
                                }
                            }
                            else if (USBDeviceUtility.IsUsbDevice(deviceData))
                            {
                                logger.DebugFormat("【Device】data collect via USB start. device id = {0}", deviceData.Id);
                                // The return value is ignored here; CollectUSBDeviceDetailInfo
                                // records its own end state on each path.
                                this.CollectUSBDeviceDetailInfo(deviceData, DeviceJobParameter);
                                if (this.IsCanceled(par, m_CancellationTokenSource))
                                {
                                    logger.DebugFormat("【Device】canceled");
                                    return;
                                }
                            }
                            else
                            {
                                // The list item is keyed by IP address and disposed, along with
                                // the factory and printer, before the next device starts.
                                using (var deviceListItem = new ServicePrinterListItem(deviceData, PrinterIDType.IPAddress, deviceData.Ip))
                                {
                                    // usingIndex is an out value from BuildSnmpParamList, and its
                                    // two uses below differ: the factory flag is usingIndex > 0
                                    // while UpdateUsingSettings gets usingIndex != -1. For -1 both
                                    // are false, for 0 the factory flag is false but
                                    // existUsingSettings is true, and for 2 both are true.
                                    var snmpParamList = SnmpUtility.BuildSnmpParamList(deviceData.Id.ToString(), out int usingIndex);
                                    // The security parameter is built from the stored MAC of the
                                    // device, not from anything read during this pass.
                                    var mivolixSecurityParam = SnmpUtility.BuildMivolixSecurityParam(deviceData.Mac);
                                    using (var factory = new NetworkPrinterFactory(snmpParamList, 11, m_CancellationTokenSource,
                                        mivolixSecurityParam, usingIndex > 0))
                                    {
                                        logger.DebugFormat("【Device】data collect start. device id = {0}", deviceData.Id);

                                        // The cancel check comes after GetPrinter, so a cancel
                                        // raised during the query ends this device as NotCollected
                                        // and stops the worker before anything is written.
                                        using (var printer = (IPrinter)factory.GetPrinter(deviceListItem, profile))
                                        {
                                            if (IsCanceled(par, m_CancellationTokenSource))
                                            {
                                                par.EndDevice(deviceData.Id, DateTime.Now, CollectStateKind.NotCollected);
                                                return;
                                            }

                                            // A missing or unexpected result means nothing was
                                            // detected (for example a fault). It ends only this
                                            // device, and the loop moves on to the next one.
                                            if (printer == null || !(printer is IPrinter))
                                            {
                                                // 検出しなかったもの(障害等)は、NotCollectedに設定する。
                                                par.EndDevice(deviceData.Id, DateTime.Now, CollectStateKind.NotCollected);
                                                continue;
                                            }

                                            // USING SETTINGS を反映する
                                            UpdateUsingSettings(deviceData.Id, printer, snmpParamList, usingIndex != -1, dbOptSettings);

                                            // A device exposing the EMDAGT property is collected
                                            // again through the USB agent. The properties just
                                            // read over the network are passed along and merged
                                            // into the USB result.
                                            if (IsSupportTCP64122Connection(printer))
                                            {
                                                if (string.IsNullOrEmpty(deviceData.Sn))
                                                {
                                                    // The USB agent request is keyed by serial number,
                                                    // so a missing serial is fetched first. If that
                                                    // fails, or a cancel is seen, this device ends as
                                                    // NotCollected; a cancel also ends the worker.
                                                    deviceData.Sn = GetSerialNumViaTCP64122(deviceData);
                                                    if (IsCanceled(par, m_CancellationTokenSource) || string.IsNullOrEmpty(deviceData.Sn))
                                                    {
                                                        par.EndDevice(deviceData.Id, DateTime.Now, CollectStateKind.NotCollected);
                                                        // The check is repeated rather than stored, so a
                                                        // cancel arriving between the two calls still stops
                                                        // the worker after the device was ended.
                                                        if (IsCanceled(par, m_CancellationTokenSource))
                                                        {
                                                            return;
                                                        }
                                                        continue;
                                                    }
                                                }

                                                // Passing printer adds its network properties to the
                                                // USB result before OnCollectedUSBDevice builds the
                                                // record.
                                                this.CollectUSBDeviceDetailInfo(deviceData, DeviceJobParameter, printer);
                                                if (this.IsCanceled(par, m_CancellationTokenSource))
                                                {
                                                    logger.DebugFormat("【Device】canceled");
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                // Plain network devices are finished synchronously
                                                // through the handler; sender is passed as null and
                                                // the handler reads only e.
                                                OnCollectedDevice(sender: null, e: new PrinterEventArgs(deviceListItem, printer));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            // Database errors and all other exceptions are handled the same way:
                            // the device ends as Failure, the error goes to the error log, and the
                            // loop continues with the next device.
                            par.EndDevice(deviceData.Id, DateTime.Now, CollectStateKind.Failure);
                            ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
                        }
                        catch (Exception ex)
                        {
                            par.EndDevice(deviceData.Id, DateTime.Now, CollectStateKind.Failure);
                            ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    foreach (Device deviceData in arr)
                    {
                        par.EndDevice(deviceData.Id, DateTime.Now, CollectStateKind.Failure);
                    }
                    ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                finally
                {
                    // スレッド数をカウントダウンして０の場合CancellationTokenSourceを破棄する
                    lock (m_Lock)
                    {
                        // Disposing at zero means the next worker to enter, in this run or a later
                        // one, creates a fresh token source, so a cancelled token is not carried
                        // over.
                        m_ProcessThreadCount--;
                        if (m_ProcessThreadCount == 0)
                        {
                            if (m_CancellationTokenSource != null)
                            {
                                m_CancellationTokenSource.Dispose();
                                m_CancellationTokenSource = null;
                            }
                        }
                    }
                }
            });

            // 取得時の設定を書き戻す(定期検索設定は現在値を維持する)
            OptionSettings current_dbOptSettings = DBAccessProcedure.GetAppSetting();

            // The regular-discovery flag comes from a fresh read, so a change made while the job
            // ran is kept. Every other field is written back from the snapshot read before the
            // workers started.
            dbOptSettings.RegularDiscovery.IsEnableRegularDiscovery = current_dbOptSettings.RegularDiscovery.IsEnableRegularDiscovery;

            DBAccessProcedure.DeleteInsertAppSetting(dbOptSettings);
        }

        /// <summary>
        /// Returns true as soon as any property has the key EMDAGT, whatever its value; the scan
        /// stops at the first match and an empty property list gives false.
        /// </summary>
        private static bool IsSupportTCP64122Connection(IPrinter printerValues)
        {
            var supportTCP64122Connection = false;
            foreach (var value in printerValues.Properties)
            {
                if (value.Key == "EMDAGT")
                {
                    supportTCP64122Connection = true;
                    break;
                }
            }
            return supportTCP64122Connection;
        }

        /// <summary>
        /// Asks the USB agent for basic information on the device's IP and returns its SN property.
        /// An empty string comes back when the agent returns nothing, a NotReady result or no SN
        /// key. Port and wait time come from AppSettingAccessor, not from the snapshot DoWork read.
        /// </summary>
        private string GetSerialNumViaTCP64122(Device device)
        {
            var usbAgentConnectPort = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
            var usbAgentConnectWaitTime = AppSettingAccessor.GetInstance().OptionSettings.DeviceMenu.WaitTime;
            using (var usbDevice = new ServiceUsbDeviceListItem(device, PrinterIDType.IPAddress, device.Ip))
            {
                const string usbAgentConnectIndex = "0";
                usbDevice.SetUSBAgentListeningPort(usbAgentConnectPort.ToString());
                usbDevice.SetUSBAgentListeningTimeout(usbAgentConnectWaitTime.ToString());
                // Connection index 0 is fixed for this lookup, while CollectUSBDeviceDetailInfo
                // sets a serial instead of an index.
                usbDevice.SetUSBAgentConnectIndex(usbAgentConnectIndex);
                usbDevice.SetUSBAgentUseSecureCommunication(
                    DBAccessCore.GetSecureCommunicationConfig());

                using (var baseUsbDevice = (IPrinter)USBAgentInterface.GetUSBDeviceBasicInfo((UsbDeviceListItem)usbDevice))
                {
                    if (null == baseUsbDevice || !(baseUsbDevice is IPrinter))
                    {
                        return "";
                    }


                    // A NotReady result is treated like no answer: the method falls through to the
                    // empty return.
                    if (!(baseUsbDevice is NotReady))
                    {
                        var baseDevice = baseUsbDevice as IPrinter;
                        foreach (var prop in baseDevice.Properties)
                        {
                            if ("SN" == prop.Key)
                            {
                                return prop.Value;
                            }
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Callback of collected ended
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCollectedDevice(object sender, PrinterEventArgs e)
        {
            // endTime is captured once and used for the end state and both collect dates, so all
            // three match.
            DateTime endTime = DateTime.Now;

            // Convert collecting status
            CollectStateKind deviceCollectedStatus = DataCollectConverter.ToCollectStateKind(e.Value.StatusCategory);
            // The as cast relies on the caller passing a ServicePrinterListItem, which is what
            // DoWork builds for the network route.
            ServicePrinterListItem listItem = e.PrinterListItem as ServicePrinterListItem;

            // --------------
            // Create DB data
            // --------------
            DeviceDataSetContainer registData = new DeviceDataSetContainer
            {
                // Create DEVICE table
                Device = DeviceBasicInfoConverter.ToNwDevice(
                    listItem, e.Value, DeviceBasicInfoConverter.ConvertType.All),

                // Create DEVICE_INFO table
                DeviceInfoList = DataCollectConverter.ToDeviceInfoList(
                    listItem.device.Id, e.Value.Properties, listItem.device.Ip),

                // Create DEVICE_INFO_COLLECT_DATE table
                DeviceInfoCollectDate
                    = new DeviceInfoCollectDate
                    {
                        DeviceId = listItem.device.Id,
                        CollectedStatus = (int)deviceCollectedStatus,
                        LastCollectedDatetime = endTime,
                        LastSuccessCollectedDatetime = endTime
                    }
            };

            if (registData.Device == null)
            {
                // Device端末かどうかの判定に失敗した場合、エラー終了(失敗)を設定して、レジストリに何も登録しない
                DeviceJobParameter.EndDevice(listItem.device.Id, endTime, CollectStateKind.Failure);
                logger.DebugFormat("【Device】registData.Device is null. id = {0}", listItem.device.Id);
                return;
            }

            // The MAC returned by the device is compared with the stored one. Example: stored MAC
            // A and fetched MAC B means another unit answered at this IP, so the stored device is
            // marked NoResponse instead of being overwritten. Equal MACs replace the device, info
            // and date rows in one DeleteInsert call.
            if (listItem.device.Mac == registData.Device.Mac)
            {
                // DBアクセス
                DBAccessProcedure.DeleteInsertDeviceDataSet(registData);
            }
            else
            {
                // 別のIPに端末が存在している場合：ノンレスポンスとして登録
                SetNoResponseDevice(listItem.device);
                // The status is overwritten so the EndDevice call below reports NoResponse instead
                // of the converted status.
                deviceCollectedStatus = CollectStateKind.NoResponse;
                logger.DebugFormat("【Device】ip contestable. id = {0}", listItem.device.Id);
            }

            // エンドステータスを設定("NotColected"以外)
            DeviceJobParameter.EndDevice(listItem.device.Id, endTime, deviceCollectedStatus);
            logger.DebugFormat("【Device】data collect finish : id = {0} time = {1} status = {2}", listItem.device.Id, endTime, deviceCollectedStatus);

            // KeepAlive keeps the printer result and list item reachable until after the
            // conversion and database calls that use them.
            GC.KeepAlive(e.Value);
            GC.KeepAlive(e.PrinterListItem);
        }

        /// <summary>
        /// Callback of collected ended
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCollectedUSBDevice(object sender, PrinterEventArgs e)
        {
            // Works like OnCollectedDevice but builds a USB device record and compares serial
            // numbers instead of MACs. The IP goes into the info list only when the result's
            // properties contain EMDAGT; otherwise an empty string is passed.
            DateTime endTime = DateTime.Now;

            // Convert collecting status
            CollectStateKind deviceCollectedStatus = DataCollectConverter.ToCollectStateKind(e.Value.StatusCategory);
            // The as cast relies on callers passing a ServiceUsbDeviceListItem, as
            // CollectUSBDeviceDetailInfo does.
            ServiceUsbDeviceListItem listItem = e.PrinterListItem as ServiceUsbDeviceListItem;

            // --------------
            // Create DB data
            // --------------
            DeviceDataSetContainer registData = new DeviceDataSetContainer
            {
                // Create DEVICE table
                Device = DeviceBasicInfoConverter.ToUsbDevice(
                    listItem, e.Value, DeviceBasicInfoConverter.ConvertType.All),

                // Create DEVICE_INFO table
                DeviceInfoList = DataCollectConverter.ToUSBDeviceInfoList(
                    listItem.device.Id, e.Value.Properties, IsSupportTCP64122Connection(e.Value) ? listItem.device.Ip : ""),

                // Create DEVICE_INFO_COLLECT_DATE table
                DeviceInfoCollectDate
                    = new DeviceInfoCollectDate
                    {
                        DeviceId = listItem.device.Id,
                        CollectedStatus = (int)deviceCollectedStatus,
                        LastCollectedDatetime = endTime,
                        LastSuccessCollectedDatetime = endTime
                    }
            };

            if (registData.Device == null)
            {
                // Device端末かどうかの判定に失敗した場合、エラー終了(失敗)を設定して、レジストリに何も登録しない
                DeviceJobParameter.EndDevice(listItem.device.Id, endTime, CollectStateKind.Failure);
                logger.DebugFormat("【Device】registData.Device is null. id = {0}", listItem.device.Id);
                return;
            }

            // If the stored record did not allow MIB access via USB but the freshly converted one
            // does, the device is collected again through the MIB route using the new record. That
            // route records the end state, so this method returns without writing or ending
            // anything itself.
            if (!DeviceBasicInfoUtility.CanMibAccessViaUsb(listItem.device) && DeviceBasicInfoUtility.CanMibAccessViaUsb(registData.Device))
            {
                logger.DebugFormat("【Device】data collect via USB start. device id = {0}", listItem.device.Id);
                ApplicationRole profile = 0;
                this.CollectMibAccessUSBDeviceDetailInfo(registData.Device, DeviceJobParameter, profile);
                return;
            }
            else if (listItem.device.Sn == registData.Device.Sn)
            {
                // DBアクセス
                DBAccessProcedure.DeleteInsertDeviceDataSet(registData);
            }
            else
            {
                // 別のIPに端末が存在している場合：ノンレスポンスとして登録
                SetNoResponseDevice(listItem.device);
                // A serial mismatch means another unit answered, so the stored device is marked
                // NoResponse and the status overwritten for EndDevice.
                deviceCollectedStatus = CollectStateKind.NoResponse;
                logger.DebugFormat("【Device】ip contestable. id = {0}", listItem.device.Id);
            }

            // エンドステータスを設定("NotColected"以外)
            DeviceJobParameter.EndDevice(listItem.device.Id, endTime, deviceCollectedStatus);
            logger.DebugFormat("【Device】data collect finish : id = {0} time = {1} status = {2}", listItem.device.Id, endTime, deviceCollectedStatus);

            // Same reachability guard as in OnCollectedDevice.
            GC.KeepAlive(e.Value);
            GC.KeepAlive(e.PrinterListItem);
        }

        /// <summary>
        /// Callback of collected ended
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCollectedMibAccessUSBDevice(object sender, PrinterEventArgs e)
        {
            // Same shape as the other two handlers, but the info list gets no IP and the record is
            // accepted on a serial or MAC match.
            DateTime endTime = DateTime.Now;

            // Convert collecting status
            CollectStateKind deviceCollectedStatus = DataCollectConverter.ToCollectStateKind(e.Value.StatusCategory);
            ServiceUsbDeviceListItem listItem = e.PrinterListItem as ServiceUsbDeviceListItem;

            // --------------
            // Create DB data
            // --------------
            DeviceDataSetContainer registData = new DeviceDataSetContainer
            {
                // Create DEVICE table
                Device = DeviceBasicInfoConverter.ToUsbDevice(
                    listItem, e.Value, DeviceBasicInfoConverter.ConvertType.All),

                // Create DEVICE_INFO table
                DeviceInfoList = DataCollectConverter.ToDeviceInfoList(
                    listItem.device.Id, e.Value.Properties, ""),

                // Create DEVICE_INFO_COLLECT_DATE table
                DeviceInfoCollectDate
                    = new DeviceInfoCollectDate
                    {
                        DeviceId = listItem.device.Id,
                        CollectedStatus = (int)deviceCollectedStatus,
                        LastCollectedDatetime = endTime,
                        LastSuccessCollectedDatetime = endTime
                    }
            };

            if (registData.Device == null)
            {
                // Device端末かどうかの判定に失敗した場合、エラー終了(失敗)を設定して、レジストリに何も登録しない
                DeviceJobParameter.EndDevice(listItem.device.Id, endTime, CollectStateKind.Failure);
                logger.DebugFormat("【Device】registData.Device is null. id = {0}", listItem.device.Id);
                return;
            }

            // Only when both serial and MAC differ is the device marked NoResponse. Example: same
            // serial with a new MAC is still written as collected.
            if (listItem.device.Sn == registData.Device.Sn || listItem.device.Mac == registData.Device.Mac)
            {
                // DBアクセス
                DBAccessProcedure.DeleteInsertDeviceDataSet(registData);
            }
            else
            {
                // 別のIPに端末が存在している場合：ノンレスポンスとして登録
                SetNoResponseDevice(listItem.device);
                deviceCollectedStatus = CollectStateKind.NoResponse;
                logger.DebugFormat("【Device】ip contestable. id = {0}", listItem.device.Id);
            }

            // エンドステータスを設定("NotColected"以外)
            DeviceJobParameter.EndDevice(listItem.device.Id, endTime, deviceCollectedStatus);
            logger.DebugFormat("【Device】data collect finish : id = {0} time = {1} status = {2}", listItem.device.Id, endTime, deviceCollectedStatus);

            GC.KeepAlive(e.Value);
            GC.KeepAlive(e.PrinterListItem);
        }

        /// <summary>
        /// Collects through the USB agent in four steps. It starts collection on the stored IP,
        /// retries once on an IP resolved from the host name, polls until the agent finishes, then
        /// fetches the details and hands them to OnCollectedUSBDevice. Each failure path ends the
        /// device as NotCollected and returns false; true comes back only after the handler ran.
        /// </summary>
        private bool CollectUSBDeviceDetailInfo(Device device, DeviceDataCollectParameter deviceDataCollectParameter, IPrinter properties = null)
        {
            var usbAgentConnectPort = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
            var usbAgentConnectWaitTime = AppSettingAccessor.GetInstance().OptionSettings.DeviceMenu.WaitTime;
            // A negative port or wait time stops collection before any connection, with a
            // NoResponse record and a NotCollected end state.
            if (usbAgentConnectPort < 0 || usbAgentConnectWaitTime < 0)
            {
                SetNoResponseDevice(device);
                deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                return false;
            }

            // With SNMPv1 use off (0) the USB route is skipped the same way.
            if (AppSettingAccessor.GetInstance().OptionSettings.SNMPv1Settings.UseSNMPv1 == 0)
            {
                var endTime = DateTime.Now;
                SetNoResponseDevice(device);
                deviceDataCollectParameter.EndDevice(device.Id, endTime, CollectStateKind.NotCollected);
                return false;
            }

            using (var usbDevice = new ServiceUsbDeviceListItem(device, PrinterIDType.IPAddress, device.Ip))
            {
                usbDevice.SetUSBAgentListeningPort(usbAgentConnectPort.ToString());
                usbDevice.SetUSBAgentListeningTimeout(usbAgentConnectWaitTime.ToString());
                usbDevice.SetUSBDeviceSerial(device.Sn);
                usbDevice.SetUSBAgentUseSecureCommunication(
                    DBAccessCore.GetSecureCommunicationConfig());

                if (!USBAgentInterface.StartUSBDeviceInfoCollection((UsbDeviceListItem)usbDevice))
                {
                    // When the stored IP fails, the host name is resolved again. An empty result
                    // or the same IP gives no retry. A different IP is written into usbDevice.ID,
                    // so the retry and every later agent call target the new address.
                    var newIpAddress = DatabaseDeviceInfoUtility.GetIPAddressFromHostName(device);
                    var isUseNewIpAddressConnectionUsbAgent = false;
                    if (string.IsNullOrEmpty(newIpAddress) || newIpAddress == device.Ip)
                    {
                        isUseNewIpAddressConnectionUsbAgent = false;
                    }
                    else
                    {
                        usbDevice.ID = newIpAddress;
                        if (!USBAgentInterface.StartUSBDeviceInfoCollection((UsbDeviceListItem)usbDevice))
                        {
                            isUseNewIpAddressConnectionUsbAgent = false;
                        }
                        else
                        {
                            isUseNewIpAddressConnectionUsbAgent = true;
                        }
                    }

                    if (!isUseNewIpAddressConnectionUsbAgent)
                    {
                        SetNoResponseDevice(device);
                        deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                        return false;
                    }
                }

                // Any result other than 0, whether -99, a timed-out status or another agent value,
                // ends the device as NotCollected with a NoResponse record.
                if (this.WaitToEndCollection(usbDevice, deviceDataCollectParameter) != 0)
                {
                    SetNoResponseDevice(device);
                    deviceDataCollectParameter.EndDevice(usbDevice.device.Id, DateTime.Now, CollectStateKind.NotCollected);
                    return false;
                }

                // The details are fetched only after the agent reports completion.
                using (var baseUsbDevice = (IPrinter)USBAgentInterface.GetUSBDeviceDetailInfo((UsbDeviceListItem)usbDevice))
                {

                    // A cancel after the fetch ends the device as NotCollected without the
                    // NoResponse record written on the other failure paths.
                    if (IsCanceled(deviceDataCollectParameter, m_CancellationTokenSource))
                    {
                        // キャンセルなのでリソース開放
                        if (!m_CancellationTokenSource.IsCancellationRequested) { m_CancellationTokenSource.Cancel(); }
                        deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                        return false;
                    }

                    if (null == baseUsbDevice || !(baseUsbDevice is IPrinter))
                    {
                        // 検出しなかったもの(障害等)は、NotCollectedに設定する。
                        deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                        return false;
                    }

                    // 事前に取得した情報を追加する
                    if (null != properties)
                    {
                        // Properties from the network pass are added to the USB result, which is
                        // how OnCollectedUSBDevice finds EMDAGT on devices that came that way.
                        foreach (var value in properties.Properties)
                        {
                            (baseUsbDevice as IPrinter).Properties.Add(value);
                        }
                    }

                    // The handler writes the record or a NoResponse entry and ends the device, and
                    // it may start the MIB route for it.
                    OnCollectedUSBDevice(sender: null, e: new PrinterEventArgs(usbDevice, baseUsbDevice));
                }
            }

            return true;
        }

        /// <summary>
        /// Collects through a MIB access factory over the USB agent, first on the stored IP and
        /// then, if the result is NotReady or no USB properties could be appended, once more on an
        /// IP resolved from the host name. isInfoGot alone decides the outcome; the other flags
        /// only steer branches. Only the port is checked for a negative value, and no timeout or
        /// secure-communication flag is set on these list items.
        /// </summary>
        private bool CollectMibAccessUSBDeviceDetailInfo(Device device, DeviceDataCollectParameter deviceDataCollectParameter, ApplicationRole profile)
        {
            bool isGetPrinter = false;
            bool isInfoGot = false;

            var usbAgentConnectPort = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
            if (usbAgentConnectPort < 0)
            {
                SetNoResponseDevice(device);
                deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                return false;
            }

            if (AppSettingAccessor.GetInstance().OptionSettings.SNMPv1Settings.UseSNMPv1 == 0)
            {
                var endTime = DateTime.Now;
                SetNoResponseDevice(device);
                deviceDataCollectParameter.EndDevice(device.Id, endTime, CollectStateKind.NotCollected);
                return false;
            }

            using (var usbDevice = new ServiceUsbDeviceListItem(device, PrinterIDType.IPAddress, device.Ip))
            {
                usbDevice.SetUSBDeviceSerial(device.Sn);
                usbDevice.SetUSBAgentListeningPort(usbAgentConnectPort.ToString());

                var mac = string.Empty;
                // The stored MAC goes into the security parameter only when IsAlternativeMacValue
                // accepts it, and then in the form GetMacValue returns; otherwise an empty MAC is
                // used.
                if (USBDeviceUtility.IsAlternativeMacValue(device, device.Mac))
                {
                    mac = USBDeviceUtility.GetMacValue(device, device.Mac);
                }
                var mivolixSecurityParam = SnmpUtility.BuildMivolixSecurityParam(mac);
                // The factory, and with it the shared token source, is reused for the retry on the
                // new IP.
                using (var factory = new MibAccessUSBDeviceFactory(11, m_CancellationTokenSource, mivolixSecurityParam))
                {
                    using (var printer = (IPrinter)factory.GetPrinter(usbDevice, profile))
                    {
                        // A cancel during GetPrinter ends the device as NotCollected without a
                        // NoResponse record.
                        if (IsCanceled(deviceDataCollectParameter, m_CancellationTokenSource))
                        {
                            deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                            return false;
                        }

                        if (null == printer || !(printer is IPrinter))
                        {
                            // 検出しなかったもの(障害等)は、NotCollectedに設定する。
                            deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                            return false;
                        }

                        // Three outcomes: NotReady and a failed append both fall through to the
                        // host-name retry, and only a successful append records the data and skips
                        // it.
                        if (printer is NotReady)
                        {
                            isGetPrinter = false;
                        }
                        else if (this.AppendUSBDeviceBasicInfo(device, device.Ip, printer, deviceDataCollectParameter))
                        {
                            // The handler ends the device; setting isInfoGot keeps the final block
                            // from ending it a second time.
                            OnCollectedMibAccessUSBDevice(sender: null, e: new PrinterEventArgs(usbDevice, printer));
                            isInfoGot = true;
                            isGetPrinter = true;
                        }
                        else
                        {
                            isGetPrinter = false;
                        }

                        if (!isGetPrinter)
                        {
                            var newIpAddress = DatabaseDeviceInfoUtility.GetIPAddressFromHostName(device);
                            var isAppendSuccess = false;
                            // No new IP, or an unchanged one, leaves isInfoGot false, so the
                            // device falls through to the NoResponse ending below.
                            if (string.IsNullOrEmpty(newIpAddress) || newIpAddress == device.Ip)
                            {
                                isAppendSuccess = false;
                                isGetPrinter = false;
                            }
                            else
                            {
                                // The retry uses a separate list item on the new IP with the same
                                // serial and port; the original list item stays open until the
                                // outer using ends.
                                using (var newDevice = new ServiceUsbDeviceListItem(device, PrinterIDType.IPAddress, newIpAddress))
                                {
                                    newDevice.SetUSBDeviceSerial(device.Sn);
                                    newDevice.SetUSBAgentListeningPort(usbAgentConnectPort.ToString());
                                    using (var newPrinter = (IPrinter)factory.GetPrinter(newDevice, profile))
                                    {
                                        if (IsCanceled(deviceDataCollectParameter, m_CancellationTokenSource))
                                        {
                                            deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                                            return false;
                                        }

                                        if (null == newPrinter || !(newPrinter is IPrinter))
                                        {
                                            // 検出しなかったもの(障害等)は、NotCollectedに設定する。
                                            deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                                            return false;
                                        }

                                        // NotReady on the retry, like a failed append, leaves
                                        // isInfoGot false and ends in the NoResponse path below.
                                        if (newPrinter is NotReady)
                                        {
                                            isAppendSuccess = false;
                                        }
                                        else
                                        {
                                            isAppendSuccess = true;
                                        }

                                        if (isAppendSuccess)
                                        {
                                            if (this.AppendUSBDeviceBasicInfo(device, newIpAddress, newPrinter, deviceDataCollectParameter))
                                            {
                                                OnCollectedMibAccessUSBDevice(sender: null, e: new PrinterEventArgs(newDevice, newPrinter));
                                                isInfoGot = true;
                                                isGetPrinter = true;
                                            }
                                            else
                                            {
                                                isAppendSuccess = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every path that neither recorded data nor already returned reaches here and gets a
            // NoResponse record plus a NotCollected end state.
            if (!isInfoGot)
            {
                isGetPrinter = false;
                SetNoResponseDevice(device);
                deviceDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Polls the agent once a second until it reports 0 or -99, the job parameter asks to
        /// cancel, or WAIT_TIME_COLLECTION_MILLISECOND passes. The last status read is returned, so
        /// a timeout returns whatever value the agent last gave, and a cancel on the parameter
        /// returns -99. Example: with the 120000 ms limit, about 120 one-second sleeps pass before
        /// the elapsed check exceeds it.
        /// </summary>
        private int WaitToEndCollection(ServiceUsbDeviceListItem usbDevice, DeviceDataCollectParameter deviceDataCollectParameter)
        {
            const int collectionComplete = 0;
            const int collectionCancel = -99;

            int collectionStatus = collectionCancel;
            var waitTime = new Stopwatch();
            waitTime.Start();
            while (true)
            {
                // The cancel check reads the job parameter directly and does not touch the shared
                // token source.
                if (deviceDataCollectParameter.IsCancelRequested)
                {
                    collectionStatus = collectionCancel;
                    logger.DebugFormat("【Device】canceled");
                    break;
                }

                collectionStatus = USBAgentInterface.GetUSBDeviceInfoCollectionStatus((UsbDeviceListItem)usbDevice);
                if (collectionStatus == collectionComplete
                 || collectionStatus == collectionCancel
                 || waitTime.ElapsedMilliseconds > WAIT_TIME_COLLECTION_MILLISECOND)
                {
                    // 時間内に取得終わらない場合は未取得でセットする
                    break;
                }

                Thread.Sleep(1000);
            }
            waitTime.Stop();

            return collectionStatus;
        }

        /// <summary>
        /// USB接続デバイス取得情報に取得した情報を追加する
        /// </summary>
        /// <param name="device"></param>
        /// <param name="ip"></param>
        /// <param name="baseUsbDevice"></param>
        /// <param name="deviceDataCollectParameter"></param>
        /// <returns></returns>
        private bool AppendUSBDeviceBasicInfo(Device device, string ip, IPrinter baseUsbDevice, DeviceDataCollectParameter deviceDataCollectParameter)
        {
            // Asks the USB agent for basic information at ip and copies any of the keys USBAPPV,
            // UMBV, USBDISPV and SFWUO into baseUsbDevice.Properties, changing the caller's
            // object. It returns true if at least one was copied. A negative port or wait time, a
            // null target, an empty ip, a cancel, no answer, NotReady or none of those keys all
            // return false.
            bool isAppendSuccess = false;

            // 設定から取得先のポートを取得する
            var usbAgentConnectPort = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
            var usbAgentConnectWaitTime = AppSettingAccessor.GetInstance().OptionSettings.DeviceMenu.WaitTime;
            if (usbAgentConnectPort < 0 || usbAgentConnectWaitTime < 0)
            {
                return isAppendSuccess;
            }

            if (null == baseUsbDevice || string.IsNullOrEmpty(ip))
            {
                return isAppendSuccess;
            }

            using (var usbDevice = new ServiceUsbDeviceListItem(device, PrinterIDType.IPAddress, ip))
            {
                usbDevice.SetUSBAgentListeningPort(usbAgentConnectPort.ToString());
                usbDevice.SetUSBAgentListeningTimeout(usbAgentConnectWaitTime.ToString());
                usbDevice.SetUSBDeviceSerial(device.Sn);
                usbDevice.SetUSBAgentUseSecureCommunication(
                    DBAccessCore.GetSecureCommunicationConfig());

                using (var getUsbDevice = (IPrinter)USBAgentInterface.GetUSBDeviceBasicInfo((UsbDeviceListItem)usbDevice))
                {
                    // A cancel is checked after the agent call and returns false like any other
                    // failure; the caller then takes its retry or NoResponse path.
                    if (IsCanceled(deviceDataCollectParameter, m_CancellationTokenSource))
                    {
                        return isAppendSuccess;
                    }

                    if (null == getUsbDevice || !(getUsbDevice is IPrinter))
                    {
                        return isAppendSuccess;
                    }

                    if (!(getUsbDevice is NotReady))
                    {
                        foreach (var prop in (getUsbDevice as IPrinter).Properties)
                        {
                            if (prop.Key == "USBAPPV" ||
                                prop.Key == "UMBV" ||
                                prop.Key == "USBDISPV" ||
                                prop.Key == "SFWUO")
                            {
                                baseUsbDevice.Properties.Add(prop);
                                isAppendSuccess = true;
                            }
                        }
                    }
                }
            }

            return isAppendSuccess;
        }

        /// <summary>
        /// デバイスへのノンレスポンス設定
        /// </summary>
        /// <param name="deviceData"></param>
        private void SetNoResponseDevice(Device deviceData)
        {
            // Replaces the device's data set with the stored Device unchanged plus four info rows:
            // the stored IP, an empty ST, an STT holding the no-response status name, and DATE set
            // to now in MIB form. The collect-date row sets only the NoResponse status; its
            // datetime fields are not assigned here.
            DBAccessProcedure.DeleteInsertDeviceDataSet(new DeviceDataSetContainer
            {
                Device = deviceData,
                DeviceInfoList = new List<DeviceInfo>
                {
                    new DeviceInfo {DeviceId = deviceData.Id, ItemName = IPKEY, ItemValue = deviceData.Ip},
                    new DeviceInfo {DeviceId = deviceData.Id, ItemName = STKEY, ItemValue = string.Empty},
                    new DeviceInfo {DeviceId = deviceData.Id, ItemName = STTKEY, ItemValue = ((StatusCategory)StatusCategory.Error_No_Response).ToString()},
                    new DeviceInfo {DeviceId = deviceData.Id, ItemName = DATEKEY, ItemValue = DTOConverter.FromDateTimeToMib(DateTime.Now)}

                },
                DeviceInfoCollectDate
                    = new DeviceInfoCollectDate
                    {
                        DeviceId = deviceData.Id,
                        CollectedStatus = (int)CollectStateKind.NoResponse,
                    }
            });

        }

        /// <summary>
        /// マックアドレスを取り出します
        /// </summary>
        /// <param name="dataInfoList"></param>
        /// <returns></returns>
        private string GetMacAddress(IList<IPrinterProperty> dataInfoList)
        {
            // Returns the value of the first MAC property, or an empty string when no property has
            // that key.
            string macAddress = string.Empty;
            foreach (IPrinterProperty dataInfo in dataInfoList)
            {
                if ("MAC" == dataInfo.Key)
                {
                    macAddress = dataInfo.Value;
                    break;
                }
            }
            return macAddress;
        }

        /// <summary>
        /// シリアルを取り出します
        /// </summary>
        /// <param name="dataInfoList"></param>
        /// <returns></returns>
        private string GetSerial(IList<IPrinterProperty> dataInfoList)
        {
            // Same lookup as GetMacAddress, for the SN key.
            string serial = string.Empty;
            foreach (IPrinterProperty dataInfo in dataInfoList)
            {
                if ("SN" == dataInfo.Key)
                {
                    serial = dataInfo.Value;
                    break;
                }
            }
            return serial;
        }

        /// <summary>
        /// キャンセルされているかを取得
        /// </summary>
        /// <param name="deviceDataCollectParameter"></param>
        /// <param name="cts"></param>
        /// <returns></returns>
        private bool IsCanceled(DeviceDataCollectParameter deviceDataCollectParameter, CancellationTokenSource cts)
        {
            // The job parameter is the only source of the answer; the token source is only updated
            // from it, cancelled once when the parameter requests a cancel and it is not already
            // cancelled. A null parameter gives false, and a null token source is skipped.
            bool isCanceled = false;
            if (deviceDataCollectParameter != null)
            {
                isCanceled = deviceDataCollectParameter.IsCancelRequested;
            }
            if (cts != null)
            {
                if (isCanceled && !cts.IsCancellationRequested)
                {
                    cts.Cancel();
                }
            }
            return isCanceled;
        }

        /// <summary>
        /// 120000 ms, the limit WaitToEndCollection applies to one agent collection.
        /// </summary>
        const long WAIT_TIME_COLLECTION_MILLISECOND = 2 * 60 * 1000; //2 Minute

        /// <summary>
        /// Set by DoWork and read by the OnCollected handlers, which get no parameter argument.
        /// </summary>
        private DeviceDataCollectParameter DeviceJobParameter;

        private static readonly ILog logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by every instance and worker; created by the first worker and disposed by the
        /// last one, both under m_Lock.
        /// </summary>
        private static CancellationTokenSource m_CancellationTokenSource = null;

        /// <summary>
        /// Counts workers currently inside the callback; changed only under m_Lock.
        /// </summary>
        private static volatile int m_ProcessThreadCount = 0;

        /// <summary>
        /// The lock object is static, like the fields it guards.
        /// </summary>
        private static object m_Lock = new object();

        /// <summary>
        /// Info item names written by SetNoResponseDevice.
        /// </summary>
        private const string IPKEY = "IP";
        private const string STKEY = "ST";
        private const string STTKEY = "STT";
        private const string DATEKEY = "DATE";

        // FirmwareInfo
        private const string EDFWUPDATEEXE = @"FirmwareUpdate/EDFirmwareUpdate.exe";

        /// <summary>
        /// Runs the firmware update tool for one device and returns its exit code. The SNMP
        /// parameters of the client from GetAvailableSnmpClient are read and the client disposed.
        /// For SNMPv3 the tool gets eight comma-separated fields, with both passwords passed
        /// through AuthenticationUtility.EncryptPassword; otherwise it gets two. Example: a non-v3
        /// device gives the quoted argument 1,&lt;ip&gt;. The call blocks until the tool exits.
        /// </summary>
        public static int FwCheckCertification(string deviceIp, long deviceid)
        {
            SnmpClientVersion2 snmpClient = null;
            ISnmpParameters snmpValues = null;

            try
            {
                snmpClient = SnmpUtility.GetAvailableSnmpClient(
                    deviceIp, out SnmpResult snmpResult, deviceid.ToString());
                if (null != snmpClient)
                {
                    // Only the parameter reference is kept; it is read after the client is
                    // disposed.
                    snmpValues = snmpClient.SnmpParameters;
                }
            }
            finally
            {
                if (null != snmpClient)
                {
                    snmpClient.Dispose();
                }
            }

            // ファームウェア更新ツール起動
            int exitcode = 0;
            string arguments = null;

            // Any non-v3 parameter type, or no client at all, falls to the two-field form.
            if (null != snmpValues && snmpValues is SnmpV3Parameters)
            {
                string authpass = string.Empty;
                string privpass = string.Empty;
                AuthenticationUtility.EncryptPassword((snmpValues as SnmpV3Parameters).AuthPassword, out authpass);
                AuthenticationUtility.EncryptPassword((snmpValues as SnmpV3Parameters).PrivPassword, out privpass);

                arguments = string.Format(
                    "\"{0},{1},{2},{3},{4},{5},{6},{7}\"",
                    1,
                    deviceIp,
                    (snmpValues as SnmpV3Parameters).UserName,
                    (int)(snmpValues as SnmpV3Parameters).Auth,
                    (int)(snmpValues as SnmpV3Parameters).Priv,
                    authpass,
                    privpass,
                    (snmpValues as SnmpV3Parameters).ContextName);
            }
            else
            {
                arguments = string.Format("\"{0},{1}\"", 1, deviceIp);
            }

            Process p = new Process();
            // With UseShellExecute true the tool starts through the shell and no output is
            // captured; WaitForExit blocks the caller for as long as the tool runs.
            p.StartInfo.UseShellExecute = true;
            // The tool path is resolved from the agent assembly's folder (under mono-service the
            // entry assembly is mono-service.exe), not from the working directory.
            p.StartInfo.FileName = string.Format(@"{0}/{1}",
                System.IO.Path.GetDirectoryName((Assembly.GetExecutingAssembly()).Location), EDFWUPDATEEXE);
            p.StartInfo.Arguments = arguments;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            logger.DebugFormat("fwCheckCertification Execute = {0}", deviceIp);

            p.Start(); p.WaitForExit();

            if (p.HasExited)
            {
                exitcode = p.ExitCode;
            }

            return exitcode;
        }

        /// <summary>
        /// USING SETTINGSを画面表示時に反映する
        /// </summary>
        /// <param name="printer"></param>
        private void UpdateUsingSettings(
                long deviceId,
                IPrinter printer,
                List<ISnmpParameters> snmpParamList,
                bool existUsingSettings,
                OptionSettings option)
        {
            // Returns without change when there is no printer, no SNMP parameter list, no
            // non-empty SNMP_COMMVER property or no matching parameter, or when the match is entry
            // 0 while existing settings were reported.
            if (null == printer) { return; }

            // 定義順からValueを求める
            if (null == snmpParamList || snmpParamList.Count == 0) { return; }

            // SNMP_COMMVERを取得する
            string snmpCommver = string.Empty;
            foreach (IPrinterProperty property in printer.Properties)
            {
                if ("SNMP_COMMVER" == property.Key)
                {
                    // An empty SNMP_COMMVER stops the scan at that property, so a later property
                    // with the same key is not consulted.
                    if (string.IsNullOrEmpty(property.Value)) { break; }
                    snmpCommver = property.Value;
                    break;
                }
            }

            if (string.IsNullOrEmpty(snmpCommver)) { return; }

            // SNMPバージョン番号、SNMPv3セットNo.を分割
            int snmpVer = 0;
            int snmpV3SetNo = 0;
            // The first number is the SNMP version and, only when exactly two numbers are present,
            // the second is the v3 set number. Example: a value holding 3 and 2 gives snmpVer 3
            // and snmpV3SetNo 2, a single 1 gives version 1 and set 0, and three numbers leave the
            // set at 0. A digit run too large for int makes int.Parse throw.
            MatchCollection matches = Regex.Matches(input: snmpCommver, pattern: @"[0-9]+");
            if (0 < matches.Count)
            {
                snmpVer = int.Parse(matches[0].Value);
                if (matches.Count == 2)
                {
                    snmpV3SetNo = int.Parse(matches[1].Value);
                }
            }

            // List<ISnmpParameters> から SNMP_COMMVER に一致するパラメータを検索する
            int usingIndex = -1;
            int index = 0;
            foreach (ISnmpParameters snmpParam in snmpParamList)
            {
                // The enum value of each entry's Version is compared with the parsed number. A V1
                // entry matches on version alone, a V3 entry also needs a SnmpV3CommonParameters
                // SettingsNo equal to the set number, and an entry of any other version is never
                // chosen. The first match wins.
                if ((int)snmpParam.Version == snmpVer)
                {
                    if (snmpParam.Version == SnmpVersion.V1)
                    {
                        usingIndex = index;
                        break;
                    }
                    else if (snmpParam.Version == SnmpVersion.V3
                        && snmpParam is SnmpV3CommonParameters
                        && (snmpParam as SnmpV3CommonParameters).SettingsNo == snmpV3SetNo)
                    {
                        usingIndex = index;
                        break;
                    }
                }
                index++;
            }

            // The index found here is separate from the out value DoWork got from
            // BuildSnmpParamList; existUsingSettings carries only whether that value was other
            // than -1.
            if (usingIndex == -1) { return; }

            // 先頭（Index:0）で、既にUSING SETTINGSが存在する場合は反映させない
            if (existUsingSettings && usingIndex == 0) { return; }

            // String,IntegerData(6,0,1)形式のデータを、
            // String,IntegerData(6,3,1,0,AP4649,D1)形式に上書きする
            SnmpUtility.UpdateUsingSettings(
                deviceId.ToString(), snmpParamList[usingIndex], option);
        }
    }
}
