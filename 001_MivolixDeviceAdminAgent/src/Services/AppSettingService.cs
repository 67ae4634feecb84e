/*
 * Serves the application option settings and the view settings over WCF, reading and writing them
 * through DBAccessProcedure, with AppSettingServiceDTOConverter mapping view rows to DTOs and
 * back. Each method builds its response container, validates input with ServiceHelper, does the
 * SQLite work in a try that catches only SQLiteException, and sets the HTTP status for its verb.
 * Saving options also compares the stored values with the new ones to flag data collection for
 * retry, then notifies other components through EventMediator. One instance serves concurrent
 * calls, keeping its state only in locals.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using log4net;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;
using System.ServiceModel;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// アプリ設定マスター情報を扱うWCFサービス
    /// </summary>
    [WebErrorHandleBehavior]
    [WebCatchControlBehavior(NoCache = true)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AppSettingService : IAppSettingService
    {
        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <inheritdoc/>
        public AppInformationDataContainer GetOption()
        {
            AppInformationDataContainer result = new AppInformationDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                SettingInfo = new DTO.AppSetting()
            };
            
            try
            {
                Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings entity = DBAccessProcedure.GetAppSetting();
                // A missing settings row sets DataNotFound but does not stop the method: Options
                // is then assigned null and the GET status is still set.
                if (entity == null)
                {
                    result.Response.Result = ResultCodeKind.DataNotFound;
                }

                result.SettingInfo.Options = entity;
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }
            
            return result;
        }

        /// <inheritdoc/>
        public AppInformationDataContainer SetOption(DTO.AppSetting appSettingData)
        {
            AppInformationDataContainer result = new AppInformationDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                SettingInfo = new DTO.AppSetting()
            };

            ServiceHelper.ThrowIfNull(appSettingData, result);

            try
            {
                // The stored settings are read before DeleteInsertAppSetting overwrites them,
                // because every comparison below needs the old values.
                var temp = DBAccessProcedure.GetAppSetting();

                // Each collection type is flagged for retry when it was on (value 1) and the new
                // value is anything else, or when its collect time changed. For example, old
                // CollectDeviceUsage 1 and new 0 flags UsageInfo, while old 0 and new 1 with the
                // same time flags nothing.
                if ((temp.DeviceDataCollection.CollectDeviceUsage == 1 && appSettingData.Options.DeviceDataCollection.CollectDeviceUsage != 1)
                    || (temp.DeviceDataCollection.DeviceUsageCollectTime != appSettingData.Options.DeviceDataCollection.DeviceUsageCollectTime))
                {
                    DBAccessProcedure.SetDataCollectDateRetryFlag((int)CollectDeviceInfoTypeKind.UsageInfo);
                }
                if ((temp.DeviceDataCollection.CollectSupplyUsage == 1 && appSettingData.Options.DeviceDataCollection.CollectSupplyUsage != 1)
                    || (temp.DeviceDataCollection.SupplyUsageCollectTime != appSettingData.Options.DeviceDataCollection.SupplyUsageCollectTime))
                {
                    DBAccessProcedure.SetDataCollectDateRetryFlag((int)CollectDeviceInfoTypeKind.SupplyInfo);
                }
                if ((temp.DeviceDataCollection.CollectAccessary == 1 && appSettingData.Options.DeviceDataCollection.CollectAccessary != 1)
                    || (temp.DeviceDataCollection.AccessaryCollectTime != appSettingData.Options.DeviceDataCollection.AccessaryCollectTime))
                {
                    DBAccessProcedure.SetDataCollectDateRetryFlag((int)CollectDeviceInfoTypeKind.AccessoryInfo);
                }
                // Job log uses the same on-to-off and time-change tests as the other types, and is
                // also flagged when local authentication goes from enabled (1) to any other value.
                if ((temp.DeviceDataCollection.CollectJobLog == 1 && appSettingData.Options.DeviceDataCollection.CollectJobLog != 1)
                    || (temp.DeviceDataCollection.JobLogCollectTime != appSettingData.Options.DeviceDataCollection.JobLogCollectTime)
                    || (temp.LocalAuthenticationSettings.EnableLocalAuthenticationSettings == 1 && appSettingData.Options.LocalAuthenticationSettings.EnableLocalAuthenticationSettings != 1))
                {
                    DBAccessProcedure.SetDataCollectDateRetryFlag((int)CollectDeviceInfoTypeKind.JobLogInfo);
                }

                // The whole option set is replaced in a single call; zero rows written is reported
                // as not found.
                int insertCount = DBAccessProcedure.DeleteInsertAppSetting(appSettingData.Options);

                if (insertCount == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }

                // The change event fires only after the save has run, with this service as sender,
                // so an SQLite failure in any step above skips it.
                EventMediator.GetInstance().RaiseAppSettingsChanged(this);

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }

            return result;
        }

        /// <inheritdoc/>
        public AppInformationDataContainer GetViewList()
        {
            AppInformationDataContainer result = new AppInformationDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ViewDataList = new List<ViewSettingData>()
            };

            try
            {
                // As with options, an empty table only sets DataNotFound and still returns with
                // the GET status.
                List<ViewSetting> entities = DBAccessProcedure.GetViewSetting(-1);
                if (entities.Count == 0)
                {
                    result.Response.Result = ResultCodeKind.DataNotFound;
                }
                else
                {
                    foreach (ViewSetting entity in entities)
                    {
                        ViewSettingData resultDataBuf = AppSettingServiceDTOConverter.ToViewSettingData(entity);
                        result.ViewDataList.Add(resultDataBuf);
                    }
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }

            return result;
        }

        /// <inheritdoc/>
        public AppInformationDataContainer AddViewList(ViewSettingData viewData)
        {
            AppInformationDataContainer result = new AppInformationDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ViewDataList = new List<ViewSettingData>()
            };

            ServiceHelper.ThrowIfNull(viewData, result);

            try
            {
                ViewSetting entitie = AppSettingServiceDTOConverter.FromViewSettingData(viewData);

                // The id returned by AddViewSetting is written into the caller's object, which is
                // returned instead of a fresh read of the stored row.
                viewData.Id = DBAccessProcedure.AddViewSetting(entitie).ToString();
                result.ViewDataList.Add(viewData);
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }

            return result;
        }

        /// <inheritdoc/>
        public AppInformationDataContainer UpdateViewList(string id, ViewSettingData viewData)
        {
            AppInformationDataContainer result = new AppInformationDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ViewDataList = new List<ViewSettingData>()
            };

            ServiceHelper.ThrowIfNull(viewData, result);
            ServiceHelper.ThrowIfNotLong(id, result);
            // The null check precedes ThrowIfNoMatchById because it reads viewData.Id. The URL id
            // must equal the body id because UpdateViewSetting receives only the converted body.
            ServiceHelper.ThrowIfNoMatchById(id, viewData.Id, result);

            long viewId = long.Parse(id);

            try
            {
                ViewSetting entites = AppSettingServiceDTOConverter.FromViewSettingData(viewData);

                int insertCount = DBAccessProcedure.UpdateViewSetting(new List<ViewSetting>() { entites });

                if (insertCount == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }

                // The row is read back by the URL id and only its first element is converted;
                // indexing [0] relies on the empty check above ending the call.
                List<ViewSetting> entity = DBAccessProcedure.GetViewSetting(viewId);
                if (entity.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }

                ViewSettingData resultDataBuf = AppSettingServiceDTOConverter.ToViewSettingData(entity[0]);
                result.ViewDataList.Add(resultDataBuf);

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }

            return result;
        }

        /// <inheritdoc/>
        public AppInformationDataContainer DeleteViewList(string id)
        {
            AppInformationDataContainer result = new AppInformationDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer()
            };

            ServiceHelper.ThrowIfNotLong(id, result);

            long viewId = long.Parse(id);

            List<long> idList = new List<long> { viewId };

            try
            {
                // The list holds the single parsed id; zero deleted rows is reported through
                // ThrowDataNotFound before the DELETE status is set.
                int deleteCount = DBAccessProcedure.DeleteViewSetting(idList);
                if (deleteCount == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }
            return result;
        }
    }
}
