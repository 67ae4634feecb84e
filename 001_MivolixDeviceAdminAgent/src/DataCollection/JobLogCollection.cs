/*
 * Collects job logs from devices that support panel or scanner local authentication and stores
 * them in the local database. DoWork checks the settings and picks the target devices; a retry run
 * takes only devices that have a pending retry entry. It then registers one collection record and
 * spreads the devices over a thread pool. Each worker re-reads the device over the network,
 * refreshes the stored authentication state, gets an access token through GetConfig and pages
 * through job logs with GetDeviceData. It writes either the logs (AddJobLogToDB) or a final status
 * (CollectionStop). The workers share a static token source and a thread counter under m_Lock, and
 * helpers read the instance field ReportJobParameter, which DoWork sets first.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.OpenPlatform;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using Mivolix.PCC;
using Mivolix.PCC.Network;
using Mivolix.PCC.USB;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Data.SQLite;

namespace Mivolix.DeviceAdmin.Agent.DataCollection
{
    public class JobLogCollection : IJobWorkable
    {
        #region field definition

        /// <summary>
        /// CreateBaseUrl puts this prefix in front of the device's Ip string unchanged, with no
        /// port or path added.
        /// </summary>
        const string HTTPS = @"https://";
        private const long WAIT_TIME_COLLECTION_MILLISECOND = (30 * 3 * 1000);
        /// <summary>
        /// Guards m_ProcessThreadCount and the creation and disposal of m_CancellationTokenSource.
        /// It is static, so it is shared by every instance and every worker thread.
        /// </summary>
        private static object m_Lock = new object();
        /// <summary>
        /// The first worker to enter creates it and the last to leave disposes it. It is handed to
        /// NetworkPrinterFactory and cancelled by IsCanceled, so a cancel request also reaches
        /// device queries already in progress.
        /// </summary>
        private static CancellationTokenSource m_CancellationTokenSource = null;
        /// <summary>
        /// Count of worker lambdas currently running. It is only read or changed inside m_Lock, and
        /// reaching zero triggers disposal of the token source.
        /// </summary>
        private static volatile int m_ProcessThreadCount = 0;
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region job worker method
        /// <summary>
        /// DoWork sets this before any helper runs. AddJobLogToDB and CollectionStop read it for
        /// CollectCondition, IsScheduleCollect and EndDevice.
        /// </summary>
        private ReportDataCollectParameter ReportJobParameter;

        public void DoWork(JobParameter inParameter)
        {
            // A null parameter throws here. A parameter of another JobParameter type turns into
            // null on the next line and fails at the first property access below.
            ArgumentChecker.ThrowIfNull(inParameter, "inParameter");
            ReportJobParameter = inParameter as ReportDataCollectParameter;
            // One timestamp serves the whole run: it is the collection record's time and the
            // cutoff for the retry lookup.
            DateTime collectedDatetime = DateTime.Now;
            JoblogCollect joblogCollect = new JoblogCollect()
            {
                CollectCondition = (int)ReportJobParameter.CollectCondition,
                CollectedDatetime = collectedDatetime
            };
            List<Device> collectTargetDevices = new List<Device>();
            EDAdmin.ComLib.Dto.Option.OptionSettings option = DBAccessProcedure.GetAppSetting();
            // When local authentication settings are disabled (0), the job ends before any record
            // is written or any device is contacted.
            if (0 == option.LocalAuthenticationSettings.EnableLocalAuthenticationSettings)
            {
                return;
            }
            List<DataCollectDate> retryDataCollectDateList = new List<DataCollectDate>();
            // DataCollectDate(取得先指定)
            if (ReportJobParameter.CollectCondition == DataCollectKind.RetryJobLog)
            {
                // Only retry runs load this list. Other conditions leave it empty and never
                // consult it.
                retryDataCollectDateList = DBAccessProcedure.GetRetryJoblogCollectDataList(collectedDatetime);
            }

            // ALL_ID loads every registered device. An empty list ends the job without creating a
            // collection record.
            List<Device> deviceList = DBAccessProcedure.GetDevice(DBAccessProcedure.ALL_ID);
            if (deviceList.Count == 0)
            {
                //対象が存在しないのでそのまま処理終了する。
                return;
            }
            // A device qualifies if it supports either panel or scanner local authentication
            // config. The else-if means a device is added at most once, and both branches apply
            // the same retry filter. For example, on a retry run a capable device with no retry
            // entry is skipped.
            foreach (var device in deviceList)
            {
                //本体認証アジャスト判定
                if (DeviceBasicInfoUtility.CanLocalAuthenticationConfig(device))
                {
                    if (ReportJobParameter.CollectCondition == DataCollectKind.RetryJobLog)
                    {
                        //リトライの場合はDataCollectDateにある情報かどうかチェックする
                        if (retryDataCollectDateList
                            .Where(x => x.DeviceId == device.Id)
                            .Count() > 0)
                        {
                            collectTargetDevices.Add(device);
                        }
                    }
                    else
                    {
                        //共通
                        collectTargetDevices.Add(device);
                    }
                }
                else if (DeviceBasicInfoUtility.CanScannerLocalAuthenticationConfig(device))
                {
                    if (ReportJobParameter.CollectCondition == DataCollectKind.RetryJobLog)
                    {
                        //リトライの場合はDataCollectDateにある情報かどうかチェックする
                        if (retryDataCollectDateList
                            .Where(x => x.DeviceId == device.Id)
                            .Count() > 0)
                        {
                            collectTargetDevices.Add(device);
                        }
                    }
                    else
                    {
                        //共通
                        collectTargetDevices.Add(device);
                    }
                }

            }
            // Devices were found, but none qualified, so nothing is registered.
            if (collectTargetDevices.Count == 0)
            {
                //対象が存在しないのでそのまま処理終了する。
                return;
            }
            //主たるジョブデータの登録（必ず対象リストデータを設定する）
            ReportJobParameter.SetCollectDeviceStatus(collectTargetDevices);
            // The header record is stored only after the targets are known. Its id links every
            // per-device result and date row written by the workers to this run.
            long collectId = DBAccessProcedure.AddJoblogCollect(joblogCollect);
            joblogCollect.Id = collectId;
            // The devices are split across at most the configured thread count. Each invocation
            // gets a batch arr, which it processes one device at a time, and the parameter par.
            ThreadPoolUtility.DoParallel(collectTargetDevices, ConfigurationUtility.GetDataCollectMaxThreadCount(), ReportJobParameter,
            (arr, par) =>
            {

                try
                {
                    // The first worker creates the shared token source and later workers reuse it,
                    // so a single Cancel reaches all of them.
                    lock (m_Lock)
                    {
                        m_ProcessThreadCount++;
                        if (m_CancellationTokenSource == null)
                        {
                            m_CancellationTokenSource = new CancellationTokenSource();
                        }
                    }
                    CultureInfoUtility cultureUtility = new CultureInfoUtility();
                    cultureUtility.SetCurrentCulture();

                    //キャンセル処理
                    if (IsCanceled(par, m_CancellationTokenSource) == true)
                    {
                        logger.DebugFormat("【JoblogCollect】canceled");
                        return;
                    }


                    // Each device runs in its own try block. A failure therefore marks only that
                    // device Failure, and the loop moves on to the next one.
                    foreach (Device device in arr)
                    {
                        logger.DebugFormat("【JoblogCollect】starting id={0} dhcp={1} enpc={2} condition = {3}", device.Id, device.Dhcp, device.Enpc, ReportJobParameter.CollectCondition);
                        //キャンセル処理
                        if (IsCanceled(par, m_CancellationTokenSource) == true)
                        {
                            logger.DebugFormat("【JoblogCollect】canceled");
                            return;
                        }


                        try
                        {
                            // Marks the device as started. It is ended later through
                            // CollectionStop, AddJobLogToDB or the catch blocks; the early cancel
                            // returns do not call EndDevice.
                            ReportJobParameter.BeginDevice(device.Id);

                            //IPアドレス再取得
                            if (1 == device.Dhcp)
                            {
                                // A DHCP device with Enpc 0 is recorded as NoResponse without
                                // being contacted.
                                if (0 == device.Enpc)
                                {
                                    //取得した情報が中途更新の版の情報となるため、ここで終了する
                                    CollectionStop(collectId, device, CollectStateKind.NoResponse);
                                    continue;
                                }
                                //ENPC探索
                                if (1 != option.RegularDiscovery.IsEnableRegularDiscovery)
                                {
                                    // This probe runs only when regular discovery is off; with
                                    // discovery on, the stored Ip is used as it is. An empty
                                    // result stops the device as NoResponse.
                                    string enpcResult = ConfigurationHelperENPC.Default.ProbeENPC(device, option);
                                    if (string.Empty == enpcResult)
                                    {
                                        //取得した情報が中途更新の版の情報となるため、ここで終了する
                                        CollectionStop(collectId, device, CollectStateKind.NoResponse);
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                //IPチェック
                                if (false == Mivolix.Core.IPHelper.IsIPAddress(device.Ip))
                                {
                                    //取得した情報が中途更新の版の情報となるため、ここで終了する
                                    CollectionStop(collectId, device, CollectStateKind.NoResponse);
                                    // A non-DHCP device whose stored Ip is not a valid address is
                                    // stopped here as NoResponse.
                                    continue;
                                }
                            }

                            // Fresh data read from the device. Null covers no answer, a not-ready
                            // printer and a MAC or serial mismatch, and all of these are stored as
                            // NoResponse.
                            Device CompareDevice = GetDeviceInfo(par, device);
                            if (CompareDevice == null)
                            {
                                //制御不能な状態のため、データなしとする。
                                CollectionStop(collectId, device, CollectStateKind.NoResponse);
                                continue;
                            }

                            //機器側の本体認証、スキャナ認証の生存設定状況を確認し、状態を更新しておく
                            UpdateBasicInfo(device, CompareDevice);

                            #region 機能有効チェック
                            //本体認証が生きていない状態で動作した場合はデータを収集しない
                            if ((false == DeviceBasicInfoUtility.IsLocalAuthenticationActivation(CompareDevice)) &&
                                (false == DeviceBasicInfoUtility.IsScanLocalAuthActivation_BaseOrLDAP(CompareDevice))
                                )
                            {
                                // The check uses the freshly read CompareDevice, not the stored
                                // one. A device whose panel and scanner authentication are both
                                // off right now is skipped even if the database still showed them
                                // on.
                                CollectionStop(collectId, CompareDevice, CollectStateKind.DisabledLocalAutentication);
                                continue;
                            }
                            #endregion

                            //キャンセル処理
                            if (IsCanceled(par, m_CancellationTokenSource) == true)
                            {
                                logger.DebugFormat("【JoblogCollect】canceled");
                                return;
                            }

                            // If an API exception is raised, these keep their defaults and the
                            // catch below stops the device before they are used.
                            string accessToken = string.Empty;
                            long nextSequentialNumber = 0;
                            List<JobLog> logList = null;
                            //アクセストークンの取得
                            try
                            {
                                // The token call and the job-log call share one catch, so failures
                                // from either are mapped to statuses the same way.
                                accessToken = GetAccessToken(CompareDevice, option);
                                //ジョブログの取得
                                logList = GetJobLog(par, CompareDevice, accessToken, out nextSequentialNumber, option);
                            }
                            catch (MivolixHelloApiException hae)
                            {
                                // Status used for any API error that is not matched more precisely
                                // below.
                                CollectStateKind resultStatus = CollectStateKind.Failure;

                                MivolixHelloApiFailedResultException fre = hae as MivolixHelloApiFailedResultException;
                                if (null != fre)
                                {
                                    //ジョブログ連携をローカル認証不可に設定でジョブログ連携を実行
                                    if (fre.Response.ApiType == ApiType.GetConfig && fre.Response.Error == MivolixHelloApiErrorType.UnknownError)
                                    {
                                        // A GetConfig failure with UnknownError is classed as an
                                        // OpenAPI authentication failure and is not written to the
                                        // error log.
                                        resultStatus = CollectStateKind.FailedAutenticationOpenAPI;
                                    }
                                    else
                                    {
                                        // Every other failed API result is logged with its API
                                        // type, error type and reason, and keeps the Failure
                                        // status.
                                        string errMessage = "Error ApiType:" + fre.Response.ApiType.ToString() 
                                            + " ErrorType:"
                                            + fre.Response.Error.ToString() 
                                            + " Reason:" + fre.Response.Reason.ToString() + Environment.NewLine + fre.ToString();
                                        ErrorLogHelper.GetInstance().WriteEntry(errMessage, EventLogEntryType.Error);
                                    }
                                }
                                else if (hae is MivolixHelloApiConnectionFailedException)
                                {
                                    // A connection failure becomes NoResponse, which
                                    // CollectionStop turns into a retry flag when the run is
                                    // scheduled.
                                    resultStatus = CollectStateKind.NoResponse;
                                }
                                else
                                {
                                    // Any other API exception is logged in full and keeps Failure.
                                    ErrorLogHelper.GetInstance().WriteEntry(hae.ToString(), EventLogEntryType.Error);
                                }
                                CollectionStop(collectId, CompareDevice, resultStatus);
                                continue;
                            }
                            if (null == logList)
                            {
                                // GetJobLog returns null only after it sees a cancel request. This
                                // return therefore ends the whole batch, like the other cancel
                                // checks.
                                return;
                            }

                            //キャンセル処理
                            if (IsCanceled(par, m_CancellationTokenSource) == true)
                            {
                                logger.DebugFormat("【JoblogCollect】canceled");
                                return;
                            }

                            // Stores every page gathered for this device in one result set,
                            // together with the sequence number the next collection starts from.
                            AddJobLogToDB(option, collectId, CompareDevice, logList, nextSequentialNumber);
                        }
                        catch (SQLiteException sqle)
                        {
                            // Database errors, including those thrown inside AddJobLogToDB before
                            // EndDevice, end the device as Failure and let the loop continue.
                            par.EndDevice(device.Id, DateTime.Now, CollectStateKind.Failure);
                            ErrorLogHelper.GetInstance().WriteEntry(sqle.ToString(), EventLogEntryType.Error);
                        }
                        catch (Exception e)
                        {
                            // Any other per-device exception is handled the same way as a database
                            // error.
                            par.EndDevice(device.Id, DateTime.Now, CollectStateKind.Failure);
                            ErrorLogHelper.GetInstance().WriteEntry(e.ToString(), EventLogEntryType.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 複数台の状態更新は明示的に実行
                    foreach (Device device in arr)
                    {
                        // An exception outside the per-device try calls EndDevice with Failure for
                        // every device in arr, whatever state each one had reached.
                        par.EndDevice(device.Id, DateTime.Now, CollectStateKind.Failure);
                    }
                    ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                finally
                {
                    lock (m_Lock)
                    {
                        // The last worker out disposes the token source and clears it, so the next
                        // DoWork run starts with a fresh one that is not cancelled.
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
            }
            );
        }
        /// <summary>
        /// アクセストークンを取得する
        /// </summary>
        /// <param name="device"></param>
        private string GetAccessToken(Device device, EDAdmin.ComLib.Dto.Option.OptionSettings option)
        {
            // POSTするデータを作成
            MivolixHelloClientForV2 mivolixHelloClient = new MivolixHelloClientForV2();
            // With automatic password management (1), the first device_param row for the MAC is
            // decrypted and URL-escaped into ePassword. With manual management, no row or a failed
            // decryption, an empty admin password is sent.
            GetConfigInputData postData = new GetConfigInputData();
            string ePassword = string.Empty;
            string ePasswordEscaped = string.Empty;
            try
            {
                //自動管理設定（自動管理未設定時は何もしない）
                if (1 == option.PassManager.AutoPWManagement) //0:手動で管理 1:自動で管理
                {
                    // device_paramからパスワードを取ってくる
                    List<DeviceParam> listDeviceParam = DBAccessProcedure.GetDeviceParam(device.Mac);
                    if (null != listDeviceParam && listDeviceParam.Count > 0 )
                    {
                        DeviceParam dp = listDeviceParam[0];
                        string password = string.Empty;
                        if (AuthenticationUtility.DecryptPassword(dp.Param, out password))
                        {
                            //通知用URL設定
                            DotNetVersion dotNetVersion = DotNetVersionUtility.GetDotNet40PlusVersion();
                            // On .NET 4.0, or when the runtime version is unknown or unconfirmed,
                            // the RFC 3986 helper escapes the password; later versions use
                            // Uri.EscapeDataString.
                            if (dotNetVersion == DotNetVersion.V4_0 ||
                                dotNetVersion == DotNetVersion.Unknown ||
                                dotNetVersion == DotNetVersion.Unconfirmed)
                            {
                                ePassword = RFC3986UriUtility.EscapeDataString(password);
                            }
                            else
                            {
                                ePassword = Uri.EscapeDataString(password);
                            }
                        }
                    }
                }
            }
            catch
            {
                // An error while reading or decrypting the password does not stop the call;
                // GetConfig still runs with whatever ePassword holds.
                ePasswordEscaped = string.Empty; //パスワードの取得に失敗しても処理を進める。
            }
            postData.SetUrl(CreateBaseUrl(device));
            postData.SetAdminPassword(ePassword);

            // GetConfigを呼ぶ
            var config = mivolixHelloClient.GetConfig(postData);

            // アクセストークンの抜き出し
            foreach (ServerSettings ser in config.OpenPlatformSettings.ServerConnection.ServerSettings)
            {
                // The first server setting with a non-empty AccessToken wins. If none has one, an
                // empty string is returned and GetJobLog sends that empty token.
                if (string.IsNullOrEmpty(ser.AccessToken))
                {
                    continue;
                }
                // The variable ePasswordEscaped is reused here to hold the token this method
                // returns.
                ePasswordEscaped = ser.AccessToken;
                break;
            }
            return ePasswordEscaped;
        }

        /// <summary>
        /// ジョブログを1件取得する
        /// </summary>
        /// <param name="device">ジョブログを取得する機器の情報</param>
        /// <param name="nextSequentialNumber">次回取得したいシーケンス番号</param>
        /// <returns></returns>
        private List<JobLog> GetJobLog(ReportDataCollectParameter par, Entity.Device device, string accessToken, out long nextSequentialNumber, EDAdmin.ComLib.Dto.Option.OptionSettings option)
        {
            // Paging resumes from the sequence number stored for this device's last JobLog
            // collection.
            nextSequentialNumber = DBAccessProcedure.GetNextSequentialNumberFromJoblogCollectDate(device.Id, DataCollectKind.JobLog);
            // POSTするデータを作成
            MivolixHelloClientForV2 mivolixHelloClient = new MivolixHelloClientForV2();
            GetDeviceDataInputData postData = new GetDeviceDataInputData();
            List<JobLog> jobLogList = new List<JobLog>();
            string ePassword = string.Empty;
            string ePasswordEscaped = string.Empty;
            try
            {
                //自動管理設定（自動管理未設定時は何もしない）
                if (1 == option.PassManager.AutoPWManagement) //0:手動で管理 1:自動で管理
                {
                    // device_paramからパスワードを取ってくる
                    List<DeviceParam> listDeviceParam = DBAccessProcedure.GetDeviceParam(device.Mac);
                    if (null != listDeviceParam && listDeviceParam.Count > 0)
                    {
                        DeviceParam dp = listDeviceParam[0];
                        string password = string.Empty;
                        if (AuthenticationUtility.DecryptPassword(dp.Param, out password))
                        {
                            //通知用URL設定
                            DotNetVersion dotNetVersion = DotNetVersionUtility.GetDotNet40PlusVersion();
                            if (dotNetVersion == DotNetVersion.V4_0 ||
                                dotNetVersion == DotNetVersion.Unknown ||
                                dotNetVersion == DotNetVersion.Unconfirmed)
                            {
                                // In this method the escaped password goes to ePasswordEscaped,
                                // which is the value SetAdminPassword receives below.
                                ePasswordEscaped = RFC3986UriUtility.EscapeDataString(password);
                            }
                            else
                            {
                                ePasswordEscaped = Uri.EscapeDataString(password);
                            }
                        }
                    }
                }
            }
            catch
            {
                // A failure while reading the password also clears accessToken, so the request is
                // then sent with an empty token.
                accessToken = string.Empty; //パスワードの取得に失敗しても処理を進める。
            }
            // セクション名の指定
            postData.section = new[]
            {
                "job_log",
            };
            postData.department_field = true;
            postData.SetAdminPassword(ePasswordEscaped);
            postData.SetUrl(CreateBaseUrl(device));
            // The request fields stay the same across pages; only sequential_number changes inside
            // the loop.
            postData.SetAccessToken(accessToken);

            //WEB-APIの実行
            while (true)
            {
                //キャンセル処理
                if (IsCanceled(par, m_CancellationTokenSource) == true)
                {
                    logger.DebugFormat("【JoblogCollect】canceled");
                    return null;
                }

                // Each pass asks for entries starting at the cursor. API errors are not caught
                // here; they surface as exceptions in DoWork's catch.
                postData.sequential_number = nextSequentialNumber;
                // GetDeviceDataを呼ぶ
                var deviceData = mivolixHelloClient.GetDeviceData(postData);

                // BASIC認証が有効な機器に対してパスワード入力を伴わない操作を行うと、デバイス認証のエラーによりエラーレスポンスが返っってくる
                // ここではエラーチェックを行っていない
                // エラーが発生した場合は各機能においてEpsonHelloApiException 例外が発生する
                // 当該例外が発生した場合のエラーメッセージのハンドリングは後続プロセスにより行われる。

                // ジョブログだけを抜き出す
                string json = MivolixHelloApiHelper.GetSectionsJson(SectionName.JobLog, deviceData);
                // An empty job_log section ends paging, and the method returns everything gathered
                // so far.
                if (string.IsNullOrEmpty(json))
                {
                    // ログが取れていないので修了する
                    break;
                }

                JobLogsSectionData job = JobLogsSectionData.Parse(json);

                // A page with no log entries also ends paging, so the loop stops only at an empty
                // section, an empty page or a cancel.
                if (null == job.LogData || job.LogData.Count() == 0)
                {
                    break;
                }
                // 取得した情報をれすと
                foreach (JobLog log in job.LogData)
                {

                    jobLogList.Add(log);

                    //複数シーケンスの対応で不整合に合わせて回避する
                    if ((long)log.SequentialNumber > nextSequentialNumber)
                    {
                        // The cursor follows the highest sequence number seen, so entries out of
                        // order cannot move it backwards. For example, starting at 100, a page
                        // holding 103, 101 and 102 moves the cursor to 103, and the increment
                        // below makes it 104. A page holding only 95 just makes it 101.
                        nextSequentialNumber = (long)log.SequentialNumber;
                    }
                }
                // 抜き出したジョブログの最後のシーケンス番号の+1を次回の継続シーケンスとする
                nextSequentialNumber++;

            }
            // The out value is the next number to request, and AddJobLogToDB stores it in the date
            // row.
            return jobLogList;
        }

        private void AddJobLogToDB(EDAdmin.ComLib.Dto.Option.OptionSettings option, long collectId, Device device, List<JobLog> jobLogList, long nextSequentialNumber)
        {
            // This one timestamp is used for the first and last collected dates and for EndDevice.
            DateTime collectedDatetime = DateTime.Now;

            JoblogCollectInfoResultContainer resultSet = new JoblogCollectInfoResultContainer();
            // The info list and the surface list are filled in step, one entry per log. Index i of
            // each therefore refers to the same job.
            resultSet.JobLogCollectInfoList = new List<JoblogCollectJobinfo>();
            resultSet.JoblogCollectSurfaceList = new List<JoblogCollectSurface[]>();
            resultSet.JobLogCollectResult = new JoblogCollectResult()
            {
                JoblogCollectId = collectId,
                DeviceId = device.Id,
                CollectedStatus = (int)CollectStateKind.Complete
            };

            // This row records Complete and the resume sequence number. RetryFlag is not set here,
            // unlike in CollectionStop.
            JoblogCollectDate joblogCollectDate = new JoblogCollectDate()
            {
                CollectCondition = (int)ReportJobParameter.CollectCondition,
                DeviceId = device.Id,
                FirstCollectedDatetime = collectedDatetime,
                LastCollectedDatetime = collectedDatetime,
                LastDataCollectId = collectId,
                LastCollectedStatus = (int)CollectStateKind.Complete,
                NextSequentialNumber = nextSequentialNumber
            };
            foreach (JobLog jobLog in jobLogList)
            {
                JoblogCollectJobinfo joblogCollectJobinfo = null;
                List<JoblogCollectSurface> joblogCollectSurfaceList = null;
                // The converter produces the job info row and its surface rows for one log, using
                // collectId and the device to link them.
                JoblogCollectConverter.MivolixHelloJobLogToDBJoblogCollectJobInfo(collectId, device, jobLog, option, out joblogCollectJobinfo, out joblogCollectSurfaceList);
                resultSet.JobLogCollectInfoList.Add(joblogCollectJobinfo);
                resultSet.JoblogCollectSurfaceList.Add(joblogCollectSurfaceList.ToArray());
            }
            // Results and the date row are written in one call. The device is marked Complete only
            // after that, so a database exception leaves it to DoWork's catch, which ends it as
            // Failure.
            DBAccessProcedure.AddJoblogCollectInfoResultSet(resultSet, joblogCollectDate);
            ReportJobParameter.EndDevice(device.Id, collectedDatetime, CollectStateKind.Complete);
            logger.DebugFormat("【JoblogCollect】joblog collect finish : id = {0} time = {1} status = {2}", device.Id , collectedDatetime, CollectStateKind.Complete);
        }

        private string CreateBaseUrl(Device device)
        {
            // An empty Ip gives just the scheme prefix.
            return HTTPS + device.Ip;
        }
        private bool IsCanceled(ReportDataCollectParameter reportDataCollectParameter, CancellationTokenSource cts)
        {
            bool active = false;
            if (reportDataCollectParameter != null)
            {
                // The result depends only on the parameter's IsCancelRequested flag, and a null
                // parameter reads as not cancelled.
                active = reportDataCollectParameter.IsCancelRequested;
            }
            if (cts != null)
            {
                // キャンセル要求で、ビジー中のスレッドがある場合は、TaskCanceledExceptionが発生する可能性があるため後続処理に移行前にデータ収集中のデータ収集処理を終了させる
                if (active == true && cts.IsCancellationRequested == false)
                {
                    // Cancel is called once, on the first call that sees a request, so code
                    // holding the token, such as NetworkPrinterFactory, stops as well.
                    cts.Cancel();
                }
            }
            return active;
        }

        /// <summary>
        ///  データ収集ステータス以外のステータスにて収集を終了する場合はこのメソッドを使用する
        /// </summary>
        /// <param name="collectId"></param>
        /// <param name="device"></param>
        /// <param name="collectedStatus"></param>
        private void CollectionStop(long collectId, Device device, CollectStateKind collectedStatus)
        {
            DateTime collectedDatetime = DateTime.Now;
            JoblogCollectInfoResultContainer resultSet = new JoblogCollectInfoResultContainer();
            // No job info or surface rows are stored for a stopped device; only the result status
            // and the date row are written.
            resultSet.JobLogCollectInfoList = null;
            resultSet.JoblogCollectSurfaceList = null;

            resultSet.JobLogCollectResult = new JoblogCollectResult()
            {
                JoblogCollectId = collectId,
                DeviceId = device.Id,
                CollectedStatus = (int)collectedStatus
            };

            // RetryFlag is true only for a scheduled collection that ended in NoResponse. For
            // example, a scheduled run ending in Failure, or a manual run ending in NoResponse,
            // gets false. NextSequentialNumber is not set, unlike in AddJobLogToDB.
            JoblogCollectDate newCollectDate = new JoblogCollectDate()
            {
                CollectCondition = (int)ReportJobParameter.CollectCondition,
                DeviceId = device.Id,
                FirstCollectedDatetime = collectedDatetime,
                LastCollectedDatetime = collectedDatetime,
                LastDataCollectId = collectId,
                LastCollectedStatus = (int)collectedStatus,
                RetryFlag = ReportJobParameter.IsScheduleCollect & (collectedStatus == CollectStateKind.NoResponse)
            };

            DBAccessProcedure.AddJoblogCollectInfoResultSet(resultSet, newCollectDate);

            // Reports through EndDevice the same status that was just written to the database.
            ReportJobParameter.EndDevice(device.Id, collectedDatetime, collectedStatus);

        }

        /// <summary>
        /// 機器側に保存されている本体認証の生存設定を更新する。
        /// </summary>
        /// <param name="baseInfo">比較するもと機器情報</param>
        /// <param name="compareInfo">もと機器情報と比較する機器情報</param>
        private bool UpdateBasicInfo(Device baseInfo, Device compareInfo)
        {
            bool isChanged = false;
            // Writes only when the panel or scanner (base or LDAP) activation differs between the
            // stored and the fresh data. Only the AdditionalInformation property of the fresh
            // device is then updated.
            if ((DeviceBasicInfoUtility.IsLocalAuthenticationActivation(baseInfo) !=
                DeviceBasicInfoUtility.IsLocalAuthenticationActivation(compareInfo))
                || (DeviceBasicInfoUtility.IsScanLocalAuthActivation_BaseOrLDAP(baseInfo) !=
                DeviceBasicInfoUtility.IsScanLocalAuthActivation_BaseOrLDAP(compareInfo)))
            //LDAPは設定せずとも認証できるのでcompareInfoはBaseのみ取得しています。
            {
                List<string> changeTargetDeviceProperties = new List<string>() { "AdditionalInformation" };
                // True is returned only when UpdateDeviceProperties reports a nonzero result.
                if (DBAccessProcedure.UpdateDeviceProperties(compareInfo, changeTargetDeviceProperties) != 0)
                {
                    // 更新データが存在する場合は更新
                    isChanged = true;
                }
            }
            return isChanged;
        }
        /// <summary>
        /// 機器更新情報の取得
        /// </summary>
        /// <param name="device"></param>
        private Device GetDeviceInfo(ReportDataCollectParameter reportDataCollectParameter, Device device)
        {
            Device RetDevice = null;

            #region USB収集
            // USBの場合はUSBから更新情報を収集する
            if (USBDeviceUtility.IsUsbDevice(device) == true)
            {
            }
            #endregion
            #region NW収集
            else
            {
                // A null result, or a MAC or serial number that differs from the stored device,
                // gives null. Data from a different machine now at the same address is therefore
                // never passed on.
                RetDevice = GetNetworkDeviceInfo(reportDataCollectParameter, device);
                if (null == RetDevice)
                {
                    return null;
                }
                // NWの場合だけ行う検査
                if (RetDevice.Mac != device.Mac || RetDevice.Sn != device.Sn)
                {
                    //アドレスが変わったのに、機種が変わっているのであれば、DB更新を行うべきではない
                    //MACとシリアルで判定を行う。
                    return null;
                }
            }
            #endregion
            return RetDevice;
        }
        /// <summary>
        /// 最小限の更新情報を協力する
        /// </summary>
        /// <param name="reportDataCollectParameter"></param>
        /// <param name="device"></param>
        private Device GetNetworkDeviceInfo(ReportDataCollectParameter reportDataCollectParameter, Device device)
        {
            ApplicationRole role = (ApplicationRole)0;
            EDAdmin.ComLib.Dto.Option.OptionSettings option = DBAccessProcedure.GetAppSetting();
            int lefttimeout;

            // SNMP設定を作る
            List<Mivolix.Core.ISnmpParameters> snmpList = SnmpUtility.BuildSnmpParamList(device.Id.ToString(), out lefttimeout);

            // The using blocks dispose the item, the factory and the printer on every return path,
            // including the early cancel and failure returns.
            using (ServicePrinterListItem item = new ServicePrinterListItem(device, PrinterIDType.PrinterAddress, device.Ip))
            {
                // Passing the shared token source lets IsCanceled abort this query while it is
                // running.
                using (IPrinterFactoryProvider factory
                    = new NetworkPrinterFactory(
                        snmpList,
                        5,
                        m_CancellationTokenSource,
                        null,
                        false))//仮想プリンタ対応
                {
                    logger.DebugFormat("【JoblogCollect】data collect start. device id = {0}"
                        , device.Id
                        );
                    using (var resultPrinter = (IDisposable)factory.GetPrinter(item, role))
                    {
                        //キャンセル要求があった場合は、早期リターン
                        if (IsCanceled(reportDataCollectParameter, m_CancellationTokenSource) == true)
                        {
                            // The check comes after GetPrinter returns, so a cancel that arrived
                            // during the query discards its result.
                            return null;
                        }

                        if (null == resultPrinter || resultPrinter as IPrinter == null)//情報が取れなかったら、ここで終了
                        {
                            // A null result, or one that is not an IPrinter, means no data was
                            // read.
                            return null;
                        }
                        // データ収集が完了したらプリンタの中でコレクションされている値を汲み取る。
                        if (resultPrinter is Mivolix.PCC.NotReady)
                        {
                            // A NotReady result is treated the same as no data.
                            return null;
                        }

                        //既存のデバイスプロパティに機器情報をマージする。
                        IPrinter collectDevice = (IPrinter)resultPrinter;

                        // Builds the returned Device from item, which carries the stored device,
                        // and from the collected printer data, using ConvertType.All.
                        Device RetDevice = DeviceBasicInfoConverter.ToNwDevice(item, collectDevice, DeviceBasicInfoConverter.ConvertType.All);
                        if (null == RetDevice)
                        {
                            return null;
                        }
                        return RetDevice;
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Service用USB機器アイテムクラス
    /// </summary>
    public class ServiceUsbDeviceListItem : UsbDeviceListItem
    {
        /// <summary>
        /// Holds the device this item stands for. The first constructor leaves dataCollectId at 0.
        /// </summary>
        public Device device { get; set; }
        public long dataCollectId { get; set; }

        public ServiceUsbDeviceListItem(Device deviceData, PrinterIDType idType, string id) :
            base(idType, id)
        {
            device = deviceData;
        }

        /// <summary>
        /// This overload also records the collection id alongside the device.
        /// </summary>
        public ServiceUsbDeviceListItem(long collectId, Device deviceData, PrinterIDType idType, string id) :
            base(idType, id)
        {
            dataCollectId = collectId;
            device = deviceData;
        }

    }
}
