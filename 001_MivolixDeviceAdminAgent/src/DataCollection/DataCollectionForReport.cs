/*
 * Collects report data from every registered device, or, on a retry run with hourly peak
 * collection off, only from the devices listed for recollection, and stores the results through
 * DBAccessProcedure. DoWork picks the targets, opens one DataCollect row whose id tags every
 * result, and hands the devices to ThreadPoolUtility.DoParallel. Each worker routes a device to a
 * USB-with-MIB path, a USB-agent path or an SNMP network path. Those paths end in
 * OnCollectedDevice or OnCollectedUSBDevice, which turn the gathered properties into info, result
 * and date rows, or they write a NotCollected or NoResponse row themselves. A static
 * CancellationTokenSource is created by the first active worker and disposed by the last, is
 * shared with the device factories, and is cancelled by IsCanceled once the job parameter asks for
 * cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivolix.Core;
using Mivolix.PCC;
using Mivolix.PCC.Network;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using log4net;
using System.Threading;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using System.Diagnostics;
using Mivolix.PCC.USB;

namespace Mivolix.DeviceAdmin.Agent.DataCollection
{
  /// <summary>
  ///報告データ収集
  /// </summary>
  public class DataCollectionForReport : IJobWorkable
  {
    /// <summary>
    /// 報告データ収集にかかる最大実行時間
    /// </summary>
    private const long WAIT_TIME_COLLECTION_MILLISECOND = 120000;

    #region "members"

    /// <summary>
    /// Static, so one token source is shared by every worker of every instance in the process. It
    /// is created lazily under m_Lock by the first worker, then disposed and set back to null by
    /// the last one in the finally block.
    /// </summary>
    private static CancellationTokenSource m_CancellationTokenSource = null;
    /// <summary>
    /// Number of workers currently inside the DoParallel callback. Every change happens under
    /// m_Lock, and reaching zero is what triggers disposal of the token source.
    /// </summary>
    private static volatile int m_ProcessThreadCount = 0;
    /// <summary>
    /// Guards m_ProcessThreadCount together with the creation and disposal of
    /// m_CancellationTokenSource.
    /// </summary>
    private static readonly object m_Lock = new object();

    #endregion

    #region Log4net

    private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    #endregion

    #region "params"

    /// <summary>
    /// Set by DoWork and read by the callbacks below on worker threads. It holds the retry list and
    /// is the object whose EndDevice calls close each device.
    /// </summary>
    ReportDataCollectParameter ReportJobParameter;

    #endregion

    /// <summary>
    /// 報告データ収集メイン処理
    /// </summary>
    /// <param name="inParameter">報告データ収集情報</param>
    public void DoWork(JobParameter inParameter)
    {
      ArgumentChecker.ThrowIfNull(inParameter, nameof(inParameter));

      // Callers must pass a ReportDataCollectParameter: the as-cast yields null for any other
      // JobParameter type, and the next statements read CollectCondition from it.
      ReportJobParameter = inParameter as ReportDataCollectParameter;

      // One timestamp serves both the DataCollect row and the retry list query below.
      DateTime tempNow = DateTime.Now;
      DataCollect addCollectData = new DataCollect()
      {
        CollectCondition = (int)ReportJobParameter.CollectCondition,
        CollectedDatetime = tempNow
      };

      List<Device> targetDeviceList = new List<Device>();
      // Loaded once per run. On a retry run it is the lookup table that turns retry rows into
      // devices.
      List<Device> AllDevices = DBAccessProcedure.GetDevice(DBAccessProcedure.ALL_ID);

      //5.4 デバイス単位での収集結果をもとに母数ベースの収集結果を決定する処理でDataCollectDateテーブルを参照している
      //そのため、最新の収集結果をDataCollectDateテーブルに書き込んでから処理する必要があるため、ここで取得し直す
      ReportJobParameter.RetryDataCollectDateList = DBAccessProcedure.GetRecollectDeviceList(tempNow);

      // Read from the database here, whereas the OnCollected callbacks read the hourly peak flag
      // from AppSettingAccessor instead.
      Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings optionSettings = DBAccessProcedure.GetAppSetting();
      // Only a retry run with hourly peak collection off narrows the targets. With hourly peak on,
      // a retry run still visits every device.
      if (ReportJobParameter.CollectCondition == DataCollectKind.RetryDataCollect
              && optionSettings.DeviceDataCollection.CollectHourlyPeak != 1)
      {
        foreach (DataCollectDate data in ReportJobParameter.RetryDataCollectDateList)
        {
          // Keeps each device id once, since the retry list can hold several rows for the same
          // device, one per collect condition. Example: rows for device 5 under two conditions
          // plus a row for device 9, which is not in AllDevices, give a target list of just device
          // 5.
          if (targetDeviceList.Where(x => x.Id == data.DeviceId).Count() == 0)
          {
            Device newInfo = AllDevices.FirstOrDefault(x => x.Id == data.DeviceId);
            if (newInfo != null)
            {
              targetDeviceList.Add(newInfo);
            }
          }
        }
      }
      else
      {
        // Shares the list object rather than copying it.
        targetDeviceList = AllDevices;
      }

      // 収集対象が有るか。
      if (targetDeviceList.Count == 0)
      {
        // Returns before a DataCollect row is added, so a run with no targets writes nothing to
        // the database.
        return;
      }

      // Registers the targets with the parameter before any worker calls BeginDevice or EndDevice.
      ReportJobParameter.SetCollectDeviceStatus(targetDeviceList);

      // Id of the new DataCollect row. Every result row written in this run, by any worker,
      // carries it.
      long collectId = DBAccessProcedure.AddDataCollect(addCollectData);
      // Each invocation of the callback works through its own batch arr of devices one after
      // another, with par as the job parameter. The worker limit comes from configuration.
      ThreadPoolUtility.DoParallel(targetDeviceList, ConfigurationUtility.GetDataCollectMaxThreadCount(), ReportJobParameter, (arr, par) =>
      {
        try
        {
          // Counting the worker in and creating the shared token source happen under one lock, so
          // a finishing worker cannot dispose the source between the two steps.
          lock (m_Lock)
          {
            m_ProcessThreadCount++;

            if (m_CancellationTokenSource == null)
            {
              m_CancellationTokenSource = new CancellationTokenSource();
            }
          }
          // Runs once per batch, before any device is processed on this thread.
          var setCurrentCulture = new CultureInfoUtility();
          setCurrentCulture.SetCurrentCulture();

          // Cancellation is checked before the batch and again at each step of each device. A
          // cancel returns from the whole batch and leaves the rest of arr unprocessed, while the
          // finally block still counts the worker out.
          if (IsCanceled(par, m_CancellationTokenSource))
          {
            logger.DebugFormat("【Report】canceled");
            return;
          }

          foreach (var device in arr)
          {
            // The default value is passed unchanged to the printer factories as the profile.
            ApplicationRole applicationRoles = default(ApplicationRole);

            logger.DebugFormat("【Report】starting id={0} dhcp={1} enpc={2} condition = {3}", device.Id, device.Dhcp, device.Enpc, ReportJobParameter.CollectCondition);

            if (IsCanceled(par, m_CancellationTokenSource))
            {
              logger.DebugFormat("【Report】canceled");
              return;
            }
            try
            {
              // Marks the device as started on the job parameter. Most branches below close it
              // with EndDevice, giving NoResponse, NotCollected, Failure or the collected state.
              ReportJobParameter.BeginDevice(device.Id);

              // For a device with Dhcp set to 1, the stored IP is not validated. The Enpc flag
              // and, when regular discovery is off, an ENPC probe decide whether the device is
              // reachable.
              if (1 == device.Dhcp)
              {
                if (device.Enpc == 0)
                {
                  // A DHCP device with Enpc 0 is skipped with no result row and no EndDevice call.
                  continue;
                }
                //５．６のプロトコル確認は定期探索が有効な場合この処理を飛ばす
                if (optionSettings.RegularDiscovery.IsEnableRegularDiscovery != 1)
                {
                  //ネットワーク検索できない且つENPCプロトコルでない場合はアクセス不可
                  String ip = ConfigurationHelperENPC.Default.ProbeENPC(device, optionSettings);
                  // Only an empty probe result counts as unreachable. Such a device gets a result
                  // row with no info items and a status equal to NoResponse plus
                  // ProtocolSupportError as an integer sum, while EndDevice receives plain
                  // NoResponse.
                  if (string.Empty == ip)
                  {
                    DateTime now = DateTime.Now;

                    DataCollectInfoResultContainer dataCollectInfoResult = new DataCollectInfoResultContainer()
                    {
                      DataCollectInfoList = null,
                      DataCollectResult = new DataCollectResult()
                      {
                        DataCollectId = collectId,
                        DeviceId = device.Id,
                        CollectedStatus = ((int)CollectStateKind.NoResponse + (int)CollectStateKind.ProtocolSupportError)
                      }
                    };
                    // RetryFlag follows IsScheduleCollect, so on a scheduled run the unreachable
                    // device is flagged for recollection.
                    DataCollectDate dataCollectDate = new DataCollectDate()
                    {
                      CollectCondition = (int)ReportJobParameter.CollectCondition,
                      DeviceId = device.Id,
                      FirstCollectedDatetime = now,
                      LastCollectedDatetime = now,
                      LastDataCollectId = collectId,
                      LastCollectedStatus = dataCollectInfoResult.DataCollectResult.CollectedStatus,
                      RetryFlag = ReportJobParameter.IsScheduleCollect
                    };

                    DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, dataCollectDate);
                    ReportJobParameter.EndDevice(device.Id, now, CollectStateKind.NoResponse);
                    continue;
                  }
                }
              }
              else if (IPHelper.IsIPAddress(device.Ip) == false)
              {
                // A non-DHCP device whose stored Ip is not a valid address is recorded exactly
                // like an unreachable DHCP device, without any network access.
                DateTime now = DateTime.Now;
                DataCollectInfoResultContainer dataCollectInfoResult = new DataCollectInfoResultContainer()
                {
                  DataCollectInfoList = null,
                  DataCollectResult = new DataCollectResult()
                  {
                    DataCollectId = collectId,
                    DeviceId = device.Id,
                    CollectedStatus = ((int)CollectStateKind.NoResponse + (int)CollectStateKind.ProtocolSupportError)
                  }
                };
                DataCollectDate dataCollectDate = new DataCollectDate()
                {
                  CollectCondition = (int)ReportJobParameter.CollectCondition,
                  DeviceId = device.Id,
                  FirstCollectedDatetime = now,
                  LastCollectedDatetime = now,
                  LastDataCollectId = collectId,
                  LastCollectedStatus = dataCollectInfoResult.DataCollectResult.CollectedStatus,
                  RetryFlag = ReportJobParameter.IsScheduleCollect
                };

                DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, dataCollectDate);
                ReportJobParameter.EndDevice(device.Id, now, CollectStateKind.NoResponse);
                continue;
              }

              if (IsCanceled(par, m_CancellationTokenSource))
              {
                logger.DebugFormat("【Report】canceled");
                return;
              }

              // Routing order matters. A device that passes the USB MIB check takes that path even
              // if it is also a USB device; the USB agent path comes next, and only the remaining
              // devices go over the network.
              if (DeviceBasicInfoUtility.CanMibAccessViaUsb(device))
              {
                logger.DebugFormat("【Report】data collect via USB and MIB start. device id = {0}", device.Id);
                // The return value is not used, because the method writes its own rows and closes
                // the device with EndDevice itself.
                CollectMibAccessUSBDeviceReportInfo(collectId, device, ReportJobParameter, applicationRoles);

                if (IsCanceled(par, m_CancellationTokenSource))
                {
                  logger.DebugFormat("【Report】canceled");
                  return;
                }
              }
              else if (USBDeviceUtility.IsUsbDevice(device))
              {
                // The USB agent path closes the device on its own, either through
                // OnCollectedUSBDevice or with a NotCollected row.
                logger.DebugFormat("【Report】data collect via USB start. device id = {0}", device.Id);
                //p.297 報告データ収集 steps 02
                CollectUSBDeviceReportInfo(collectId, device, ReportJobParameter);

                if (IsCanceled(par, m_CancellationTokenSource))
                {
                  logger.DebugFormat("【Report】canceled");
                  return;
                }
              }

              else
              {
                // The list item ties the collect id and device to the device's IP address and is
                // disposed once the network attempt ends.
                using (ServicePrinterListItem targetDevice = new ServicePrinterListItem(collectId, device, PrinterIDType.IPAddress, device.Ip))
                {
                  int timeOutMinute;
                  // SNMP parameters are built per device id and are used both for the port check
                  // and for the network factory.
                  var snmpParameters = SnmpUtility.BuildSnmpParamList(device.Id.ToString(), out timeOutMinute);

                  // A network device whose NIC answers on TCP port 64122 is collected through the
                  // same USB agent path as a USB device, not over SNMP.
                  if (NetworkPrinterFactory.IsNicProtocolSupportTCP64122(targetDevice, snmpParameters))
                  {
                    logger.DebugFormat("【Report】data collect via TCP (Port=64122) start. device id = {0}", device.Id);
                    CollectUSBDeviceReportInfo(collectId, device, ReportJobParameter);

                    if (IsCanceled(par, m_CancellationTokenSource))
                    {
                      logger.DebugFormat("【Report】canceled");
                      return;
                    }
                  }
                  else
                  {
                    // The shared token source goes to the factory, so a cancel raised by
                    // IsCanceled on any worker also reaches collections in progress.
                    using (IPrinterFactoryProvider asyncNetworkPrinterProvider = new NetworkPrinterFactory(snmpParameters, (int)ReportJobParameter.CollectCondition, m_CancellationTokenSource))
                    {
                      logger.DebugFormat("【Report】data collect start. device id = {0}", device.Id);
                      // The result is cast to IDisposable so the using block disposes it after
                      // OnCollectedDevice is done. A result that is not IDisposable becomes null
                      // here and is closed as NotCollected below.
                      using (var printer = asyncNetworkPrinterProvider.GetPrinter(targetDevice, applicationRoles) as IDisposable)
                      {
                        if (IsCanceled(par, m_CancellationTokenSource))
                        {
                          // Returns without an EndDevice call for this device, like the other
                          // cancellation exits in the loop.
                          return;
                        }
                        // A null result, or a result that is not an IPrinter, closes this
                        // device as NotCollected, and the worker goes on to the next device in
                        // arr.
                        if (printer == null || (printer as IPrinter) == null)
                        {
                          par.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
                          continue;
                        }
                        // Called directly with a null sender. Storing the rows and calling
                        // EndDevice both happen inside it, on this worker thread.
                        OnCollectedDevice(null, new PrinterEventArgs(targetDevice, printer as IPrinter));
                      }
                    }
                  }
                }
              }
            }
            catch (System.Data.SQLite.SQLiteException sqlEx)
            {
              // A database error on one device marks only that device as Failure, and the loop
              // goes on with the next device.
              par.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.Failure);
              ErrorLogHelper.GetInstance().WriteEntry(sqlEx.ToString(), EventLogEntryType.Error);
            }
            catch (Exception ex)
            {
              // Same handling as the SQLite clause; the two clauses only separate the exception
              // types.
              par.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.Failure);
              ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
            }
          }
        }
        catch (Exception ex)
        {
          // Reached only by exceptions thrown outside the per-device try, such as from the culture
          // setup. Every device of the batch is then ended as Failure, including devices already
          // closed.
          foreach (var device in arr)
          {
            par.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.Failure);
          }
          ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
        }
        finally
        {
          lock (m_Lock)
          {
            // Runs on every exit, including the cancellation returns, so the count cannot stay
            // above zero once all workers have left.
            m_ProcessThreadCount--;

            if (m_ProcessThreadCount == 0 && m_CancellationTokenSource != null)
            {
              // Disposed only when no worker remains. The next worker to start creates a fresh
              // source, so a cancel from an earlier run does not carry over.
              m_CancellationTokenSource.Dispose();
              m_CancellationTokenSource = null;
            }
          }
        }
      });
    }

    /// <summary>
    /// デバイスの情報が収集が完了した直後に呼ばれる
    /// </summary>
    /// <param name="sender">イベントハンドラ</param>
    /// <param name="e">収集データ</param>
    private void OnCollectedDevice(object sender, PrinterEventArgs e)
    {
      // Turns the properties of a network device into rows and writes them according to the run's
      // CollectCondition. One timestamp is used for the LCDT item, both DataCollectDate times and
      // EndDevice.
      DateTime now = DateTime.Now;
      // collectKind comes from the device's status category and drives RetryFlag.
      // lastCollectState, set by ToDataCollectInfo through its out parameter, is the value that
      // gets stored and reported.
      CollectStateKind collectKind = DataCollectConverter.ToCollectStateKind(e.Value.StatusCategory);
      CollectStateKind lastCollectState = CollectStateKind.NotCollected;
      // The as-cast relies on the caller passing a ServicePrinterListItem, as DoWork does.
      var deviceData = e.PrinterListItem as ServicePrinterListItem;

      DataCollectInfoResultContainer dataCollectInfoResult = new DataCollectInfoResultContainer()
      {
        DataCollectInfoList = DataCollectConverter.ToDataCollectInfo(ReportJobParameter.CollectCondition, deviceData.dataCollectId, deviceData.device.Id, e.Value.Properties, collectKind, out lastCollectState),
        DataCollectResult = new DataCollectResult()
        {
          DataCollectId = deviceData.dataCollectId,
          DeviceId = deviceData.device.Id,
          CollectedStatus = (int)lastCollectState
        }
      };

      // An extra info item with the key LCDT records this collection time in the database date
      // format.
      DataCollectInfo collectedTime = new DataCollectInfo()
      {
        DataCollectId = deviceData.dataCollectId,
        DeviceId = deviceData.device.Id,
        ItemName = "LCDT",
        ItemValue = DatabaseConverter.DateToString(now)
      };
      // After this item is added, the date row built next sets RetryFlag only on a scheduled run
      // whose condition is not HourlyPeakUsage and whose status category maps to NoResponse. A
      // scheduled run of another condition with a silent device sets it; an hourly peak run never
      // does.
      dataCollectInfoResult.DataCollectInfoList.Add(collectedTime);

      // 5.5 リトライ収集対象フラグ更新
      DataCollectDate dataCollectDate = new DataCollectDate()
      {
        CollectCondition = (int)ReportJobParameter.CollectCondition,
        DeviceId = deviceData.device.Id,
        FirstCollectedDatetime = now,
        LastCollectedDatetime = now,
        LastDataCollectId = deviceData.dataCollectId,
        LastCollectedStatus = (int)lastCollectState,
        RetryFlag = (ReportJobParameter.IsScheduleCollect && (ReportJobParameter.CollectCondition != DataCollectKind.HourlyPeakUsage) && (collectKind == CollectStateKind.NoResponse)) ? true : false
      };
      // data collection時に追加記憶したデバイスの基本情報をデータベースにUPDATEする
      Device addDeviceInfo = DeviceBasicInfoConverter.ToNwDevice(deviceData, e.Value, DeviceBasicInfoConverter.ConvertType.All);
      // ToNwDevice converts the collected data into a Device. A null result closes the device as
      // Failure before anything is written.
      if (addDeviceInfo == null)
      {
        // 収集結果エラー時の処理
        ReportJobParameter.EndDevice(deviceData.device.Id, now, CollectStateKind.Failure);

        logger.DebugFormat("【Report】device is null. id = {0}", deviceData.device.Id);
        return;
      }

      // A MAC that differs from the stored one is treated as the address now belonging to some
      // other device. The collected items are dropped, the result and date rows get NoResponse
      // plus ProtocolSupportError, and the stored device is left unchanged. RetryFlag keeps the
      // value computed from collectKind.
      if (deviceData.device.Mac != addDeviceInfo.Mac)
      {
        dataCollectInfoResult.DataCollectInfoList = null;
        dataCollectInfoResult.DataCollectResult.CollectedStatus = ((int)CollectStateKind.NoResponse + (int)CollectStateKind.ProtocolSupportError);
        dataCollectDate.LastCollectedStatus = ((int)CollectStateKind.NoResponse + (int)CollectStateKind.ProtocolSupportError);
        lastCollectState = CollectStateKind.NoResponse;

        logger.DebugFormat("【Report】ip contestable. id = {0}", deviceData.device.Id);
      }
      else
      {
        // Only the IP address is carried over to the stored device, and only when it has changed.
        UpdateNewDeviceBasicInfoForDB(deviceData.device, addDeviceInfo);
      }

      // Outside retry runs, the info items, the result and one DataCollectDate row for the current
      // condition are written together.
      if (ReportJobParameter.CollectCondition != DataCollectKind.RetryDataCollect)
      {
        DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, dataCollectDate);
      }
      else
      {
        // On a retry run, a Complete result is stored without a date row. Then one date row is
        // added for each condition the retry list holds for this device, reusing the same object
        // with CollectCondition swapped. Example: retry rows for this device under two conditions
        // give two AddDataCollectDate calls.
        if (lastCollectState == CollectStateKind.Complete)
        {
          DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, null);
          foreach (var itemCondition in ReportJobParameter.RetryDataCollectDateList.Where(x => x.DeviceId == deviceData.device.Id).Select(x => x.CollectCondition))
          {
            dataCollectDate.CollectCondition = itemCondition;
            DBAccessProcedure.AddDataCollectDate(dataCollectDate);
          }
        }
        //setHourlyPeakDataCollectY
        if (AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.CollectHourlyPeak == 1)
        {
          // With hourly peak collection on, a further date row is kept for HourlyPeakUsage, with
          // RetryFlag cleared.
          dataCollectDate.CollectCondition = (int)DataCollectKind.HourlyPeakUsage;
          dataCollectDate.RetryFlag = false;
          //消すとレコードが記録されるだけで集計できない
          if (lastCollectState != CollectStateKind.Complete)
          {
            // A result that is not Complete has not been stored yet on this path, so it goes in
            // here together with the hourly peak date row. A Complete result was stored above, so
            // only the date row is added. With hourly peak off, a retry result that is not
            // Complete writes no rows at all.
            DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, dataCollectDate);
          }
          else
          {
            DBAccessProcedure.AddDataCollectDate(dataCollectDate);
          }
        }
      }

      // Reports lastCollectState, which is NoResponse after a MAC mismatch.
      ReportJobParameter.EndDevice(deviceData.device.Id, now, lastCollectState);

      logger.DebugFormat("【Report】data collect finish : id = {0} time = {1} status = {2}", deviceData.device.Id, now, lastCollectState);
      // Keeps the collected printer object and the list item reachable until every row has been
      // written.
      GC.KeepAlive(e.Value);
      GC.KeepAlive(e.PrinterListItem);
    }

    /// <summary>
    /// USBデバイスの情報が収集が完了した直後に呼ばれる
    /// </summary>
    /// <param name="sender">イベントハンドラ</param>
    /// <param name="e">収集データ</param>
    private void OnCollectedUSBDevice(object sender, PrinterEventArgs e)
    {
      // Follows the same flow as OnCollectedDevice for devices read through the USB agent or the
      // USB MIB factory, with three differences: the device is converted with ToUsbDevice in
      // Update mode, the identity check compares serial number as well as MAC, and RetryFlag is
      // left unset.
      DateTime now = DateTime.Now;
      CollectStateKind collectKind = DataCollectConverter.ToCollectStateKind(e.Value.StatusCategory);
      CollectStateKind lastCollectState = CollectStateKind.NotCollected;
      // Callers pass a ServiceUsbDeviceListItem built with a collect id.
      var deviceData = e.PrinterListItem as ServiceUsbDeviceListItem;

      DataCollectInfoResultContainer dataCollectInfoResult = new DataCollectInfoResultContainer()
      {
        DataCollectInfoList = DataCollectConverter.ToDataCollectInfo(ReportJobParameter.CollectCondition, deviceData.dataCollectId, deviceData.device.Id, e.Value.Properties, collectKind, out lastCollectState),
        DataCollectResult = new DataCollectResult()
        {
          DataCollectId = deviceData.dataCollectId,
          DeviceId = deviceData.device.Id,
          CollectedStatus = (int)lastCollectState
        }
      };

      DataCollectInfo collectedTime = new DataCollectInfo()
      {
        DataCollectId = deviceData.dataCollectId,
        DeviceId = deviceData.device.Id,
        ItemName = "LCDT",
        ItemValue = DatabaseConverter.DateToString(now)
      };
      dataCollectInfoResult.DataCollectInfoList.Add(collectedTime);

      //収集状態によって扱いを変える
      DataCollectDate dataCollectDate = new DataCollectDate()
      {
        CollectCondition = (int)ReportJobParameter.CollectCondition,
        DeviceId = deviceData.device.Id,
        FirstCollectedDatetime = now,
        LastCollectedDatetime = now,
        LastDataCollectId = deviceData.dataCollectId,
        LastCollectedStatus = (int)lastCollectState,
      };

      // data collection時に追加記憶したデバイスの基本情報をデータベースにUPDATEする
      Device addDeviceInfo = DeviceBasicInfoConverter.ToUsbDevice(deviceData, e.Value, DeviceBasicInfoConverter.ConvertType.Update);
      // A null conversion closes the device as Failure with nothing written.
      if (addDeviceInfo == null)
      {
        // 収集結果エラー時の処理
        ReportJobParameter.EndDevice(deviceData.device.Id, now, CollectStateKind.Failure);

        logger.DebugFormat("【Report】device is null. id = {0}", deviceData.device.Id);
        return;
      }

      // A serial number or a MAC that differs from the stored values discards the collected items
      // and records NoResponse plus ProtocolSupportError.
      if (deviceData.device.Sn != addDeviceInfo.Sn || deviceData.device.Mac != addDeviceInfo.Mac)
      {
        dataCollectInfoResult.DataCollectInfoList = null;
        dataCollectInfoResult.DataCollectResult.CollectedStatus = ((int)CollectStateKind.NoResponse + (int)CollectStateKind.ProtocolSupportError);
        dataCollectDate.LastCollectedStatus = ((int)CollectStateKind.NoResponse + (int)CollectStateKind.ProtocolSupportError);
        lastCollectState = CollectStateKind.NoResponse;

        logger.DebugFormat("【Report】ip contestable. id = {0}", deviceData.device.Id);
      }
      else
      {
        UpdateNewDeviceBasicInfoForDB(deviceData.device, addDeviceInfo);
      }

      if (ReportJobParameter.CollectCondition != DataCollectKind.RetryDataCollect)
      {
        DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, dataCollectDate);
      }
      else
      {
        // On a retry run, the result is always stored without a date row, whatever its state,
        // followed by one date row per retry condition of this device. Unlike the network path,
        // the hourly peak row here is only ever a date row.
        DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, null);
        foreach (var itemCondition in ReportJobParameter.RetryDataCollectDateList.Where(x => x.DeviceId == deviceData.device.Id).Select(x => x.CollectCondition))
        {
          dataCollectDate.CollectCondition = itemCondition;
          DBAccessProcedure.AddDataCollectDate(dataCollectDate);
        }
        //SetHourlyPeakDataCollect
        if (AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.CollectHourlyPeak == 1)
        {
          dataCollectDate.CollectCondition = (int)DataCollectKind.HourlyPeakUsage;
          dataCollectDate.RetryFlag = false;
          DBAccessProcedure.AddDataCollectDate(dataCollectDate);
        }
      }

      // Closes the device with the stored state. This is the success exit for both USB collection
      // paths.
      ReportJobParameter.EndDevice(deviceData.device.Id, now, lastCollectState);

      logger.DebugFormat("【Report】data collect finish : id = {0} time = {1} status = {2}", deviceData.device.Id, now, lastCollectState);
      GC.KeepAlive(e.Value);
      GC.KeepAlive(e.PrinterListItem);
    }

    /// <summary>
    /// USB経由のデータ収集
    /// </summary>
    /// <param name="collectId">データ収集ID</param>
    /// <param name="device">デバイスの基本情報</param>
    /// <param name="reportDataCollectParameter">報告データ収集情報</param>
    private bool CollectUSBDeviceReportInfo(long collectId, Device device, ReportDataCollectParameter reportDataCollectParameter)
    {
      //USB-DevAgent通信用のポート番号
      int usbAgentPort = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
      // Agent port and wait time come from the option settings. Either one being negative, or
      // SNMPv1 being switched off below, closes the device as NotCollected with no row written and
      // returns false.
      int usbAgentWaitTime = AppSettingAccessor.GetInstance().OptionSettings.DeviceMenu.WaitTime;

      if (usbAgentPort < 0 || usbAgentWaitTime < 0)
      {
        reportDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
        return false;
      }

      if (AppSettingAccessor.GetInstance().OptionSettings.SNMPv1Settings.UseSNMPv1 == 0)
      {
        reportDataCollectParameter.EndDevice(device.Id, DateTime.Now, CollectStateKind.NotCollected);
        return false;
      }

      // The list item starts out addressed by the stored IP. It carries the port, timeout, serial
      // number and secure communication setting that the agent calls use.
      using (var baseUsbDevice = new ServiceUsbDeviceListItem(collectId, device, PrinterIDType.IPAddress, device.Ip))
      {
        baseUsbDevice.SetUSBAgentListeningPort(usbAgentPort.ToString());
        baseUsbDevice.SetUSBAgentListeningTimeout(usbAgentWaitTime.ToString());
        baseUsbDevice.SetUSBDeviceSerial(device.Sn);
        baseUsbDevice.SetUSBAgentUseSecureCommunication(DBAccessCore.GetSecureCommunicationConfig());

        // If the agent refuses to start collecting, the address resolved from the stored host name
        // is tried once, but only when it is non-empty and differs from the stored IP. The item's
        // ID is switched to that address, so later calls on this item use it too.
        if (!USBAgentInterface.StartUSBDeviceInfoCollection(baseUsbDevice))
        {
          //デバイスにアクセスできない場合はホスト名でアクセスしてみる。ただし、IPアドレスが見つからなかったり、IPアドレスと登録しているものが同じ場合は諦める
          string tempIP = DatabaseDeviceInfoUtility.GetIPAddressFromHostName(device);
          bool caseResult = false;
          if (String.IsNullOrEmpty(tempIP) || tempIP == device.Ip)
          {
            caseResult = false;
          }
          else
          {
            baseUsbDevice.ID = tempIP;
            if (!USBAgentInterface.StartUSBDeviceInfoCollection(baseUsbDevice))
            {
              caseResult = false;
            }
            else
            {
              caseResult = true;
            }
          }

          // When both attempts fail, a NotCollected result and date row are recorded, with
          // RetryFlag set on scheduled runs.
          if (!caseResult)
          {
            DateTime now = DateTime.Now;
            DataCollectInfoResultContainer dataCollectInfoResult = new DataCollectInfoResultContainer()
            {
              DataCollectInfoList = null,
              DataCollectResult = new DataCollectResult()
              {
                DataCollectId = collectId,
                DeviceId = device.Id,
                CollectedStatus = (int)CollectStateKind.NotCollected
              }
            };
            DataCollectDate dataCollectDate = new DataCollectDate()
            {
              CollectCondition = (int)ReportJobParameter.CollectCondition,
              DeviceId = device.Id,
              FirstCollectedDatetime = now,
              LastCollectedDatetime = now,
              LastDataCollectId = collectId,
              LastCollectedStatus = dataCollectInfoResult.DataCollectResult.CollectedStatus,
              RetryFlag = ReportJobParameter.IsScheduleCollect
            };

            DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, dataCollectDate);
            reportDataCollectParameter.EndDevice(device.Id, now, CollectStateKind.NotCollected);
            return false;
          }
        }

        // USBデバイスからの情報取得終了待ち
        int collectState = WaitToEndCollection(baseUsbDevice, reportDataCollectParameter);

        // A cancellation during the wait closes the device as NotCollected without a row.
        if (IsCanceled(reportDataCollectParameter, m_CancellationTokenSource))
        {
          reportDataCollectParameter.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
          return false;
        }

        // Any status other than 0 is stored as a NotCollected result and date row. This includes
        // the -99 value and whatever status was last polled when the time limit ran out.
        if (collectState != 0)
        {
          DateTime now = DateTime.Now;
          DataCollectInfoResultContainer dataCollectInfoResult = new DataCollectInfoResultContainer()
          {
            DataCollectInfoList = null,
            DataCollectResult = new DataCollectResult()
            {
              DataCollectId = collectId,
              DeviceId = device.Id,
              CollectedStatus = (int)CollectStateKind.NotCollected
            }
          };
          DataCollectDate dataCollectDate = new DataCollectDate()
          {
            CollectCondition = (int)ReportJobParameter.CollectCondition,
            DeviceId = device.Id,
            FirstCollectedDatetime = now,
            LastCollectedDatetime = now,
            LastDataCollectId = collectId,
            LastCollectedStatus = dataCollectInfoResult.DataCollectResult.CollectedStatus,
            RetryFlag = ReportJobParameter.IsScheduleCollect
          };

          DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, dataCollectDate);
          reportDataCollectParameter.EndDevice(baseUsbDevice.device.Id, now, CollectStateKind.NotCollected);
          return false;
        }

        // Detailed data is fetched only after the status reached 0. A missing or non-IPrinter
        // result closes the device as NotCollected without a row.
        using (var usbDevice = USBAgentInterface.GetUSBDeviceDetailInfo(baseUsbDevice) as IDisposable)
        {
          if (IsCanceled(reportDataCollectParameter, m_CancellationTokenSource))
          {
            reportDataCollectParameter.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
            return false;
          }
          if (usbDevice == null || (usbDevice as IPrinter) == null)
          {
            reportDataCollectParameter.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
            return false;
          }

          // When the device has a stored host name and the collected properties carry no non-empty
          // DNS value, the host name is added as a DNS property before the rows are built.
          if ((!String.IsNullOrEmpty(device.HostName)) && Argument.IsNull((usbDevice as IPrinter).Properties.FirstOrDefault(x => x.Key == "DNS" && !String.IsNullOrEmpty(x.Value))))
          {
            (usbDevice as IPrinter).Properties.Add(new DNSProperty(device.HostName));
          }
          OnCollectedUSBDevice(null, new PrinterEventArgs(baseUsbDevice, usbDevice as IPrinter));
        }
      }

      // True means the data went through OnCollectedUSBDevice. Every false exit has already called
      // EndDevice.
      return true;
    }

    /// <summary>
    /// USB直接接続
    /// </summary>
    /// <param name="collectId">データ収集ID</param>
    /// <param name="device">デバイスの基本情報</param>
    /// <param name="reportDataCollectParameter">報告データ収集情報</param>
    /// <param name="profile">プロファイル</param>
    /// <returns>処理結果</returns>
    private bool CollectMibAccessUSBDeviceReportInfo(long collectId, Device device, ReportDataCollectParameter reportDataCollectParameter, ApplicationRole profile)
    {
      // 使用する様々なフラグ
      bool isCollected = false;
      // isCollect records whether OnCollectedUSBDevice ran on either attempt and decides the
      // fallback row at the end. isCollected covers only the first attempt and decides whether the
      // host name retry runs.
      bool isCollect = false;
      // 取れた時に前回IPアドレス、新IPアドレスの取得に成功しているか判断対象になる

      // USB-DevAgent通信用のポート番号
      int usbAgentPort = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
      // Unlike the USB agent path, only the port is checked here. A negative port or disabled
      // SNMPv1 closes the device as NotCollected without a row.
      if (usbAgentPort < 0)
      {
        reportDataCollectParameter.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
        return false;
      }

      if (AppSettingAccessor.GetInstance().OptionSettings.SNMPv1Settings.UseSNMPv1 == 0)
      {
        reportDataCollectParameter.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
        return false;
      }

      using (var baseUsbDevice = new ServiceUsbDeviceListItem(collectId, device, PrinterIDType.IPAddress, device.Ip))
      {
        baseUsbDevice.SetUSBDeviceSerial(device.Sn);
        baseUsbDevice.SetUSBAgentListeningPort(usbAgentPort.ToString());

        // One factory serves both the first attempt and the retry. It gets the shared token
        // source, so a cancel reaches reads in progress.
        using (IPrinterFactoryProvider usbDeviceFactory = new MibAccessUSBDeviceFactory(11, m_CancellationTokenSource))
        {
          using (var usbDevice = usbDeviceFactory.GetPrinter(baseUsbDevice, profile) as IDisposable)
          {
            if (IsCanceled(reportDataCollectParameter, m_CancellationTokenSource))
            {
              reportDataCollectParameter.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
              return false;
            }

            // A null or non-IPrinter result ends the device as NotCollected with no row and skips
            // the retry.
            if (usbDevice == null || (usbDevice as IPrinter) == null)
            {
              reportDataCollectParameter.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
              return false;
            }

            // A NotReady result counts as no answer and leads to the host name retry.
            if (usbDevice is NotReady)
            {
              // デバイスから情報が返ってこない場合はエラー
              isCollected = false;
            }
            else
            {
              // USB-MIBデバイスとして取れていたら、USB接続情報であることや、USB-MIBデバイスであることを示す情報などを補完して、OnCollectedDevice()に渡す
              if (AppendUSBDeviceBasicInfo(device, device.Ip, usbDevice as IPrinter, reportDataCollectParameter))
              {
                // The MIB data is stored only when AppendUSBDeviceBasicInfo copied at least one
                // USB agent item into it; otherwise the retry below runs.
                OnCollectedUSBDevice(null, new PrinterEventArgs(baseUsbDevice, usbDevice as IPrinter));
                isCollect = true;
                isCollected = true;
              }
              else
              {
                isCollected = false; // 取得失敗
              }
            }

            if (!isCollected)
            {
              //前回IPアドレスとデバイスから取得したIPアドレスが異なる場合はリトライ（DHCP）
              //DHCP・新IPアドレスで取得が失敗した場合は前回IPアドレスを使用して再度情報取得を行う
              string tempNewIP = DatabaseDeviceInfoUtility.GetIPAddressFromHostName(device);
              // The retry uses a new list item addressed by the host name result. It runs only
              // when that address is non-empty and differs from the stored IP.
              bool caseResult = false;
              if (String.IsNullOrEmpty(tempNewIP) || tempNewIP == device.Ip)
              {
                //retry_DHCPしないとき
                caseResult = false;
              }
              else
              {
                //retry_DHCPするとき
                using (var baseUsbDeviceRetry = new ServiceUsbDeviceListItem(collectId, device, PrinterIDType.IPAddress, tempNewIP))
                {
                  baseUsbDeviceRetry.SetUSBDeviceSerial(device.Sn);
                  baseUsbDeviceRetry.SetUSBAgentListeningPort(usbAgentPort.ToString());

                  using (var usbDeviceRetry = usbDeviceFactory.GetPrinter(baseUsbDeviceRetry, profile) as IDisposable)
                  {
                    if (IsCanceled(reportDataCollectParameter, m_CancellationTokenSource))
                    {
                      reportDataCollectParameter.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
                      return false;
                    }

                    // A null result on the retry also returns false at once, so no fallback row is
                    // written.
                    if (usbDeviceRetry == null || (usbDeviceRetry as IPrinter) == null)
                    {
                      reportDataCollectParameter.EndDevice(device.Id, System.DateTime.Now, CollectStateKind.NotCollected);
                      return false;
                    }

                    if (usbDeviceRetry is NotReady)
                    {
                      // デバイスから情報が返ってこない場合はエラー
                      caseResult = false;
                    }
                    else
                    {
                      caseResult = true;
                    }

                    if (caseResult)
                    {
                      // USB-MIBデバイスとして取れていたら、USB接続情報であることや、USB-MIBデバイスであることを示す情報などを補完して、OnCollectedDevice()に渡す
                      if (AppendUSBDeviceBasicInfo(device, tempNewIP, usbDeviceRetry as IPrinter, reportDataCollectParameter))
                      {
                        // Success on the retry stores the data under the list item built for the
                        // new address.
                        OnCollectedUSBDevice(null, new PrinterEventArgs(baseUsbDeviceRetry, usbDeviceRetry as IPrinter));
                        isCollect = true;
                      }
                      else
                      {
                        caseResult = false;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      // Reached whenever neither attempt stored data, including when the retry was skipped. The
      // device then gets a NotCollected result and date row.
      if (!isCollect)
      {
        // 取れなかった場合はログだけだしてデバイス情報は記録しない
        DateTime now = DateTime.Now;
        DataCollectInfoResultContainer dataCollectInfoResult = new DataCollectInfoResultContainer()
        {
          DataCollectInfoList = null,
          DataCollectResult = new DataCollectResult()
          {
            DataCollectId = collectId,
            DeviceId = device.Id,
            CollectedStatus = (int)CollectStateKind.NotCollected
          }
        };
        DataCollectDate dataCollectDate = new DataCollectDate()
        {
          CollectCondition = (int)ReportJobParameter.CollectCondition,
          DeviceId = device.Id,
          FirstCollectedDatetime = now,
          LastCollectedDatetime = now,
          LastDataCollectId = collectId,
          LastCollectedStatus = dataCollectInfoResult.DataCollectResult.CollectedStatus,
          RetryFlag = ReportJobParameter.IsScheduleCollect
        };

        DBAccessProcedure.AddDataCollectInfoResultSet(dataCollectInfoResult, dataCollectDate);
        reportDataCollectParameter.EndDevice(device.Id, now, CollectStateKind.NotCollected);
      }

      // Returns true here even when nothing was collected. false comes only from the early exits,
      // each of which has already closed the device.
      return true; //次の機器の処理へ
    }

    /// <summary>
    /// USBでの情報取取得が終了するまで待つ
    /// </summary>
    /// <param name="usbDevice">対象デバイス</param>
    /// <returns>コレクト状態</returns>
    private int WaitToEndCollection(ServiceUsbDeviceListItem usbDevice, ReportDataCollectParameter reportDataCollectParameter)
    {
      // Polls the agent's collection status once per second. The loop stops on status 0, on -99,
      // once more than WAIT_TIME_COLLECTION_MILLISECOND has passed, or on a cancel request, which
      // returns -99 without polling.
      int collectState = -99;

      Stopwatch watch = new Stopwatch();
      watch.Start();

      while (true)
      {
        if (reportDataCollectParameter.IsCancelRequested)
        {
          collectState = -99;
          logger.DebugFormat("【Device】canceled");
          break;
        }

        collectState = USBAgentInterface.GetUSBDeviceInfoCollectionStatus(usbDevice);

        // The elapsed check follows the poll, so on a timeout the last polled status is returned.
        // Example: an agent that keeps answering with some other status is polled about 121 times,
        // once a second, and that status goes back to the caller, which treats any non-zero value
        // as not collected.
        if (collectState == 0 || collectState == -99 || watch.ElapsedMilliseconds > WAIT_TIME_COLLECTION_MILLISECOND)
        {
          break;
        }

        Thread.Sleep(1000);
      }

      watch.Stop();

      return collectState;
    }

    /// <summary>
    /// USB接続情報であることや、USB-MIBデバイスであることを示す情報などを補完する
    ///   本来はONCOLLECTDEVICE()の中に実装するべきだがソース量削減のため分離
    /// </summary>
    /// <param name="device">対象デバイス</param>
    /// <param name="ip">通信に使うIPアドレス</param>
    /// <param name="baseUsbDevice">USB-MIBデバイス</param>
    /// <returns>処理結果</returns>
    private bool AppendUSBDeviceBasicInfo(Device device, String ip, IPrinter baseUsbDevice, ReportDataCollectParameter reportDataCollectParameter)
    {
      // Returns true only when at least one item was copied into the properties of baseUsbDevice.
      // Every early exit returns false without closing the device, leaving that to the caller.
      bool isAppended = false; // 正常結果になっていたらTrue

      int usbAgentPort = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
      int usbAgentWaitTime = AppSettingAccessor.GetInstance().OptionSettings.DeviceMenu.WaitTime;
      // Uses the same port and wait time limits as CollectUSBDeviceReportInfo.
      if (usbAgentPort < 0 || usbAgentWaitTime < 0)
      {
        return false; // 補完処理はないものとして終了
      }

      if (baseUsbDevice == null || String.IsNullOrEmpty(ip))
      {
        return false; // 補完処理はないものとして終了
      }

      // p.297 INS-201/16,報告データ収集処理 steps 02
      using (var targetDevice = new ServiceUsbDeviceListItem(device, PrinterIDType.IPAddress, ip))
      {
        // This list item carries no collect id; it is used only to query the USB agent at the
        // given ip for basic info.
        targetDevice.SetUSBAgentListeningPort(usbAgentPort.ToString());
        targetDevice.SetUSBAgentListeningTimeout(usbAgentWaitTime.ToString());
        targetDevice.SetUSBDeviceSerial(device.Sn);
        targetDevice.SetUSBAgentUseSecureCommunication(DBAccessCore.GetSecureCommunicationConfig());

        using (var USBDevice = USBAgentInterface.GetUSBDeviceBasicInfo(targetDevice) as IDisposable)
        {
          if (IsCanceled(reportDataCollectParameter, m_CancellationTokenSource))
          {
            return false;
          }

          if (USBDevice == null || (USBDevice as IPrinter) == null)
          {
            return false;
          }

          // Only the keys USBAPPV, UMBV and USBDISPV are copied from the agent's answer onto the
          // MIB result. Other agent properties are ignored, and a NotReady answer copies nothing.
          if (!(USBDevice is NotReady))
          {
            foreach (var property in (USBDevice as IPrinter).Properties) // 一見冗長なロジックだが、ICが変わったらこれだけで動くように対処。
            {
              // USB-MIB固有対処
              if (property.Key == "USBAPPV" || property.Key == "UMBV" || property.Key == "USBDISPV")
              {
                baseUsbDevice.Properties.Add(property);
                isAppended = true;
              }
            }
          }
        }
      }
      return isAppended;
    }

    /// <summary>
    /// MACアドレス取得
    /// </summary>
    /// <param name="dataInfoList">デバイス情報</param>
    /// <returns>MACアドレス</returns>
    private string GetMacAddress(IList<IPrinterProperty> dataInfoList)
    {
      // Returns the value of the first MAC property, or an empty string when there is none or the
      // list is empty.
      String mac = string.Empty;

      foreach (IPrinterProperty item in dataInfoList)
      {
        if ("MAC" == item.Key)
        {
          mac = item.Value;
          break;
        }
      }
      return mac;
    }

    /// <summary>
    /// シリアル番号取得
    /// </summary>
    /// <param name="dataInfoList">デバイス情報</param>
    /// <returns>シリアル番号</returns>
    private string GetSerial(IList<IPrinterProperty> dataInfoList)
    {
      // Returns the value of the first SN property, or an empty string when there is none or the
      // list is empty.
      String sn = string.Empty;

      foreach (IPrinterProperty item in dataInfoList)
      {
        if ("SN" == item.Key)
        {
          sn = item.Value;
          break;
        }
      }
      return sn;
    }

    /// <summary>
    /// キャンセルされたかどうか
    /// </summary>
    /// <param name="reportDataCollectParameter">データ収集情報</param>
    /// <param name="cts">キャンセルトークン</param>
    /// <returns></returns>
    private bool IsCanceled(ReportDataCollectParameter reportDataCollectParameter, CancellationTokenSource cts)
    {
      // The result depends only on the parameter's IsCancelRequested, and a null parameter counts
      // as not canceled. When the parameter asks to cancel, the shared token source is cancelled
      // once, so work holding its token stops as well.
      bool canceled = false;
      if (reportDataCollectParameter != null)
      {
        canceled = reportDataCollectParameter.IsCancelRequested;
      }
      if (cts != null)
      {
        if (canceled && !cts.IsCancellationRequested)
        {
          cts.Cancel();
        }
      }
      return canceled;
    }

    /// <summary>
    /// 機器の基本情報が収集で得たものと一致しなかった場合に、データベースにデバイスの基本情報をネットワークで探索した情報をつめ直す
    /// </summary>
    /// <param name="baseInfo">データベースに記録されている古いデバイスの基本情報</param>
    /// <param name="compareInfo">収集状態を調べるために比べる新しいデバイスの基本情報</param>
    private bool UpdateNewDeviceBasicInfoForDB(Device baseInfo, Device compareInfo)
    {
      // Only the IP address is written back, and only when it differs. The row is re-read by
      // compareInfo's id and its first entry updated. Returns true when the update count equals
      // the number of rows read, and false otherwise or on null input; the callers here ignore the
      // result.
      bool result = false;

      if (baseInfo == null || compareInfo == null)
      {
        return false;
      }

      if (baseInfo.Ip != compareInfo.Ip)
      {
        var devices = DBAccessProcedure.GetDevice(compareInfo.Id);
        if (devices != null && devices.Count != 0)
        {
          devices[0].Ip = compareInfo.Ip;
          int cnt = DBAccessProcedure.UpdateDevice(devices);
          if (devices.Count == cnt)
          {
            result = true;
          }
        }
      }

      return result;
    }
  }
}
