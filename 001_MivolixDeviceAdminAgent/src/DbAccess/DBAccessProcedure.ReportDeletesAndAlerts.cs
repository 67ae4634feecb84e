/*
 * Deletes, replaces and reads rows for alert notifications, alert logs, alert groups, device
 * parameters, reports, devices with their firmware reservations, config-send details and collected
 * data. Each method creates its own DBAccessCore or DBAccessCoreMultiple in a using block, opens
 * the databases resolved from the table names of the entity types it lists, begins a transaction,
 * runs parameterized statements, then commits and closes. Tables that can span several databases
 * are handled by opening every database for the table through GetDbNames(true, ...) and
 * SortDbNames, each with its own transaction. Per-id deletes on those tables try the databases in
 * order and stop at the first one that reports an affected row. No state is shared between the
 * methods beyond the databases themselves.
 */
using Mivolix.DeviceAdmin.Agent.Alert;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    public static partial class DBAccessProcedure
    {
        /// <summary>
        /// Deletes the alert_notified row for each device_id and alert_identity pair in one
        /// transaction and returns the total rows removed. An empty list runs no statement and
        /// returns 0.
        /// </summary>
        public static int DeleteAlertNotified(List<AlertNotified> alertNotifiedList)
        {
            int delete_num = 0;
            using (var da = new DBAccessCore())
            {
                // Only the AlertNotified type is listed, so the open covers just the database
                // resolved for its table.
                var list = new Type[] { typeof(Entity.AlertNotified) };
                da.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(list)));
                da.BeginTransaction();

                var sql = "DELETE FROM alert_notified WHERE device_id = @device_id AND alert_identity = @alert_identity";
                foreach (var alertNotified in alertNotifiedList)
                {
                    // The @device_id and @alert_identity values come from the parameters built
                    // from the whole entity. A duplicate pair in the list adds 0 on its second
                    // pass because the row is already gone.
                    delete_num += da.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(alertNotified));
                }

                // If any delete throws, this Commit is skipped, so none of this call's deletes are
                // committed here.
                da.Commit();
                da.Close();
            }
            return delete_num;
        }

        /// <summary>
        /// Removes each report format with its collect items, its schedules and the report_group
        /// rows of those schedules, all in one transaction. The returned count covers only
        /// report_format rows, so an id with no format row adds 0 while its child rows are still
        /// deleted. Example: ids 5 and 7 where only 5 has a format row returns 1.
        /// </summary>
        public static int DeleteReportFormat(List<long> reportFormatIdList)
        {
            int delete_num = 0;
            using (var da = new DBAccessCore())
            {
                // All four entity types are listed so the single open covers every table touched
                // in the loop.
                var list = new Type[] { typeof(ReportFormat), typeof(ReportCollectItem), typeof(ReportSchedule), typeof(ReportGroup) };
                da.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(list)));
                da.BeginTransaction();

                foreach (var reportFormatId in reportFormatIdList)
                {
                    string sql = "DELETE FROM report_format WHERE id = @id";
                    delete_num += da.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(DbType.Int64, "id", reportFormatId));
                    sql = "DELETE FROM report_collect_item WHERE report_format_id = @report_format_id";
                    da.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(DbType.Int64, "report_format_id", reportFormatId));

                    sql = "SELECT COUNT(*) FROM report_schedule WHERE report_format_id = @report_format_id";
                    using (var reader = da.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.Int64, "report_format_id", reportFormatId)))
                    {
                        if (reader.HasRows)
                        {
                            var schedule_id_list = new List<long>();
                            // Schedule ids are read before the schedules are deleted, because
                            // report_group rows are keyed by report_schedule_id and could not be
                            // found from the format id once the schedule rows are gone.
                            sql = "SELECT id FROM report_schedule WHERE report_format_id = @report_format_id";
                            using (var r = da.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.Int64, "report_format_id", reportFormatId)))
                            {
                                // The helper maps columns using the ReportSchedule type; only Id
                                // is taken from each mapped entity.
                                var dbr = new DatabaseReadHelper(r, new Type[] { typeof(Entity.ReportSchedule) });
                                while (dbr.Read())
                                {
                                    schedule_id_list.Add(dbr.GetEntity(new Entity.ReportSchedule()).Id);
                                }
                            }
                            sql = "DELETE FROM report_schedule WHERE report_format_id = @report_format_id";
                            da.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(DbType.Int64, "report_format_id", reportFormatId));

                            // One group delete runs per collected schedule id; when no schedule
                            // ids were read, this loop runs nothing.
                            sql = "DELETE FROM report_group WHERE  report_schedule_id = @report_schedule_id";
                            foreach (var schedule_id in schedule_id_list)
                            {
                                da.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(DbType.Int64, "report_schedule_id", schedule_id));
                            }
                        }
                    }
                }

                da.Commit();
                da.Close();
            }
            return delete_num;
        }

        /// <summary>
        /// Deletes each schedule row and its report_group rows in one transaction; the count covers
        /// only schedule rows. Group rows are deleted even when the schedule row was already
        /// absent.
        /// </summary>
        public static int DeleteReportSchedule(List<long> reportScheduleIdList)
        {
            int delete_num = 0;
            using (var da = new DBAccessCore())
            {
                var list = new Type[] { typeof(Entity.ReportSchedule), typeof(Entity.ReportGroup) };
                da.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(list)));
                da.BeginTransaction();

                var sql_schedule = "DELETE FROM report_schedule WHERE id = @id";
                var sql_group = "DELETE FROM report_group WHERE report_schedule_id = @report_schedule_id";
                foreach (var reportScheduleId in reportScheduleIdList)
                {
                    // Schedule and group deletes share no ordering need here, since the id is
                    // known up front.
                    delete_num += da.ExecuteNonQuery(sql_schedule, DBAccessUtility.CreateParameter(DbType.Int64, "id", reportScheduleId));
                    da.ExecuteNonQuery(sql_group, DBAccessUtility.CreateParameter(DbType.Int64, "report_schedule_id", reportScheduleId));
                }

                da.Commit();
                da.Close();
            }
            return delete_num;
        }

        /// <summary>
        /// report_archive can be spread over several databases, so each one is opened with its own
        /// transaction. For every id the delete is tried on the databases in the order SortDbNames
        /// returned and stops at the first with an affected row, so each id is removed from at most
        /// one database. Example: with two databases where id 9 sits in the second, the first
        /// delete returns 0, the second returns 1 and the loop ends.
        /// </summary>
        public static int DeleteReportArchive(List<long> reportArchiveIdList)
        {
            int delete_num = 0;
            using (var da = new DBAccessCoreMultiple())
            {
                var list = new Type[] { typeof(Entity.ReportArchive) };
                var all_db_name = DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(list));
                var all_db = DBAccessCore.SortDbNames(all_db_name, true);

                foreach (var db_name in all_db)
                {
                    // Each database gets its own core inside da, which is what da.Count and
                    // da[index] walk below.
                    da.OpenAndBeginTransaction(new[] { db_name });
                }

                var sql = "DELETE FROM report_archive WHERE id = @id";
                foreach (var id in reportArchiveIdList)
                {
                    // One parameter object per id is reused for every database tried.
                    var sqlParameter = DBAccessUtility.CreateParameter(DbType.Int64, "id", id);
                    for (int index = 0; index < da.Count; index++)
                    {
                        var flag = da[index].ExecuteNonQuery(sql, sqlParameter);
                        if (flag > 0)
                        {
                            delete_num += flag;
                            break;
                        }
                    }
                }

                // Commit and Close are called on the multiple wrapper after all ids are processed,
                // so no database is committed part way through.
                da.Commit(false);
                da.Close();
            }

            return delete_num;
        }

        #region Alert

        /// <summary>
        /// delete/insert alert_notified and insert alert_log and mail send
        /// </summary>
        /// <param name="alertNotified"></param>
        /// <param name="alertLog"></param>
        /// <returns></returns>
        public static ResultCodeKind DeleteInsertAlertNotifiedAndMailAndLog(Alert.DelegateSendAlertMail sendMailFunc, AlertNotified alertNotified, AlertLog alertLog, bool setAlertNotified = true)
        {
            // control time unification
            var now = DateTime.Now;

            // res stays Success when the log is invisible and no mail is sent; otherwise it takes
            // whatever sendMailFunc returns.
            ResultCodeKind res = ResultCodeKind.Success;
            using (var da = new DBAccessCore())
            {
                // Device is listed so the existence check below can read the device table in the
                // same open.
                var list = new Type[] { typeof(Entity.Device), typeof(Entity.AlertNotified), typeof(Entity.AlertLog) };
                da.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(list)));
                da.BeginTransaction();

                // check device id
                var sqlPrefix = "SELECT id FROM device";
                // delete_flag = 0 excludes devices that DeleteDevice has logically deleted, so
                // alerts for them are neither recorded nor mailed.
                var sqlTerms = "WHERE id = @id AND delete_flag = 0 LIMIT 1";
                var sqlCheckDevice = string.Concat(sqlPrefix, " ", sqlTerms);
                using (var reader = da.ExecuteReader(sqlCheckDevice, DBAccessUtility.CreateParameter(DbType.Int64, "id", alertNotified.DeviceId)))
                {
                    // Nothing has been written yet at this point, so the commit is empty and
                    // DataNotFound is returned without logging or sending mail.
                    if (!reader.HasRows)
                    {
                        da.Commit();
                        da.Close();
                        return ResultCodeKind.DataNotFound;
                    }
                }

                // With setAlertNotified false, only the log row and the mail happen, and any
                // existing alert_notified row keeps its old send time.
                if (setAlertNotified)
                {
                    // delete alert_notified
                    da.ExecuteNonQuery(
                        new StringBuilder()
                        .Append("DELETE FROM alert_notified ")
                        .Append("WHERE device_id = @device_id AND alert_identity = @alert_identity")
                        .ToString()
                        , DBAccessUtility.CreateParameter(alertNotified));

                    // insert alert_notified
                    alertNotified.SendDatetime = (DateTime?)now;
                    // Deleting first means a repeated alert for the same device and alert identity
                    // replaces its row instead of adding a second one.
                    da.ExecuteNonQuery(
                        new StringBuilder()
                        .Append("INSERT INTO alert_notified (device_id, alert_identity, send_datetime, condition) ")
                        .Append("VALUES (@device_id, @alert_identity, @send_datetime, @condition)")
                        .ToString()
                        , DBAccessUtility.CreateParameter(alertNotified));
                }

                // insert alert_log
                alertLog.CreatedDatetime = (DateTime?)now;
                // The log row is written before the mail is sent, within the same transaction as
                // the notified row.
                da.ExecuteNonQuery(
                    new StringBuilder()
                    .Append("INSERT INTO alert_log ")
                    .Append("(created_datetime, alert_template_name, mail_address, mail_subject, mail_body, modelname, ip, mac, sn, device_id, status_code, invisible) ")
                    .Append("VALUES (@created_datetime, @alert_template_name, @mail_address, @mail_subject, @mail_body, @modelname, @ip, @mac, @sn, @device_id, @status_code, @invisible)")
                    .ToString()
                    , DBAccessUtility.CreateParameter(alertLog));

                // mail send
                try
                {
                    // Invisible log entries are stored without sending mail, leaving res as
                    // Success.
                    if (!alertLog.Invisible)
                    {
                        // The mail function receives only the address, subject and body stored on
                        // the log entity.
                        res = sendMailFunc(alertLog.MailAddress, alertLog.MailSubject, alertLog.MailBody);
                    }
                }
                catch (Core.SMTPSendMail.MailSendFailedException)
                {
                    // On MailSendFailedException the notified and log rows are committed before
                    // rethrowing, so the failed attempt stays recorded; Close is skipped and
                    // cleanup is left to the using block. Other exception types from sendMailFunc
                    // skip this commit.
                    da.Commit(); // at alert log, stores success
                    throw;
                }

                da.Commit();
                da.Close();
            }

            return res;
        }

        /// <summary>
        /// Runs the same existing-device check as the method above, then inserts without deleting
        /// first, so an existing row for the same pair is not replaced. send_datetime is taken from
        /// the entity as given rather than set to the current time.
        /// </summary>
        public static ResultCodeKind InsertAlertNotified(AlertNotified alertNotified)
        {
            using (var da = new DBAccessCore())
            {
                var list = new Type[] { typeof(Entity.Device), typeof(Entity.AlertNotified) };
                da.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(list)));
                da.BeginTransaction();

                // check device id
                var sqlPrefix = "SELECT id FROM device";
                var sqlTerms = "WHERE id = @id AND delete_flag = 0 LIMIT 1";
                var sqlCheckDevice = string.Concat(sqlPrefix, " ", sqlTerms);
                using (var reader = da.ExecuteReader(sqlCheckDevice, DBAccessUtility.CreateParameter(DbType.Int64, "id", alertNotified.DeviceId)))
                {
                    if (!reader.HasRows)
                    {
                        // The commit on this path covers only the read, since nothing has been
                        // inserted yet.
                        da.Commit();
                        da.Close();
                        return ResultCodeKind.DataNotFound;
                    }
                }

                da.ExecuteNonQuery(
                    new StringBuilder()
                    .Append("INSERT INTO alert_notified (device_id, alert_identity, send_datetime, condition) ")
                    .Append("VALUES (@device_id, @alert_identity, @send_datetime, @condition)")
                    .ToString()
                    , DBAccessUtility.CreateParameter(alertNotified));

                da.Commit();
                da.Close();
            }

            return ResultCodeKind.Success;
        }

        /// <summary>
        /// Replaces all group links of one alert template, taking the template id from the first
        /// element only, so every element is expected to share it. A first element with GroupId 0
        /// clears the links and inserts nothing. Example: elements (3, 4) and (3, 9) delete
        /// template 3's links and return 2; a single (3, 0) deletes them and returns 0. An empty
        /// list throws on the [0] index after the transaction has begun.
        /// </summary>
        public static int DeleteInsertAlertGroup(List<AlertGroup> alertGroupList)
        {
            int insert_num = 0;
            using (var da = new DBAccessCore())
            {
                var list = new Type[] { typeof(Entity.AlertGroup) };
                da.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(list)));
                da.BeginTransaction();

                var delete_sql = "DELETE FROM alert_group WHERE alert_template_id = @alert_template_id";
                var insert_sql = "INSERT INTO alert_group (alert_template_id, group_id) VALUES (@alert_template_id, @group_id)";

                // delete alert_group
                da.ExecuteNonQuery(delete_sql, DBAccessUtility.CreateParameter(DbType.Int64, "alert_template_id", alertGroupList[0].AlertTemplateId));

                // insert alert_group
                if (alertGroupList[0].GroupId != 0)
                {
                    foreach (AlertGroup alert_group in alertGroupList)
                    {
                        // The returned count covers inserts only; the number of deleted links is
                        // discarded.
                        insert_num += da.ExecuteNonQuery(insert_sql, DBAccessUtility.CreateParameter(alert_group));
                    }
                }

                da.Commit();
                da.Close();
            }
            return insert_num;
        }

        /// <summary>
        /// For each element the rows for its mac are deleted and the element is inserted, so a
        /// mac's parameters are replaced by the list's value. Two elements with the same mac leave
        /// only the last one's row, because its delete also removes the row just inserted for the
        /// earlier element, yet both inserts are counted. Example: two elements for one mac return
        /// 2 with one row left.
        /// </summary>
        public static int DeleteInsertDeviceParam(List<DeviceParam> deviceParamList)
        {
            int insert_num = 0;
            using (var da = new DBAccessCore())
            {
                var list = new Type[] { typeof(Entity.DeviceParam) };
                da.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(list)));
                da.BeginTransaction();

                var delete_sql = "DELETE FROM device_param WHERE mac = @mac";
                var insert_sql = "INSERT INTO device_param (mac, param, use) VALUES (@mac, @param, @use)";

                foreach (DeviceParam device_param in deviceParamList)
                {
                    da.ExecuteNonQuery(delete_sql, DBAccessUtility.CreateParameter(DbType.String, "mac", device_param.Mac));
                    insert_num += da.ExecuteNonQuery(insert_sql, DBAccessUtility.CreateParameter(device_param));
                }

                da.Commit();
                da.Close();
            }
            return insert_num;
        }

        /// <summary>
        /// Reads each requested alert template by id, in the order of the input list. Ids with no
        /// row are skipped, and a repeated id adds the same template twice. The transaction wraps
        /// reads only and is committed unchanged.
        /// </summary>
        public static List<AlertTemplate> GetAlertTemplate(List<long> alertTemplateIdList)
        {
            List<AlertTemplate> alertTemplateList = new List<AlertTemplate>();
            using (var da = new DBAccessCore())
            {
                var list = new Type[] { typeof(Entity.AlertTemplate) };
                da.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(list)));
                da.BeginTransaction();

                //メールアラートテンプレートの情報を取得する
                string sql = @"SELECT * FROM alert_template WHERE id = @id";

                foreach (var alertTemplateId in alertTemplateIdList)
                {
                    using (var reader = da.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.String, "id", alertTemplateId)))
                    {
                        if (reader.HasRows)
                        {
                            // The same type list used for opening is passed so the helper maps
                            // columns to AlertTemplate.
                            var dbr = new DatabaseReadHelper(reader, list);

                            while (dbr.Read())
                            {
                                alertTemplateList.Add(dbr.GetEntity(new Entity.AlertTemplate()));
                            }
                        }
                    }
                }

                da.Commit();
                da.Close();
            }

            return alertTemplateList;
        }

        #endregion Alert
        #region Device

        /// <summary>
        /// Device table の delete_flagのみ変更
        /// </summary>
        /// <param name="deviceId">対象デバイスのId</param>
        /// <param name="flag">変更したい値。論理削除の場合はtrue。復活させたい場合はfalse。</param>
        /// <returns></returns>
        public static ResultCodeKind DeleteDevice(long deviceId, bool flag)
        {
            // res becomes DataNotFound only when the flag update matches no device; every later
            // step still runs and is committed.
            ResultCodeKind res = ResultCodeKind.Success;
            using (var dba = new DBAccessCoreMultiple())
            {
                // Firmware file info can be spread over several databases, each opened on its own
                // core into coreList; the device and reservation tables are opened together on one
                // core da.
                var list1 = new Type[] { typeof(Entity.FirmwareFileInfo) };
                var list2 = new Type[] { typeof(Entity.Device), typeof(Entity.FwUpdateSchedule), typeof(Entity.FwUpdateScheduleDevice), typeof(Entity.FirmwareClause) };

                var coreList = new List<DBAccessCore>();
                var allDb1 = DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(list1));
                foreach (var name in DBAccessCore.SortDbNames(allDb1, true))
                    coreList.Add(dba.OpenAndBeginTransaction(new[] { name }));

                var da = dba.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(list2)));
                da.BeginTransaction();
                {
                    // true maps to 1 for a logical delete and false to 0 for a restore; only this
                    // integer is written into the SQL text.
                    int num = flag ? 1 : 0;
                    var sql = $"UPDATE device SET delete_flag = {num} WHERE id = @deviceId";
                    int ret = da.ExecuteNonQuery(sql
                        , DBAccessUtility.CreateParameter(DbType.Int64, "deviceId", deviceId));
                    // Not an early return: processing continues and the transaction is still
                    // committed below.
                    if (ret == 0)
                        res = ResultCodeKind.DataNotFound;

                    // 復活させずに削除する場合は、ファームアップ予約情報を確認してステータスを書き換える
                    if (flag)
                    {
                        using (var reader1 = da.ExecuteReader(
                            "SELECT id, firmwarefile_id FROM fw_update_schedule_device WHERE device_id = @device_id",
                            DBAccessUtility.CreateParameter(DbType.UInt64, "device_id", deviceId)))
                        {
                            if (reader1.HasRows)
                            {
                                // Each row read here gives a scheduleId, which drives the nested
                                // lookup of reservation rows and decides whether that reservation
                                // is deleted or given a final status.
                                var dbr = new DatabaseReadHelper(reader1);
                                while (dbr.Read())
                                {
                                    var isDone = false;  // 対象機の予約状況が実行完了しているかどうか
                                    var devList = new List<FwUpdateScheduleDevice>();
                                    int status = (int)Event.FwUpdateStatusKind.ReservationCancelByFu;   // 更新ステータスのデフォルト（予約キャンセル）
                                    long scheduleId = dbr.GetValue<long>("id");   // scheduleId
                                    long targetFirmwareId = 0;  // 対象のファームウェアId

                                    // 対象予約に含まれる予約デバイス情報を取得する
                                    using (var reader2 = da.ExecuteReader(
                                        "SELECT * FROM fw_update_schedule_device WHERE id = @schedule_id",
                                        DBAccessUtility.CreateParameter(DbType.Int64, "schedule_id", scheduleId)))
                                    {
                                        if (reader2.HasRows)
                                        {
                                            int totalCount = 0;  // 対象予約に含まれるデバイス台数
                                            int cancelCount = 0;    // キャンセルへ変更できるものの台数
                                            var dbr2 = new DatabaseReadHelper(reader2);
                                            // Rows without CompleteDatetime are still pending and
                                            // go into devList; isDone records that this device is
                                            // among them and its firmware id is kept. Completed
                                            // rows that did not end in UpdateSuccess count toward
                                            // cancelCount, and every row counts toward totalCount.
                                            while (dbr2.Read())
                                            {
                                                var dev = dbr2.GetEntity(new Entity.FwUpdateScheduleDevice());
                                                if (dev.CompleteDatetime == null)
                                                {
                                                    if (deviceId == dev.DeviceId)
                                                    {
                                                        isDone = true;
                                                        targetFirmwareId = dev.FirmwarefileId;
                                                    }

                                                    devList.Add(dev);
                                                }
                                                else
                                                {
                                                    if (dev.FwUpdateStatus != (int)Event.FwUpdateStatusKind.UpdateSuccess)
                                                    {
                                                        cancelCount++;
                                                    }
                                                }

                                                totalCount++;
                                            }

                                            // 予約対象機が1台の場合は、予約データを削除する
                                            if (totalCount == 1)
                                            {
                                                // With only one row in the reservation, the
                                                // reservation itself is removed instead of getting a
                                                // status.
                                                ret = da.ExecuteNonQuery("DELETE FROM fw_update_schedule WHERE id = @schedule_id",
                                                    DBAccessUtility.CreateParameter(DbType.Int64, "schedule_id", scheduleId));
                                            }
                                            // 予約対象機が2台以上で残っているのは、対象機1台のみの場合の場合はステータスを変更する
                                            else if ((devList.Count == 1) && isDone)
                                            {
                                                // Example: three rows with this device the only
                                                // pending one. Two completed successes give
                                                // cancelCount 0 and AllReady; two completed failures
                                                // give cancelCount 2, equal to totalCount - 1, and
                                                // AllError; one of each gives PartialError.
                                                if (cancelCount == 0)
                                                {
                                                    status = (int)Event.FwUpdateStatusKind.AllReady;
                                                }
                                                else if ((totalCount - 1) == cancelCount)
                                                {
                                                    status = (int)Event.FwUpdateStatusKind.AllError;
                                                }
                                                else
                                                {
                                                    status = (int)Event.FwUpdateStatusKind.PartialError;
                                                }
                                                // The reservation gets the current time as its
                                                // completion time along with the chosen status. When
                                                // more than one row is still pending, neither branch
                                                // runs and the reservation is left unchanged.
                                                ret = da.ExecuteNonQuery("UPDATE fw_update_schedule SET complete_datetime = @datetime, fw_update_status = @status WHERE id = @id",
                                                    DBAccessUtility.CreateParameter(DbType.DateTime, "datetime", DateTime.Now),
                                                    DBAccessUtility.CreateParameter(DbType.Int64, "status", status),
                                                    DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId));
                                            }
                                        }
                                    }

                                    // 対象機に含まれていた対象FW情報が他の予約データで利用中にないかどうか確認する
                                    var lst = devList.FindAll(item => item.FirmwarefileId.Equals(targetFirmwareId));
                                    // 1台のみの場合は対象データを削除する
                                    if (lst.Count == 1)
                                    {
                                        // The firmware file row is deleted from the first firmware
                                        // database that has it, following the order of coreList.
                                        foreach (var core in coreList)
                                        {
                                            ret = core.ExecuteNonQuery("DELETE FROM firmware_file_info WHERE id = @id",
                                                DBAccessUtility.CreateParameter(DbType.Int64, "id", targetFirmwareId));
                                            if (ret > 0) break;   // このDBにデータが存在すれば、処理終了
                                                                  // このDBになければ、次へ
                                        }

                                        // clauseデータを削除する
                                        ret = da.ExecuteNonQuery("DELETE FROM firmware_clause WHERE firmwarefile_id = @id",
                                            DBAccessUtility.CreateParameter(DbType.Int64, "id", targetFirmwareId));
                                    }

                                }
                            }
                        }

                        // 対象機器の予約情報を削除する
                        ret = da.ExecuteNonQuery("DELETE FROM fw_update_schedule_device WHERE device_id = @id",
                            DBAccessUtility.CreateParameter(DbType.Int64, "id", deviceId));
                    }

                    // The commit runs only after every reader above has been disposed, and covers
                    // both the device core and all firmware cores together.
                    dba.Commit(false);
                    dba.Close();
                }
            }

            return res;
        }

        #endregion Device
        #region ConfigSending

        /// <summary>
        /// Reads the config-send detail rows for each id from whichever database holds them. For
        /// each id, the databases are tried in order and the search stops at the first one that
        /// returns rows, so rows in later databases are not read. Ids found nowhere add nothing,
        /// and results follow the order of the input list.
        /// </summary>
        public static List<ConfigSendLogDetail> GetConfigSendLogDetail(List<long> idList)
        {
            List<ConfigSendLogDetail> detailList = new List<ConfigSendLogDetail>();
            using (var da = new DBAccessCoreMultiple())
            {
                var list = new Type[] { typeof(Entity.ConfigSendLogDetail) };

                var allDb = DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(list));

                foreach (var db in DBAccessCore.SortDbNames(allDb, true))
                {
                    // Every database that may hold config_send_log_detail gets its own core and
                    // transaction, even though this method only reads.
                    da.OpenAndBeginTransaction(new[] { db });
                }

                var sql = "SELECT * FROM config_send_log_detail WHERE id = @id";
                foreach (var id in idList)
                {
                    // One parameter object per id is shared by every database tried.
                    var p = DBAccessUtility.CreateParameter(DbType.Int64, "id", id);
                    for (int index = 0; index < da.Count; index++)
                    {
                        using (var reader = da[index].ExecuteReader(sql, p))
                        {
                            if (reader.HasRows)
                            {
                                // The type list maps each row to ConfigSendLogDetail.
                                var dbr = new DatabaseReadHelper(reader, list);
                                while (dbr.Read())
                                {
                                    detailList.Add(dbr.GetEntity(new Entity.ConfigSendLogDetail()));
                                }
                                break;
                            }
                        }
                    }
                }

                da.Commit(false);
                da.Close();
            }

            return detailList;
        }

        #endregion ConfigSending

        #region DataCollect
        /// <summary>
        /// 保存期間を超えたデータを削除する
        /// </summary>
        /// <param name="deleteDate">削除する日時。この日付より過去のデータを削除する。</param>
        /// <returns></returns>
        public static int DeleteDataCollect(System.DateTime deleteDate)
        {
            // Counts only data_collect rows removed; info and result deletions are not added.
            int deleteCount = 0;

            using (var dba = new DBAccessCoreMultiple())
            {
                var targetIdList = new List<long>();
                var coreList1 = new List<DBAccessCore>();
                var coreList2 = new List<DBAccessCore>();
                var coreList3 = new List<DBAccessCore>();

                // Each of the three tables can span several databases, each opened with its own
                // transaction. coreList1 holds the data_collect_result databases, coreList2 the
                // data_collect_info databases and coreList3 the data_collect databases, so the
                // list numbers do not follow the order of the delete statements below.
                var allDb1 = DBAccessCore.GetDbNames(true, new[] { EntityUtility.GetTableName<Entity.DataCollectResult>(null) });
                foreach (var name in DBAccessCore.SortDbNames(allDb1, false))
                    coreList1.Add(dba.OpenAndBeginTransaction(new[] { name }));

                var allDb2 = DBAccessCore.GetDbNames(true, new[] { EntityUtility.GetTableName<Entity.DataCollectInfo>(null) });
                foreach (var name in DBAccessCore.SortDbNames(allDb2, false))
                    coreList2.Add(dba.OpenAndBeginTransaction(new[] { name }));

                var allDb3 = DBAccessCore.GetDbNames(true, new[] { EntityUtility.GetTableName<Entity.DataCollect>(null) });
                foreach (var name in DBAccessCore.SortDbNames(allDb3, false))
                    coreList3.Add(dba.OpenAndBeginTransaction(new[] { name }));

                // 対象データを確認
                var sql = "SELECT id FROM data_collect WHERE collected_datetime < @delete_date";
                // Only the date part of deleteDate is compared, so a deleteDate at 15:30 compares
                // against midnight of that day, and rows collected earlier that same day are kept.
                var p = DBAccessUtility.CreateParameter(DbType.DateTime, "delete_date", deleteDate.Date);
                // All target ids are gathered from every data_collect database before any delete
                // runs, so the deletes below never run while a reader is still open.
                foreach (var core in coreList3)
                {
                    using (var reader = core.ExecuteReader(sql, p))
                    {
                        if (reader.HasRows)
                        {
                            var dbr = new DatabaseReadHelper(reader);
                            while (dbr.Read())
                            {
                                targetIdList.Add(dbr.GetValue<long>("id"));
                            }
                        }
                    }
                }

                // 削除
                var sql1 = "DELETE FROM data_collect WHERE id = @id";
                var sql2 = "DELETE FROM data_collect_info WHERE data_collect_id = @id";
                var sql3 = "DELETE FROM data_collect_result WHERE data_collect_id = @id";

                // Deletes run per id in the order data_collect, then data_collect_info, then
                // data_collect_result.
                foreach (var id in targetIdList)
                {
                    // One parameter object per id is reused on every core of all three lists.
                    var param = DBAccessUtility.CreateParameter(DbType.Int64, "id", id);

                    // data_collectテーブルの削除対象は1つのDBにしか存在しない
                    foreach (var core1 in coreList3)
                    {
                        // The value returned here is the only one added to deleteCount.
                        var flag = core1.ExecuteNonQuery(sql1, param);
                        if (flag > 0)
                        {
                            deleteCount += flag;
                            break;
                        }
                    }

                    // data_collect_infoテーブルの削除対象は1つのDBにしか存在しない、が、念のためすべてのDBで削除しておく
                    foreach (var core2 in coreList2)
                    {
                        // coreList2 holds the data_collect_info databases, so every one of them
                        // runs this delete.
                        core2.ExecuteNonQuery(sql2, param);
                    }

                    // data_collect_resultテーブルはすべてのDBで削除する
                    foreach (var core3 in coreList1)
                    {
                        // coreList1 holds the data_collect_result databases, so core3 here runs
                        // sql3 against each of them.
                        core3.ExecuteNonQuery(sql3, param);
                    }
                }

                // All three sets of databases are committed together only after every id has been
                // handled, so nothing is committed part way through.
                dba.Commit(false);
                dba.Close();
            }

            return deleteCount;
        }
        #endregion DataCollect
    }
}
