/*
 * Purges aged or selected rows from log tables that are spread over several database files, and
 * reads or writes report formats, device parameters and alert group members. Most delete methods
 * open a transaction on every file holding the relevant tables through one DBAccessCoreMultiple,
 * run their statements, and commit all files together at the end. The id-based purges first
 * collect the ids of old parent rows from every file, then delete each parent where it is first
 * found and its child rows in every file. The report, device-parameter and alert-group methods use
 * a single DBAccessCore instead: open the files for the listed entity tables, begin, execute,
 * commit, close. Every cutoff uses deleteDate.Date, so the time of day is dropped and only rows
 * strictly earlier than midnight of that day match.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    public static partial class DBAccessProcedure
    {
        /// <summary>
        /// コレクトログ情報削除（指定日以前）
        /// </summary>
        public static int DeleteJobLogCollect(DateTime deleteDate)
        {
            // Counts only joblog_collect rows removed in the first pass; the jobinfo rows removed
            // in the second pass are never added, so the return value reflects parent collect logs
            // only.
            int structCount = 0;
            // First pass: a single multi-file holder keeps one open transaction per file for each
            // of the four joblog tables, so every delete below is committed together at the Commit
            // call.
            using (var db = new DBAccessCoreMultiple())
            {
                List<long> deleteIdList = new List<long>();
                // acs1 holds the joblog_collect files, acs3 result, acs4 jobinfo and acs5 surface;
                // each list lets a delete statement run only against files that contain its table.
                List<DBAccessCore> acs1 = new List<DBAccessCore>();
                List<DBAccessCore> acs3 = new List<DBAccessCore>();
                List<DBAccessCore> acs4 = new List<DBAccessCore>();
                List<DBAccessCore> acs5 = new List<DBAccessCore>();


                // Child-table files are opened before the parent-table files; the lists, not the
                // opening order, decide which files each statement touches.
                string tableName = EntityUtility.GetTableName<JoblogCollectSurface>();
                foreach(string db6 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), false))
                {
                    acs5.Add(db.OpenAndBeginTransaction(db6));
                }

                tableName = EntityUtility.GetTableName<JoblogCollectJobinfo>();
                foreach (string db5 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), false))
                {
                    acs4.Add(db.OpenAndBeginTransaction(db5));
                }

                tableName = EntityUtility.GetTableName<JoblogCollectResult>();
                foreach (string db4 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), false))
                {
                    acs3.Add(db.OpenAndBeginTransaction(db4));
                }

                tableName = EntityUtility.GetTableName<JoblogCollect>();
                foreach (string db3 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), false))
                {
                    acs1.Add(db.OpenAndBeginTransaction(db3));
                }

                // DBファイルのファイル名が古い順（昇順）に、削除対処のID情報を取得する
                string sqlDelete7 = "SELECT id FROM joblog_collect WHERE collected_datetime < @delete_date";
                // The cutoff parameter is built once and reused for every file; with deleteDate at
                // 15:30 on some day, .Date turns it into midnight of that day, so rows from
                // earlier that same day are kept.
                SQLiteParameter sqlParameterDeleteJobLogCollectd7 = DBAccessUtility.CreateParameter(System.Data.DbType.DateTime, "delete_date", deleteDate.Date);
                // Ids are gathered from all joblog_collect files into one list before any delete
                // runs, so no reader is still open while rows are being removed.
                foreach (DBAccessCore dbCore in acs1)
                {
                    using (SQLiteDataReader reader = dbCore.ExecuteReader(sqlDelete7, sqlParameterDeleteJobLogCollectd7))
                    {
                        // Files with no matching rows skip creating the read helper.
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper rh = new DatabaseReadHelper(reader);
                            while (rh.Read())
                            {
                                deleteIdList.Add(rh.GetValue<long>("id"));
                            }
                        }
                    }
                }

                string sqlDelete1 = "DELETE FROM joblog_collect_surface WHERE joblog_collect_id = @id";
                string sqlDelete2 = "DELETE FROM joblog_collect_jobinfo WHERE joblog_collect_id = @id";
                string sqlDelete3 = "DELETE FROM joblog_collect_result WHERE joblog_collect_id = @id";
                string sqlDelete4 = "DELETE FROM joblog_collect WHERE id = @id";
                // For each old id the parent row is deleted first, then the rows in result,
                // jobinfo and surface that reference it through joblog_collect_id.
                foreach (long deleteId in deleteIdList)
                {
                    SQLiteParameter sqlParameterDelete = DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", deleteId);
                    int rowCount = 0;
                    // The loop stops at the first file whose delete reports rows, so an id present
                    // in more than one joblog_collect file is removed only from the earliest file
                    // in acs1 order.
                    foreach (DBAccessCore dbCore in acs1)
                    {
                        rowCount = dbCore.ExecuteNonQuery(sqlDelete4, sqlParameterDelete);
                        // 削除対象のデータを早く見つければ処理対象のDBファイルを減らせる
                        if (rowCount > 0)
                        {
                            // rowCount is added only when a file actually deleted the id; ids
                            // found in no file add nothing.
                            structCount += rowCount;
                            break;
                        }
                    }

                    // Child deletes run in every file of their list with no early stop and their
                    // counts are discarded, so matching child rows are removed even if no parent
                    // row was deleted.
                    foreach (DBAccessCore dbCore in acs3)
                    {
                        dbCore.ExecuteNonQuery(sqlDelete3, sqlParameterDelete);
                    }

                    foreach (DBAccessCore dbCore in acs4)
                    {
                        dbCore.ExecuteNonQuery(sqlDelete2, sqlParameterDelete);
                    }

                    foreach (DBAccessCore dbCore in acs5)
                    {
                        dbCore.ExecuteNonQuery(sqlDelete1, sqlParameterDelete);
                    }
                }
                // Commit happens only after every id has been processed across all four table
                // lists.
                db.Commit(false);
                db.Close();
            }

            // Second pass, in its own transaction set: jobinfo rows are purged by their own
            // start_time, independently of whether their collect parent was old, along with the
            // surface rows linked to them.
            using (var db = new DBAccessCoreMultiple())
            {
                List<long> deleteIdList = new List<long>();
                List<DBAccessCore> acs1 = new List<DBAccessCore>();
                // Here acs1 is reused for jobinfo files and acs2 for surface files, a different
                // mapping from the first pass.
                List<DBAccessCore> acs2 = new List<DBAccessCore>();

                string tableName = EntityUtility.GetTableName<JoblogCollectSurface>();
                foreach (string db3 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), false))
                {
                    acs2.Add(db.OpenAndBeginTransaction(db3));
                }

                tableName = EntityUtility.GetTableName<JoblogCollectJobinfo>();
                foreach (string db3 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), false))
                {
                    acs1.Add(db.OpenAndBeginTransaction(db3));
                }

                // DBファイルのファイル名が古い順（昇順）に、削除対処のID情報を取得する
                string sqlDelete7 = "SELECT id FROM joblog_collect_jobinfo WHERE start_time < @delete_date";
                // Same truncated cutoff as the first pass, but compared against start_time instead
                // of collected_datetime.
                SQLiteParameter sqlParameterDeleteJobLogCollectd7 = DBAccessUtility.CreateParameter(System.Data.DbType.DateTime, "delete_date", deleteDate.Date);
                foreach (DBAccessCore dbCore in acs1)
                {
                    using (SQLiteDataReader reader = dbCore.ExecuteReader(sqlDelete7, sqlParameterDeleteJobLogCollectd7))
                    {
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper rh = new DatabaseReadHelper(reader);
                            while (rh.Read())
                            {
                                deleteIdList.Add(rh.GetValue<long>("id"));
                            }
                        }
                    }
                }

                // In this pass surface rows are matched on joblog_id, the jobinfo id, rather than
                // on joblog_collect_id.
                string sqlDelete1 = "DELETE FROM joblog_collect_surface WHERE joblog_id = @id";
                string sqlDelete2 = "DELETE FROM joblog_collect_jobinfo WHERE id = @id";

                foreach (long deleteId in deleteIdList)
                {
                    SQLiteParameter sqlParameterDelete = DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", deleteId);
                    // jobinfo delete stops at the first file that removes the id.
                    foreach (DBAccessCore dbCore in acs1)
                    {
                        // 削除対象のデータを早く見つければ処理対象のDBファイルを減らせる
                        if (dbCore.ExecuteNonQuery(sqlDelete2, sqlParameterDelete) > 0)
                        {
                            break;
                        }
                    }

                    // Unlike the first pass, surface deletes also stop at the first file reporting
                    // rows, so surface rows for the same id in later files remain.
                    foreach (DBAccessCore dbCore in acs2)
                    {
                        if (dbCore.ExecuteNonQuery(sqlDelete1, sqlParameterDelete) > 0)
                        {
                            break;
                        }
                    }
                }
                db.Commit(false);
                db.Close();
            }

            // Returns the first-pass parent count only; for example, 3 old collect logs and 10 old
            // jobinfo rows yield 3.
            return structCount;
        }


        /// <summary>
        /// 集計レポート情報削除
        /// </summary>
        public static int DeleteArchiveReport(DateTime deleteDate)
        {
            int structCount = 0;

            // Each file holding report_archive is opened inside the loop and the date-filtered
            // delete runs on it immediately; counts from all files are summed, e.g. 2, 0 and 5
            // deleted rows give 7.
            using (var db = new DBAccessCoreMultiple())
            {
                Type[] entityType = { typeof(ReportArchive) };
                // GetTableNames is given a one-element entity array, so only files containing
                // report_archive are listed.
                IEnumerable<string> dbNames = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityType)), false);

                string sqlDelete = "DELETE FROM report_archive WHERE created_datetime < @delete_date";
                SQLiteParameter sqlParameterDelete = DBAccessUtility.CreateParameter(System.Data.DbType.DateTime, "delete_date", deleteDate.Date);
                foreach (string dbName in dbNames)
                {
                    DBAccessCore dbAccessCore = db.OpenAndBeginTransaction(dbName);
                    structCount += dbAccessCore.ExecuteNonQuery(sqlDelete, sqlParameterDelete);
                }
                // All per-file deletes become permanent together here.
                db.Commit(false);
                db.Close();
            }
            return structCount;
        }

        /// <summary>
        /// アラートログ削除
        /// </summary>
        public static int DeleteAlertLog(DateTime deleteDate)
        {
            int structCount = 0;

            // Same open-and-delete-per-file pattern as DeleteArchiveReport, applied to alert_log
            // by created_datetime; returns the total rows removed over all files.
            using (var db = new DBAccessCoreMultiple())
            {
                Type[] entityType = { typeof(AlertLog) };
                IEnumerable<string> dbNames = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityType)), false);

                string sqlDelete = "DELETE FROM alert_log WHERE created_datetime < @delete_date";
                // The time part of deleteDate is dropped before comparison.
                SQLiteParameter sqlParameterDelete = DBAccessUtility.CreateParameter(System.Data.DbType.DateTime, "delete_date", deleteDate.Date);
                foreach (string dbName in dbNames)
                {
                    DBAccessCore dbAccessCore = db.OpenAndBeginTransaction(dbName);
                    structCount += dbAccessCore.ExecuteNonQuery(sqlDelete, sqlParameterDelete);
                }
                db.Commit(false);
                db.Close();
            }
            return structCount;
        }

        /// <summary>
        /// アラートログ削除
        /// </summary>
        public static int DeleteAlertLog(long alertLogId)
        {
            int structCount = 0;

            using (var db = new DBAccessCoreMultiple())
            {
                Type[] entityType = { typeof(AlertLog) };
                // The sort flag is true here, whereas the date-based variant passes false, so the
                // files are searched in a different order.
                foreach (string dbName in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityType)), true))
                {
                    // The returned handle is not kept; the loop below reaches the opened
                    // connections through db's indexer and Count.
                    db.OpenAndBeginTransaction(dbName);
                }

                string sqlDelete = "DELETE FROM alert_log WHERE id = @id";
                SQLiteParameter sqlParameterDelete = DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", alertLogId);
                // Stops at the first file whose delete removes rows, so the result is that file's
                // count, or 0 if no file holds the id.
                for (int i = 0; (i < db.Count); i++)
                {
                    int alertLogIdCount = db[i].ExecuteNonQuery(sqlDelete, sqlParameterDelete);
                    if (alertLogIdCount > 0)
                    {
                        structCount += alertLogIdCount;
                        break;
                    }
                }
                db.Commit(false);
                db.Close();
            }
            return structCount;
        }

        /// <summary>
        /// 非表示タグのついたアラートログ削除
        /// </summary>
        public static int DeleteInvisibleAlertLog(long device_id = -1)
        {
            int structCount = 0;

            // For each file holding alert_log, invisible rows are deleted and status_code rows are
            // reset, all inside one commit.
            using (var db = new DBAccessCoreMultiple())
            {
                Type[] entityType = { typeof(AlertLog) };
                foreach (string dbName in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityType)), true))
                {
                    db.OpenAndBeginTransaction(dbName);
                }

                for (int i = 0; (i < db.Count); i++)
                {
                    // A count of invisible rows is read first; a file with none is skipped
                    // entirely, including the status_code reset below.
                    using (SQLiteDataReader reader = db[i].ExecuteReader("SELECT count(*) as count FROM alert_log WHERE invisible = 1", null))
                    {
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper rh = new DatabaseReadHelper(reader, entityType);
                            if (rh.Read())
                            {
                                // The skip only happens when a row is read with count 0; if no row
                                // is read, the file falls through to the delete.
                                if (rh.GetValue<int>("count") == 0)
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    // The default -1 selects every device; any other value limits both statements
                    // to that device.
                    if (device_id == -1)
                    {
                        string sqlDelete = "DELETE FROM alert_log WHERE invisible = 1";
                        int alertLogIdCount = db[i].ExecuteNonQuery(sqlDelete, null);
                        if (alertLogIdCount > 0)
                        {
                            structCount += alertLogIdCount;
                        }
                        // On every row that still has a status_code, device_id is set to 0 and
                        // status_code cleared; this row count is not added to the result.
                        sqlDelete = "UPDATE alert_log SET device_id = 0 , status_code = null WHERE status_code not null";
                        db[i].ExecuteNonQuery(sqlDelete, null);
                    }
                    else
                    {
                        string sqlDelete = "DELETE FROM alert_log WHERE device_id = @device_id and invisible = 1";
                        // One parameter serves both the delete and the update, since both use
                        // @device_id.
                        SQLiteParameter sqlParameterDelete = DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "device_id", device_id);
                        int alertLogIdCount = db[i].ExecuteNonQuery(sqlDelete, sqlParameterDelete);
                        if (alertLogIdCount > 0)
                        {
                            structCount += alertLogIdCount;
                        }
                        // Same reset as the all-devices branch, restricted to the given device.
                        sqlDelete = "UPDATE alert_log SET device_id = 0 , status_code = null WHERE status_code not null and device_id = @device_id";
                        db[i].ExecuteNonQuery(sqlDelete, sqlParameterDelete);
                    }
                }

                db.Commit(false);
                db.Close();
            }
            // Returns only the number of invisible rows deleted across all files.
            return structCount;
        }

        /// <summary>
        /// 更新・設定送信ログ情報、ログ詳細情報削除
        /// </summary>
        public static int DeleteConfigSendLog(DateTime deleteDate)
        {
            int structCount = 0;


            // Detail files and log files are opened in separate lists so the parent delete and the
            // detail delete each run only where their table exists.
            using (var db = new DBAccessCoreMultiple())
            {
                List<long> deleteIdList = new List<long>();
                List<DBAccessCore> dbLog = new List<DBAccessCore>();
                List<DBAccessCore> dbLogDetail = new List<DBAccessCore>();

                string tableName = EntityUtility.GetTableName<ConfigSendLogDetail>();
                foreach (string db4 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), false))
                {
                    dbLogDetail.Add(db.OpenAndBeginTransaction(db4));
                }

                tableName = EntityUtility.GetTableName<ConfigSendLog>();
                foreach (string db4 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), false))
                {
                    dbLog.Add(db.OpenAndBeginTransaction(db4));
                }

                // Ids of logs sent before midnight of deleteDate are collected from every
                // config_send_log file before any deletion.
                string sqlDelete7 = "SELECT id FROM config_send_log WHERE send_datetime < @delete_date";
                SQLiteParameter sqlParameterDateBefore = DBAccessUtility.CreateParameter(System.Data.DbType.DateTime, "delete_date", deleteDate.Date);
                foreach (DBAccessCore db4 in dbLog)
                {
                    using (SQLiteDataReader reader = db4.ExecuteReader(sqlDelete7, sqlParameterDateBefore))
                    {
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper rh = new DatabaseReadHelper(reader);
                            while (rh.Read())
                            {
                                deleteIdList.Add(rh.GetValue<long>("id"));
                            }
                        }
                    }
                }

                string sqlDelete1 = "DELETE FROM config_send_log WHERE id = @id";
                string sqlDelete2 = "DELETE FROM config_send_log_detail WHERE config_send_log_id = @id";

                foreach (long deleteId in deleteIdList)
                {
                    SQLiteParameter sqlParameterDelete = DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", deleteId);
                    // The parent delete stops at the first file that removes the id; only those
                    // counts reach the result.
                    foreach (DBAccessCore db4 in dbLog)
                    {
                        int rowCount = db4.ExecuteNonQuery(sqlDelete1, sqlParameterDelete);
                        // 削除対象のデータを早く見つければ処理対象のDBファイルを減らせる
                        if (rowCount > 0)
                        {
                            structCount += rowCount;
                            break;
                        }
                    }

                    // Detail rows for the id are deleted from every detail file, with counts
                    // ignored.
                    foreach (DBAccessCore db4 in dbLogDetail)
                    {
                        db4.ExecuteNonQuery(sqlDelete2, sqlParameterDelete);
                    }
                }
                db.Commit(false);
                db.Close();
            }
            return structCount;
        }

        /// <summary>
        /// 更新・設定送信ログ情報、ログ詳細情報削除
        /// </summary>
        public static int DeleteConfigSendLog(long configSendLogId)
        {
            int structCount = 0;


            using (var db = new DBAccessCoreMultiple())
            {
                List<long> deleteIdList = new List<long>();
                List<DBAccessCore> dbLog = new List<DBAccessCore>();
                List<DBAccessCore> dbLogDetail = new List<DBAccessCore>();

                string tableName = EntityUtility.GetTableName<ConfigSendLogDetail>();
                // Files are sorted with the flag set to true here, unlike the date-based overload.
                foreach (string db4 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), true))
                {
                    dbLogDetail.Add(db.OpenAndBeginTransaction(db4));
                }

                tableName = EntityUtility.GetTableName<ConfigSendLog>();
                foreach (string db4 in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, tableName), true))
                {
                    dbLog.Add(db.OpenAndBeginTransaction(db4));
                }

                string sqlDelete1 = "DELETE FROM config_send_log WHERE id = @id";
                string sqlDelete2 = "DELETE FROM config_send_log_detail WHERE config_send_log_id = @id";
                SQLiteParameter sqlParameterDelete = DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", configSendLogId);
                // The single given id is deleted from the first log file that holds it;
                // structCount stays 0 if none does.
                foreach (DBAccessCore db4 in dbLog)
                {
                    int rowCount = db4.ExecuteNonQuery(sqlDelete1, sqlParameterDelete);
                    // 削除対象のデータを早く見つければ処理対象のDBファイルを減らせる
                    if (rowCount > 0)
                    {
                        structCount += rowCount;
                        break;
                    }
                }

                // Detail rows referencing the id are removed from every detail file even when no
                // parent row was found.
                foreach (DBAccessCore db4 in dbLogDetail)
                {
                    db4.ExecuteNonQuery(sqlDelete2, sqlParameterDelete);
                }
                db.Commit(false);
                db.Close();
            }
            return structCount;
        }



        public static List<long> GetReportScheduleIdByFormatId(long reportFormatId)
        {
            List<long> results = new List<long>();
            // A single DBAccessCore opens the files holding report_schedule and reads, inside a
            // transaction, the ids of schedules that use the given format.
            using (var db = new DBAccessCore())
            {
                Type[] entities = { typeof(ReportSchedule) };
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entities)));
                db.BeginTransaction();
                string sqlString = "SELECT id FROM report_schedule WHERE report_format_id = @report_format_id";
                SQLiteParameter sqlParameterReportScheduleId = DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "report_format_id", reportFormatId);
                using (SQLiteDataReader reader = db.ExecuteReader(sqlString, sqlParameterReportScheduleId))
                {
                    if (reader.HasRows)
                    {
                        // Each row is mapped to a full ReportSchedule and only its Id is kept; no
                        // matching rows return an empty list.
                        DatabaseReadHelper rh = new DatabaseReadHelper(reader, entities);
                        while (rh.Read())
                        {
                            results.Add(rh.GetEntity<ReportSchedule>(new ReportSchedule()).Id);
                        }
                    }
                }
                db.Commit();
                db.Close();
            }
            return results;
        }

        public static long AddReportFormatCollection(ReportFormatContainer repertFormatContainer)
        {
            long retval = 0;
            // The format row and all of its collect items are written in one transaction and
            // committed together.
            using (var db = new DBAccessCore())
            {
                string sqlString = "";
                Type[] entities = { typeof(ReportFormat), typeof(ReportCollectItem) };
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entities)));
                db.BeginTransaction();
                // id is not in the column list, so the database assigns the new format's id.
                sqlString = "INSERT INTO report_format (report_condition, file_format, sort_key1, order_by1, sort_key2, order_by2 ) VALUES (@report_condition, @file_format, @sort_key1, @order_by1, @sort_key2, @order_by2 )";
                db.ExecuteNonQuery(sqlString, DBAccessUtility.CreateParameter<ReportFormat>(repertFormatContainer.ReportFormat));
                // Read directly after the format insert and before any item insert, so the value
                // refers to the report_format row.
                retval = db.GetLastInsertRowId();
                sqlString = "INSERT INTO report_collect_item (report_format_id, collect_item, item_type, display_order) VALUES (@report_format_id, @collect_item, @item_type, @display_order)";
                foreach (ReportCollectItem item in repertFormatContainer.ReportCollectItemList)
                {
                    // Each caller-supplied item is modified in place to point at the new format id
                    // before it is inserted.
                    item.ReportFormatId = retval;
                    db.ExecuteNonQuery(sqlString, DBAccessUtility.CreateParameter<ReportCollectItem>(item));
                }
                db.Commit();
                db.Close();
            }
            // Returns the new report_format id.
            return retval;
        }

        public static List<ReportFormatContainer> GetReportFormatAndReportCollectItem(long reportFormatId)
        {
            // The list holds one container when the format exists and is empty when it does not.
            List<ReportFormatContainer> result = new List<ReportFormatContainer>();
            using (var db = new DBAccessCore())
            {
                Type[] entities = { typeof(ReportFormat), typeof(ReportCollectItem) };
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entities)));
                db.BeginTransaction();
                string sqlString = "SELECT * FROM report_format WHERE id = @id";
                ReportFormatContainer repertFormatContainer = null;

                using (SQLiteDataReader reader = db.ExecuteReader(sqlString, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", reportFormatId)))
                {
                    if (reader.HasRows)
                    {
                        // Only the first row is read; the id lookup is expected to match at most
                        // one format.
                        DatabaseReadHelper rh = new DatabaseReadHelper(reader, typeof(ReportFormat));
                        rh.Read();
                        // The container starts with an empty item list, so a format with no
                        // collect items still comes back with a non-null list.
                        repertFormatContainer = new ReportFormatContainer()
                        {
                            ReportFormat = (rh.GetEntity<ReportFormat>(new ReportFormat())),
                            ReportCollectItemList = new List<ReportCollectItem>()
                        };
                    }
                }
                // Items are queried only when the format row was found, using the Id read back
                // from that row.
                if (repertFormatContainer != null)
                {
                    sqlString = "SELECT * FROM report_collect_item WHERE report_format_id = @report_format_id";

                    using (SQLiteDataReader reader = db.ExecuteReader(sqlString, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "report_format_id", repertFormatContainer.ReportFormat.Id)))
                    {
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper rh = new DatabaseReadHelper(reader, typeof(ReportCollectItem));
                            while (rh.Read())
                            {
                                ReportCollectItem reportCollectItem = rh.GetEntity<ReportCollectItem>(new ReportCollectItem());
                                repertFormatContainer.ReportCollectItemList.Add(reportCollectItem);
                            }
                        }
                    }
                    result.Add(repertFormatContainer);
                }
                db.Commit();
                db.Close();
            }
            return result;
        }


        public static int DeleteDeviceParamAll()
        {
            int result = 0;
            // Removes every device_param row in the files holding that table and returns how many
            // rows went.
            using (var db = new DBAccessCore())
            {
                var entities = new[] { typeof(DeviceParam) };
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entities)));
                db.BeginTransaction();
                string sqlString = "DELETE FROM device_param";
                result = db.ExecuteNonQuery(sqlString);
                db.Commit();
                db.Close();
            }
            return result;
        }


        /// <summary>
        /// アラートグループに所属するデバイス取得
        /// </summary>
        public static List<Device> GetAlertGroupMemberDevice()
        {
            var retList = new List<Device>();
            var retList2 = new List<Device>();
            var groups1 = new List<AlertGroup>();
            var groups2 = new List<AlertGroup>();

            // One transaction spans reading the groups and all per-group member queries.
            using (var db = new DBAccessCore())
            {
                var entities = new[] { typeof(AlertGroup), typeof(GroupMember), typeof(Device) };
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entities)));
                db.BeginTransaction();

                string sqlString = "SELECT * FROM alert_group";
                using (SQLiteDataReader reader = db.ExecuteReader(sqlString))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper rh = new DatabaseReadHelper(reader, entities);
                        while (rh.Read())
                        {
                            groups1.Add(rh.GetEntity(new AlertGroup()));
                        }
                    }
                }

                // alert_group rows are deduplicated by GroupId keeping the first, so each group's
                // members are queried once; rows for groups 1, 1, 2 become 1, 2.
                List<AlertGroup> groups = groups1.GroupBy(x => x.GroupId).Select(e => e.First()).ToList();

                // Only members whose device has delete_flag 0 are returned.
                sqlString = "SELECT device.* from device INNER JOIN group_member ON device.id = group_member.device_id WHERE group_member.group_id = @group_id AND device.delete_flag = 0";
                foreach (var group in groups)
                {
                    using (SQLiteDataReader reader = db.ExecuteReader(sqlString, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "group_id", group.GroupId)))
                    {
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper rh = new DatabaseReadHelper(reader, entities);
                            while (rh.Read())
                            {
                                retList.Add(rh.GetEntity(new Device()));
                            }
                        }
                    }
                }
                // A device belonging to several groups is kept once, by first occurrence; devices
                // 7, 8 and 7 become 7, 8, in the order first seen.
                retList2 = retList.GroupBy(x => x.Id).Select(e => e.First()).ToList();

                db.Commit();
                db.Close();
            }
            return retList2;
        }

        /// <summary>
        /// データベースのファイルを確認して必要に応じてローテーション・圧縮・テーブル作成を行います。
        /// </summary>
        public static void CheckAndRotateDbFile()
        {
            // Forwards directly to DBAccessCore.CheckAndRotateDbFile without any extra steps.
            DBAccessCore.CheckAndRotateDbFile();
        }

    }
}
