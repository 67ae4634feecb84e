/*
 * Exposes three report operations over a WCF web service: starting a collection job for a data
 * kind, polling that job's per-device progress by run id, and reading the stored per-device
 * collection dates for a kind. StartReportCollection hands a parameter to the JobController
 * singleton and returns the run id that GetReportDeviceStatus later looks up in the same
 * controller. GetReportDeviceList reads the local SQLite database through DBAccessProcedure and
 * places the results in the list that matches the requested kind. Each operation builds its
 * response container before validating, so the ServiceHelper helpers can fill it, and sets the
 * HTTP status code near its end.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using log4net;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Reflection;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// One instance serves every call and calls may run concurrently, so any field added here is
    /// shared across requests; the only field now is the static logger.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    [WebErrorHandleBehavior]
    [WebCatchControlBehavior(NoCache = true)]
    public class DataCollectService :
        IDataCollectService
    {

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// レポートの取得します。
        /// </summary>
        /// <param name="condition">集計レポート取得条件</param>
        /// <returns>レポート情報</returns>
        public ReportServiceDataContainer GetReportDeviceList(int condition)
        {
            // Built before the argument check because the check receives res and can use it when
            // it rejects the condition.
            ReportServiceDataContainer res = new ReportServiceDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ReportDevice = new ReportDeviceInformation()
            };

            //引数チェック
            ServiceHelper.ThrowIfEnumNotContains<ReportServiceDataContainer>(typeof(DataCollectKind),condition, res);

            // Only SQLite failures are caught here; any other exception leaves the method
            // unhandled.
            try
            {
                //レポート情報取得
                List<Device> devices = DBAccessProcedure.GetDevice(-1, false);
                // An empty device table flags DataNotFound but does not return, so the selected
                // list below is still assigned, just empty.
                if (devices.Count == 0)
                {
                    res.Response.Result = ResultCodeKind.DataNotFound;
                }

                List<ReportDeviceStatus> list = new List<ReportDeviceStatus>();
                foreach (Device device in devices)
                {
                    // Holds the rows for one device from whichever table the condition selects.
                    List<DataCollectDate> reportDevice_temp = null;

                    // Devices supporting neither local authentication check are skipped entirely
                    // and appear in no entry of the job log list.
                    if (condition == 5)
                    {
                        // 実機認証ではないDeviceは取得をSkip 
                        if (!Mivolix.DeviceAdmin.Agent.Utils.DeviceBasicInfoUtility.CanLocalAuthenticationConfig(device) &&
                            !Mivolix.DeviceAdmin.Agent.Utils.DeviceBasicInfoUtility.CanScannerLocalAuthenticationConfig(device)) continue;

                        //取得条件が 5(ジョブログ) の場合、TB_JOBLOG_COLLECTDate を取得
                        reportDevice_temp = DBAccessProcedure.GetJoblogCollectData(new List<JoblogCollectDate>()
                        {
                            new JoblogCollectDate()
                            {
                                CollectCondition = condition,
                                DeviceId = device.Id
                            }
                        });
                    }
                    else
                    {
                        //上記以外はTB_DATACOLLECT_DATEを取得
                        reportDevice_temp = DBAccessProcedure.GetDataCollectDate(new List<DataCollectDate>()
                        {
                            new DataCollectDate()
                            {
                                // Every condition other than 5 reads collection dates filtered by
                                // this condition and device id.
                                CollectCondition = condition,
                                DeviceId = device.Id
                            }
                        });
                    }
                    // A device with no stored rows still gets one placeholder carrying only its id
                    // and condition, so every device reaching this point is listed; for example,
                    // devices with 2, 0 and 1 rows produce 4 entries.
                    if (reportDevice_temp == null || reportDevice_temp.Count == 0)
                    {
                        ReportDeviceStatus status = new ReportDeviceStatus()
                        {
                            DeviceId = device.Id.ToString(),
                            CollectCondition = condition
                        };
                        list.Add(status);
                    }
                    else
                    {
                        foreach (DataCollectDate reportDevice in reportDevice_temp)
                        {
                            // Each stored row becomes its own status entry, so one device can
                            // appear several times.
                            ReportDeviceStatus status = DataCollectServiceDTOConverter.ToReportDeviceStatus(reportDevice);
                            list.Add(status);
                        }
                    }
                }

                // The condition has already passed the enum check; a kind without a case here
                // leaves every list on ReportDevice unset.
                switch ((DataCollectKind)condition)
                {
                    case DataCollectKind.DeviceUsage:           //稼働率
                        res.ReportDevice.DeviceUsageList = list;
                        break;
                    case DataCollectKind.HourlyPeakUsage:       //ピーク困窮
                        res.ReportDevice.HourlyPeakUsageList = list;
                        break;
                    case DataCollectKind.SupplyUsage:           //消耗品稼働率
                        res.ReportDevice.ConsumableUsageList = list;
                        break;
                    case DataCollectKind.AccessaryInventory:    //オプション在庫
                        res.ReportDevice.AccessaryInventoryList = list;
                        break;
                    case DataCollectKind.JobLog:                //ジョブログ
                    // Both job log kinds share JobLogList.
                    case DataCollectKind.ScannerJobLogData:     // スキャナ・ジョブログ
                        res.ReportDevice.JobLogList = list;
                        break;
                }

                //httpステータスコードの設定
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (System.Data.SQLite.SQLiteException e)
            {
                // Passes the exception and the prepared container to the shared SQLite error
                // handler.
                ServiceHelper.ThrowSQLiteErrorProcess<ReportServiceDataContainer>(e,res);
            }
            return res;
        }

        /// <summary>
        /// レポート収集状態を取得
        /// </summary>
        /// <param name="runid">ランID="43274b4f-c1db-41bc-a388-75582cdeed62"</param>
        /// <returns></returns>
        public ReportServiceDataContainer GetReportDeviceStatus(string runid)
        {
            // RunStatus starts at 0 and is replaced with the job's real state once the job is
            // found.
            ReportServiceDataContainer res = new ReportServiceDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                RunStatus = 0,
                CollectingStatusList = new List<DTO.DeviceDataCollectState>()
            };

            //引数チェック(null or empty,existsGuid)
            ServiceHelper.ThrowIfNotGuid(runid,res);

            // ジョブパラメータを取得
            JobParameter job = JobController.GetInstance().GetParameter(Guid.Parse(runid));
            // The loop below calls job.GetCollectDeviceStatus, so this branch is expected to end
            // the call through the not-found helper.
            if (job == null)
            {
                ServiceHelper.ThrowNotFoundByRunId(res);
            }

            //処理中のJobを取得
            foreach (Core.DeviceDataCollectState state in job.GetCollectDeviceStatus())
            {
                // Converts each core per-device state into its DTO form, keeping the controller's
                // order.
                res.CollectingStatusList.Add(ServiceDTOConverter.ToDeviceDataCollectState(state));
            }

            //jobの状態を設定
            res.RunStatus = (int)job.RunState;

            //httpステータスコードの設定
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);

            return res;
        }
        /// <summary>
        /// レポート収集を開始する
        /// </summary>
        /// <param name="condition">集計レポート取得条件</param>
        /// <returns>レポート情報</returns>
        public ReportServiceDataContainer StartReportCollection(int condition)
        {
            ReportServiceDataContainer res = new ReportServiceDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                RunStatus = 0
            };

            //引数チェック
            ServiceHelper.ThrowIfEnumNotContains<ReportServiceDataContainer>(typeof(DataCollectKind), condition, res);

            // ジョブパラメータを生成
            ReportDataCollectParameter param = ReportDataCollectParameter.GetParameter((DataCollectKind)condition, false);

            // ジョブを実行
            JobParameter job = JobController.GetInstance().ExecuteRequest(param);

            // This run id is the key GetReportDeviceStatus accepts for polling the started job.
            res.RunId = job.RunId.ToString();
            // ExecuteRequest returns the job object directly, so this is its state at that moment
            // rather than the state after collection.
            res.RunStatus = (int)job.RunState;

            //httpステータスコードの設定
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);

            return res;
        }
    }
}
