/*
 * Answers a polling request by filling in detail values for each requested device from the
 * database. Device IDs are parsed from the request and their data sets are loaded in one call.
 * Each request entry is then matched to its data set by ID. The converter writes values into the
 * matched entry, and a per-entry status records how complete the result was. The same request
 * objects are returned in the response, and on a database error the entries that still have no
 * status are marked as failed.
 */
using Mivolix.DeviceAdmin;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// ポーリング
    /// </summary>
    /// <seealso cref="Mivolix.DeviceAdmin.Agent.Services.IPollingService" />
    [WebErrorHandleBehavior]
    [WebCatchControlBehavior(NoCache = true)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PollingService : IPollingService
    {
        /// <summary>
        /// デバイス情報詳細 (接続確認時の情報が含まれています。)
        /// </summary>
        /// <param name="devicePollingInfoList">ポーリング操作対象情報 (指定時、該当機器のみ取得)</param>
        /// <returns>デバイス情報詳細</returns>
        public PollingDataContainer GetDevicesAnyInfo(IList<DevicePollingInfo> devicePollingInfoList)
        {
            var container = new PollingDataContainer
            {
                Request = ServiceHelper.CreateRequestContainer(),
                DevicePollingInfoList = new List<DevicePollingInfo>()
            };
            ServiceHelper.ThrowIfNull(devicePollingInfoList, container);

            List<long> deviceIds = new List<long>();
            foreach (var devicePollingInfo in devicePollingInfoList)
            {
                // long.Parse throws on a null or non-numeric DeviceId, and because this runs
                // outside the try, that exception never reaches the SQLite error handling.
                var id = long.Parse(devicePollingInfo.DeviceId);
                deviceIds.Add(id);
            }
            try
            {
                var deviceDataSetList = Mivolix.DeviceAdmin.Agent.DbAccess.DBAccessProcedure.GetDeviceDataSet(deviceIds);
                // An empty result goes to ThrowDataNotFound, while a partial match only sets the
                // DataNotFound result code and processing continues. For example, 3 IDs requested
                // and 2 data sets returned gives DataNotFound plus per-entry statuses.
                if (deviceDataSetList.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(container);
                }
                else if (deviceDataSetList.Count < deviceIds.Count)
                {
                    container.Response.Result = Core.ResultCodeKind.DataNotFound;
                }

                for (int i = 0; i < devicePollingInfoList.Count; i++)
                {
                    var devicePollingInfo = devicePollingInfoList[i];
                    var isFind = false;
                    // Resetting to 0 marks the entry as not yet processed, and the catch block
                    // relies on that mark.
                    devicePollingInfo.DeviceDetailListStatus = 0;  // 初期化
                    for (int j = 0; j < deviceDataSetList.Count; j++)
                    {
                        DeviceDataSetContainer deviceData = deviceDataSetList[j];
                        // The ID is parsed again for each data set compared, and the inner loop
                        // stops at the first matching data set.
                        var deviceId = long.Parse(devicePollingInfo.DeviceId);
                        if (deviceData.Device.Id == deviceId)
                        {
                            // The converter writes into the entry by ref and returns a count that
                            // is compared with the size of the requested DeviceDetailList; the
                            // first matching branch sets the status. For example, 3 requested
                            // items with a count of 3 give ValueAllGet, and 3 items with a count
                            // of 2 give ValueGetMissing.
                            var count = PollingServiceDTOConverter.InsertDeviceDetailValue(deviceData, ref devicePollingInfo);
                            if (devicePollingInfo.DeviceDetailList.Count == count)
                            {
                                // 要求項目は全て取得できた
                                devicePollingInfo.DeviceDetailListStatus = (int)PollingServiceDTOConverter.PollingStatus.ValueAllGet;
                            }
                            else if (0 < devicePollingInfo.DeviceDetailList.Count || devicePollingInfo.DeviceDetailList.Count < count)
                            {
                                // 要求項目の取得は出来なかった
                                devicePollingInfo.DeviceDetailListStatus = (int)PollingServiceDTOConverter.PollingStatus.ValueGetMissing;
                            }
                            else if (devicePollingInfo.DeviceDetailList.Count == 0)
                            {
                                // 操作は行われなかった
                                devicePollingInfo.DeviceDetailListStatus = (int)PollingServiceDTOConverter.PollingStatus.NoOperation;
                            }
                            else if (devicePollingInfo.DeviceDetailList.Count < 0)
                            {
                                // 操作に失敗
                                devicePollingInfo.DeviceDetailListStatus = (int)PollingServiceDTOConverter.PollingStatus.OperationFailed;
                            }
                            isFind = true;
                            break;
                        }
                    }
                    if (!isFind)
                    {
                        // 操作に失敗（該当デバイスなし）
                        devicePollingInfo.DeviceDetailListStatus = (int)PollingServiceDTOConverter.PollingStatus.NoTargetDevice;
                    }
                }

                // The response list is a new list holding the same entry objects, so the statuses
                // written above are what the caller receives.
                container.DevicePollingInfoList = new List<DevicePollingInfo>(devicePollingInfoList);

                ServiceHelper.SetHttpResponseCode(Core.HttpMethodKind.Post);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // Entries that already have a status keep it, and only those still at 0 are marked
                // OperationFailed. If the failure came from GetDeviceDataSet, no entry has been
                // reset yet, so any nonzero status sent in by the caller is kept.
                foreach (var row in devicePollingInfoList)
                {
                    if (row.DeviceDetailListStatus == 0)
                    {
                        row.DeviceDetailListStatus = (int)PollingServiceDTOConverter.PollingStatus.OperationFailed;
                    }
                }
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }
            return container;
        }
    }
}
