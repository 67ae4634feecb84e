/*
 * Exposes service operations for masking personal data held in the job log. One operation turns a
 * numeric flag set into lists of distinct values currently stored in job records: user IDs, mail
 * addresses, fax numbers and folder destinations. Each list is read from the database and skips
 * values already replaced. The other three operations start, query and cancel a background
 * replacing job through the shared JobController, identified by a runid GUID. Query and cancel
 * first confirm that the runid belongs to a replacing job of the expected type, and every
 * operation builds its response container before handing it to the ServiceHelper helpers.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Gdpr;
using Mivolix.DeviceAdmin.Agent.Utils;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using static Mivolix.DeviceAdmin.Agent.Utils.JobLogDataTypeUtility;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// GDPR対応サービス
    /// </summary>
    /// <seealso cref="Mivolix.DeviceAdmin.Agent.Services.IGdprService" />
    [WebErrorHandleBehavior]
    [WebCatchControlBehavior(NoCache = true)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class GdprService : IGdprService
    {
        /// <summary>
        /// ジョブログより、指定した内容を置き換えた状態のデータを一覧で取得します。
        /// </summary>
        /// <param name="type">取得したいデータの種類を示す数値
        /// <para>　　マスキング対象種類：指定可能な数値</para>
        /// <para>　　ユーザーID：1</para>
        /// <para>　　メールアドレス：2</para>
        /// <para>　　ファックス番号：4</para>
        /// <para>　　指定フォルダ名：8</para>
        /// <para>例：上記4つを全て対象とする場合は(1+2+4+8)で15、①と③だけ→(1+4)で5</para>
        /// </param>
        /// <returns>指定したデータを一時退避した一覧</returns>
        public GdprSpecifiedDataContainer GetJobLogSpecifiedDataList(string type)
        {
            var container = new GdprSpecifiedDataContainer { Request = ServiceHelper.CreateRequestContainer() };
            try
            {
                // conv_type holds the flag set; a string that is not an integer skips all
                // selection and goes to the enum check in the else branch.
                var conv_type = 0;
                if (int.TryParse(type, out conv_type))
                {
                    var list = new List<JobLogDataType>();
                    // The checks run in a fixed order, so the result groups follow UserID,
                    // MailAddress, FaxNumber, FolderDest whatever order the bits are in. With the
                    // documented values, "10" (2 + 8) selects MailAddress and FolderDest, while
                    // "0" leaves the list empty and an empty data list is returned.
                    if (HasUserIdType(conv_type))
                    {
                        list.Add(JobLogDataType.UserID);
                    }
                    if (HasMailAddressType(conv_type))
                    {
                        list.Add(JobLogDataType.MailAddress);
                    }
                    if (HasFaxNumberType(conv_type))
                    {
                        list.Add(JobLogDataType.FaxNumber);
                    }
                    if (HasfolderDestType(conv_type))
                    {
                        list.Add(JobLogDataType.FolderDest);
                    }

                    container.SpecifiedDataList = GetSpecifiedDataList(list);
                    ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
                }
                else
                {
                    // Reached only when type is not an integer; the raw string is passed with the
                    // JobLogDataType enum and the container to the helper.
                    ServiceHelper.ThrowIfEnumNotContains<GdprSpecifiedDataContainer>(typeof(JobLogDataType), type, container);
                }
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // Database failures from the queries are passed with the container to
                // ThrowSQLiteErrorProcess; other exception types are not caught here.
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }
            return container;
        }

        /// <summary>
        /// マスキング対象の置換え作業を開始 
        /// 置換う対象は以下
        /// <para reason="" >jobInfo - UserLoginId               - (置き換え後)UserID</para>
        /// <para reason="" >ScanHistory.ScanTo (ScanType == 1)  - (置き換え後)MailAddress</para>
        /// <para reason="" >ScanHistory.ScanTo (ScanType == 3)  - (置き換え後)FaxNumber</para>
        /// <para reason="" >ScanHistory.ScanTo (ScanType == 2)  - (置き換え後)FolderDes</para>
        /// </summary>
        /// <param name="replaceSettings">置き換え指示 (置き換えしたいもののみ指定)</param>
        /// <returns>処理開始状態</returns>
        public GdprDataContainer StartReplacingJobLog(List<GdprReplaceData> replaceSettings)
            => StartReplacingProcess(replaceSettings, JobTypes.GdprReplacingJobLog);

        /// <summary>
        /// ジョブログの置き換え進捗状況を取得する
        /// </summary>
        /// <param name="runid">runId</param>
        /// <returns>置き換え進捗</returns>
        public GdprReplacingProcessStatusContainer GetReplacingJobLogStatus(string runid)
            => GetReplacingProcessStatus(runid, JobTypes.GdprReplacingJobLog);

        /// <summary>
        /// ジョブログの置き換え進捗を終了する(キャンセル)
        /// </summary>
        /// <param name="runid">runId</param>
        /// <returns>処理終了状態</returns>
        public GdprDataContainer StopReplacingJobLog(string runid)
            => StopReplacingProcess(runid, JobTypes.GdprReplacingJobLog);

        /// <summary>
        /// マスキング置換え処理の開始処理を実行（共通処理）
        /// </summary>
        /// <param name="replaceSettings">置き換え指示 (置き換えしたいもののみ指定)</param>
        /// <param name="jobType">置き換え処理ジョブ種類</param>
        /// <returns>処理開始状態</returns>
        private GdprDataContainer StartReplacingProcess(List<GdprReplaceData> replaceSettings, JobTypes jobType)
        {
            var container = new GdprDataContainer { Request = ServiceHelper.CreateRequestContainer() };
            ServiceHelper.ThrowIfNull(replaceSettings, container);

            ReplaceDataParameter parameter;
            // The job type selects which ReplaceDataParameter the factory returns, and the
            // settings are attached to it before the job controller receives it.
            parameter = ReplaceDataParameter.GetParameter(jobType);
            parameter.SetSettings(replaceSettings);

            // A null status means no run was created, and that case is reported through
            // ThrowFaildStartProcessDueToOtherJobs.
            var status = JobController.GetInstance().ExecuteRequest(parameter);
            if (status == null)
            {
                ServiceHelper.ThrowFaildStartProcessDueToOtherJobs(container);
            }

            // Only the runid and state are returned; the caller passes this runid to
            // GetReplacingJobLogStatus for progress or to StopReplacingJobLog to cancel.
            container.RunId = status.RunId.ToString();
            container.RunStatus = (int)status.RunState;
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);

            return container;
        }

        /// <summary>
        /// マスキング置換え処理の進捗取得処理を実行（共通処理）
        /// </summary>
        /// <param name="runid">runId</param>
        /// <param name="jobType">置き換え処理ジョブ種類</param>
        /// <returns>置き換え進捗</returns>
        private GdprReplacingProcessStatusContainer GetReplacingProcessStatus(string runid, JobTypes jobType)
        {
            var container = new GdprReplacingProcessStatusContainer { Request = ServiceHelper.CreateRequestContainer() };
            // Guid.Parse below throws FormatException on any non-GUID string, so the runid is
            // checked by the helper first.
            ServiceHelper.ThrowIfNotGuid(runid, container);

            var status = JobController.GetInstance().GetParameter(Guid.Parse(runid));

            // The as-cast separates two failure cases: no run at all for this runid, and a run
            // that exists but is not a ReplaceDataParameter of the requested JobTypes value, such
            // as a different job kind held by the same controller.
            var target = status as ReplaceDataParameter;
            if (status == null)
            {
                ServiceHelper.ThrowNotFoundByRunId(container);
            }
            else if (target == null || status.JobType != jobType)
            {
                ServiceHelper.ThrowDataInconsistent(container);
            }

            // Both counts are read from the parameter object the controller holds for this run, so
            // each call reports its values at that moment.
            container.TargetJobLogRecordCount = target.TargetJobLogRecordCount;
            container.BeforeProcessJobLogRecordCount = target.BeforeProcessJobLogRecordCount;
            container.RunId = runid;
            container.RunStatus = (int)status.RunState;
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);

            return container;
        }

        /// <summary>
        /// マスキング置換え処理の終了処理を実行（共通処理）
        /// </summary>
        /// <param name="runid">runId</param>
        /// <param name="jobType">置き換え処理ジョブ種類</param>
        /// <returns>処理終了状態</returns>
        private GdprDataContainer StopReplacingProcess(string runid, JobTypes jobType)
        {
            var container = new GdprDataContainer { Request = ServiceHelper.CreateRequestContainer() };
            // Guid.Parse also throws on a non-GUID runid here, so the helper check comes first.
            ServiceHelper.ThrowIfNotGuid(runid, container);

            var status = JobController.GetInstance().GetParameter(Guid.Parse(runid));

            // The same lookup and job-type check as the status query run before Cancel is reached,
            // so a runid of another job type goes to ThrowDataInconsistent first.
            var target = status as ReplaceDataParameter;
            if (status == null)
            {
                ServiceHelper.ThrowNotFoundByRunId(container);
            }
            else if (target == null || status.JobType != jobType)
            {
                ServiceHelper.ThrowDataInconsistent(container);
            }

            // Cancel does its own lookup and its null result is checked separately; the status it
            // returns supplies the state reported to the caller.
            status = JobController.GetInstance().Cancel(Guid.Parse(runid));
            if (status == null)
            {
                ServiceHelper.ThrowNotFoundByRunId(container);
            }

            container.RunId = runid;
            container.RunStatus = (int)status.RunState;
            ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);

            return container;
        }

        /// <summary>
        /// マスキング対象のリストを取得
        /// </summary>
        /// <param name="typeList">取得したい対象</param>
        /// <returns>各対象の内容を一覧にしたリスト</returns>
        private List<GdprReplaceData> GetSpecifiedDataList(List<JobLogDataType> typeList)
        {
            // One database query runs per selected type, and each type's values are appended in
            // typeList order. Deduplication is per type only, so a string stored as both a user ID
            // and a mail address appears twice, once with each Type.
            List<GdprReplaceData> result = new List<GdprReplaceData>();

            foreach (var specifiedType in typeList)
            {
                List<JoblogCollectJobinfo> list = null;
                switch (specifiedType)
                {
                    case JobLogDataType.UserID:
                        list = DBAccessProcedure.GetJoblogCollectJobinfoList(JobLogDataType.UserID, true);
                        result.AddRange(GetUserIdList(list));
                        break;

                    case JobLogDataType.MailAddress:
                        list = DBAccessProcedure.GetJoblogCollectJobinfoList(JobLogDataType.MailAddress, true);
                        result.AddRange(GetMailAddressList(list));
                        break;

                    case JobLogDataType.FaxNumber:
                        list = DBAccessProcedure.GetJoblogCollectJobinfoList(JobLogDataType.FaxNumber, true);
                        result.AddRange(GetFaxNumberList(list));
                        break;

                    case JobLogDataType.FolderDest:
                        list = DBAccessProcedure.GetJoblogCollectJobinfoList(JobLogDataType.FolderDest, true);
                        result.AddRange(GetfolderDestList(list));
                        break;

                    // Values outside the four handled types add nothing to the result.
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// 置き換えユーザーID一覧取得(jobInfoテーブル)
        /// </summary>
        /// <param name="jobInfoList">JobInfoデータリスト</param>
        /// <returns>置き換えユーザーID一覧</returns>
        private List<GdprReplaceData> GetUserIdList(List<JoblogCollectJobinfo> jobInfoList)
        {
            List<GdprReplaceData> result = new List<GdprReplaceData>();
            // HashSet<string> compares ordinally and case-sensitively, so "abc" and "ABC" both
            // appear while a repeated "abc" appears once.
            HashSet<string> duplicatedCheck = new HashSet<string>();

            // A null input gives a null result rather than an empty list.
            if (jobInfoList == null)
            {
                return null;
            }

            foreach (var info in jobInfoList)
            {
                // Null records are skipped. IDs that GdprUtility.IsReplacedString recognises as
                // already replaced are also skipped, so replaced values are not offered again.
                if ((info == null) || GdprUtility.IsReplacedString(info.UserLoginId))
                {
                    continue;
                }

                var str = info.UserLoginId;
                // Null or empty IDs are dropped, and a value is recorded as seen only when it is
                // first added.
                if (!string.IsNullOrEmpty(str) && !duplicatedCheck.Contains(str))
                {
                    var gdprData = new GdprReplaceData
                    {
                        SrcString = str,
                        Type = (int)JobLogDataType.UserID
                    };

                    result.Add(gdprData);
                    duplicatedCheck.Add(str);
                }
            }

            return result;
        }

        /// <summary>
        /// 置き換えメールアドレス(scanTo)一覧取得(jobInfoテーブル)
        /// </summary>
        /// <param name="jobInfoList">JobInfoデータリスト</param>
        /// <returns>置き換えメールアドレス(scanTo)一覧</returns>
        private List<GdprReplaceData> GetMailAddressList(List<JoblogCollectJobinfo> jobInfoList)
        {
            List<GdprReplaceData> result = new List<GdprReplaceData>();
            HashSet<string> duplicatedCheck = new HashSet<string>();

            if (jobInfoList == null)
            {
                return null;
            }

            // Only scan jobs sent by mail contribute; every other record yields null and is
            // skipped.
            foreach (var info in jobInfoList)
            {
                if (info == null)
                {
                    continue;
                }

                // ジョブ種類：スキャン(2)、スキャン種類：メール(1)
                string scanTos = info.JobType == 2
                    && info.ScanType == 1
                    ? info.ScanTo : null;

                if (string.IsNullOrEmpty(scanTos))
                {
                    continue;
                }

                // ScanTo can hold several destinations joined by ';'. Split keeps the segments
                // untrimmed, so "a@x;b@x;a@x" yields two entries, and " b@x" with a leading space
                // counts as different from "b@x". Empty segments from ";;" or a trailing ';' are
                // not removed by this call.
                var separateAddress = scanTos.Split(';');

                foreach (var scanTo in separateAddress)
                {
                    // The seen-set spans all records in the list, so a destination repeated across
                    // different jobs is listed once.
                    if (duplicatedCheck.Contains(scanTo) || GdprUtility.IsReplacedString(scanTo))
                    {
                        continue;
                    }

                    var gdprData = new GdprReplaceData
                    {
                        SrcString = scanTo,
                        Type = (int)JobLogDataType.MailAddress
                    };

                    result.Add(gdprData);
                    duplicatedCheck.Add(scanTo);
                }
            }
            return result;
        }

        /// <summary>
        /// 置き換えFAX宛先(scanTo)一覧取得(jobInfoテーブル)
        /// </summary>
        /// <param name="jobInfoList">JobInfoデータリスト</param>
        /// <returns>置き換えFAX宛先(scanTo)一覧</returns>
        private List<GdprReplaceData> GetFaxNumberList(List<JoblogCollectJobinfo> jobInfoList)
        {
            List<GdprReplaceData> result = new List<GdprReplaceData>();
            HashSet<string> duplicatedCheck = new HashSet<string>();

            if (jobInfoList == null)
            {
                return null;
            }

            // Same procedure as the mail list, but only scan jobs with scan type 3 contribute, and
            // each ';'-separated segment becomes one FaxNumber entry unless it was already seen or
            // replaced.
            foreach (var info in jobInfoList)
            {
                if (info == null)
                {
                    continue;
                }

                // ジョブ種類：スキャン(2)、スキャン種類：FAX(3)
                string scanTos = info.JobType == 2
                    && info.ScanType == 3
                    ? info.ScanTo : null;

                if (string.IsNullOrEmpty(scanTos))
                {
                    continue;
                }

                var separateAddress = scanTos.Split(';');

                foreach (var scanTo in separateAddress)
                {
                    if (duplicatedCheck.Contains(scanTo) || GdprUtility.IsReplacedString(scanTo))
                    {
                        continue;
                    }

                    var gdprData = new GdprReplaceData
                    {
                        SrcString = scanTo,
                        Type = (int)JobLogDataType.FaxNumber
                    };

                    result.Add(gdprData);
                    duplicatedCheck.Add(scanTo);
                }
            }
            return result;
        }

        /// <summary>
        /// 置き換えフォルダ宛先(scanTo)一覧取得(jobInfoテーブル)
        /// </summary>
        /// <param name="jobInfoList">JobInfoデータリスト</param>
        /// <returns>置き換えフォルダ宛先(scanTo)一覧</returns>
        private List<GdprReplaceData> GetfolderDestList(List<JoblogCollectJobinfo> jobInfoList)
        {
            List<GdprReplaceData> result = new List<GdprReplaceData>();
            HashSet<string> duplicatedCheck = new HashSet<string>();

            if (jobInfoList == null)
            {
                return null;
            }

            // Same procedure again, with scan type 2 selecting folder destinations; a ScanTo
            // holding two folders joined by ';' gives two FolderDest entries unless either was
            // already seen or replaced.
            foreach (var info in jobInfoList)
            {
                if (info == null)
                {
                    continue;
                }

                // ジョブ種類：スキャン(2)、スキャン種類：フォルダ(2)
                string scanTos = info.JobType == 2
                    && info.ScanType == 2
                    ? info.ScanTo : null;

                if (string.IsNullOrEmpty(scanTos))
                {
                    continue;
                }

                var separateAddress = scanTos.Split(';');

                foreach (var scanTo in separateAddress)
                {
                    if (duplicatedCheck.Contains(scanTo) || GdprUtility.IsReplacedString(scanTo))
                    {
                        continue;
                    }

                    var gdprData = new GdprReplaceData
                    {
                        SrcString = scanTo,
                        Type = (int)JobLogDataType.FolderDest
                    };

                    result.Add(gdprData);
                    duplicatedCheck.Add(scanTo);
                }
            }
            return result;
        }
    }
}
