/*
 * Serves device administration requests over WCF web endpoints, backed by SQLite data access and a
 * background job controller. Each method follows the same path. It builds a fresh
 * DeviceDataContainer, stamps it with request data from ServiceHelper and validates the input with
 * the ServiceHelper checks. It then either reads or writes through DBAccessProcedure and converts
 * entities to DTOs, or submits a job parameter to the JobController singleton and returns the run
 * id and state. Job callers then poll the matching status method and can cancel through a stop
 * method using that GUID run id. Only SQLiteException is caught locally, and it is handed to
 * ServiceHelper.ThrowSQLiteErrorProcess together with the partly built container.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Discovery;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// With InstanceContextMode.Single and ConcurrencyMode.Multiple, WCF routes every request to
    /// one shared instance and lets calls run on it at the same time. For that reason every method
    /// keeps its result in a local container, and the class holds no instance fields; the only
    /// field is the static logger.
    /// </summary>
    [WebErrorHandleBehavior]
    [WebCatchControlBehavior(NoCache = true)]
    [ServiceBehavior(InstanceContextMode=InstanceContextMode.Single, ConcurrencyMode=ConcurrencyMode.Multiple)]
    public class DeviceService : IDeviceService
    {
        #region private property
        /// <summary>
        /// One logger for the class, looked up by the declaring type through reflection so the name
        /// needs no literal; it is written to only at debug level in the discovery and job methods
        /// below.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region public method
        /// <summary>
        /// Getting Device List
        /// </summary>
        /// <param name="id">device_id</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDeviceList(string id)
        {
            // The container is created and its lists initialised before validation, so the
            // container passed to the ServiceHelper checks already carries empty lists.
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();
            returnValue.GroupMemberList = new List<DTO.GroupMember>();
            // Validation runs before long.Parse on the next line, and that parse depends on this
            // check having let only a numeric id through.
            ServiceHelper.ThrowIfNotLong<DeviceDataContainer>(id, returnValue);
            long devId = long.Parse(id);
            try
            {
                // The second argument is true here and false in GetDeviceListWithBasicInfo; apart
                // from that flag, the two id overloads run identical code.
                List<DeviceDataSetContainer> deviceResultList =
                                                           DBAccessProcedure.GetDeviceDataSetBySummary(devId, true);
                // For a specific id, an empty result goes to ThrowDataNotFound, whereas the
                // no-argument overload only marks the result and still returns empty lists.
                if ( deviceResultList.Count == 0 )
                {
                    ServiceHelper.ThrowDataNotFound<DeviceDataContainer>(returnValue);
                }
                // Group membership is fetched with the same device id. It is returned as a
                // separate list beside the devices rather than attached to each summary.
                List<Entity.GroupMember> groupMemberList = DBAccessProcedure.GetGroupMember(devId);
                foreach ( var entity in deviceResultList )
                {
                    DeviceSummary item = DeviceServiceDTOConverter.ToDeviceSummary(entity);
                    returnValue.DeviceList.Add(item);
                }
                foreach ( var entity in groupMemberList )
                {
                    DTO.GroupMember item = GroupServiceDTOConverter.ToGroupMember(entity);
                    returnValue.GroupMemberList.Add(item);
                }
                // Reached only when no exception occurred, so the HTTP status for a GET is set
                // only on the success path.
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch ( SQLiteException sqlEx )
            {
                // Only SQLiteException is handled here; an exception of any other type raised
                // inside the try passes out of the method unchanged.
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Getting all Device List
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDeviceList()
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();
            returnValue.GroupMemberList = new List<DTO.GroupMember>();
            try
            {
                List<DeviceDataSetContainer> deviceResultList =
                                                           DBAccessProcedure.GetDeviceDataSetBySummary(-1, true);
                if ( deviceResultList.Count == 0 )
                {
                    // An empty result is not an error for the full list: the result code becomes
                    // DataNotFound, yet the method still fetches group members, sets the GET
                    // status and returns empty lists.
                    returnValue.Response.Result = ResultCodeKind.DataNotFound;
                }
                // The same -1 value is passed for group members, so both lists cover the same
                // scope as the device query above.
                List<Entity.GroupMember> groupMemberList = DBAccessProcedure.GetGroupMember(-1);
                foreach ( var entity in deviceResultList )
                {
                    DeviceSummary item = DeviceServiceDTOConverter.ToDeviceSummary(entity);
                    returnValue.DeviceList.Add(item);
                }
                foreach ( var entity in groupMemberList )
                {
                    DTO.GroupMember item = GroupServiceDTOConverter.ToGroupMember(entity);
                    returnValue.GroupMemberList.Add(item);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Getting Device List
        /// </summary>
        /// <param name="id">device_id</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDeviceListWithBasicInfo(string id)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();
            returnValue.GroupMemberList = new List<DTO.GroupMember>();
            ServiceHelper.ThrowIfNotLong<DeviceDataContainer>(id, returnValue);
            long devId = long.Parse(id);
            try
            {
                List<DeviceDataSetContainer> deviceResultList =
                                                           DBAccessProcedure.GetDeviceDataSetBySummary(devId, false);
                if ( deviceResultList.Count == 0 )
                {
                    ServiceHelper.ThrowDataNotFound<DeviceDataContainer>(returnValue);
                }
                List<Entity.GroupMember> groupMemberList = DBAccessProcedure.GetGroupMember(devId);
                foreach ( var entity in deviceResultList )
                {
                    DeviceSummary item = DeviceServiceDTOConverter.ToDeviceSummary(entity);
                    returnValue.DeviceList.Add(item);
                }
                foreach ( var entity in groupMemberList )
                {
                    DTO.GroupMember item = GroupServiceDTOConverter.ToGroupMember(entity);
                    returnValue.GroupMemberList.Add(item);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Getting all Device List
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDeviceListWithBasicInfo()
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();
            returnValue.GroupMemberList = new List<DTO.GroupMember>();
            try
            {
                List<DeviceDataSetContainer> deviceResultList =
                                                           DBAccessProcedure.GetDeviceDataSetBySummary(-1, false);
                if ( deviceResultList.Count == 0 )
                {
                    // As in GetDeviceList(), an empty list yields DataNotFound in the result code
                    // and a normal response body rather than an exception.
                    returnValue.Response.Result = ResultCodeKind.DataNotFound;
                }
                List<Entity.GroupMember> groupMemberList = DBAccessProcedure.GetGroupMember(-1);
                foreach ( var entity in deviceResultList )
                {
                    DeviceSummary item = DeviceServiceDTOConverter.ToDeviceSummary(entity);
                    returnValue.DeviceList.Add(item);
                }
                foreach ( var entity in groupMemberList )
                {
                    DTO.GroupMember item = GroupServiceDTOConverter.ToGroupMember(entity);
                    returnValue.GroupMemberList.Add(item);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Getting Device Information
        /// </summary>
        /// <param name="id">device_id</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDeviceDetail(string id)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            // Only DeviceList is prepared; unlike the list methods, this detail lookup does not
            // fill GroupMemberList.
            returnValue.DeviceList = new List<DeviceSummary>();
            ServiceHelper.ThrowIfNotLong<DeviceDataContainer>(id, returnValue);
            long deviceId = long.Parse(id);
            try
            {
                // The single id is wrapped in a one-element list so the same GetDeviceDataSet
                // query also serves GetDevicesDetail.
                List<DeviceDataSetContainer> deviceResultList = 
                                                       DBAccessProcedure.GetDeviceDataSet(new List<long>{ deviceId });
                if ( deviceResultList.Count == 0 )
                {
                    ServiceHelper.ThrowDataNotFound<DeviceDataContainer>(returnValue);
                }

                // Usually one row for one id, but every returned row is converted rather than only
                // the first.
                foreach (var entity in deviceResultList )
                {
                    DeviceSummary item = DeviceServiceDTOConverter.ToDeviceSummary(entity);
                    returnValue.DeviceList.Add(item);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Getting Devices Information
        /// </summary>
        /// <param name="deviceIdList">IList<DeviceIdParts></param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDevicesDetail(IList<DeviceIdParts> deviceIdList)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();
            // The null check covers the list itself but not its items; each item's DeviceId is
            // parsed below without a numeric check.
            ServiceHelper.ThrowIfNull<IList<DeviceIdParts>, DeviceDataContainer>(deviceIdList, returnValue);
            //変換したデバイスID格納用
            List<long> deviceIdArray = new List<long>();

            //各値が数値に変換できるかどうか
            foreach (DeviceIdParts devData in deviceIdList)
            {
                // long.Parse throws FormatException or OverflowException for a non-numeric or
                // out-of-range id. This loop is outside the try, so the SQLite catch does not
                // handle that exception.
                long deviceId = long.Parse(devData.DeviceId);
                deviceIdArray.Add(deviceId);
            }

            //データ取得
            try
            {
                List<DeviceDataSetContainer> deviceResultList =
                                                       DBAccessProcedure.GetDeviceDataSet(deviceIdArray);
                // Three cases: no rows goes to ThrowDataNotFound; fewer rows than ids gives a
                // partial result; otherwise a full success. For example, ids 10, 11 and 12 with
                // only two rows found return DataNotFound plus the two summaries.
                if ( deviceResultList.Count == 0 )
                {
                    ServiceHelper.ThrowDataNotFound<DeviceDataContainer>(returnValue);
                }
                else if ( deviceResultList.Count < deviceIdArray.Count )
                {
                    // This partial case still falls through to the conversion loop and the GET
                    // status, so callers must read both the result code and the list.
                    returnValue.Response.Result = ResultCodeKind.DataNotFound;
                }

                foreach ( var entity in deviceResultList )
                {
                    DeviceSummary item = DeviceServiceDTOConverter.ToDeviceSummary(entity);
                    returnValue.DeviceList.Add(item);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Reports progress of a device-data collection job by run id; the job must have been
        /// started by StartDeviceCollection.
        /// </summary>
        public DeviceDataContainer GetDeviceCollectionStatus(string runid)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.CollectingStatusList = new List<DTO.DeviceDataCollectState>();
            // RunStatus starts at 0 and keeps that value when the run id belongs to a job of
            // another type.
            returnValue.RunStatus = 0;

            // The GUID check precedes Guid.Parse on the next line, which relies on it for a
            // well-formed value.
            ServiceHelper.ThrowIfNotGuid<DeviceDataContainer>(runid, returnValue);

            // GetParameter gives null for an unknown run id; the code after the null check reads
            // running.JobType, so it relies on ThrowNotFoundByRunId not returning normally.
            var running = JobController.GetInstance().GetParameter(Guid.Parse(runid));
            if ( running == null )
            {
                ServiceHelper.ThrowNotFoundByRunId<DeviceDataContainer>(returnValue);
            }
            //Running情報
            if ( running.JobType == JobTypes.DeviceDataCollectingByAllDevices ||
                 running.JobType == JobTypes.DeviceDataCollectingBySelectionDevices )
            {
                var devicesStatus = running.GetCollectDeviceStatus();
                foreach ( var status in devicesStatus )
                {
                    DTO.DeviceDataCollectState item = ServiceDTOConverter.ToDeviceDataCollectState(status);
                    returnValue.CollectingStatusList.Add(item);
                }
                // RunState is cast to int for the wire format; the same cast is used in every
                // method that reports a run state.
                returnValue.RunStatus = (int)running.RunState;
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            return returnValue;
        }

        /// <summary>
        /// Update Input Column
        /// </summary>
        /// <param name="id">device_id</param>
        /// <param name="columnData">InputColumn</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer SetDeviceInputColumn(string id, InputColumn columnData)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();
            List<Mivolix.DeviceAdmin.Agent.Entity.Device> devlist = new List<Mivolix.DeviceAdmin.Agent.Entity.Device>();
            int updateListCount = 0;
            // The body is checked for null before the id is checked for a number, so a request
            // with both problems is reported as the null case.
            ServiceHelper.ThrowIfNull<InputColumn, DeviceDataContainer>(columnData, returnValue);
            ServiceHelper.ThrowIfNotLong<DeviceDataContainer>(id, returnValue);
            long deviceId = long.Parse(id);
            try
            {
                // The update runs first and the row is then read back, so the response reflects
                // what was actually stored rather than echoing the request.
                updateListCount = DBAccessProcedure.UpdateDeviceUserInput(deviceId, 
                                                              columnData.UserInput1,
                                                              columnData.UserInput2,
                                                              columnData.UserInput3,
                                                              columnData.UserInput4);
                // A count of zero means no row matched deviceId, which is treated as not found
                // before any read-back.
                if ( updateListCount == 0 )
                {
                    ServiceHelper.ThrowDataNotFound<DeviceDataContainer>(returnValue);
                }
                // The row is re-read with false as the second argument, the same form
                // UpdateDeviceInformation uses for its read-back.
                devlist = DBAccessProcedure.GetDevice(deviceId, false);
                if ( devlist.Count == 0 )
                {
                    ServiceHelper.ThrowDataNotFound<DeviceDataContainer>(returnValue);
                }
                // Only the first row is returned. This line relies on the empty check above not
                // returning normally, because devlist[0] would fail on an empty list.
                DeviceSummary device = DeviceServiceDTOConverter.ToDeviceSummary(devlist[0]);
                returnValue.DeviceList.Add(device);

                // Marks a PUT response, unlike the GET status used by the read methods.
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// パラレル処理で入力項目を更新する
        /// </summary>
        /// <param name="columnDataList">パラレル処理対象になるデバイスリストと、変更するための入力項目のリスト</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer StartSetDeviceInputColumn(IList<InputColumn> columnDataList)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunId = string.Empty;
            returnValue.RunStatus = 0;
            // Only the list is checked for null; its entries and their DeviceId values are copied
            // as they are, with no parsing at this point.
            ServiceHelper.ThrowIfNull<IList<InputColumn>, DeviceDataContainer>(columnDataList, returnValue);

            // Each request DTO is copied field by field into a job-side parameter, so the job does
            // not work on the request's own InputColumn objects.
            var list = new List<InputColumnParameter>();
            foreach (var column in columnDataList)
            {
                var item = new InputColumnParameter
                {
                    DeviceId = column.DeviceId, 
                    UserInput1 = column.UserInput1, UserInput2 = column.UserInput2, UserInput3 = column.UserInput3, UserInput4 = column.UserInput4
                };
                list.Add(item);
            }

            //パラメータ作成
            //TaskパラメータにExecuteRequestに渡すためのパラメータを指定
            DeviceJobWorkerParameter parameter = DeviceJobWorkerParameter.GetParameter(JobTypes.SetDeviceInputColumn);
            parameter.InputColumnParameterList = list;

            //ExecuteRequestで処理実行要求を登録
            JobParameter result = JobController.GetInstance().ExecuteRequest(parameter);
            returnValue.RunId = result.RunId.ToString();
            returnValue.RunStatus = (int)result.RunState;
            // The Async status kind marks that the work continues after this response has been
            // sent; callers then poll with the returned RunId.
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);
            return returnValue;
        }

        /// <summary>
        /// UpdateDeviceUserInputを呼びだす処理の現在の状態を返す
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetSetDeviceInputColumnStatus(string runid)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.CollectingStatusList = new List<DTO.DeviceDataCollectState>();
            returnValue.RunStatus = 0;

            // Same lookup pattern as GetDeviceCollectionStatus, but it accepts only
            // SetDeviceInputColumn jobs.
            ServiceHelper.ThrowIfNotGuid<DeviceDataContainer>(runid, returnValue);

            var running = JobController.GetInstance().GetParameter(Guid.Parse(runid));
            if ( running == null )
            {
                ServiceHelper.ThrowNotFoundByRunId<DeviceDataContainer>(returnValue);
            }
            //Running情報
            if ( running.JobType == JobTypes.SetDeviceInputColumn )
            {
                // Per-device progress comes from GetCollectDeviceStatus even for this update job,
                // so it is reported in the same DeviceDataCollectState shape as collection jobs.
                var devicesStatus = running.GetCollectDeviceStatus();
                foreach ( var status in devicesStatus )
                {
                    DTO.DeviceDataCollectState item = ServiceDTOConverter.ToDeviceDataCollectState(status);
                    returnValue.CollectingStatusList.Add(item);
                }
                returnValue.RunStatus = (int)running.RunState;
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            return returnValue;
        }

        /// <summary>
        /// 全デバイスポーリング開始
        /// </summary>
        /// <param name="deviceIdList">IList<DeviceIdParts></param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer StartDeviceCollection(IList<DeviceIdParts> deviceIdList)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunId = string.Empty;
            returnValue.RunStatus = 0;
            ServiceHelper.ThrowIfNull<IList<DeviceIdParts>, DeviceDataContainer>(deviceIdList, returnValue);

            List<DeviceParameter> collectDeviceList = new List<DeviceParameter>();
            //変換したデバイスID格納用
            foreach (DeviceIdParts devData in deviceIdList)
            {
                // Each id is parsed as it is added; a non-numeric id throws before any job is
                // submitted, so no partial job is registered.
                collectDeviceList.Add(new DeviceParameter() { DeviceId = long.Parse(devData.DeviceId) });
            }
            DeviceDataCollectParameter parameter = DeviceDataCollectParameter.
                                GetParameter(JobTypes.DeviceDataCollectingBySelectionDevices);
            parameter.SelectedDevices = collectDeviceList;
            JobParameter result = JobController.GetInstance().ExecuteRequest(parameter);
            returnValue.RunId = result.RunId.ToString();
            returnValue.RunStatus = (int)result.RunState;
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);
            return returnValue;
        }

        /// <summary>
        /// デバイス情報収集開始(全デバイス)
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer StartDeviceCollection()
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunId = string.Empty;
            returnValue.RunStatus = 0;
            // The all-devices overload sets no SelectedDevices; the job type alone selects the
            // scope.
            DeviceDataCollectParameter parameter = DeviceDataCollectParameter.
                                GetParameter(JobTypes.DeviceDataCollectingByAllDevices);
            JobParameter result = JobController.GetInstance().ExecuteRequest(parameter);
            returnValue.RunId = result.RunId.ToString();
            returnValue.RunStatus = (int)result.RunState;
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);
            return returnValue;
        }

        /// <summary>
        /// デバイス情報収集処理停止
        /// </summary>
        /// <param name="runid">processing id(GUID)</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer StopDeviceCollection(string runid)
        {
            // Cancels any job by run id; Cancel is called with the GUID alone, so no job type is
            // checked here.
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunStatus = 0;
            ServiceHelper.ThrowIfNotGuid<DeviceDataContainer>(runid, returnValue);
            // Cancel returns null when the run id is unknown; otherwise it returns the parameter
            // whose RunState is reported back.
            var cancelResult = JobController.GetInstance().Cancel(Guid.Parse(runid));
            if ( cancelResult == null )
            {
                ServiceHelper.ThrowNotFoundByRunId<DeviceDataContainer>(returnValue);
            }
            // The state reported is whatever Cancel returned. It may still show a running state if
            // the job has not yet stopped, so callers poll the status method to confirm.
            returnValue.RunStatus = (int)cancelResult.RunState;
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);
            return returnValue;
        }

        /// <summary>
        /// デバイス情報を新規登録する
        /// </summary>
        /// <param name="force">強制登録フラグ</param>
        /// <param name="device">DeviceSummary</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer AddDeviceInformation(bool force, DeviceSummary device)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();
            ServiceHelper.ThrowIfNull<DeviceSummary, DeviceDataContainer>(device, returnValue);
            try
            {
                // The DTO is converted to an entity before the insert; the force flag goes to
                // AddDevice unchanged.
                Device devEntity = DeviceServiceDTOConverter.FromDeviceSummary(device);
                Device deviceResult = DBAccessProcedure.AddDevice(force, devEntity);
                // A DeleteFlag of 1 on the returned device produces the Dupulication result code.
                // The device is still converted and returned with a POST status, so callers must
                // check the result code.
                if ( 1 == deviceResult.DeleteFlag )
                {
                    returnValue.Response.Result = ResultCodeKind.Dupulication;
                }
                DeviceSummary item = DeviceServiceDTOConverter.ToDeviceSummary(deviceResult);
                returnValue.DeviceList.Add(item);
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// デバイス情報を更新する
        /// </summary>
        /// <param name="id">DeviceId</param>
        /// <param name="device">DeviceSummary</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer UpdateDeviceInformation(string id, DeviceSummary device)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();
            // The body is checked for null first, because the id match on the line below reads
            // device.DeviceId.
            ServiceHelper.ThrowIfNull<DeviceSummary, DeviceDataContainer>(device, returnValue);
            ServiceHelper.ThrowIfNotLong<DeviceDataContainer>(id, returnValue);
            // The id in the address must equal the DeviceId in the body, so a request cannot
            // update one device while naming another.
            ServiceHelper.ThrowIfNoMatchById<DeviceDataContainer>(id, device.DeviceId, returnValue);

            long devId = long.Parse(id);
            try
            {
                // UpdateDevice takes a list, so the single device is wrapped in a one-element
                // list, and the count it returns shows how many rows changed.
                var updateList = new List<Mivolix.DeviceAdmin.Agent.Entity.Device>();
                updateList.Add(DeviceServiceDTOConverter.FromDeviceSummary(device));
                int updateListCount = DBAccessProcedure.UpdateDevice(updateList);
                if ( updateListCount == 0 )
                {
                    ServiceHelper.ThrowDataNotFound<DeviceDataContainer>(returnValue);
                }
                // Re-reads the stored row after the update so the response carries the stored
                // values.
                List<Mivolix.DeviceAdmin.Agent.Entity.Device> deviceResultList = 
                                                                DBAccessProcedure.GetDevice(devId, false);
                if ( deviceResultList.Count == 0 )
                {
                    ServiceHelper.ThrowDataNotFound<DeviceDataContainer>(returnValue);
                }
                DeviceSummary deviceResult = DeviceServiceDTOConverter.ToDeviceSummary(deviceResultList[0]);
                returnValue.DeviceList.Add(deviceResult);

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// デバイス情報削除フラグを更新する
        /// </summary>
        /// <param name="flag">削除フラグ</param>
        /// <param name="deviceIdList">IList<DeviceIdParts></param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer UpdateDeviceDeleted(bool flag, IList<DeviceIdParts> deviceIdList)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();

            // Only the list is checked for null; each DeviceId is parsed inside the loop, and a
            // FormatException from that parse is not caught by the SQLite handler.
            ServiceHelper.ThrowIfNull<IList<DeviceIdParts>, DeviceDataContainer>(deviceIdList, returnValue);
            try
            {
                // Every device is attempted even after one fails. A failure only sets the result
                // to DataNotFound, so one bad id among five still lets the other four be
                // processed.
                foreach (var item in deviceIdList)
                {
                    ResultCodeKind result = DBAccessProcedure.DeleteDevice(long.Parse(item.DeviceId), flag);
                    if ( ResultCodeKind.Success != result )
                    {
                        returnValue.Response.Result = ResultCodeKind.DataNotFound;
                    }
                }
                // The schedule-change event is raised after the loop whatever the per-device
                // results were, including when every device failed.
                EventMediator.GetInstance().RaiseFwUpdateScheduleChanged(this);
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// 指定したデバイスのValidFlagを0または9にして、次回デバイスポーリング時に見つからなくさせる
        /// </summary>
        /// <param name="flag">削除フラグ</param>
        /// <param name="deviceIdList">IList<DeviceIdParts></param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer StartUpdateDeviceDeleted(bool flag, IList<DeviceIdParts> deviceIdList)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunId = string.Empty;
            returnValue.RunStatus = 0;
            ServiceHelper.ThrowIfNull<IList<DeviceIdParts>, DeviceDataContainer>(deviceIdList, returnValue);

            List<DeviceParameter> collectDeviceList = new List<DeviceParameter>();
            //変換したデバイスID格納用
            foreach ( DeviceIdParts devData in deviceIdList )
            {
                collectDeviceList.Add(new DeviceParameter() { DeviceId = long.Parse(devData.DeviceId) });
            }
            // The delete flag and the selected devices are set on the job parameter, and the job
            // does the per-device work rather than this request.
            DeviceJobWorkerParameter parameter = DeviceJobWorkerParameter.GetParameter(JobTypes.UpdateDeviceDeleted);
            parameter.SelectedDevices = collectDeviceList;
            parameter.DeleteFlag = flag;
            JobParameter result = JobController.GetInstance().ExecuteRequest(parameter);
            returnValue.RunId = result.RunId.ToString();
            returnValue.RunStatus = (int)result.RunState;
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);
            return returnValue;
        }

        /// <summary>
        /// 指定したデバイスのValidFlagを0または9にする処理の
        /// 現在の状態を返す
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetUpdateDeviceDeletedStatus(string runid)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.CollectingStatusList = new List<DTO.DeviceDataCollectState>();
            returnValue.RunStatus = 0;

            ServiceHelper.ThrowIfNotGuid<DeviceDataContainer>(runid, returnValue);

            var running = JobController.GetInstance().GetParameter(Guid.Parse(runid));
            if ( running == null )
            {
                ServiceHelper.ThrowNotFoundByRunId<DeviceDataContainer>(returnValue);
            }
            //Running情報
            if ( running.JobType == JobTypes.UpdateDeviceDeleted )
            {
                var devicesStatus = running.GetCollectDeviceStatus();
                foreach ( var status in devicesStatus )
                {
                    DTO.DeviceDataCollectState item = ServiceDTOConverter.ToDeviceDataCollectState(status);
                    returnValue.CollectingStatusList.Add(item);
                }
                returnValue.RunStatus = (int)running.RunState;
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            return returnValue;
        }

        /// <summary>
        /// 全てのデバイスのValidFlagを0にする。
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer DeleteAllDevice()
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();

            try
            {
                // Returns the number of affected rows, and zero becomes DataNotFound in the result
                // code rather than an exception.
                int result = DBAccessProcedure.DeleteDeviceAll();
                if ( result == 0 )
                {
                    returnValue.Response.Result = ResultCodeKind.DataNotFound;
                }
                // As in UpdateDeviceDeleted, the schedule-change event is raised even when no rows
                // were affected.
                EventMediator.GetInstance().RaiseFwUpdateScheduleChanged(this);
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// デバイスパスワード情報を登録する
        /// </summary>
        /// <param name="passList">IList<PasswordData></param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer SetDevicePassword(IList<PasswordData> passList)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            ServiceHelper.ThrowIfNull<IList<PasswordData>, DeviceDataContainer>(passList, returnValue);

            try
            {
                // All entries are converted before the database call, so a conversion failure
                // leaves the stored parameters unchanged.
                List<Mivolix.DeviceAdmin.Agent.Entity.DeviceParam> entityList = 
                                                                new List<Mivolix.DeviceAdmin.Agent.Entity.DeviceParam>();
                foreach ( var passData in passList )
                {
                    Mivolix.DeviceAdmin.Agent.Entity.DeviceParam entity = 
                                                        DeviceServiceDTOConverter.FromPasswordData(passData);
                    entityList.Add(entity);
                }

                // A single DeleteInsertDeviceParam call handles the whole list, and a count of
                // zero is reported as DataNotFound.
                int deleteInsertListCount = DBAccessProcedure.DeleteInsertDeviceParam(entityList);
                if ( deleteInsertListCount == 0 )
                {
                    returnValue.Response.Result = ResultCodeKind.DataNotFound;
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// パスワード情報を取得する(特定MAC)
        /// </summary>
        /// <param name="address">mac address</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDevicePassword(string address)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceParamList = new List<PasswordData>();
            // Rejects null, empty or whitespace-only addresses before the MAC is normalised.
            ServiceHelper.ThrowIfNullOrWhiteSpace<DeviceDataContainer>(address, returnValue);
            try
            {
                //パラメータ登録先MACフォーマット統一
                string tempmac = DTOConverter.AddSeparator(address);

                //MACの値でパラメータ割り当て先のデータを検索
                List<Mivolix.DeviceAdmin.Agent.Entity.DeviceParam> passResultList = 
                                                                DBAccessProcedure.GetDeviceParam(tempmac);
                if ( passResultList.Count == 0 )
                {
                    ServiceHelper.ThrowDataNotFound<DeviceDataContainer>(returnValue);
                }
                // Only the first matching row is returned. This line relies on the empty check
                // above not returning normally, because passResultList[0] needs at least one row.
                PasswordData passresult = DeviceServiceDTOConverter.ToPasswordData(passResultList[0]);
                returnValue.DeviceParamList.Add(passresult);

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// パスワード情報を取得する(全データ取得)
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDevicePassword()
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceParamList = new List<PasswordData>();
            try
            {
                //パスワード一覧取得
                List<Mivolix.DeviceAdmin.Agent.Entity.DeviceParam> passResultList = 
                                                                DBAccessProcedure.GetDeviceParam(string.Empty);
                if ( passResultList.Count == 0 )
                {
                    // No rows is not an error here: the result code is DataNotFound and the list
                    // stays empty.
                    returnValue.Response.Result = ResultCodeKind.DataNotFound;
                }
                foreach(var entity in passResultList)
                {
                    PasswordData passresult = DeviceServiceDTOConverter.ToPasswordData(entity);
                    returnValue.DeviceParamList.Add(passresult);
                }

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// デバイスパスワード情報削除(MAC単位)
        /// </summary>
        /// <param name="addressList">IList<PasswordParts></param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer DeleteDevicePassword(IList<PasswordParts> addressList)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            ServiceHelper.ThrowIfNull<IList<PasswordParts>, DeviceDataContainer>(addressList, returnValue);

            try
            {
                var mac = new List<string>();
                // Each MAC is normalised with AddSeparator before deletion, matching the format
                // used by GetDevicePassword.
                foreach ( PasswordParts password in addressList)
                {
                    mac.Add(DTOConverter.AddSeparator(password.Mac));
                }
                // All MACs go in one call, and any non-success result becomes DataNotFound for the
                // whole request.
                ResultCodeKind result = DBAccessProcedure.DeleteDeviceParam(mac);
                if ( ResultCodeKind.Success != result )
                {
                    returnValue.Response.Result = ResultCodeKind.DataNotFound;
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// デバイスパスワード情報削除（全件削除）
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer DeleteDevicePassword()
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            try
            {
                // Removes every stored device parameter; a count of zero only changes the result
                // code.
                int result = DBAccessProcedure.DeleteDeviceParamAll();
                if ( result == 0 )
                {
                    returnValue.Response.Result = ResultCodeKind.DataNotFound;
                }

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch ( SQLiteException sqlEx )
            {
                ServiceHelper.ThrowSQLiteErrorProcess<DeviceDataContainer>(sqlEx, returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// USBデバイス探索処理開始
        /// </summary>
        /// <param name="discoveryConfigurationList">探索設定</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer StartUsbDeviceDiscovery(IList<DiscoveryConfiguration> discoveryConfigurationList)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunId = string.Empty;
            returnValue.RunStatus = 0;
            // The generic arguments are inferred here, unlike the explicit form used elsewhere;
            // only the list itself is checked for null.
            ServiceHelper.ThrowIfNull(discoveryConfigurationList, returnValue);

            DeviceDiscoveryParameter parameter = DeviceDiscoveryParameter.GetParameter(JobTypes.UsbDeviceDiscovery);
            // The discovery settings are copied onto the job parameter through
            // SetDiscoveryConfiguration rather than assigned directly.
            parameter.SetDiscoveryConfiguration(discoveryConfigurationList);
            JobParameter result = JobController.GetInstance().ExecuteRequest(parameter);
            returnValue.RunId = result.RunId.ToString();
            returnValue.RunStatus = (int)result.RunState;
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);
            return returnValue;
        }

        /// <summary>
        /// USBデバイス探索処理停止
        /// </summary>
        /// <param name="runid">処理ID(GUID)</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer StopUsbDeviceDiscovery(string runid)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunStatus = 0;
            ServiceHelper.ThrowIfNotGuid<DeviceDataContainer>(runid, returnValue);
            // Identical to StopDeviceCollection: the run id is cancelled without checking that it
            // belongs to a USB discovery job.
            var cancelResult = JobController.GetInstance().Cancel(Guid.Parse(runid));
            if ( cancelResult == null )
            {
                ServiceHelper.ThrowNotFoundByRunId<DeviceDataContainer>(returnValue);
            }
            returnValue.RunStatus = (int)cancelResult.RunState;
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);
            return returnValue;
        }

        /// <summary>
        /// USBデバイス探索取得
        /// </summary>
        /// <param name="runid">処理ID(GUID)</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetUsbDeviceDiscoveryStatus(string runid)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.CollectingStatusList = new List<DTO.DeviceDataCollectState>();
            returnValue.RunStatus = 0;

            ServiceHelper.ThrowIfNotGuid<DeviceDataContainer>(runid, returnValue);

            var running = JobController.GetInstance().GetParameter(Guid.Parse(runid));
            if ( running == null )
            {
                ServiceHelper.ThrowNotFoundByRunId<DeviceDataContainer>(returnValue);
            }
            //Running情報
            if ( running.JobType == JobTypes.UsbDeviceDiscovery )
            {
                var devicesStatus = running.GetCollectDeviceStatus();
                foreach ( var status in devicesStatus )
                {
                    DTO.DeviceDataCollectState item = ServiceDTOConverter.ToDeviceDataCollectState(status);
                    returnValue.CollectingStatusList.Add(item);
                }
                returnValue.RunStatus = (int)running.RunState;
                returnValue.RunId = running.RunId.ToString();
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            return returnValue;
        }

        /// <summary>
        /// USBデバイス探索結果を取得(ID)
        /// </summary>
        /// <param name="id">device_id</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDiscoveredUsbDevices(string id)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();

            // The id selects discovery results held by DiscoveryDataManager rather than database
            // rows, so this method has no SQLite handling.
            ServiceHelper.ThrowIfNotLong<DeviceDataContainer>(id, returnValue);
            long devId = long.Parse(id);

            // The new list is replaced by the out argument of GetDiscoveredDevice; the returned
            // bool, not the list, decides not found.
            var devices = new List<DeviceDataSetContainer>();
            if ( !DiscoveryDataManager.Instance.GetDiscoveredDevice(devId, out devices) )
            {
                // The ThrowDataNotFound overload here has its generic type inferred; the code
                // after it uses devices as returned by the out argument.
                ServiceHelper.ThrowDataNotFound(returnValue);
            }

            foreach ( var device in devices )
            {
                DeviceSummary item = DeviceServiceDTOConverter.ToDeviceSummary(device);
                returnValue.DeviceList.Add(item);
            }

            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            return returnValue;
        }

        /// <summary>
        /// USBデバイス探索結果を取得(runId)
        /// </summary>
        /// <param name="runid">処理ID(GUID)</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDiscoveredDevices(string runid)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.DeviceList = new List<DeviceSummary>();

            ServiceHelper.ThrowIfNotGuid<DeviceDataContainer>(runid, returnValue);

            var devices = new List<Mivolix.DeviceAdmin.Agent.Entity.Device>();
            // Uses the GUID overload of GetDiscoveredDevice, whose out list holds Device entities,
            // unlike the DeviceDataSetContainer items of the id overload.
            if ( !DiscoveryDataManager.Instance.GetDiscoveredDevice(
                    Guid.Parse(runid), out devices) )
            {
                ServiceHelper.ThrowDataNotFound(returnValue);
            }

            foreach ( var device in devices )
            {
                DeviceSummary item = DeviceServiceDTOConverter.ToDeviceSummary(device);
                returnValue.DeviceList.Add(item);
            }

            const string method = "GetDiscoveredDevices";
            // Logs only the number of devices returned, at debug level, after the conversion has
            // finished.
            logger.DebugFormat("Response {0}. Return values: (DeviceCount:{1})",
                              method,
                              returnValue.DeviceList.Count );

            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            return returnValue;
        }

        /// <summary>
        /// デバイス探索実行状態取得処理
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetDiscoverStatus()
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunId = String.Empty;
            returnValue.RunStatus = 0;

            // GetRunningParameter is queried by job type rather than by run id, so callers can
            // find an AllDeviceDiscovery job without knowing its run id.
            var running = JobController.GetInstance().GetRunningParameter(JobTypes.AllDeviceDiscovery);
            if ( null != running  )
            {
                // Only Running or Waiting counts as active. Any other state, or no job at all,
                // leaves RunId empty and RunStatus 0, which callers read as no discovery in
                // progress.
                if ( running.RunState == RunStateKind.Running ||
                     running.RunState == RunStateKind.Waiting )
                {
                    returnValue.RunId = running.RunId.ToString();
                    returnValue.RunStatus = (int)running.RunState;
                }
            }
            running = null;

            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            return returnValue;
        }

        /// <summary>
        /// 探索処理|デバイス情報収集処理停止
        /// </summary>
        /// <param name="runid">processing id(GUID)</param>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer StopDeviceJob(string runid)
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunStatus = 0;
            ServiceHelper.ThrowIfNotGuid<DeviceDataContainer>(runid, returnValue);
            // A general stop for discovery or collection jobs; like the other stop methods, it
            // cancels by run id alone.
            var cancelResult = JobController.GetInstance().Cancel(Guid.Parse(runid));
            if ( cancelResult == null )
            {
                ServiceHelper.ThrowNotFoundByRunId<DeviceDataContainer>(returnValue);
            }

            returnValue.RunStatus = (int)cancelResult.RunState;

            const string method = "StopDeviceJob";
            // The run id and the state returned by Cancel are logged at debug level before the
            // response is sent.
            logger.DebugFormat("Called {0}. Return values: (runId:{1}, runStatus:{2})",
                               method, runid, returnValue.RunStatus );

            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);
            return returnValue;
        }

        /// <summary>
        /// デバイス情報収集実行状態取得処理
        /// </summary>
        /// <returns>DeviceDataContainer</returns>
        public DeviceDataContainer GetCollectionStatus()
        {
            DeviceDataContainer returnValue = new DeviceDataContainer();
            returnValue.Request = ServiceHelper.CreateRequestContainer();
            returnValue.RunId = String.Empty;
            returnValue.RunStatus = 0;

            // The all-devices collection job is looked up first, and the selected-devices job only
            // when the first lookup returns null.
            var running = JobController.GetInstance().GetRunningParameter(
                JobTypes.DeviceDataCollectingByAllDevices);
            // If the all-devices lookup returns a parameter that is neither Running nor Waiting,
            // the selected-devices job is not consulted, and the method reports no active
            // collection.
            if ( null == running )
            {
                running = JobController.GetInstance().GetRunningParameter(
                            JobTypes.DeviceDataCollectingBySelectionDevices);
            }

            if ( null != running )
            {
                // The same active-state rule as GetDiscoverStatus applies, so only Running or
                // Waiting fills RunId and RunStatus.
                if ( running.RunState == RunStateKind.Running ||
                     running.RunState == RunStateKind.Waiting )
                {
                    returnValue.RunId = running.RunId.ToString();
                    returnValue.RunStatus = (int)running.RunState;
                }
            }

            const string method = "GetCollectionStatus";
            logger.DebugFormat("Called {0}. Return values: (runId:{1}, runStatus:{2})",
                               method, returnValue.RunId, returnValue.RunStatus );

            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            return returnValue;
        }
        #endregion
    }
}
