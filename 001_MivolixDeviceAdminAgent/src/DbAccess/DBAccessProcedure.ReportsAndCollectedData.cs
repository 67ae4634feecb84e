/*
 * Stores report formats, report schedules and collected device data and job logs in SQLite, and
 * passes report extraction calls on to ReportDataHelper. Each method turns its entity types into
 * table names with EntityUtility.GetTableNames, then into database names with
 * DBAccessCore.GetDbNames, and opens only those databases. Report format and schedule edits use a
 * DBAccessCore directly (Open, BeginTransaction, statements, Commit, Close). Collection writes run
 * as a lambda passed to DBAccessDelayManager.Get(...).Execute. Collection-date rows are kept by
 * read, merge, delete and insert: the stored row fills gaps in the incoming entity, and the merged
 * entity then replaces the stored row.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// データベースアクセスプロシージャクラス.
    /// </summary>
    public static partial class DBAccessProcedure
    {
        #region Report Format
        /// <summary>
        /// レポート形式・帳票項目情報更新処理.
        /// </summary>
        /// <param name="reportFormatContainer">レポート形式・帳票項目Container.</param>
        /// <returns>: 影響を受けた行数【正常に処理された場合は 1 を返す】.</returns>
        public static int UpdateReportFormatAndReportCollectItem(
            ReportFormatContainer reportFormatContainer)
        {
            // Stays 0 when no format row matched the id, so callers can tell a missing format
            // apart from a successful replacement.
            int result = 0;

            using (var dbAccess = new DBAccessCore())
            {
                Type[] entityTypes = { typeof(ReportFormat), typeof(ReportCollectItem) };

                // The databases opened are the ones holding report_format and report_collect_item,
                // so both tables are reachable through this one connection object.
                dbAccess.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                // The delete and all the re-inserts sit inside one transaction, which is committed
                // further down whatever the row counts are.
                dbAccess.BeginTransaction();

                // レポート形式情報削除
                result = dbAccess.ExecuteNonQuery(
                    "DELETE FROM report_format WHERE id = @report_format_id",
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64, "report_format_id", reportFormatContainer.ReportFormat.Id),
                    });

                // A replacement happens only if a format row with this id existed. If the DELETE
                // removes 0 rows, no items are deleted or inserted and the method returns 0. For
                // example, with id 7 absent, the transaction commits with no changes, so this
                // method cannot create a new format.
                if (result > 0)
                {
                    // 帳票項目削除
                    dbAccess.ExecuteNonQuery(
                        "DELETE FROM report_collect_item WHERE report_format_id = @report_format_id",
                        new SQLiteParameter[]
                        {
                            DBAccessUtility.CreateParameter(DbType.Int64, "report_format_id", reportFormatContainer.ReportFormat.Id),
                        });

                    // レポート形式追加
                    result = dbAccess.ExecuteNonQuery(
                        "INSERT INTO report_format (id, report_condition, file_format, sort_key1, order_by1, sort_key2, order_by2) " +
                        "VALUES (@id, @report_condition, @file_format, @sort_key1, @order_by1, @sort_key2, @order_by2)",
                        DBAccessUtility.CreateParameter(reportFormatContainer.ReportFormat));

                    // 帳票項目追加
                    foreach (ReportCollectItem reportCollectItem in reportFormatContainer.ReportCollectItemList)
                    {
                        // Each item's report_format_id comes from the ReportCollectItem entity and
                        // is not set from the format here. Callers must fill it with
                        // ReportFormat.Id, or the new items will not be found by the delete above
                        // on the next update.
                        dbAccess.ExecuteNonQuery(
                            "INSERT INTO report_collect_item (report_format_id, collect_item, item_type, display_order) " +
                            "VALUES (@report_format_id, @collect_item, @item_type, @display_order)",
                            DBAccessUtility.CreateParameter(reportCollectItem));
                    }
                }

                // Commits even when result is 0. In that case only the DELETE that removed nothing
                // has run.
                dbAccess.Commit();

                dbAccess.Close();
            }

            // Returns 0 when the format did not exist; otherwise it returns the row count of the
            // report_format INSERT, not of the DELETE or the item inserts.
            return result;
        }
        #endregion

        #region Report
        /// <summary>
        /// 統合プリント利用情報の抽出.
        /// </summary>
        /// <param name="group">デバイスグループ情報.</param>
        /// <param name="members">グループメンバー.</param>
        /// <param name="rangeFrom">レポートデータ抽出期間From.</param>
        /// <param name="rangeTo">レポートデータ抽出期間To.</param>
        /// <returns>レポートデータContainerリスト.</returns>
        public static List<ReportDataContainer> GetReportDeviceUsage(
            Group group,
            IEnumerable<Device> members,
            DateTime rangeFrom,
            DateTime rangeTo)
        {
            // Only passes the call on. Group, member devices and the From/To range are handed to
            // ReportDataHelper unchanged.
            return ReportDataHelper.GetReportDeviceUsage(group, members, rangeFrom, rangeTo);
        }

        /// <summary>
        /// ハイピーク利用情報の抽出.
        /// </summary>
        /// <param name="group">デバイスグループ情報.</param>
        /// <param name="members">グループメンバー.</param>
        /// <param name="rangeFrom">レポートデータ抽出期間From.</param>
        /// <param name="rangeTo">レポートデータ抽出期間To.</param>
        /// <returns>レポートデータContainerリスト.</returns>
        public static List<ReportDataContainer> GetReportHourlyPeakUsage(
            Group group,
            IEnumerable<Device> members,
            DateTime rangeFrom,
            DateTime rangeTo)
        {
            // Passes the call on to ReportDataHelper with the same arguments. No filtering or
            // database work happens in this method.
            return ReportDataHelper.GetReportHourlyPeakUsage(group, members, rangeFrom, rangeTo);
        }

        /// <summary>
        /// 消耗品使用量情報(交換機数)の抽出.
        /// </summary>
        /// <param name="group">デバイスグループ情報.</param>
        /// <param name="members">グループメンバー.</param>
        /// <param name="rangeFrom">レポートデータ抽出期間From.</param>
        /// <param name="rangeTo">レポートデータ抽出期間To.</param>
        /// <returns>レポートデータContainerリスト.</returns>
        public static List<ReportDataContainer> GetReportSupplyUsage(
            Group group,
            IEnumerable<Device> members,
            DateTime rangeFrom,
            DateTime rangeTo)
        {
            // The public name says supply usage, but the call goes to the change-count variant of
            // the helper. That is the only supply usage extraction this class exposes.
            return ReportDataHelper.GetReportSupplyUsageForChangeCount(group, members, rangeFrom, rangeTo);
        }

        /// <summary>
        /// 消耗部品使用量情報の抽出.
        /// </summary>
        /// <param name="group">デバイスグループ情報.</param>
        /// <param name="members">グループメンバー.</param>
        /// <param name="rangeFrom">レポートデータ抽出期間From.</param>
        /// <param name="rangeTo">レポートデータ抽出期間To.</param>
        /// <returns>レポートデータContainerリスト.</returns>
        public static List<ReportDataContainer> GetReportAccessaryInventory(
            Group group,
            IEnumerable<Device> members,
            DateTime rangeFrom,
            DateTime rangeTo)
        {
            // Passes the call on to ReportDataHelper unchanged. The result list comes straight
            // from the helper.
            return ReportDataHelper.GetReportAccessaryInventory(group, members, rangeFrom, rangeTo);
        }

        /// <summary>
        /// 利用データ累計情報の抽出.
        /// </summary>
        /// <param name="device">デバイス情報.</param>
        /// <param name="collectKind">デバイス情報取得条件.</param>
        /// <param name="rangeFrom">レポートデータ抽出期間From.</param>
        /// <param name="rangeTo">レポートデータ抽出期間To.</param>
        /// <returns>デバイスReport Containerリスト.</returns>
        public static List<DeviceCollectDataContainer> GetReportAggregateUsage(
            Device device,
            DataCollectKind collectKind,
            DateTime rangeFrom,
            DateTime rangeTo)
        {
            // Unlike the group-based extractions above, this one works on a single device and a
            // DataCollectKind. Both are passed on unchanged.
            return ReportDataHelper.GetReportAggregateUsage(device, collectKind, rangeFrom, rangeTo);
        }
        #endregion

        #region DataCollect
        /// <summary>
        /// DataCollectInfoResultSetを規定回数分、又は規定回数分を満たすためのデータ履歴容量になるまで保持.
        /// </summary>
        /// <param name="dataCollectInfoResultContainer">データ取得情報＋取得結果集合体.</param>
        /// <param name="dataCollectDate">データ取得日時情報.</param>
        public static void AddDataCollectInfoResultSet(
            DataCollectInfoResultContainer dataCollectInfoResultContainer,
            DataCollectDate dataCollectDate)
        {
            // A date record for the HourlyPeak condition is never stored as HourlyPeak. If the
            // setting is CollectNoUsage, the caller's object is changed in place to NoUsage with
            // retry cleared. Otherwise the method returns before any write, so the info list, the
            // result and the date are all dropped.
            if (dataCollectDate != null &&
                dataCollectDate.CollectCondition == (int)DataCollectConditionType.HourlyPeak)
            {
                // Reads the application setting each time this method is called with an HourlyPeak
                // date.
                if (DBAccessProcedure.GetAppSetting().DeviceDataCollection.CollectHourlyPeak == (int)DataCollectHourlyPeakType.CollectNoUsage)
                {
                    dataCollectDate.CollectCondition = (int)DataCollectConditionType.NoUsage;
                    dataCollectDate.RetryFlag = false;
                }
                else
                {
                    return; // 無駄な処理を避けるため、リターン
                }
            }

            // Runs all writes below in one Execute on the databases that hold data_collect_info
            // and data_collect_result. The date row is written through a separate call further
            // down.
            DBAccessDelayManager.Get(
                DBAccessCore.GetDbNames(
                    EntityUtility.GetTableNames(new Type[] { typeof(DataCollectInfo), typeof(DataCollectResult) })), 500, 100)
                .Execute(core =>
            {
                // A null info list is allowed: no info rows are written, but the result and date
                // are still processed.
                if (dataCollectInfoResultContainer.DataCollectInfoList != null)
                {
                    // Tracks item names already inserted in this call, so each ItemName gets at
                    // most one row per call. The first entry with a non-null value wins.
                    var duplicate = new HashSet<string>();
                    foreach (DataCollectInfo dataCollectInfo in dataCollectInfoResultContainer.DataCollectInfoList)
                    {
                        // Entries with a null ItemValue are skipped and are not added to the set.
                        // For [("A", null), ("A", "1"), ("A", "2")], only A = "1" is inserted.
                        if (!duplicate.Contains(dataCollectInfo.ItemName) && dataCollectInfo.ItemValue != null)
                        {
                            // デバイス情報収集情報挿入処理
                            core.ExecuteNonQuery(
                                "INSERT INTO data_collect_info (data_collect_id, device_id, item_name, item_value) " +
                                "VALUES (@data_collect_id, @device_id, @item_name, @item_value)",
                                DBAccessUtility.CreateParameter(dataCollectInfo));

                            // Added only after a successful insert. If the INSERT throws, the name
                            // is not recorded.
                            duplicate.Add(dataCollectInfo.ItemName);
                        }
                    }
                }

                // The result row is optional and is inserted once per call when present.
                if (dataCollectInfoResultContainer.DataCollectResult != null)
                {
                    // デバイス情報収集結果挿入処理
                    core.ExecuteNonQuery(
                        "INSERT INTO data_collect_result (data_collect_id, device_id, collected_status) " +
                        "VALUES (@data_collect_id, @device_id, @collected_status)",
                        DBAccessUtility.CreateParameter(dataCollectInfoResultContainer.DataCollectResult));
                }

                // The date may be null, for example when only info and result are being stored. In
                // that case data_collect_date is left untouched.
                if (dataCollectDate != null)
                {
                    // Called from inside this lambda. AddDataCollectDate starts its own
                    // DBAccessDelayManager Execute for the data_collect_date database.
                    AddDataCollectDate(dataCollectDate);
                }
            });
        }

        /// <summary>
        /// データ取得日時情報.
        /// </summary>
        /// <param name="dataCollectDate">データ取得日時情報.</param>
        public static void AddDataCollectDate(DataCollectDate dataCollectDate)
        {
            // Every step below, from the read to the merge, delete and insert, runs in a single
            // Execute on the database that holds data_collect_date.
            DBAccessDelayManager.Get(
                DBAccessCore.GetDbNames(
                    EntityUtility.GetTableNames(new Type[] { typeof(DataCollectDate) })), 500, 100)
                .Execute(core =>
            {
                // After a failed collection the incoming timestamps are cleared. If a row for the
                // same condition and device exists, the merge below refills both from it. If no
                // row exists, both are saved as null.
                if (dataCollectDate.LastCollectedStatus != (int)DataCollectResultType.Success)
                {
                    // 取得失敗時は以前の取得情報を引き継がない（初回取得と同等の取り扱いとする）
                    dataCollectDate.FirstCollectedDatetime = null;
                    // Only the in-memory entity is changed here. The caller's object keeps these
                    // nulls after the method returns.
                    dataCollectDate.LastCollectedDatetime = null;
                }

                // ステータス変更前の収集情報読み込み
                using (SQLiteDataReader dr = core.ExecuteReader(
                    "SELECT first_collected_datetime, last_collected_datetime, retry_flag " +
                    "FROM data_collect_date WHERE collect_condition = @collect_condition AND device_id = @device_id",
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64, "collect_condition", dataCollectDate.CollectCondition),
                        DBAccessUtility.CreateParameter(DbType.Int64, "device_id", dataCollectDate.DeviceId),
                    }))
                {
                    // Merges the stored row into the incoming entity. The stored row is then
                    // deleted and the merged entity inserted, so the (collect_condition,
                    // device_id) pair ends this call with a single row.
                    if (dr.HasRows)
                    {
                        // get entity
                        var dbHelper = new DatabaseReadHelper(dr, new Type[] { typeof(DataCollectDate) });
                        // The return value of Read is not checked. HasRows above is the only guard
                        // that a row is there to read.
                        dbHelper.Read(true);
                        // The stored values are mapped onto a fresh DataCollectDate. Only the
                        // three selected columns are meaningful on it.
                        DataCollectDate currentDataCollectDate = dbHelper.GetEntity<DataCollectDate>(new DataCollectDate());

                        // Null埋め処理
                        if (currentDataCollectDate.FirstCollectedDatetime != null)
                        {
                            // A stored first time, when not null, always replaces the incoming
                            // one, so first_collected_datetime stays fixed once set. For example,
                            // stored 09:00 and incoming 10:00 keeps 09:00.
                            dataCollectDate.FirstCollectedDatetime = currentDataCollectDate.FirstCollectedDatetime;
                        }

                        if (dataCollectDate.LastCollectedDatetime == null)
                        {
                            // The incoming last time is kept when it is not null. When it is null,
                            // the stored one carries over instead of being lost.
                            dataCollectDate.LastCollectedDatetime = currentDataCollectDate.LastCollectedDatetime;
                        }

                        // A stored retry flag of true is only cleared by a successful collection.
                        // On any other status an incoming false is raised back to true.
                        if (currentDataCollectDate.RetryFlag && !dataCollectDate.RetryFlag)
                        {
                            if (dataCollectDate.LastCollectedStatus != (int)DataCollectResultType.Success)
                            {
                                // For example, stored true, incoming false and a failed status
                                // gives true. The same case with Success saves false.
                                dataCollectDate.RetryFlag = true;
                            }
                        }
                    }
                }

                // 削除
                core.ExecuteNonQuery(
                    "DELETE FROM data_collect_date WHERE collect_condition = @collect_condition AND device_id = @device_id",
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64, "collect_condition", dataCollectDate.CollectCondition),
                        DBAccessUtility.CreateParameter(DbType.Int64, "device_id", dataCollectDate.DeviceId),
                    });

                // 挿入
                core.ExecuteNonQuery(
                    "INSERT INTO data_collect_date (collect_condition, device_id, first_collected_datetime, last_collected_datetime, last_data_collect_id, last_collected_status, retry_flag) " +
                    "VALUES (@collect_condition, @device_id, @first_collected_datetime, @last_collected_datetime, @last_data_collect_id, @last_collected_status, @retry_flag)",
                    DBAccessUtility.CreateParameter(dataCollectDate));
            });
        }

        /// <summary>
        /// リトライ開始前に一度だけリトライフラグをFalse.
        /// </summary>
        /// <param name="collectCondition">データ取得条件種別.</param>
        public static void SetDataCollectDateRetryFlag(int collectCondition)
        {
            // Only the Joblog condition is routed to joblog_collect_date. Any other value,
            // including JoblogRetry, updates data_collect_date. Either way, every device row for
            // the condition is cleared.
            if (collectCondition == (int)DataCollectConditionType.Joblog)
            {
                // Works on the database that holds joblog_collect_date. The check and the update
                // share one Execute.
                DBAccessDelayManager.Get(
                    DBAccessCore.GetDbNames(
                        EntityUtility.GetTableNames(new Type[] { typeof(JoblogCollectDate) })), 500, 100)
                    .Execute(core =>
                {
                    // リトライフラグをfalseに
                    using (SQLiteDataReader dr = core.ExecuteReader(
                        "SELECT * FROM joblog_collect_date WHERE collect_condition = @collect_condition",
                        new SQLiteParameter[]
                        {
                            DBAccessUtility.CreateParameter(DbType.Int64, "collect_condition", collectCondition),
                        }))
                    {
                        // The SELECT only checks that the condition has rows. With none, no UPDATE
                        // runs. The UPDATE is issued while this reader is still open.
                        if (dr.HasRows)
                        {
                            core.ExecuteNonQuery(
                                "UPDATE joblog_collect_date SET retry_flag = @retry_flag WHERE collect_condition = @collect_condition",
                                new SQLiteParameter[]
                                {
                                    DBAccessUtility.CreateParameter(DbType.Boolean, "retry_flag", false),
                                    DBAccessUtility.CreateParameter(DbType.Int64, "collect_condition", collectCondition),
                                });
                        }
                    }
                });
            }
            else
            {
                // Same pattern as the Joblog branch, but on data_collect_date.
                DBAccessDelayManager.Get(
                    DBAccessCore.GetDbNames(
                        EntityUtility.GetTableNames(new Type[] { typeof(DataCollectDate) })), 500, 100)
                    .Execute(core =>
                {
                    // リトライフラグをfalseに
                    using (SQLiteDataReader dr = core.ExecuteReader(
                        "SELECT * FROM data_collect_date WHERE collect_condition = @collect_condition",
                        new SQLiteParameter[]
                        {
                            DBAccessUtility.CreateParameter(DbType.Int64, "collect_condition", collectCondition),
                        }))
                    {
                        // Skips the UPDATE when no row exists for the condition. Otherwise
                        // retry_flag is set to false on every row with that collect_condition.
                        if (dr.HasRows)
                        {
                            core.ExecuteNonQuery(
                                "UPDATE data_collect_date SET retry_flag = @retry_flag WHERE collect_condition = @collect_condition",
                                new SQLiteParameter[]
                                {
                                    DBAccessUtility.CreateParameter(DbType.Boolean, "retry_flag", false),
                                    DBAccessUtility.CreateParameter(DbType.Int64, "collect_condition", collectCondition),
                                });
                        }
                    }
                });
            }
        }
        #endregion

        #region JobLogCollect
        /// <summary>
        /// JobLogCollectInfoResultSetを規定回数分、又は規定回数分を満たすためのデータ履歴容量になるまで保持.
        /// </summary>
        /// <param name="joblogCollectInfoResultContainer">ジョブログ取得情報＋取得結果集合体.</param>
        /// <param name="joblogCollectDate">ジョブログ取得日時情報.</param>
        public static void AddJoblogCollectInfoResultSet(
            JoblogCollectInfoResultContainer joblogCollectInfoResultContainer,
            JoblogCollectDate joblogCollectDate)
        {
            // Covers the four tables written in this method. The same array also builds the reader
            // for the count query below.
            Type[] entityTypes =
            {
                typeof(JoblogCollectSurface),
                typeof(JoblogCollectJobinfo),
                typeof(JoblogCollectResult),
                typeof(JoblogCollectDate),
            };

            // Job rows, surfaces, the result and the date row are all written inside this one
            // Execute.
            DBAccessDelayManager.Get(
                DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)),
                500,
                100).Execute(core =>
                {
                // The two lists are parallel: index i pairs a job with its array of surface
                // records. If either is null or their counts differ, no job rows are written, but
                // the result and date are still handled.
                if (joblogCollectInfoResultContainer.JobLogCollectInfoList != null &&
                    joblogCollectInfoResultContainer.JoblogCollectSurfaceList != null &&
                    joblogCollectInfoResultContainer.JobLogCollectInfoList.Count == joblogCollectInfoResultContainer.JoblogCollectSurfaceList.Count)
                {
                    // Indexes run in list order. That order matters because the duplicate check
                    // below looks only at index 0.
                    for (int i = 0; i < joblogCollectInfoResultContainer.JobLogCollectInfoList.Count; i++)
                    {
                        // The job entity is changed in place further down: its Id is set from the
                        // inserted row.
                        JoblogCollectJobinfo joblogCollectJobinfo = joblogCollectInfoResultContainer.JobLogCollectInfoList[i];
                        // One job may have several surface records, and all of them are linked to
                        // the same inserted job row.
                        JoblogCollectSurface[] joblogCollectSurface = joblogCollectInfoResultContainer.JoblogCollectSurfaceList[i];

                        // Entries with a null job, a null surface array or an empty surface array
                        // are skipped. No row is written for such a job.
                        if (joblogCollectJobinfo != null && joblogCollectSurface != null && joblogCollectSurface.Length > 0)
                        {
                            // Only the first entry is checked against stored jobs, matched by
                            // oapi_job_id and device_id. If index 0 is skipped by the guard above,
                            // no check happens at all.
                            if (i == 0)
                            {
                                // count(*) always yields one row. The HasRows test below is
                                // therefore only a defensive guard.
                                using (SQLiteDataReader dr = core.ExecuteReader(
                                    "SELECT count(*) as count FROM joblog_collect_jobinfo WHERE oapi_job_id=@oapi_job_id and device_id=@device_id",
                                new SQLiteParameter[]
                                {
                                    DBAccessUtility.CreateParameter(DbType.Int64, "oapi_job_id", joblogCollectJobinfo.OapiJobId),
                                    DBAccessUtility.CreateParameter(DbType.Int64, "device_id", joblogCollectJobinfo.DeviceId),
                                }))
                                {
                                    // Reads the count through a DatabaseReadHelper built from the
                                    // same entity types used to pick the databases.
                                    if (dr.HasRows)
                                    {
                                        var dbHelper = new DatabaseReadHelper(dr, entityTypes);
                                        // A count above 0 means the batch's first job is already
                                        // stored.
                                        if (dbHelper.Read(true) && dbHelper.GetValue<int>("count") > 0)
                                        {
                                            // Stops the whole loop, not just this entry. With
                                            // three jobs whose first is already stored, none of
                                            // the three is inserted. Execution continues with the
                                            // result and date writes.
                                            break;
                                        }
                                    }
                                }
                            }

                            // ジョブログ情報挿入処理
                            core.ExecuteNonQuery(
                                "INSERT INTO joblog_collect_jobinfo (oapi_job_id, user_login_id, user_name, group_name, start_time, state, " +
                                "aborted_reason, job_type, print_document_name, scan_type, scan_to, device_id, joblog_collect_id) " +
                                "VALUES (@oapi_job_id, @user_login_id, @user_name, @group_name, @start_time, @state, @aborted_reason, @job_type, " +
                                "@print_document_name, @scan_type, @scan_to, @device_id, @joblog_collect_id)",
                                DBAccessUtility.CreateParameter(joblogCollectJobinfo));

                            // 挿入したジョブ情報のIdを取得（joblogCollectSurfaceの外部キー用）
                            joblogCollectJobinfo.Id = core.GetLastInsertRowId();

                            // Each surface gets the new job's row id as its joblog_id. This must
                            // directly follow the job insert, so that GetLastInsertRowId returns
                            // the job row and not a surface row.
                            foreach (JoblogCollectSurface joblogCollectSurfaceEntity in joblogCollectSurface)
                            {
                                // Null埋め処理
                                joblogCollectSurfaceEntity.JoblogId = joblogCollectJobinfo.Id;

                                // ジョブログ曖昧情報挿入処理
                                core.ExecuteNonQuery(
                                    "INSERT INTO joblog_collect_surface (joblog_id, joblog_collect_id, device_id, paper_size, two_sided, color, num_surfaces, report1_type) " +
                                    "VALUES (@joblog_id, @joblog_collect_id, @device_id, @paper_size, @two_sided, @color, @num_surfaces, @report1_type)",
                                    DBAccessUtility.CreateParameter(joblogCollectSurfaceEntity));
                            }
                        }
                    }
                }

                // The result row is optional and independent of whether any jobs were inserted.
                if (joblogCollectInfoResultContainer.JobLogCollectResult != null)
                {
                    // ジョブログ結果挿入処理
                    core.ExecuteNonQuery(
                        "INSERT INTO joblog_collect_result (joblog_collect_id, device_id, collected_status) " +
                        "VALUES (@joblog_collect_id, @device_id, @collected_status)",
                        DBAccessUtility.CreateParameter(joblogCollectInfoResultContainer.JobLogCollectResult));
                }

                // joblogCollectDate is dereferenced without a null check, so it must be supplied.
                // On failure the timestamps and sequence number are reset, and the merge below
                // refills them from the stored row if one exists.
                if (joblogCollectDate.LastCollectedStatus != (int)DataCollectResultType.Success)
                {
                    // 取得失敗時は以前の取得情報を引き継がない（初回取得と同等の取り扱いとする）
                    joblogCollectDate.FirstCollectedDatetime = null;
                    // The reset values are later compared to the stored ones, and nulls or 0 let
                    // the stored values win.
                    joblogCollectDate.LastCollectedDatetime = null;
                    // Zero counts as not set, because the merge only copies the stored number when
                    // the incoming one is 0 or less.
                    joblogCollectDate.NextSequentialNumber = 0;
                }

                // A retry result is stored under the normal Joblog condition, so the merge below
                // reads and replaces the Joblog row for the device.
                if (joblogCollectDate.CollectCondition == (int)DataCollectConditionType.JoblogRetry)
                {
                    // This return leaves only the lambda. Jobs and the result inserted above are
                    // kept, but joblog_collect_date is not changed.
                    if (joblogCollectDate.LastCollectedStatus == (int)DataCollectResultType.JoblogRetryNoData)
                    {
                        // The JoblogRetryNoData status itself is never written to the date table
                        // through this path.
                        return; // 前回取得時にデータ存在しない旨を返却されたので、リトライ移行はない
                    }
                    else
                    {
                        // リトライ成功なら通常ステータスに戻す
                        joblogCollectDate.CollectCondition = (int)DataCollectConditionType.Joblog;
                    }
                }

                // ステータス変更前の収集情報読み込み
                using (SQLiteDataReader dr = core.ExecuteReader(
                    "SELECT first_collected_datetime, last_collected_datetime, next_sequential_number, retry_flag " +
                    "FROM joblog_collect_date WHERE collect_condition = @collect_condition AND device_id = @device_id",
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64, "collect_condition", joblogCollectDate.CollectCondition),
                        DBAccessUtility.CreateParameter(DbType.Int64, "device_id", joblogCollectDate.DeviceId),
                    }))
                {
                    // Merges the stored row into the incoming entity in the same way as
                    // AddDataCollectDate, plus the sequence number. The stored row is then deleted
                    // and the merged entity inserted for the (collect_condition, device_id) pair.
                    if (dr.HasRows)
                    {
                        // get entity
                        var dbHelper = new DatabaseReadHelper(dr, new Type[] { typeof(JoblogCollectDate) });
                        // The return value is not checked. HasRows is the guard that a row exists.
                        dbHelper.Read(true);
                        // Only first/last time, next sequence number and retry flag are selected,
                        // so only those fields are meaningful on this entity.
                        JoblogCollectDate currentDataCollectDate = dbHelper.GetEntity<JoblogCollectDate>(new JoblogCollectDate());

                        // Null埋め処理
                        if (currentDataCollectDate.FirstCollectedDatetime != null)
                        {
                            // Once set, the stored first time always wins over the incoming one.
                            joblogCollectDate.FirstCollectedDatetime = currentDataCollectDate.FirstCollectedDatetime;
                        }

                        // A null incoming last time, for example after a failure, keeps the stored
                        // last time.
                        if (joblogCollectDate.LastCollectedDatetime == null)
                        {
                            // If no row exists, the null stays and is inserted as is.
                            joblogCollectDate.LastCollectedDatetime = currentDataCollectDate.LastCollectedDatetime;
                        }

                        // For example, incoming 0 and stored 120 saves 120. Incoming 130 replaces
                        // the stored value.
                        if (joblogCollectDate.NextSequentialNumber <= 0)
                        {
                            // Copies the stored number even when it is itself 0.
                            joblogCollectDate.NextSequentialNumber = currentDataCollectDate.NextSequentialNumber;
                        }

                        // Unlike the data-collect version, a stored true survives only when the
                        // status is JoblogRetryNoData. Any other status, failures included, lets
                        // an incoming false clear it.
                        if (currentDataCollectDate.RetryFlag && !joblogCollectDate.RetryFlag)
                        {
                            // Because JoblogRetry conditions with this status returned earlier,
                            // this case is reached only under other conditions, such as Joblog.
                            if (joblogCollectDate.LastCollectedStatus == (int)DataCollectResultType.JoblogRetryNoData)
                            {
                                // The raised flag is written by the insert below in place of the
                                // incoming false.
                                joblogCollectDate.RetryFlag = true;
                            }
                        }
                    }
                }

                // 削除
                core.ExecuteNonQuery(
                    "DELETE FROM joblog_collect_date WHERE collect_condition = @collect_condition AND device_id = @device_id",
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64, "collect_condition", joblogCollectDate.CollectCondition),
                        DBAccessUtility.CreateParameter(DbType.Int64, "device_id", joblogCollectDate.DeviceId),
                    });

                // 挿入
                core.ExecuteNonQuery(
                    "INSERT INTO joblog_collect_date (collect_condition, device_id, first_collected_datetime, last_collected_datetime, last_data_collect_id, last_collected_status, next_sequential_number, retry_flag) " +
                    "VALUES (@collect_condition, @device_id, @first_collected_datetime, @last_collected_datetime, @last_data_collect_id, @last_collected_status, @next_sequential_number, @retry_flag)",
                    DBAccessUtility.CreateParameter(joblogCollectDate));
                });
        }
        #endregion

        #region Database update
        /// <summary>
        /// 不要データベースファイルを削除する.
        /// </summary>
        public static void DeleteUnnecessaryDbFile()
        {
            // Only passes the call on. Which files count as unnecessary is decided by
            // DBAccessCore.
            DBAccessCore.DeleteUnnecessaryDbFile();
        }
        #endregion

        #region Timer control
        /// <summary>
        /// レポートスケジュール情報の登録.
        /// </summary>
        /// <param name="reportScheduleContainer">レポートスケジュール情報.</param>
        /// <returns>登録したレポートスケジュールID.</returns>
        public static long AddReportScheduleCollection(
            ReportScheduleContainer reportScheduleContainer)
        {
            // Holds the new schedule's row id. It is also copied into every group entity before
            // the groups are inserted.
            long result = 0;

            using (var dbAccess = new DBAccessCore())
            {
                // Reused for the schedule INSERT and then for the group INSERT.
                string query = string.Empty;
                // Selects the databases holding report_schedule and report_group.
                Type[] entityTypes = { typeof(ReportSchedule), typeof(ReportGroup) };

                // Both tables are reached through this one DBAccessCore instance.
                dbAccess.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                // The schedule and its groups are inserted in one transaction and committed
                // together.
                dbAccess.BeginTransaction();

                // レポートスケジュール情報を登録する
                query = "INSERT INTO report_schedule (" +
                    "report_format_id, report_name, notify_type, mail_address, mail_subject, start_datetime, end_date_flag, end_date, " +
                    "last_exec_start_datetime, last_exec_datetime, recurrence_type, recurrence_day_of_week, recurrence_day_of_month, " +
                    "recurrence_day_of_year, report_period, time_range_flag, time_range_from, time_range_to, date_range_previous, " +
                    "date_range_span, date_range_from_flag, date_range_from" +
                    ") VALUES (" +
                    "@report_format_id, @report_name, @notify_type, @mail_address, @mail_subject, @start_datetime, @end_date_flag, @end_date, " +
                    "@last_exec_start_datetime, @last_exec_datetime, @recurrence_type, @recurrence_day_of_week, @recurrence_day_of_month, " +
                    "@recurrence_day_of_year, @report_period, @time_range_flag, @time_range_from, @time_range_to, @date_range_previous, " +
                    "@date_range_span, @date_range_from_flag, @date_range_from" +
                    ")";

                // settingsデータベースに更新
                dbAccess.ExecuteNonQuery(query, DBAccessUtility.CreateParameter(reportScheduleContainer.ReportSchedule));

                // Idを取得
                result = dbAccess.GetLastInsertRowId();

                // グループ情報を登録する
                query = "INSERT INTO report_group (" +
                    "report_schedule_id, group_id" +
                    ") VALUES (" +
                    "@report_schedule_id, @group_id" +
                    ")";

                // The caller's group entities are changed in place: each gets the new schedule id.
                // An empty list stores a schedule with no groups.
                foreach (var reportGroup in reportScheduleContainer.ReportGroupList)
                {
                    // Must be set before the insert, because CreateParameter reads
                    // report_schedule_id from the entity.
                    reportGroup.ReportScheduleId = result;

                    // The same query text is executed once per group, with new parameters each
                    // time.
                    dbAccess.ExecuteNonQuery(query, DBAccessUtility.CreateParameter(reportGroup));
                }

                // Commits the schedule row and all group rows.
                dbAccess.Commit();

                // Closes the connection explicitly before the using block disposes it.
                dbAccess.Close();
            }

            // The id read right after the schedule insert, before any group insert, so it is not a
            // group row id.
            return result;
        }

        /// <summary>
        /// レポートスケジュール情報の更新.
        /// </summary>
        /// <param name="reportScheduleContainer">レポートスケジュール情報.</param>
        /// <returns>影響を受けた行数【正常に処理された場合は 1 を返す】.</returns>
        public static int UpdateReportScheduleCollection(
            ReportScheduleContainer reportScheduleContainer)
        {
            // Ends up as the UPDATE's row count: 0 when no schedule has this id.
            int result = 0;

            using (var dbAccess = new DBAccessCore())
            {
                // Selects the databases holding report_schedule and report_group.
                Type[] entityTypes = { typeof(ReportSchedule), typeof(ReportGroup) };

                // Both tables are edited through this one connection.
                dbAccess.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                // The group delete, the schedule update and the group re-insert share this
                // transaction.
                dbAccess.BeginTransaction();

                // グループ情報を削除
                dbAccess.ExecuteNonQuery(
                    "DELETE FROM report_group WHERE report_schedule_id = @report_schedule_id",
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64, "report_schedule_id", reportScheduleContainer.ReportSchedule.Id),
                    });

                // レポートスケジュール情報を更新
                result = dbAccess.ExecuteNonQuery(
                    "UPDATE report_schedule SET report_format_id = @report_format_id, report_name = @report_name, notify_type = @notify_type, mail_address = @mail_address, mail_subject = @mail_subject, " +
                    "start_datetime = @start_datetime, end_date_flag = @end_date_flag, end_date = @end_date, recurrence_type = @recurrence_type, " +
                    "recurrence_day_of_week = @recurrence_day_of_week, recurrence_day_of_month = @recurrence_day_of_month, " +
                    "recurrence_day_of_year = @recurrence_day_of_year, report_period =  @report_period, " +
                    "time_range_flag = @time_range_flag, time_range_from = @time_range_from, time_range_to = @time_range_to, " +
                    "date_range_previous = @date_range_previous, date_range_span = @date_range_span, " +
                    "date_range_from_flag = @date_range_from_flag, date_range_from = @date_range_from WHERE id = @id",
                    DBAccessUtility.CreateParameter(reportScheduleContainer.ReportSchedule));

                // グループ情報を登録する
                if (reportScheduleContainer.ReportGroupList[0].ReportScheduleId != 0)
                {
                    // Reached only when the first group's ReportScheduleId is non-zero, which
                    // requires a non-empty list. When it is 0, the groups deleted above are not
                    // replaced. Group ids come from the entities and are not set from the schedule
                    // here.
                    foreach (var reportGroup in reportScheduleContainer.ReportGroupList)
                    {
                        // Each group's report_schedule_id comes from its entity, not from
                        // ReportSchedule.Id.
                        dbAccess.ExecuteNonQuery(
                            "INSERT INTO report_group (report_schedule_id, group_id) VALUES (@report_schedule_id, @group_id)",
                            DBAccessUtility.CreateParameter(reportGroup));
                    }
                }

                // Commits even if the UPDATE matched no row, so the group delete still takes
                // effect.
                dbAccess.Commit();

                // The UPDATE above leaves last_exec_start_datetime, last_exec_datetime and
                // next_schedule_datetime unchanged. The next two methods set the first and the
                // last of these.
                dbAccess.Close();
            }

            // Returns the schedule UPDATE count, not the number of groups inserted.
            return result;
        }

        /// <summary>
        /// グループ情報の取得.
        /// </summary>
        /// <param name="groupId">GroupID.</param>
        /// <returns>デバイス情報の配列.</returns>
        public static List<Device> GetReportGroupMemberDevice(long groupId)
        {
            // Only passes the call on. The device list comes from ReportDataHelper for the given
            // group id.
            return ReportDataHelper.GetGroupMemberDevices(groupId);
        }

        /// <summary>
        /// レポートスケジュール情報の更新（日時のみ）.
        /// </summary>
        /// <param name="reportScheduleId">レポートスケジュールのID.</param>
        /// <param name="lastExecStartDate">レポート実行開始日時.</param>
        /// <returns>影響を受けた行数【正常に処理された場合は 1 を返す】.</returns>
        public static int UpdateReportScheduleLastExecStartDate(long reportScheduleId, DateTime lastExecStartDate)
        {
            // Stays 0 when no schedule row has the given id.
            int result = 0;

            using (var dbAccess = new DBAccessCore())
            {
                // Only the database holding report_schedule is opened.
                Type[] entityTypes = { typeof(ReportSchedule) };

                // Opens only the databases derived from ReportSchedule.
                dbAccess.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                // A single-statement transaction, committed below.
                dbAccess.BeginTransaction();

                // Touches only the start time, leaving last_exec_datetime and the schedule
                // settings as they are.
                string query = "UPDATE report_schedule SET last_exec_start_datetime = @start WHERE id = @id";

                // Parameter order does not matter: @id and @start are bound by name.
                result = dbAccess.ExecuteNonQuery(
                    query,
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64, "id", reportScheduleId),
                        DBAccessUtility.CreateParameter(DbType.DateTime, "start", lastExecStartDate),
                    });

                // Commits whatever the row count is.
                dbAccess.Commit();

                // Closes before disposal, like the other DBAccessCore methods here.
                dbAccess.Close();
            }

            // Returns 0 for an unknown id, otherwise the number of rows updated.
            return result;
        }

        /// <summary>
        /// レポートスケジュール情報の更新（次回実行日時のみ）.
        /// </summary>
        /// <param name="reportScheduleId">レポートスケジュールのID.</param>
        /// <param name="nextSchedule">次回実行日時.</param>
        /// <returns>影響を受けた行数【正常に処理された場合は 1 を返す】.</returns>
        public static int UpdateReportScheduleNextSchedule(long reportScheduleId, DateTime? nextSchedule)
        {
            // Stays 0 when no schedule row has the given id.
            int result = 0;

            using (var dbAccess = new DBAccessCore())
            {
                // Only the database holding report_schedule is opened.
                Type[] entityTypes = { typeof(ReportSchedule) };

                // Opens only the databases derived from ReportSchedule.
                dbAccess.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                // A single-statement transaction, committed below.
                dbAccess.BeginTransaction();

                // next_schedule_datetime is not among the columns written by
                // AddReportScheduleCollection or UpdateReportScheduleCollection. This method is
                // the only one here that sets it.
                string query = "UPDATE report_schedule SET next_schedule_datetime = @next WHERE id = @id";

                // A null nextSchedule is passed to CreateParameter as is.
                result = dbAccess.ExecuteNonQuery(
                    query,
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64, "id", reportScheduleId),
                        DBAccessUtility.CreateParameter(DbType.DateTime, "next", nextSchedule),
                    });

                // Commits whatever the row count is.
                dbAccess.Commit();

                // Closes before disposal, like the other DBAccessCore methods here.
                dbAccess.Close();
            }

            // Returns 0 for an unknown id, otherwise the number of rows updated.
            return result;
        }
        #endregion
    }
}
