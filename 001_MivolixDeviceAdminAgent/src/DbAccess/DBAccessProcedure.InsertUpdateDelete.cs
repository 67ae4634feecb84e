/*
 * Persists device-admin entities to SQLite by running insert, update and delete statements against
 * the database files that DBAccessCore resolves for each entity's table. Most methods open one
 * DBAccessCore, begin a transaction, run parameterised SQL whose @-named values come from
 * DBAccessUtility.CreateParameter, then commit and close inside a using block. Where a table can
 * span several files, DBAccessCoreMultiple holds one transaction per file, and a row is changed
 * only in the first file that reports an affected row. Config templates keep external data keyed
 * by uid, which is created or cloned before the insert and deleted after a committed delete.
 * DeleteDeviceAll stops jobs and replaces each device-related table's files with one empty file
 * that keeps the same schema.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using log4net;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Services;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using System.Data.SQLite;
using Mivolix.DeviceAdmin.Agent.Core;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    public static partial class DBAccessProcedure
    {
        #region Insert

        /// <summary>
        /// As用プロパティの登録
        /// </summary>
        /// <remarks>RecordDuplicateExceptionをスロー</remarks>
        public static long AddConfigTemplate(ConfigTemplate configTemplate, ref ConfigrationExternalInfo exInfo)
        {
            // Returns the new row id. A name already present in any file of the config_template
            // table stops the insert with RecordDuplicateException. Otherwise external info may be
            // generated before the row is written.
            long id = 0;
            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(ConfigTemplate),
                };
                string sql = "SELECT name FROM config_template WHERE name = @name LIMIT 1";
                var parameter = DBAccessUtility.CreateParameter(DbType.String, "name", configTemplate.Name);

                // The name check opens each returned file in turn on the same stream and closes it
                // again, so only one file is attached at a time during the scan.
                var dbFiles = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityTypes)), false);
                foreach (var path in dbFiles)
                {
                    databaseStream.Open(new string[] { path });
                    using (var reader = databaseStream.ExecuteReader(sql, parameter))
                    {
                        if (reader.HasRows)
                        {
                            // Thrown before any uid is generated, data cloned or row inserted, so
                            // a duplicate name leaves nothing behind.
                            throw new RecordDuplicateException();
                        }
                    }
                    databaseStream.Close();
                }
                // exInfo is replaced only when it has no TemplateUid. Because it is passed by ref,
                // the caller sees the generated info, and the template takes the new uid. A
                // caller-supplied uid is left on the entity unchanged.
                var prevPath = exInfo.ExternalDataPath;
                if (string.IsNullOrWhiteSpace(exInfo.TemplateUid))
                {
                    exInfo = ConfigurationServiceHelper.GenerateExternalInfo();
                    configTemplate.Uid = exInfo.TemplateUid;
                }
                // The path can only differ when exInfo was just regenerated, so cloning happens
                // only for a new uid whose data path differs from the one the caller passed in.
                if (prevPath != exInfo.ExternalDataPath)
                {
                    ConfigurationServiceHelper.CloneExternalData(prevPath, exInfo.ExternalDataPath);
				}

				databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                databaseStream.ExecuteNonQuery("INSERT INTO config_template (name, xml, xml_save_format, uid) VALUES (@name, @xml, @xml_save_format, @uid)",
                                DBAccessUtility.CreateParameter(configTemplate));

                // The row id is read before Commit, on the connection that ran the INSERT, so it
                // is that statement's row.
                id = databaseStream.GetLastInsertRowId();

                databaseStream.Commit();
				databaseStream.Close();
            }

            return id;
        }

        /// <summary>
        /// 設定ログ登録
        /// </summary>
        public static long AddConfigSendLog(ConfigSendLog configSendLog)
        {
            // Inserts one send-log row in its own transaction and returns its row id. The id is
            // used as config_send_log_id by the detail rows that DeleteConfigSendLog later removes
            // with the log.
            long id = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(ConfigSendLog),
                };

                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                databaseStream.ExecuteNonQuery("INSERT INTO config_send_log (send_datetime, config_tmplate_name, config_tmplate_xml, apply_device_info_xml, xml_save_format_config_tmplate, xml_save_format_apply_device_info) VALUES (@send_datetime, @config_tmplate_name, @config_tmplate_xml, @apply_device_info_xml, @xml_save_format_config_tmplate, @xml_save_format_apply_device_info)",
                                DBAccessUtility.CreateParameter(configSendLog));

                id = databaseStream.GetLastInsertRowId();

                databaseStream.Commit();
				databaseStream.Close();
            }

            return id;
        }

        /// <summary>
        /// 設定ログ詳細登録
        /// </summary>
        public static long AddConfigSendLogDetail(ConfigSendLogDetail configSendLogDetail)
        {
            // Returns the new detail row id. config_send_log_id must carry the id that
            // AddConfigSendLog returned, because DeleteConfigSendLog deletes details by that
            // column.
            long id = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(ConfigSendLogDetail),
                };

                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                databaseStream.ExecuteNonQuery("INSERT INTO config_send_log_detail (config_send_log_id, mac, config_xml, xml_save_format, sn) VALUES (@config_send_log_id, @mac, @config_xml, @xml_save_format, @sn)",
                                DBAccessUtility.CreateParameter(configSendLogDetail));

                id = databaseStream.GetLastInsertRowId();

                databaseStream.Commit();
				databaseStream.Close();
            }

            return id;
        }

        /// <summary>
        /// アラートテンプレート登録
        /// </summary>
        public static long AddAlertTemplate(AlertTemplate alertTemplate)
        {
            // Returns the new alert_template row id. That id is what
            // DeleteAlertTemplateRelationTable matches against alert_group.alert_template_id.
            long id = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(AlertTemplate),
                };

                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                databaseStream.ExecuteNonQuery("INSERT INTO alert_template (template_name, alert_type, mail_address, mail_subject, mail_body, send_same_alert_again_interval) VALUES (@template_name, @alert_type, @mail_address, @mail_subject, @mail_body, @send_same_alert_again_interval)",
                                DBAccessUtility.CreateParameter(alertTemplate));

                id = databaseStream.GetLastInsertRowId();

                databaseStream.Commit();
				databaseStream.Close();
            }

            return id;
        }

        /// <summary>
        /// レポート履歴登録
        /// </summary>
        /// <remarks>ReportArchiveはDB暗号化する前の値で渡す</remarks>
        public static long AddReportArchive(ReportArchive reportArchive, long reportScheduleId)
        {
            // Returns the archive row id. When reportScheduleId is positive, the schedule's last
            // execution time is set to the archive's creation time in the same transaction.
            long id = 0;
            // Conversion to the stored form happens here, so callers pass the unconverted value;
            // the converted object is what gets written.
            reportArchive = ReportArchiveConverter.ToDB(reportArchive);
            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(ReportArchive),
                    typeof(ReportSchedule)
                };

                // report_archive and report_schedule files are opened together so both statements
                // run under one transaction.
                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();
                // The local time is set once and reused for last_exec_datetime below, so the
                // archive and its schedule record the same instant.
                reportArchive.CreatedDatetime = DateTime.Now;
                databaseStream.ExecuteNonQuery(new StringBuilder()
                    .Append("INSERT INTO report_archive (report_name, group_name, mail_address, ")
                    .Append(" mail_subject, mail_body, file_name, has_archive, csv, html, pdf, created_datetime, ")
                    .Append("report_type, csv_delimiter, culture_name, format) ")
                    .Append("VALUES (@report_name, @group_name, @mail_address, @mail_subject, @mail_body, @file_name, @has_archive, @csv, @html, @pdf, @created_datetime, ")
                    .Append("@report_type, @csv_delimiter, @culture_name, @format)")
                    .ToString(),
                    DBAccessUtility.CreateParameter(reportArchive));

                id = databaseStream.GetLastInsertRowId();

                // An id of zero or below skips the schedule update, so archives created outside a
                // schedule change only report_archive.
                if (reportScheduleId > 0)
                {
                    databaseStream.ExecuteNonQuery(new StringBuilder()
                        .Append("UPDATE report_schedule SET last_exec_datetime = @last_exec_datetime WHERE id = @id")
                        .ToString(),
                        DBAccessUtility.CreateParameter(DbType.DateTime, "last_exec_datetime", reportArchive.CreatedDatetime),
                        DBAccessUtility.CreateParameter(DbType.Int64, "id", reportScheduleId)
                        );
                }

                databaseStream.Commit();
				databaseStream.Close();
            }

            return id;
        }

        #endregion


        #region Update

        /// <summary>
        /// デバイス更新
        /// </summary>
        public static int UpdateDevice(List<Device> deviceList)
        {
            // Returns the total rows changed across the list. Ids with no matching row add 0, and
            // an empty list commits an empty transaction and returns 0.
            int count = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(Device),
                };

                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                // Every column is overwritten, including created_datetime and delete_flag, so each
                // entity must be fully populated; a partial update goes through
                // UpdateDeviceProperties.
                string sql = new StringBuilder()
                    .Append("UPDATE device SET created_datetime = @created_datetime, manufacturer = @manufacturer, ")
                    .Append("modelname = @modelname, ip = @ip, dhcp = @dhcp, mac = @mac, sn = @sn, ")
                    .Append("memorysize = @memorysize, usbid = @usbid, usbport = @usbport, usbemulation = @usbemulation, ")
                    .Append("adapter = @adapter, firmwareversion = @firmwareversion, firmwareversion_full = @firmwareversion_full, userinput1 = @userinput1, ")
                    .Append("userinput2 = @userinput2, userinput3 = @userinput3, userinput4 = @userinput4, enpc = @enpc, delete_flag = @delete_flag, product_id = @product_id, ")
                    .Append("host_name = @host_name, additional_information = @additional_information, enable_client_function = @enable_client_function ")
                    .Append("WHERE id = @id")
                    .ToString();

                // The same SQL text is reused for every device, with only the parameters rebuilt,
                // inside the one transaction opened above.
                foreach (var device in deviceList)
                {
                    count += databaseStream.ExecuteNonQuery(sql,
                                    DBAccessUtility.CreateParameter(device));
                }

                databaseStream.Commit();
				databaseStream.Close();
            }

            return count;
        }


        /// <summary>
        /// デバイス情報更新
        /// </summary>
        public static int UpdateDeviceProperties(Device device, List<string> propertyNames)
        {
            // Builds a SET clause from the listed property names and updates only those columns
            // for device.Id. It returns the rows changed, or 0 without opening any database when
            // no name maps to a column.
            int count = 0;

            StringBuilder sbSetSql = new StringBuilder();

            for (int i = 0; i < propertyNames.Count; i++)
            {
                string ppName = propertyNames[i];
                // GetProperty is case-sensitive by default, so names must match the Device
                // property names exactly. A name that is not a property, or has no case below (Id
                // among them), adds nothing.
                var pi = typeof(Device).GetProperty(ppName);

                string sql = null;

                if (pi != null)
                {
                    switch (ppName)
                    {
                        case "CreatedDatetime":
                            sql = " created_datetime = @created_datetime";
                            break;
                        case "Manufacturer":
                            sql = " manufacturer = @manufacturer";
                            break;
                        case "Modelname":
                            sql = " modelname = @modelname";
                            break;
                        case "Ip":
                            sql = " ip = @ip";
                            break;
                        case "Dhcp":
                            sql = " dhcp = @dhcp";
                            break;
                        case "Mac":
                            sql = " mac = @mac";
                            break;
                        case "Sn":
                            sql = " sn = @sn";
                            break;
                        case "Memorysize":
                            sql = " memorysize = @memorysize";
                            break;
                        case "Usbid":
                            sql = " usbid = @usbid";
                            break;
                        case "Usbport":
                            sql = " usbport = @usbport";
                            break;
                        case "Usbemulation":
                            sql = " usbemulation = @usbemulation";
                            break;
                        case "Adapter":
                            sql = " adapter = @adapter";
                            break;
                        case "Firmwareversion":
                            sql = " firmwareversion = @firmwareversion";
                            break;
                        case "FirmwareversionFull":
                            sql = " firmwareversion_full = @firmwareversion_full";
                            break;
                        case "Userinput1":
                            sql = " userinput1 = @userinput1";
                            break;
                        case "Userinput2":
                            sql = " userinput2 = @userinput2";
                            break;
                        case "Userinput3":
                            sql = " userinput3 = @userinput3";
                            break;
                        case "Userinput4":
                            sql = " userinput4 = @userinput4";
                            break;
                        case "Enpc":
                            sql = " enpc = @enpc";
                            break;
                        case "DeleteFlag":
                            sql = " delete_flag = @delete_flag";
                            break;
                        case "ProductId":
                            sql = " product_id = @product_id";
                            break;
                        case "HostName":
                            sql = " host_name = @host_name";
                            break;
                        case "AdditionalInformation":
                            sql = " additional_information = @additional_information";
                            break;
                        case "EnableClientFunction":
                            sql = " enable_client_function = @enable_client_function";
                            break;
                    }
                }

                if (!string.IsNullOrEmpty(sql))
                {
                    // Fragments carry their own leading space and are comma-joined. For ["Ip",
                    // "HostName"] the builder ends as " ip = @ip, host_name = @host_name". A name
                    // listed twice puts its column twice in the clause.
                    if (!string.IsNullOrEmpty(sbSetSql.ToString()))
                    {
                        sbSetSql.Append(",");
                    }
                    sbSetSql.Append(sql);
                }
            }

            if (!string.IsNullOrEmpty(sbSetSql.ToString()))
            {
                using (DBAccessCore databaseStream = new DBAccessCore())
                {
                    Type[] entityTypes = new Type[]
                    {
                    typeof(Device),
                    };

                    databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                    databaseStream.BeginTransaction();

                    // Completing the example gives "UPDATE device SET ip = @ip, host_name =
                    // @host_name WHERE id = @id", with values taken from the whole device entity.
                    string sql = "UPDATE device SET" + sbSetSql.ToString() + " WHERE id = @id";
                    count = databaseStream.ExecuteNonQuery(sql,
                                    DBAccessUtility.CreateParameter(device));

                    databaseStream.Commit();
                    databaseStream.Close();
                }
            }
            return count;
        }

        /// <summary>
        /// デバイス情報更新の入力項目
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="userInput1">ユーザ入力1</param>
        /// <param name="userInput2">ユーザ入力2</param>
        /// <param name="userInput3">ユーザ入力3</param>
        /// <param name="userInput4">ユーザ入力4</param>
        public static int UpdateDeviceUserInput(long deviceId, string userInput1, string userInput2, string userInput3, string userInput4)
        {
            // Returns the rows changed, which is 0 when no device has deviceId.
            var count = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(Device),
                };

                // A fresh entity carries only the id and the four inputs. The statement names only
                // those parameters, so the other properties never reach the table.
                Device device = new Device();

                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();
                device.Id = deviceId;
                device.Userinput1 = userInput1;
                device.Userinput2 = userInput2;
                device.Userinput3 = userInput3;
                device.Userinput4 = userInput4;

                count = databaseStream.ExecuteNonQuery(new StringBuilder()
                    .Append("UPDATE device SET userinput1 = @userinput1, userinput2 = @userinput2, userinput3 = @userinput3, userinput4 = @userinput4 ")
                    .Append("WHERE id = @id")
                    .ToString(),
                                    DBAccessUtility.CreateParameter(device));

                databaseStream.Commit();
				databaseStream.Close();
            }

            return count;
        }

        /// <summary>
        /// 表示項目構成の更新
        /// </summary>
        public static int UpdateViewSetting(List<ViewSetting> viewSettingList)
        {
            // Overwrites name and xml for each setting by id and returns the summed row count,
            // which ignores ids with no row.
            int count = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(ViewSetting),
                };

                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                string sql = new StringBuilder()
                    .Append("UPDATE view_setting SET name = @name, xml = @xml ")
                    .Append("WHERE id = @id")
                    .ToString();

                foreach (var viewSetting in viewSettingList)
                {
                    count += databaseStream.ExecuteNonQuery(sql,
                                    DBAccessUtility.CreateParameter(viewSetting));
                }

                databaseStream.Commit();
				databaseStream.Close();
            }

            return count;
        }

        /// <summary>
        /// As用プロパティ更新
        /// </summary>
        /// <remarks>RecordDuplicateExceptionスロー</remarks>
        public static int UpdateConfigTemplate(List<ConfigTemplateEx> configTemplateList)
        {
            // Renames or rewrites config templates across every file of the table. One transaction
            // per file is opened up front, so a duplicate name aborts before Commit is reached.
            int count = 0;

            using (DBAccessCoreMultiple databaseStreamCo = new DBAccessCoreMultiple())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(ConfigTemplate),
                };
                // Matches another row with the same name but a different id, so keeping a
                // template's own name is not a duplicate.
                string sql = "SELECT name FROM config_template WHERE name = @name AND id <> @id LIMIT 1";
                string updateSql = "UPDATE config_template set name = @name, xml = @xml, xml_save_format = @xml_save_format, uid = @uid WHERE id = @id";

                var dbFiles = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityTypes)), true);
                foreach (var path in dbFiles)
                {
                    databaseStreamCo.OpenAndBeginTransaction(path);
                }

                // Templates are handled in list order, and earlier updates are visible to later
                // checks in the same transactions. Swapping names between id 1 ("A") and id 2
                // ("B") therefore throws on the first template, because id 2 still holds "B".
                foreach (ConfigTemplateEx configTemplate in configTemplateList)
                {
                    var parameter = new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.String, "name", configTemplate.Entity.Name),
                        DBAccessUtility.CreateParameter(DbType.String, "id", configTemplate.Entity.Id),
                    };

                    for (int i = 0; i < databaseStreamCo.Count; i++)
                    {
                        using (var reader = databaseStreamCo[i].ExecuteReader(sql, parameter))
                        {
                            if (reader.HasRows)
                            {
                                throw new RecordDuplicateException();
                            }
                        }
                    }
                    var updateData = DBAccessUtility.CreateParameter(configTemplate.Entity);
                    // Stops at the first file where the UPDATE changed a row, so a template is
                    // written in at most one file. An id found nowhere adds 0.
                    for (int i = 0; i < databaseStreamCo.Count; i++)
                    {
                        int widthUpdate = databaseStreamCo[i].ExecuteNonQuery(updateSql,
                                    updateData);
                        if (widthUpdate > 0)
                        {
                            count += widthUpdate;
                            break;
                        }
                    }
                }

                databaseStreamCo.Commit(false);
				databaseStreamCo.Close();
            }

            return count;
        }

        /// <summary>
        /// アラートテンプレート更新
        /// </summary>
        public static int UpdateAlertTemplate(List<AlertTemplate> alertTemplateList)
        {
            // Updates each template by id in one transaction and returns the summed row count.
            int count = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(AlertTemplate),
                };

                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                string sql = "UPDATE alert_template SET template_name = @template_name, alert_type = @alert_type, mail_address = @mail_address, mail_subject = @mail_subject, mail_body = @mail_body, send_same_alert_again_interval = @send_same_alert_again_interval WHERE id = @id";

                foreach (var alertTemplate in alertTemplateList)
                {
                    count += databaseStream.ExecuteNonQuery(sql,
                                    DBAccessUtility.CreateParameter(alertTemplate));
                }

                databaseStream.Commit();
				databaseStream.Close();
            }

            return count;
        }

        #endregion

        #region Delete

        /// <summary>
        /// デバイス全消しdevice_paramテーブルは除く
        /// </summary>
        public static int DeleteDeviceAll()
        {
            // Empties every listed device-related table by replacing its files with a fresh file
            // that keeps the schema, then clears alert logs through DeleteInvisibleAlertLog. count
            // is never changed, so a normal return is 1.
            int count = 1;

            // Jobs are stopped before any file is touched, and re-enabled only at the end; an
            // exception thrown in between skips the re-enable line.
            JobController jc = JobController.GetInstance();
            jc.StopAll();

            try
            {
                // The clean-up job runs synchronously here, and any exception it throws is
                // swallowed so the rebuild continues.
                JobWorkerRepository.GetInstance().GetDBFileCleanWorker().DoWork(GenericParameter.GetParameter(JobTypes.DBFileClean));

            }
            catch
            {
            }

            using (DBAccessCoreMultiple databaseStreamCo = new DBAccessCoreMultiple())
            {
                var tables = new string[]{
                    "device",
                    "device_info",
                    "device_info_collect_date",
                    "group_member",
                    "data_collect",
                    "data_collect_info",
                    "data_collect_result",
                    "data_collect_date",
                    "alert_notified",
                    "firmware_file_info",
                    "fw_update_schedule",
                    "fw_update_schedule_device",
                    "firmware_clause",
                    "joblog_collect_surface",
                    "joblog_collect_jobinfo",
                    "joblog_collect_date",
                    "joblog_collect_result",
                    "joblog_collect"
                 };

                foreach (var oldTableName in tables)
                {
                    // The base file name is where the rebuilt table ends up. Environment.TickCount
                    // in the temporary name keeps it apart from the existing files.
                    var oldFilePath = DBAccessCore.GetDbPath($"{oldTableName}.db");
                    var tempFilePath = DBAccessCore.GetDbPath($"{oldTableName}_{Environment.TickCount}.db");
                    // These are all current files holding the table, read before the rebuild;
                    // every one is deleted once the new file is committed.
                    var oldFileNames = DBAccessCore.GetDbNames(true, new string[] { oldTableName });
                    bool committed;
                    // The temporary file is listed first and the old one is attached under an
                    // alias, so unqualified table names below refer to the new file.
                    using (var databaseStream = databaseStreamCo.CreateAndOpen(new[] { tempFilePath, oldFilePath }))
                    {
                        databaseStream.SetTimeoutSpan(1);
                        var oldAlias = databaseStream.GetAlias(oldFilePath);
                        var schemaName = $"[{oldTableName}]";
                        var rowSchemaName = $"[{oldAlias}].[{oldTableName}]";

                        // SQLite applies auto_vacuum only before the first table is created in a
                        // database, so it runs before the schema copy.
                        databaseStream.ExecuteNonQuery(false, "PRAGMA auto_vacuum = 1");
                        databaseStream.BeginTransaction();

                        // Replays each CREATE statement of the old file in rowid order, so tables
                        // come before their indexes. Rows with null sql (automatic indexes) and
                        // sqlite_sequence, which SQLite creates on its own, are skipped.
                        using (var reader = databaseStream.ExecuteReader(false, $"SELECT sql FROM [{oldAlias}].sqlite_master WHERE sql is not null AND name != 'sqlite_sequence' ORDER BY rowid"))
                        {
                            while (reader.Read()) databaseStream.ExecuteNonQuery(false, reader.GetString(0));
                        }

                        databaseStream.ExecuteNonQuery(false, $"UPDATE {rowSchemaName} SET rowid=rowid WHERE rowid=0");
                        databaseStream.ExecuteNonQuery(false, $"INSERT INTO {schemaName} SELECT * FROM {rowSchemaName} WHERE rowid = 0");
                        // rowid=rowid holds for every row, so the new table is left empty whatever
                        // the two statements above copied.
                        databaseStream.ExecuteNonQuery(false, $"DELETE FROM {schemaName} WHERE rowid=rowid");
                        committed = databaseStream.Commit();
                    }
                    // If Commit gives up, the temp file holds no table: it is removed and the old
                    // files are left in place.
                    if (!committed)
                    {
                        File.Delete(tempFilePath);
                        throw new SQLiteException(SQLiteErrorCode.Busy, "database is busy");
                    }
                    // Files other than the base name go through RemoveDatabaseFile before
                    // deletion. The base file is deleted directly because the temporary file is
                    // moved onto its path next.
                    foreach (var oldDbName in oldFileNames)
                    {
                        if (oldDbName != $"{oldTableName}.db")
                        {
                            DBAccessCore.RemoveDatabaseFile(DBAccessCore.GetDbPath(oldDbName));
                        }
                        File.Delete(DBAccessCore.GetDbPath(oldDbName));
                    }
                    File.Move(tempFilePath, oldFilePath);
                }
                // Runs after all tables are rebuilt, so alert logs are cleared only when no table
                // rebuild threw.
                DeleteInvisibleAlertLog(-1L);

                JobController.GetInstance().Disabled = false;
            }

            return count;
        }

        /// <summary>
        /// デバイスパラメータ削除
        /// </summary>
        public static ResultCodeKind DeleteDeviceParam(List<string> macAddressList)
        {
            // Deletes parameters by MAC in one transaction. The result is DataNotFound if any MAC
            // matched nothing, though the other deletions are still committed.
            int errorCount = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(DeviceParam),
                };

                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                string sql = new StringBuilder()
                    .Append("DELETE FROM device_param ")
                    .Append("WHERE mac = @mac")
                    .ToString();

                // One entity is reused for every MAC; only Mac is set, which is the one parameter
                // the statement names.
                DeviceParam entity = new DeviceParam();
                foreach (var mac in macAddressList)
                {
                    entity.Mac = mac;
                    int count = databaseStream.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(entity));

                    // The loop keeps going after a miss. A MAC listed twice fails on its second
                    // pass because the first already removed the row. An empty list returns
                    // Success.
                    if (count == 0)
                    {
                        errorCount = 1;
                    }
                }

                databaseStream.Commit();
				databaseStream.Close();
            }

            return errorCount == 0 ? ResultCodeKind.Success : ResultCodeKind.DataNotFound;
        }

        /// <summary>
        /// 表示項目構成の削除
        /// </summary>
        public static int DeleteViewSetting(List<long> viewSettingIdList)
        {
            // Deletes each id in one transaction; the summed count ignores ids with no row.
            int count = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(ViewSetting),
                };

                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                string sql = "DELETE FROM view_setting WHERE id = @id";

                foreach (var id in viewSettingIdList)
                {
                    count += databaseStream.ExecuteNonQuery(sql,
                                    DBAccessUtility.CreateParameter(DbType.Int64, "id", id));
                }

                databaseStream.Commit();
				databaseStream.Close();
            }

            return count;
        }

        /// <summary>
        /// As用プロパティ削除
        /// </summary>
        public static int DeleteConfigTemplate(List<long> configTemplateIdList)
        {
            // Deletes templates by id across every file of the table. Their external data is
            // removed only after the row deletions are committed.
            int count = 0;

            using (DBAccessCoreMultiple databaseStreamCo = new DBAccessCoreMultiple())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(ConfigTemplate),
                };

                var dbFiles = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityTypes)), true);
                foreach (var path in dbFiles)
                {
                    databaseStreamCo.OpenAndBeginTransaction(path);
                }

                string sql = "DELETE FROM config_template WHERE id = @id";
                string selectSql = "SELECT id, name, uid FROM config_template WHERE id = @id LIMIT 1";
                List<string> assetPaths = new List<string>();
                string deleteUid = null;
                foreach (var id in configTemplateIdList)
                {
                    var idParameter = DBAccessUtility.CreateParameter(DbType.Int64, "id", id);
                    // Reads the uid from a file before deleting there, because the row is gone
                    // afterwards. The file loop stops at the first file whose DELETE changed a
                    // row.
                    for (int i = 0; i < databaseStreamCo.Count; i++)
                    {
                        using (var reader = databaseStreamCo[i].ExecuteReader(selectSql, idParameter))
                        {
                            if (reader.HasRows)
                            {
                                DatabaseReadHelper helper = new DatabaseReadHelper(reader, entityTypes);
                                while (helper.Read(true))
                                {
                                    var entity = helper.GetEntity(new ConfigTemplate());
                                    deleteUid = entity == null ? null : entity.Uid;
                                    break;
                                }
                            }
                        }
                        var widthDelete = databaseStreamCo[i].ExecuteNonQuery(sql, idParameter);
                        if (widthDelete > 0)
                        {
                            count += widthDelete;
                            if (string.IsNullOrWhiteSpace(deleteUid))
                            {
                                break;
                            }
                            else
                            {
                                // Only templates that had a uid queue external data for removal;
                                // both branches stop searching further files for this id.
                                assetPaths.Add(deleteUid);
                                break;
                            }
                        }
                    }
                }

                databaseStreamCo.Commit(false);
				databaseStreamCo.Close();

                // Runs after Commit and Close, so external data goes only with committed rows. A
                // failure on one uid is swallowed and the rest are still attempted.
                foreach (var uid in assetPaths)
                {
                    try
                    {
                        ConfigurationServiceHelper.DeleteExternalData(ConfigurationServiceHelper.BuildExternalDataPath(uid));
                    }
                    catch
                    {
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// 設定ログ削除
        /// </summary>
        public static int DeleteConfigSendLog(List<long> configSendLogIdList)
        {
            // Deletes send logs and their detail rows. Log and detail files each get their own
            // transaction under one DBAccessCoreMultiple, and the returned count covers log rows
            // only.
            int count = 0;

            using (DBAccessCoreMultiple databaseStreamCo = new DBAccessCoreMultiple())
            {
                List<DBAccessCore> logStreams = new List<DBAccessCore>();
                List<DBAccessCore> detailStreams = new List<DBAccessCore>();
                var dbFiles = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, new string[] { EntityUtility.GetTableName<ConfigSendLog>(null) }), true);
                foreach (var path in dbFiles)
                {
                    logStreams.Add(databaseStreamCo.OpenAndBeginTransaction(path));
                }
                var logDetailDbFiles = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, new string[] { EntityUtility.GetTableName<ConfigSendLogDetail>(null) }), true);
                foreach (var path in logDetailDbFiles)
                {
                    detailStreams.Add(databaseStreamCo.OpenAndBeginTransaction(path));
                }

                string sql = "DELETE FROM config_send_log WHERE id = @id";
                string detailSql = "DELETE FROM config_send_log_detail WHERE config_send_log_id = @id ";

                foreach (var id in configSendLogIdList)
                {
                    var idParameter = DBAccessUtility.CreateParameter(DbType.Int64, "id", id);
                    // A log row is deleted in at most one file: the first whose DELETE reports a
                    // change.
                    foreach (var stream in logStreams)
                    {
                        var widthDelete = stream.ExecuteNonQuery(sql, idParameter);
                        if (widthDelete > 0)
                        {
                            count += widthDelete;
                            break;
                        }
                    }
                    // Details are deleted from every detail file without stopping early, and even
                    // when no log row matched the id.
                    foreach (var stream in detailStreams)
                    {
                        stream.ExecuteNonQuery(detailSql, idParameter);
                    }
                }

                databaseStreamCo.Commit(true);
				databaseStreamCo.Close();
            }

            return count;
        }

        /// <summary>
        /// アラートテンプレート他テーブル削除
        /// </summary>
        public static int DeleteAlertTemplateRelationTable(List<long> alertTemplateIdList)
        {
            // Deletes each template together with its alert_group rows in one transaction and
            // returns the count of templates removed; group deletions are not counted.
            int count = 0;

            using (DBAccessCore databaseStream = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(AlertTemplate),
                    typeof(AlertGroup),
                };

                // Opening both entity types' files on one stream lets both tables' deletions
                // commit or fail together.
                databaseStream.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                databaseStream.BeginTransaction();

                string sql = "DELETE FROM alert_template WHERE id = @id";
                string alertGroupSql = "DELETE FROM alert_group WHERE alert_template_id = @id";

                foreach (var id in alertTemplateIdList)
                {
                    count += databaseStream.ExecuteNonQuery(sql,
                                DBAccessUtility.CreateParameter(DbType.Int64, "id", id));

                    // Runs whether or not a template row matched, so group rows pointing at an
                    // already missing template are also removed.
                    databaseStream.ExecuteNonQuery(alertGroupSql,
                                DBAccessUtility.CreateParameter(DbType.Int64, "id", id));
                }

                databaseStream.Commit();
				databaseStream.Close();
            }

            return count;
        }

        #endregion
    }
}
