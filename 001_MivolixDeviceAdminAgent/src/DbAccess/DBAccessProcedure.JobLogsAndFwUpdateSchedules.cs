/*
 * Reads and updates job-log records and builds usage reports from them, and adds and reads
 * firmware-update schedules, all through static methods that open SQLite database files via
 * DBAccessCore and DBAccessCoreMultiple. Job-log data is spread over several database files, so
 * each reader opens one core per file and concatenates the rows, and the report queries retry the
 * whole pass when SQLite reports a lock. Adding a schedule first commits the schedule row to get
 * its id, then writes one set of file, clause and device rows per device, each in its own
 * committed transaction. While that runs, the shared counter _lockFlag_fw_update_schedule_device
 * is raised, and each device pass is followed by a forced collection and a database-file rotation
 * check. If a device pass fails, the already committed schedule is deleted again by id.
 */
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// DB アクセスプロシージャ.
    /// </summary>
    public static partial class DBAccessProcedure
    {
        #region ItemLogManager用

        /// <summary>
        /// Pages through job-log rows from every job-log database file as one sequence: readCount
        /// counts rows across all files, and a row is kept only when offset &lt;= readCount &lt;
        /// offset + maxCount. For example, offset 10 and maxCount 5 give maxReadCount 15, so rows
        /// 10 to 14 are returned and reading stops when row 15 is reached. A null maxCount means no
        /// upper limit, and maxCount 0 returns an empty list.
        /// </summary>
        public static List<JoblogCollectJobinfo> GetJoblogCollectJobInfo(long offset = 0, long? maxCount = null)
        {
            // フィールドの並びはUpdateJoblogCollectJobInfo()に合わせる
            var joblogCollects = new List<JoblogCollectJobinfo>();

            // The multiple-core wrapper owns every core opened below and disposes them together
            // when this block ends.
            using (var dll = new DBAccessCoreMultiple())
            {
                List<DBAccessCore> cores = new();

                // One core is opened per file, in the order SortDbNames gives for false, so the
                // global row count, and with it what offset and maxCount select, depends on this
                // order.
                foreach (var it in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<JoblogCollectJobinfo>()), false))
                {
                    cores.Add(dll.Open(new string[] { it }));
                }

                // sql
                var sql = @"SELECT * FROM joblog_collect_jobinfo;";

                // 読み込んだ件数
                long readCount = 0;

                // 読み込み件数の最大値
                long maxReadCount = maxCount.HasValue ? offset + maxCount.Value : long.MaxValue;

                // Set once the page is full so the outer loop over files also stops, not just the
                // row loop of the current file.
                var readDone = false;

                // DBから情報を取得
                foreach (var core in cores)
                {
                    using (var dataReader = core.ExecuteReader(sql))
                    {
                        // A file without rows adds nothing to readCount, so skipping it leaves the
                        // paging unchanged.
                        if (!dataReader.HasRows)
                        {
                            continue;
                        }

                        var databaseReadHelper = new DatabaseReadHelper(dataReader);

                        while (databaseReadHelper.Read())
                        {
                            // Rows before offset fall through both branches and are only counted,
                            // so they are read but never built into entities.
                            if ((offset <= readCount) && (readCount < maxReadCount))
                            {
                                var joblog = databaseReadHelper.GetEntity(new JoblogCollectJobinfo());

                                joblogCollects.Add(joblog);
                            }
                            else if (maxReadCount <= readCount)
                            {
                                // The row that reaches maxReadCount is read but neither added nor
                                // counted, so readCount stays at maxReadCount.
                                readDone = true;
                                break;
                            }

                            readCount++;
                        }
                    }

                    if (readDone)
                    {
                        break;
                    }
                }
            }

            return joblogCollects;
        }

        /// <summary>
        /// Writes every column of the job-log row whose id matches into whichever job-log file
        /// holds it, trying the files in turn and stopping at the first one where the update
        /// changes a row. Returns the affected row count from the last file tried, which is 0 when
        /// no file contains the id or no file exists.
        /// </summary>
        public static int UpdateJoblogCollectJobInfo(JoblogCollectJobinfo joblog)
        {
            int affect = 0;

            using (var dll = new DBAccessCoreMultiple())
            {
                // SortDbNames is called with true here but with false in the reader above, so
                // files are tried in a different order from the one used for paging.
                foreach (var it in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<JoblogCollectJobinfo>()), true))
                {
                    // Each try opens that file and begins a transaction on it within the shared
                    // wrapper, so every file tried so far stays open until the commit below.
                    affect = dll.OpenAndBeginTransaction(new string[] { it }).ExecuteNonQuery(@"UPDATE joblog_collect_jobinfo SET oapi_job_id=@oapi_job_id, user_login_id=@user_login_id, user_name=@user_name, group_name=@group_name, start_time=@start_time, state=@state, aborted_reason=@aborted_reason, job_type=@job_type, print_document_name=@print_document_name, scan_type=@scan_type, scan_to=@scan_to, device_id=@device_id, joblog_collect_id=@joblog_collect_id WHERE(id = @id);", DBAccessUtility.CreateParameter(joblog));

                    // An id is expected in at most one file, so the first positive count ends the
                    // search, and files after it are never opened.
                    if (affect > 0)
                    {
                        break;
                    }
                }

                // Commits the transactions of all files opened during the search, including those
                // where the update matched nothing.
                dll.Commit(false);

                dll.Close();
            }
            return affect;
        }
        #endregion //ItemLogManager用

        #region ReportManager用

        /// <summary>
        /// Returns every job with its surface details started in the half-open range [rangeFrom,
        /// rangeTo) on the given devices, sorted by start time within each database file. Files are
        /// appended in the order CreateJobLogDBAccessCoreList returns them, so the result is not
        /// sorted across files.
        /// </summary>
        public static List<JobLogHistoryData> GetReportJobLogHistory(IEnumerable<Device> deviceList, DateTime rangeFrom, DateTime rangeTo)
        {
            var reportLogList = new List<JobLogHistoryData>();

            using (var dll = new DBAccessCoreMultiple())
            {

                // Supplies the cores and the name of the surface table to join, and the joined
                // name must allow the joblog_collect_surface qualifier used in the ON clause.
                List<DBAccessCore> cores = CreateJobLogDBAccessCoreList(dll, out var joblogSurfaceTableName);

                // sql
                var sql = @"SELECT id, oapi_job_id, start_time, job_type, scan_type, user_login_id, user_name, group_name, state, aborted_reason, job_type, print_document_name, scan_type, scan_to, joblog_collect_jobinfo.device_id, paper_size, two_sided, color, num_surfaces FROM joblog_collect_jobinfo INNER JOIN " + joblogSurfaceTableName + " ON joblog_collect_jobinfo.id == joblog_collect_surface.joblog_id WHERE (start_time >= @range_from AND start_time < @range_to) ";

                // The start bound is inclusive and the end bound exclusive, so consecutive ranges
                // such as one day after another never count a job twice.
                var param = new List<SQLiteParameter>() {
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", rangeFrom),
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", rangeTo)
                };

                // The filter builder appends its own parameters to param, so the array passed to
                // the query must only be built after this call.
                sql += CreateDeviceFilderSQLAndAddSqlParamter(deviceList, param);
                // Relies on the text before it ending with a space so the keywords stay separate
                // once concatenated.
                sql += @"ORDER BY start_time;";

                SQLiteParameter[] sqlParams = param.ToArray();

                // Counts lock failures: the sixth one is rethrown, so the whole query runs at most
                // six times, with a one-second pause between attempts.
                int sqlExeCount = 0;

                // Each attempt reruns the query on every core from the first one, which is why a
                // lock failure clears the partly filled list before waiting.
                while (true)
                {

                    try
                    {
                        foreach (var core in cores)
                        {
                            // DBから情報を取得
                            using (var dataReader = core.ExecuteReader(sql, sqlParams))
                            {
                                if (!dataReader.HasRows)
                                {
                                    continue;
                                }

                                var databaseReadHelper = new DatabaseReadHelper(dataReader);

                                while (databaseReadHelper.Read())
                                {
                                    var data = databaseReadHelper.GetEntity(new JobLogHistoryData());

                                    // Null, empty and whitespace-only names are all turned into
                                    // string.Empty, so report code never sees null or
                                    // blank-but-non-empty values in these fields.
                                    if (string.IsNullOrWhiteSpace(data.GroupName))
                                    {
                                        data.GroupName = string.Empty;
                                    }
                                    if (string.IsNullOrWhiteSpace(data.UserLoginId))
                                    {
                                        data.UserLoginId = string.Empty;
                                    }
                                    if (string.IsNullOrWhiteSpace(data.UserName))
                                    {
                                        data.UserName = string.Empty;
                                    }

                                    reportLogList.Add(data);
                                }
                            }
                        }

                        break;  // ループ脱出
                    }
                    catch (SQLiteException ex)
                    {
                        // Only a lock result is retried, and any other SQLite error, as well as
                        // any non-SQLite exception, leaves the method at once.
                        if (ex.ResultCode != SQLiteErrorCode.Locked)
                        {
                            // LOCK以外のエラー
                            throw;
                        }

                        sqlExeCount++;
                        if (sqlExeCount > 5)
                        {
                            // リトライ回数オーバー
                            throw;
                        }

                        //1秒待ち再実行
                        reportLogList.Clear();
                        Thread.Sleep(1000);
                    }
                }

                // Commits the transactions the wrapper opened for its cores before the connections
                // are closed.
                dll.Commit(false);

                dll.Close();
            }

            return reportLogList;
        }

        /// <summary>
        /// Sums printed surfaces per group, user and report1_type for jobs started in [rangeFrom,
        /// rangeTo) on the given devices. Sums are made per database file, so the same group and
        /// user found in two files produce two separate entries that the caller has to merge.
        /// </summary>
        public static List<JobLogUsagePerUser> GetReportJobLogUsagePerUser(IEnumerable<Device> deviceList, DateTime rangeFrom, DateTime rangeTo)
        {
            //同一ジョブIDで複数デバイスからの集計となってしまっているためデバイステーブルにjoinしてユニークなデータを作成使用する
            var jobLogUsagePerUserList = new List<JobLogUsagePerUser>();
            using (var dll = new DBAccessCoreMultiple())
            {
                // Cores and surface table name come from the same helper as the job history
                // report, so both reports read the same set of files.
                List<DBAccessCore> cores = CreateJobLogDBAccessCoreList(dll, out var joblogSurfaceTableName);

                // sql
                var joblogCollectJobinfoTableName = "(SELECT * FROM joblog_collect_jobinfo INNER JOIN device ON joblog_collect_jobinfo.device_id = device.id GROUP BY oapi_job_id , sn) AS joblog_collect_jobinfo ";

                // The inner GROUP BY oapi_job_id, sn keeps one job row per job id and device
                // serial number, and SQLite takes the other columns of that row from one of the
                // grouped rows, so which row's id is joined to surfaces is not fixed.
                var sql = @"SELECT user_login_id, group_name, report1_type, sum(num_surfaces) as num_surfaces FROM " + joblogCollectJobinfoTableName + "INNER JOIN " + joblogSurfaceTableName + " ON joblog_collect_jobinfo.id == joblog_collect_surface.joblog_id WHERE (start_time >= @range_from AND start_time < @range_to) ";

                var param = new List<SQLiteParameter>() {
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", rangeFrom),
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", rangeTo)
                };

                // Device filter parameters are added to param here and must be in place before
                // ToArray below.
                sql += CreateDeviceFilderSQLAndAddSqlParamter(deviceList, param);

                sql += @"GROUP BY group_name, user_login_id, report1_type;";

                SQLiteParameter[] sqlParams = param.ToArray();

                // Same retry rule as the job history report: up to six runs in all, and only for
                // lock errors.
                int sqlExeCount = 0;

                while (true)
                {
                    try
                    {
                        foreach (var core in cores)
                        {
                            // DBから情報を取得
                            using (var dataReader = core.ExecuteReader(sql, sqlParams))
                            {
                                if (!dataReader.HasRows)
                                {
                                    continue;
                                }

                                var databaseReadHelper = new DatabaseReadHelper(dataReader);

                                while (databaseReadHelper.Read())
                                {
                                    var data = databaseReadHelper.GetEntity(new JobLogUsagePerUser());

                                    // Empty or whitespace group and login id become string.Empty
                                    // so that such rows form a single blank bucket in the caller.
                                    if (string.IsNullOrWhiteSpace(data.GroupName))
                                    {
                                        data.GroupName = string.Empty;
                                    }
                                    if (string.IsNullOrWhiteSpace(data.UserLoginId))
                                    {
                                        data.UserLoginId = string.Empty;
                                    }

                                    jobLogUsagePerUserList.Add(data);
                                }
                            }
                        }

                        break;  // ループ脱出
                    }
                    catch (SQLiteException ex)
                    {
                        if (ex.ResultCode != SQLiteErrorCode.Locked)
                        {
                            // LOCK以外のエラー
                            throw;
                        }

                        sqlExeCount++;
                        if (sqlExeCount > 5)
                        {
                            // リトライ回数オーバー
                            throw;
                        }

                        //1秒待ち再実行
                        jobLogUsagePerUserList.Clear();
                        Thread.Sleep(1000);
                    }
                }

                // Commits the transactions the wrapper started on its cores before they are
                // closed.
                dll.Commit(false);

                dll.Close();
            }

            return jobLogUsagePerUserList;
        }

        /// <summary>
        /// Sums printed surfaces per group and report1_type for jobs started in [rangeFrom,
        /// rangeTo) on the given devices, with the same per-file summing, deduplication and lock
        /// retries as the per-user report.
        /// </summary>
        public static List<JobLogUsagePerDepartment> GetReportJobLogUsagePerDepartment(IEnumerable<Device> deviceList, DateTime rangeFrom, DateTime rangeTo)
        {
            //同一ジョブIDで複数デバイスからの集計となってしまっているためデバイステーブルにjoinしてユニークなデータを作成使用する
            var jobLogUsagePerDepartmentList = new List<JobLogUsagePerDepartment>();
            using (var dll = new DBAccessCoreMultiple())
            {
                List<DBAccessCore> cores = CreateJobLogDBAccessCoreList(dll, out var joblogSurfaceTableName);

                // sql
                var joblogCollectJobinfoTableName = "(SELECT * FROM joblog_collect_jobinfo INNER JOIN device ON joblog_collect_jobinfo.device_id = device.id GROUP BY oapi_job_id , sn) AS joblog_collect_jobinfo ";

                // Same deduplicated subquery as the per-user report, but grouped without the user
                // so all users of a group are added together.
                var sql = @"SELECT group_name, report1_type, sum(num_surfaces) as num_surfaces FROM " + joblogCollectJobinfoTableName + "INNER JOIN " + joblogSurfaceTableName + " ON joblog_collect_jobinfo.id == joblog_collect_surface.joblog_id WHERE (start_time >= @range_from AND start_time < @range_to) ";

                var param = new List<SQLiteParameter>() {
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", rangeFrom),
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", rangeTo)
                };

                // The device filter must be appended before the GROUP BY clause so its conditions
                // stay inside the WHERE part.
                sql += CreateDeviceFilderSQLAndAddSqlParamter(deviceList, param);

                sql += @"GROUP BY group_name, report1_type;";

                SQLiteParameter[] sqlParams = param.ToArray();

                // Counts lock failures for this report, ending in a rethrow once six runs have
                // failed.
                int sqlExeCount = 0;

                while (true)
                {
                    try
                    {
                        foreach (var core in cores)
                        {
                            // DBから情報を取得
                            using (var dataReader = core.ExecuteReader(sql, sqlParams))
                            {
                                if (!dataReader.HasRows)
                                {
                                    continue;
                                }

                                var databaseReadHelper = new DatabaseReadHelper(dataReader);

                                while (databaseReadHelper.Read())
                                {
                                    var data = databaseReadHelper.GetEntity(new JobLogUsagePerDepartment());

                                    // A blank group is turned into string.Empty, so every group
                                    // with no name ends up in one bucket per report1_type and
                                    // file.
                                    if (string.IsNullOrWhiteSpace(data.GroupName))
                                    {
                                        data.GroupName = string.Empty;
                                    }

                                    jobLogUsagePerDepartmentList.Add(data);
                                }
                            }
                        }

                        break;  // ループ脱出
                    }
                    catch (SQLiteException ex)
                    {
                        if (ex.ResultCode != SQLiteErrorCode.Locked)
                        {
                            // LOCK以外のエラー
                            throw;
                        }

                        sqlExeCount++;
                        if (sqlExeCount > 5)
                        {
                            // リトライ回数オーバー
                            throw;
                        }

                        //1秒待ち再実行
                        jobLogUsagePerDepartmentList.Clear();
                        Thread.Sleep(1000);
                    }
                }

                // Commits the transactions the wrapper opened for its cores before they are
                // closed.
                dll.Commit(false);

                dll.Close();
            }

            return jobLogUsagePerDepartmentList;
        }

        #endregion //ReportManager用

        #region scedule

        #region add

        /// <summary>
        /// FW更新スケジュールを追加する
        /// </summary>
        /// <param name="scheduleSummary"></param>
        /// <returns></returns>
        public static long AddFWUpdateSchedule(ScheduleSummary scheduleSummary, FwUpdateJobParameter inParameter)
        {
            // Stays 0 until the schedule row is inserted, and the error path below uses 0 to mean
            // there is nothing to delete.
            long scheduleId = 0;
            // Keeps its value between devices, so a device whose FirmwareFile is null is stored
            // with the file id of the previous device, or 0 for the first device.
            long firmWareFileId = 0;

            string sql = string.Empty;
            // Maps a firmware file path to the firmware_file_info id written for it, so devices
            // that name the same file share one stored copy.
            Dictionary<string, long> dicHeaderFileNames = new();
            // Splits the summary into the schedule row and one container per device, and the loop
            // below works on these containers.
            var ScheduleList = FWUpdateScheduleDTOConverter.FromFUpdateSchedule(scheduleSummary);

            // The schedule row gets its own connection and committed transaction, so it exists
            // before any device rows and stays even if a device pass fails, until the catch below
            // deletes it.
            using (var dll = new DBAccessCore())
            {
                dll.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(typeof(FwUpdateSchedule))));
                dll.BeginTransaction();

                sql = @"INSERT INTO fw_update_schedule (schedule_name, start_datetime, complete_schedule_datetime, complete_datetime, create_datetime, edit_datetime, fw_update_status, mode, recurrent_day, recurrent_datetime) VALUES (@schedule_name, @start_datetime, @complete_schedule_datetime, @complete_datetime, @create_datetime, @edit_datetime, @fw_update_status, @mode, @recurrent_day, @recurrent_datetime)";

                dll.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(ScheduleList.FirmwareUpdateSchedule));

                // The new row id becomes the schedule id used as fw_update_schedule_id in file and
                // clause rows and as the id of each schedule-device row.
                scheduleId = dll.GetLastInsertRowId();

                dll.Commit();

                dll.Close();
            }

            try
            {
                // スケジュールファイル操作の際にはデータベースファイルの管理をロックする
                Interlocked.Increment(ref _lockFlag_fw_update_schedule_device);

                // Each device is written in its own wrapper and committed on its own, so a failure
                // at device N leaves devices before N committed until the cleanup deletes the
                // schedule.
                foreach (var scheduleDevice in ScheduleList.FirmwareUpdateScheduleDeviceList)
                {
                    using (var dll = new DBAccessCoreMultiple())
                    {
                        // Opens the files that hold the firmware file, schedule-device and clause
                        // tables together so the three inserts share one transaction.
                        DBAccessCore core = dll.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(typeof(Entity.FirmwareFileInfo), typeof(FwUpdateScheduleDevice), typeof(FirmwareClause))));
                        // The transaction is started on the core just opened, and the wrapper's
                        // commit below ends it.
                        core.BeginTransaction();

                        //Update fw_update_process table
                        inParameter.SetFwUpdateProcess(scheduleDevice.FirmwareUpdateScheduleDevice.DeviceId, ProcessStateCode.Adding);

                        // 同じファイルが指定されているか
                        var detail = scheduleSummary.ScheduleDetailList.Find(item => item.DeviceId.Equals(scheduleDevice.FirmwareUpdateScheduleDevice.DeviceId.ToString()));

                        // Devices without a firmware file skip both the file and clause inserts.
                        if (scheduleDevice.FirmwareFile != null)
                        {
                            // Find returns null when no detail has this device id as its string,
                            // and the dereference here then throws into the outer catch, which
                            // deletes the schedule.
                            if (!dicHeaderFileNames.ContainsKey(detail.FirmwareFile.FilePath))
                            {
                                //Read Header File
                                scheduleDevice.FirmwareFile.RcxData = FWUpdateScheduleDTOConverter.ReadRCXData(detail.FirmwareFile.FilePath);

                                // An empty path with no header data is allowed, while a non-empty
                                // path that yields no data is treated as a failure and aborts the
                                // whole schedule.
                                if (scheduleDevice.FirmwareFile.RcxData == null && string.Empty != detail.FirmwareFile.FilePath)
                                {
                                    throw new SQLiteException();
                                }

                                sql = @"INSERT INTO firmware_file_info (rcx_data, fw_update_schedule_id, file_ext) VALUES (@rcx_data, @fw_update_schedule_id, @file_ext)";

                                // Links the file row to the schedule before it is written.
                                scheduleDevice.FirmwareFile.FwUpdateScheduleId = scheduleId;

                                // If inserting the header data fails, a second insert is tried
                                // with a reference instead of the data itself.
                                try
                                {
                                    // 1レコード目はそのまま登録する
                                    core.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(scheduleDevice.FirmwareFile));
                                }
                                catch
                                {
                                    //Quickfix
                                    string filename = Guid.NewGuid().ToString("N");

                                    // The random name keeps copies from different schedules or
                                    // devices from overwriting each other in the database
                                    // directory.
                                    string tmpDbPath = Path.Combine(DBAccessCore.GetDatabaseDirectory(), "firmware_file_info" + filename + ".db");

                                    // Copies the firmware file next to the database files,
                                    // overwriting any file of that name.
                                    File.Copy(detail.FirmwareFile.FilePath, tmpDbPath, true);

                                    byte[] data = Encoding.UTF8.GetBytes(tmpDbPath);

                                    // Pads the UTF-8 bytes of the copy's path with zero bytes, or
                                    // cuts them, to exactly 1024 bytes, and this is what is stored
                                    // as rcx_data instead of the file content.
                                    Array.Resize<byte>(ref data, 1024);

                                    scheduleDevice.FirmwareFile.RcxData = data;

                                    core.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(scheduleDevice.FirmwareFile));
                                }

                                // Drops the header bytes from the object once written, so later
                                // code holding this container does not keep the file data in
                                // memory.
                                scheduleDevice.FirmwareFile.RcxData = new byte[0];

                                // Read after the file insert succeeds, whichever of the two
                                // inserts it was, and before any clause insert changes the last
                                // row id.
                                firmWareFileId = core.GetLastInsertRowId();

                                // Clause rows are written only for files whose FileExt is 0, and
                                // each is linked to the file row, the schedule and this device.
                                if (scheduleDevice.FirmwareFile.FileExt == 0)
                                {
                                    //Read Clause File
                                    var tmpList = FWUpdateScheduleDTOConverter.GetClauseList(detail.ClauseData.FilePath);
                                    // An empty clause path with no clauses is allowed, while a
                                    // non-empty path that yields none aborts the whole schedule.
                                    if (tmpList.Count == 0 && string.Empty != detail.ClauseData.FilePath)
                                    {
                                        throw new SQLiteException();
                                    }
                                    foreach (var tmpItem in tmpList)
                                    {
                                        tmpItem.FirmwarefileId = firmWareFileId;
                                        tmpItem.FwUpdateScheduleId = scheduleId;
                                        tmpItem.DeviceId = scheduleDevice.FirmwareUpdateScheduleDevice.DeviceId;

                                        sql = @"INSERT INTO firmware_clause (firmwarefile_id, fw_update_schedule_id, device_id, language, clause) VALUES (@firmwarefile_id, @fw_update_schedule_id, @device_id, @language, @clause)";

                                        core.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(tmpItem));
                                    }
                                }

                                // Files with an empty path are not cached, so each such device
                                // gets its own file row.
                                if (detail.FirmwareFile.FilePath != string.Empty)
                                {
                                    dicHeaderFileNames.Add(detail.FirmwareFile.FilePath, firmWareFileId);
                                }
                            }
                            else
                            {

                                // A file already written for an earlier device is reused by id,
                                // and no new file or clause rows are written for this device.
                                firmWareFileId = dicHeaderFileNames[detail.FirmwareFile.FilePath];
                            }
                        }

                        sql = @"INSERT INTO fw_update_schedule_device (id, device_id, firmwarefile_id, type, model_name, update_version, base_version, start_datetime, complete_datetime, fw_update_status, header_file_rcx, base_full_version, update_full_version, section_b1, section_b3, section_b4, file_ext) VALUES (@id, @device_id, @firmwarefile_id, @type, @model_name, @update_version, @base_version, @start_datetime, @complete_datetime, @fw_update_status, @header_file_rcx, @base_full_version, @update_full_version, @section_b1, @section_b3, @section_b4, @file_ext)";

                        // The schedule-device row carries the schedule id in its id column, so all
                        // devices of one schedule share that id and are told apart by device_id.
                        scheduleDevice.FirmwareUpdateScheduleDevice.Id = scheduleId;
                        scheduleDevice.FirmwareUpdateScheduleDevice.FirmwarefileId = firmWareFileId;

                        core.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(scheduleDevice.FirmwareUpdateScheduleDevice));

                        //Update fw_update_process table
                        inParameter.SetFwUpdateProcess(scheduleDevice.FirmwareUpdateScheduleDevice.DeviceId, ProcessStateCode.Complete);

                        // Commits this device's file, clause and device rows together, before the
                        // process state of the next device is set.
                        dll.Commit(false);

                        dll.Close();
                    }
                    //すべて同一DBへのアクセスのためここで GC を行う
                    GC.Collect();  // GC を走らせないとDB の .db ファイルが解放されずエラーが発生するため

                    //アクセス完了後にファイルバックアップの実行を行う
                    DBAccessCore.CheckAndRotateFwDbFile();
                }

                // 処理完了のためフラグをクリアする
                Interlocked.Decrement(ref _lockFlag_fw_update_schedule_device);
            }
            catch (Exception e)
            {
                // 内部で例外が起こった場合でもフラグは戻す
                Interlocked.Decrement(ref _lockFlag_fw_update_schedule_device);
                // エラーの場合はファイル、及びDBを削除する
                if (scheduleId != 0)
                {
                    // Removes the schedule, with its device rows committed so far, by the same id
                    // this method returned from the first insert.
                    DBAccessProcedure.DeleteFWUpdateSchedule(scheduleId.ToString());
                }

                // Every failure, including the SQLite exceptions raised above, is rethrown as a
                // plain Exception whose message is the full text of the original, so callers
                // cannot catch it by its original type.
                throw new Exception(e.ToString());
            }

            return scheduleId;
        }

        #endregion add

        #region select

        /// <summary>
        /// スケジュールの詳細情報を取得する（ファイル名の変更、ファイルの変更をを物理ファイル保存のために使用）
        /// </summary>
        /// <param name="fwScheduleId">スケジュールID</param>
        /// <returns>スケジュール詳細情報</returns>
        public static System.Collections.Generic.List<FwUpdateScheduleContainer> GetFWUpdateScheduleDetail(String fwScheduleId)
        {
            // Stays as this empty container if no schedule row matches, and is replaced by the
            // last row the first query returns.
            var entity = new FwUpdateScheduleContainer();
            long scheduleId = 0;
            // An id that does not parse leaves scheduleId at 0, so the query looks for a schedule
            // with id 0.
            long.TryParse(fwScheduleId, out scheduleId);

            using (var core = new DBAccessCore())
            {
                core.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(typeof(FwUpdateSchedule), typeof(Device), typeof(FwUpdateScheduleDevice))));
                core.BeginTransaction();

                // Reads the schedule row inside a transaction, which the commit below ends.
                using (var dataReader = core.ExecuteReader(@"SELECT * FROM fw_update_schedule WHERE id = @id"
                        , DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", scheduleId)))
                {
                    if (dataReader.HasRows)
                    {
                        var databaseReadHelper = new DatabaseReadHelper(dataReader, typeof(FwUpdateSchedule), typeof(Device), typeof(FwUpdateScheduleDevice));

                        while (databaseReadHelper.Read())
                        {
                            entity = new FwUpdateScheduleContainer()
                            {
                                FirmwareUpdateSchedule = databaseReadHelper.GetEntity(new FwUpdateSchedule()),
                                FirmwareUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>()
                            };
                        }
                    }
                }
                // Collects only devices still in use: the subquery drops devices whose delete_flag
                // is not 0, so a schedule can come back with fewer devices than were scheduled.
                List<FwUpdateScheduleDeviceContainer> scheduleDeviceList = new();
                var update_sql = "SELECT * FROM fw_update_schedule_device WHERE id = @fw_update_schedule_id" +
                        " AND device_id IN (SELECT id FROM device WHERE delete_flag = 0)";

                // Queries device rows by the id read from the schedule row, not by the parsed
                // argument.
                using (var dataReader = core.ExecuteReader(update_sql,
                    DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", entity.FirmwareUpdateSchedule.Id))
                )
                {
                    if (dataReader.HasRows)
                    {
                        var databaseReadHelper = new DatabaseReadHelper(dataReader, typeof(FwUpdateSchedule), typeof(Device), typeof(FwUpdateScheduleDevice));

                        while (databaseReadHelper.Read())
                        {
                            // Fills each column by name, so the result does not depend on the
                            // column order in the table.
                            var firmwareUpdateScheduleDevice = new FwUpdateScheduleDevice()
                            {
                                Id = databaseReadHelper.GetValue<long>("id"),
                                DeviceId = databaseReadHelper.GetValue<long>("device_id"),
                                FirmwarefileId = databaseReadHelper.GetValue<long>("firmwarefile_id"),
                                Type = databaseReadHelper.GetValue<int>("type"),
                                ModelName = databaseReadHelper.GetValue<string>("model_name"),
                                UpdateVersion = databaseReadHelper.GetValue<string>("update_version"),
                                BaseVersion = databaseReadHelper.GetValue<string>("base_version"),
                                StartDatetime = databaseReadHelper.GetValue<DateTime>("start_datetime"),
                                CompleteDatetime = databaseReadHelper.GetValue<DateTime>("complete_datetime"),
                                FwUpdateStatus = databaseReadHelper.GetValue<int>("fw_update_status"),
                                HeaderFileRcx = databaseReadHelper.GetValue<string>("header_file_rcx"),
                                BaseFullVersion = databaseReadHelper.GetValue<string>("base_full_version"),
                                UpdateFullVersion = databaseReadHelper.GetValue<string>("update_full_version"),
                                SectionB1 = databaseReadHelper.GetValue<int>("section_b1"),
                                SectionB3 = databaseReadHelper.GetValue<int>("section_b3"),
                                SectionB4 = databaseReadHelper.GetValue<int>("section_b4"),
                                FileExt = databaseReadHelper.GetValue<int>("file_ext")
                            };

                            // The file and clause objects carry only the ids that link them to
                            // this row, and their content is not read here.
                            scheduleDeviceList.Add(new FwUpdateScheduleDeviceContainer()
                            {
                                FirmwareUpdateScheduleDevice = firmwareUpdateScheduleDevice,
                                FirmwareFile = new Entity.FirmwareFileInfo()
                                {
                                    Id = firmwareUpdateScheduleDevice.FirmwarefileId,
                                    FwUpdateScheduleId = firmwareUpdateScheduleDevice.Id
                                },
                                ClauseData = new FirmwareClause()
                                {
                                    FirmwarefileId = firmwareUpdateScheduleDevice.FirmwarefileId,
                                    FwUpdateScheduleId = firmwareUpdateScheduleDevice.Id,
                                    DeviceId = firmwareUpdateScheduleDevice.DeviceId
                                }
                            });
                        }
                        // Set only when device rows exist, so without them the list is the one
                        // made when the schedule row was read.
                        entity.FirmwareUpdateScheduleDeviceList = scheduleDeviceList;
                    }
                }
                core.Commit();

                core.Close();
            }
            // Returns a single-element list even when nothing matched, in which case the element
            // is the empty container.
            return new List<FwUpdateScheduleContainer>() { entity };
        }

        /// <summary>
        /// Returns every schedule-device row, across all schedules, whose fw_update_status and
        /// section_b1 equal the fixed values in the query, each wrapped with file and clause
        /// objects that hold only the linking ids.
        /// </summary>
        public static List<FwUpdateScheduleDeviceContainer> GetFWUpdateSendCompleteDeviceDetail()
        {
            var updateScheduleDeviceContainerList = new List<FwUpdateScheduleDeviceContainer>();
            using (var core = new DBAccessCore())
            {
                core.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(typeof(FwUpdateScheduleDevice))));
                core.BeginTransaction();
                // Has no parameters and no schedule filter, so rows of every schedule that match
                // are returned.
                var update_sql = "SELECT * FROM fw_update_schedule_device WHERE fw_update_status = 22 AND section_b1 = 1";

                using (var dataReader = core.ExecuteReader(update_sql))
                {
                    if (dataReader.HasRows)
                    {
                        // The read helper is told only about the schedule-device table, since no
                        // other table is read here.
                        var databaseReadHelper = new DatabaseReadHelper(dataReader, typeof(FwUpdateScheduleDevice));

                        while (databaseReadHelper.Read())
                        {
                            var firmwareUpdateScheduleDevice = new FwUpdateScheduleDevice()
                            {
                                Id = databaseReadHelper.GetValue<long>("id"),
                                DeviceId = databaseReadHelper.GetValue<long>("device_id"),
                                FirmwarefileId = databaseReadHelper.GetValue<long>("firmwarefile_id"),
                                Type = databaseReadHelper.GetValue<int>("type"),
                                ModelName = databaseReadHelper.GetValue<string>("model_name"),
                                UpdateVersion = databaseReadHelper.GetValue<string>("update_version"),
                                BaseVersion = databaseReadHelper.GetValue<string>("base_version"),
                                StartDatetime = databaseReadHelper.GetValue<DateTime>("start_datetime"),
                                CompleteDatetime = databaseReadHelper.GetValue<DateTime>("complete_datetime"),
                                FwUpdateStatus = databaseReadHelper.GetValue<int>("fw_update_status"),
                                HeaderFileRcx = databaseReadHelper.GetValue<string>("header_file_rcx"),
                                BaseFullVersion = databaseReadHelper.GetValue<string>("base_full_version"),
                                UpdateFullVersion = databaseReadHelper.GetValue<string>("update_full_version"),
                                SectionB1 = databaseReadHelper.GetValue<int>("section_b1"),
                                SectionB3 = databaseReadHelper.GetValue<int>("section_b3"),
                                SectionB4 = databaseReadHelper.GetValue<int>("section_b4"),
                                FileExt = databaseReadHelper.GetValue<int>("file_ext")
                            };

                            updateScheduleDeviceContainerList.Add(new FwUpdateScheduleDeviceContainer()
                            {
                                FirmwareUpdateScheduleDevice = firmwareUpdateScheduleDevice,
                                FirmwareFile = new Entity.FirmwareFileInfo()
                                {
                                    Id = firmwareUpdateScheduleDevice.FirmwarefileId,
                                    FwUpdateScheduleId = firmwareUpdateScheduleDevice.Id
                                },
                                ClauseData = new FirmwareClause()
                                {
                                    FirmwarefileId = firmwareUpdateScheduleDevice.FirmwarefileId,
                                    FwUpdateScheduleId = firmwareUpdateScheduleDevice.Id,
                                    DeviceId = firmwareUpdateScheduleDevice.DeviceId
                                }
                            });
                        }
                    }
                }
                // Ends the read transaction started above, and an empty list is returned when no
                // row matches.
                core.Commit();

                core.Close();
            }
            return updateScheduleDeviceContainerList;
        }
        #endregion select
        #endregion scedule
    }
}
