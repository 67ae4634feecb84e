/*
 * Reads alert, alert-log, configuration-log and report records from SQLite databases into entity
 * lists, and inserts data-collection, job-log-collection and view-setting rows. Each reader maps
 * its entity types to table names and asks DBAccessCore for the databases that hold those tables.
 * It opens them, runs a parameterized query, and turns each row into an entity through
 * DatabaseReadHelper. Some readers open one database at a time from a sorted list and append each
 * database's rows to one shared result; others open all the needed databases together, and the
 * multi-step readers run their queries inside one transaction. The inserts return the row id that
 * is read on the same connection right after the INSERT.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions.TableIDTypeExtension;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// テーブル操作クラス
    /// </summary>
    public static partial class DBAccessProcedure
    {
        /// <summary>
        /// 設定反映ログ詳細情報取得
        /// </summary>
        /// <param name="id">config_send_logID  (-1：全取得)</param>
        /// <returns>設定反映ログ詳細</returns>
        public static List<ConfigSendLogDetail> GetConfigSendLogDetail(long id)
        {
            // Rows from every database are collected here. If no database has a matching row, the
            // list is returned empty rather than null.
            var result = new List<ConfigSendLogDetail>();

            using (var db = new DBAccessCore())
            {
                // 読取対象のテーブル（比較処理をテーブル定義の並び順に依存しないよう、ここで明示的に並びを設ける）
                Type[] entityTypes = new Type[] { typeof(ConfigSendLogDetail) };

                string sql;

                // With a specific id, every column of that log's detail rows is selected. In the
                // all-records case, only id, config_send_log_id, mac and sn are selected, so no
                // other column is read from the database for those entities.
                if (id.IsNotAllID())
                {
                    sql = "SELECT * FROM config_send_log_detail WHERE config_send_log_id = @config_send_log_id";
                }
                else
                {
                    sql = "SELECT id, config_send_log_id, mac, sn FROM config_send_log_detail";
                }

                // The parameter is built once, outside the loop, and is bound on each database's
                // query, even when the SQL has no @config_send_log_id placeholder.
                var parameter = DBAccessUtility.CreateParameter(DbType.Int64, "config_send_log_id", id);

                // 共通処理：読み取り対象のテーブルを名前でソートした上でオープンしていく
                var dbList = DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityTypes));
                // Each database is opened by itself, queried and closed before the next one. The
                // result therefore concatenates the rows of all databases in the order SortDbNames
                // returns the names.
                foreach (var dbName in DBAccessCore.SortDbNames(dbList, false))
                {
                    db.Open(new string[] { dbName });

                    // 検索実行
                    using (var reader = db.ExecuteReader(sql, new SQLiteParameter[] { parameter }))
                    {
                        // The helper is created only when rows exist. With no rows, this database
                        // adds nothing and the loop moves on to the next name.
                        if (reader.HasRows)
                        {
                            var dbReadHelper = new DatabaseReadHelper(reader, entityTypes);

                            while (dbReadHelper.Read())
                            {
                                result.Add(dbReadHelper.GetEntity<ConfigSendLogDetail>(new ConfigSendLogDetail()));
                            }

                        }
                    };

                    // Closed inside the loop so that the same DBAccessCore instance can open the
                    // next database name on the following iteration.
                    db.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// アラートテンプレートグループワーク情報取得
        /// </summary>
        /// <param name="alertTemplateId">アラートテンプレートID（-1-全件取得） </param>
        /// <returns>アラートテンプレートグループワーク情報</returns>
        public static List<AlertTemplateGroupContainer> GetAlertTemplateGroup(long alertTemplateId)
        {
            // Each container pairs one template with the number of alert_group rows that refer to
            // it.
            var result = new List<AlertTemplateGroupContainer>();

            using (DBAccessCore dbAccessCore = new DBAccessCore())
            {
                //読取対象テーブル
                Type[] type = new Type[]
                {
                    typeof(AlertTemplate),
                    typeof(AlertGroup)
                };

                //共通処理で対象のDB名を配列に格納
                dbAccessCore.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(type)));
                // The transaction spans both the template query and every per-template count query
                // that follows, and it is committed only after all of them have run.
                dbAccessCore.BeginTransaction();

                string sql = "SELECT * FROM alert_template";

                //alertTemplateIdが未指定の場合、alert_templateのレコード全件取得
                if (alertTemplateId.IsNotAllID())
                {
                    // With a specific id, the query narrows to that one template. The same @id
                    // parameter is bound either way, so the all-records query simply does not use
                    // it.
                    sql += $" WHERE id = @id";
                }

                //SQL実行
                using (var reader = dbAccessCore.ExecuteReader(sql, new SQLiteParameter[]{ DBAccessUtility.CreateParameter(DbType.Int64, "id", alertTemplateId) }))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper helper = new DatabaseReadHelper(reader, type);

                        //読み取り結果をエンティティリストに格納
                        while (helper.Read())
                        {
                            // AlertGroupCount starts at 0 and is overwritten by the second pass
                            // below.
                            result.Add(new AlertTemplateGroupContainer()
                            {
                                AlertTemplate = helper.GetEntity<AlertTemplate>(new AlertTemplate()),
                                AlertGroupCount = 0
                            });
                        }
                    }
                }

                // The second pass issues one COUNT query per template found, on the same open
                // transaction. For example, three templates mean three more queries; with no
                // templates, nothing more runs.
                if (result.Count > 0)
                {
                    //alert_groupテーブルからalert_template_id=テンプレートIDの条件で件数を取得し、AlertGroupCountに値を格納
                    sql = "SELECT count(*) as count FROM alert_group WHERE alert_template_id = @id";

                    // Each container is updated in place, so the order of the result stays the
                    // order in which the first query returned the templates.
                    foreach (var entity in result)
                    {
                        //SQL実行
                        using (var reader = dbAccessCore.ExecuteReader(sql, new SQLiteParameter[] { DBAccessUtility.CreateParameter(DbType.Int64, "id", entity.AlertTemplate.Id) }))
                        {
                            if (reader.HasRows)
                            {
                                // The helper is given DeviceInfo as its type list, but only the
                                // aliased count column is read, by name, through GetValue.
                                var type2 = new Type[] { typeof(DeviceInfo) };
                                DatabaseReadHelper helper = new DatabaseReadHelper(reader, type2);
                                while (helper.Read())
                                {
                                    // COUNT(*) without GROUP BY yields exactly one row, so the
                                    // loop assigns once. A template with no alert_group rows gets
                                    // 0.
                                    entity.AlertGroupCount = helper.GetValue<int>("count");
                                }
                            }
                        }
                    }
                }

                //コミットとクローズ
                dbAccessCore.Commit();
                dbAccessCore.Close();
            }

            return result;
        }

        /// <summary>
        /// アラートグループ-デバイスワーク情報取得
        /// </summary>
        /// <param name="alertTemplateId">アラートテンプレートID（-1：全件取得）</param>
        /// <returns>アラートグループ-デバイスワーク情報</returns>
        public static List<AlertGroupDeviceContainer> GetAlertGroupDevice(long alertTemplateId)
        {
            var result = new List<AlertGroupDeviceContainer>();

            using (DBAccessCore dbAccessCore = new DBAccessCore())
            {
                //読取対象テーブル
                Type[] type = new Type[]
                {
                    typeof(Device),
                    typeof(AlertGroup),
                    typeof(GroupMember),
                };

                //共通処理で対象のDB名を配列に格納
                dbAccessCore.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(type)));
                // As in the template reader, one transaction covers the group query and every
                // per-group device count.
                dbAccessCore.BeginTransaction();

                string sql = "SELECT * FROM alert_group";

                //alertTemplateIdが未指定の場合、alert_groupのレコード全件取得
                if (alertTemplateId.IsNotAllID())
                {
                    // The filter compares alertTemplateId with alert_group.alert_template_id, so
                    // one template id can return several groups.
                    sql += $" WHERE alert_template_id = @alert_template_id";
                }

                //SQL実行
                using (var reader = dbAccessCore.ExecuteReader(sql, new SQLiteParameter[] { DBAccessUtility.CreateParameter(DbType.Int64, "alert_template_id", alertTemplateId) }))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper helper = new DatabaseReadHelper(reader, type);

                        //読み取り結果をエンティティリストに格納
                        while (helper.Read())
                        {
                            // DeviceCount starts at 0 and is replaced by the count from the second
                            // pass.
                            result.Add(new AlertGroupDeviceContainer()
                            {
                                AlertGroup = helper.GetEntity<AlertGroup>(new AlertGroup()),
                                DeviceCount = 0
                            });
                        }
                    }
                }

                // Counts only the group members whose device row exists with delete_flag 0. For
                // example, a group with 5 members, one of them flagged deleted, gets DeviceCount
                // 4; members that point to no device row are not counted either.
                if (result.Count > 0)
                {
                    //group_memberテーブルからgroup_id条件で削除されていないデバイスの件数を取得し、DeviceCountに値を格納
                    sql = "SELECT count(*) as count FROM group_member WHERE group_id = @group_id AND exists ( select * from device where id = device_id and delete_flag = 0)";

                    // Each group is counted by its GroupId, which the query matches against
                    // group_member.group_id rather than alert_group.id.
                    foreach (var entity in result)
                    {
                        //SQL実行
                        using (var reader = dbAccessCore.ExecuteReader(sql, new SQLiteParameter[] { DBAccessUtility.CreateParameter(DbType.Int64, "group_id", entity.AlertGroup.GroupId) }))
                        {
                            if (reader.HasRows)
                            {
                                var type2 = new Type[] { typeof(DeviceInfo) };
                                DatabaseReadHelper helper = new DatabaseReadHelper(reader, type2);
                                while (helper.Read())
                                {
                                    // COUNT(*) always returns one row, so a group with no counted
                                    // members ends with 0.
                                    entity.DeviceCount = helper.GetValue<int>("count");
                                }
                            }
                        }
                    }
                }
                //コミットとクローズ
                dbAccessCore.Commit();
                dbAccessCore.Close();
            }

            return result;
        }

        /// <summary>
        /// アラート通知情報取得
        /// </summary>
        /// <param name="deviceIdList">デバイスIDのリスト</param>
        /// <returns>アラート通知情報</returns>
        public static List<AlertNotified> GetAlertNotified(List<long> deviceIdList)
        {
            var result = new List<AlertNotified>();

            using (DBAccessCore dbAccessCore = new DBAccessCore())
            {
                //読取対象テーブル
                Type[] type = new Type[]
                {
                    typeof(AlertNotified)
                };

                //共通処理で対象のDB名を配列に格納
                dbAccessCore.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(type)));
                // The transaction wraps one SELECT per device id and is committed after the last
                // one.
                dbAccessCore.BeginTransaction();

                // The same SQL text is reused for every device, with only the bound device_id
                // changing on each pass.
                string sql = $"SELECT * FROM alert_notified WHERE device_id = @device_id";

                // Rows are appended in the order of deviceIdList, and an id listed twice has its
                // rows added twice. An empty list runs no query and returns an empty result,
                // though the databases are still opened and a transaction is begun and committed.
                foreach(var deviceId in deviceIdList)
                {
                    int intDeviceId = (int)deviceId;
                    //SQL実行
                    using (var reader = dbAccessCore.ExecuteReader(sql, new SQLiteParameter[] { DBAccessUtility.CreateParameter(DbType.Int64, "device_id", intDeviceId) }))
                    {
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper helper = new DatabaseReadHelper(reader, type);

                            //読み取り結果をエンティティリストに格納
                            while (helper.Read())
                            {
                                result.Add(helper.GetEntity<AlertNotified>(new AlertNotified()));
                            }
                        }
                    }
                }

                //コミットとクローズ
                dbAccessCore.Commit();
                dbAccessCore.Close();
            }

            return result;
        }
        
        /// <summary>
        /// アラートログ情報取得
        /// </summary>
        /// <param name="alertLogId">通知id（-1：全取得）</param>
        /// <returns>アラートログ情報</returns>
        public static List<AlertLog> GetAlertLog(long alertLogId)
        {
            var result = new List<AlertLog>();

            using (DBAccessCore dbAccessCore = new DBAccessCore())
            {
                //読取対象テーブル
                Type[] type = new Type[]
                {
                    typeof(AlertLog)
                };

                //共通処理で対象のDB名を配列に格納
                dbAccessCore.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(type)));

                // Only one SELECT runs here, and no transaction is begun before it.
                string sql = $"SELECT * FROM alert_log";

                //AlertLogIdが未指定の場合、alert_logのレコード全件取得
                if (alertLogId.IsNotAllID())
                {
                    // The id parameter is bound whether or not this WHERE clause is appended.
                    sql += $" WHERE id = @id";
                }

                //SQL実行
                using (var reader = dbAccessCore.ExecuteReader(sql, new SQLiteParameter[] { DBAccessUtility.CreateParameter(DbType.String, "id", alertLogId) }))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper helper = new DatabaseReadHelper(reader, type);

                        //読み取り結果をエンティティリストに格納
                        while (helper.Read())
                        {
                            result.Add(helper.GetEntity<AlertLog>(new AlertLog()));
                        }
                    }
                }

                //クローズ
                dbAccessCore.Close();
            }

            return result;
        }

        /// <summary>
        /// 指定デバイスIDの、指定期間内のログ情報を取得します。
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="fromDate">開始日時</param>
        /// <param name="toDate">終了日時</param>
        /// <returns>アラートログ情報の一覧</returns>
        public static List<AlertLog> GetAlertLogByDeviceIdAndDate(long deviceId, DateTime fromDate, DateTime toDate)
        {
            // Left empty when the device has no log rows in the range.
            var result = new List<AlertLog>();

            using (DBAccessCore dbAccessCore = new DBAccessCore())
            {
                //読取対象テーブル
                Type[] type = new Type[]
                {
                    typeof(AlertLog)
                };

                //共通処理で対象のDB名を配列に格納
                dbAccessCore.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(type)));

                // Both bounds use >= and <=, so a row whose created_datetime equals fromDate or
                // toDate is included.
                string sql = "SELECT * FROM alert_log WHERE device_id = @device_id and created_datetime >= @from_date and created_datetime <= @to_date";

                //SQL実行
                using (var reader = dbAccessCore.ExecuteReader(sql, new SQLiteParameter[] {
                        DBAccessUtility.CreateParameter(DbType.String, "device_id", deviceId),
                        DBAccessUtility.CreateParameter(DbType.DateTime, "from_date", fromDate),
                        DBAccessUtility.CreateParameter(DbType.DateTime, "to_date", toDate)
                    }))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper helper = new DatabaseReadHelper(reader, type);

                        //読み取り結果をエンティティリストに格納
                        while (helper.Read())
                        {
                            result.Add(helper.GetEntity<AlertLog>(new AlertLog()));
                        }
                    }
                }

                //クローズ
                dbAccessCore.Close();
            }
            // The rows are returned in the order the query yields them, with no sorting applied
            // here.
            return result;
        }
        
        /// <summary>
        /// アラートテンプレート情報取得
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="alertType">アラート種別</param>
        /// <returns>アラートテンプレート情報</returns>
        public static List<AlertTemplate> GetAlertTemplateByDeviceId(long deviceId, string alertType)
        {
            // result holds the device's group memberships, list gathers the templates found for
            // each group (possibly with repeats), and result2 is the output with duplicates
            // removed.
            var result = new List<GroupMember>();
            var list = new List<AlertTemplate>();
            var result2 = new List<AlertTemplate>();

            using (DBAccessCore dbAccessCore = new DBAccessCore())
            {
                //読取対象テーブル
                Type[] type = new Type[]
                {
                    typeof(AlertTemplate),
                    typeof(AlertGroup),
                    typeof(GroupMember),
                };

                //共通処理で対象のDB名を配列に格納
                dbAccessCore.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(type)));
                dbAccessCore.BeginTransaction();

                // First pass: find every group the device belongs to.
                string sql = "SELECT * FROM group_member WHERE device_id = @device_id";

                //SQL実行
                using (var reader = dbAccessCore.ExecuteReader(sql, new SQLiteParameter[] { DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId) }))
                {
                    if (reader.HasRows)
                    {
                        var type2 = new Type[] { typeof(GroupMember) };
                        DatabaseReadHelper helper = new DatabaseReadHelper(reader, type2);

                        //読み取り結果をエンティティリストに格納
                        while (helper.Read())
                        {
                            result.Add(helper.GetEntity<GroupMember>(new GroupMember()));
                        }
                    }
                }



                // Second pass, once per group: select the templates of the requested alert type
                // that alert_group links to that group. A template linked to several of the
                // device's groups is read once for each of them.
                sql = "SELECT alert_template.* " +
                    "FROM alert_template " +
                    "INNER JOIN alert_group ON alert_template.id = alert_group.alert_template_id " +
                    "WHERE alert_template.alert_type = @alert_type AND alert_group.group_id = @group_id";

                // With no group memberships, this loop is skipped and the method returns an empty
                // list.
                foreach (var entity in result)
                {
                    //SQL実行
                    using (var reader = dbAccessCore.ExecuteReader(sql, new SQLiteParameter[]
                            {
                                DBAccessUtility.CreateParameter(DbType.String, "alert_type", alertType),
                                DBAccessUtility.CreateParameter(DbType.Int64, "group_id", entity.GroupId)
                            }))
                    {
                        if (reader.HasRows)
                        {
                            // Both joined entity types are handed to the helper, but only the
                            // AlertTemplate columns are selected and mapped.
                            var type2 = new Type[] 
                            {
                                typeof(AlertTemplate),
                                typeof(AlertGroup),
                            };
                            DatabaseReadHelper helper = new DatabaseReadHelper(reader, type2);

                            //読み取り結果をエンティティリストに格納
                            while (helper.Read())
                            {
                                list.Add(helper.GetEntity<AlertTemplate>(new AlertTemplate()));
                            }
                        }
                    }
                }

                //コミットとクローズ
                dbAccessCore.Commit();
                dbAccessCore.Close();
            }

            // Duplicates are removed by Id, keeping the first occurrence in read order. For
            // example, template ids read as 7, 9, 7 give 7, 9.
            result2 = list.GroupBy(x => x.Id).Select(e => e.First()).ToList();

            return result2;
        }

        /// <summary>
        /// 出力フォーマットの取得
        /// </summary>
        /// <param name="reportFormatId">レポートフォーマットID（-1：全取得）</param>
        /// <returns>レポートフォーマット</returns>
        public static List<ReportFormat> GetReportFormat(long reportFormatId)
        {
            var result = new List<ReportFormat>();

            using (DBAccessCore db = new DBAccessCore())
            {
                // 読取対象のテーブル（比較処理をテーブル定義の並び順に依存しないよう、ここで明示的に並びを設ける）
                Type[] entityTypes = new Type[] { typeof(ReportFormat) };

                // The trailing space lets the WHERE clause be appended without a separator.
                string sql = "SELECT * FROM report_format ";

                if (reportFormatId.IsNotAllID())
                {
                    sql += "WHERE id = @id";
                }

                // Bound even for the all-records query, which has no @id placeholder.
                var id = DBAccessUtility.CreateParameter(DbType.Int64, "id", reportFormatId);

                // 共通処理：読み取り対象のテーブルをオープン
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                using (var reader = db.ExecuteReader(sql, new SQLiteParameter[] { id }))
                {
                    if (reader.HasRows)
                    {
                        var dbReadHelper = new DatabaseReadHelper(reader, entityTypes);

                        while (dbReadHelper.Read())
                        {
                            result.Add(dbReadHelper.GetEntity<ReportFormat>(new ReportFormat()));
                        }

                    }
                };

                db.Close();
            }

            return result;
        }

        /// <summary>
        ///  デバイスグループ情報取得
        /// </summary>
        /// <param name="reportScheduleId">レポートスケジュールID（-1：全取得）</param>
        /// <returns>レポートグループ</returns>
        public static List<ReportGroup> GetReportGroup(long reportScheduleId)
        {
            var result = new List<ReportGroup>();

            using (DBAccessCore db = new DBAccessCore())
            {
                // 読取対象のテーブル（比較処理をテーブル定義の並び順に依存しないよう、ここで明示的に並びを設ける）
                Type[] entityTypes = new Type[] { typeof(ReportGroup) };

                string sql = "SELECT * FROM report_group ";

                if (reportScheduleId.IsNotAllID())
                {
                    // Filters by schedule, so one schedule id can return several report_group
                    // rows.
                    sql += "WHERE report_schedule_id = @report_schedule_id";
                }

                // The parameter is built unconditionally and passed with the query in both cases.
                var id = DBAccessUtility.CreateParameter(DbType.Int64, "report_schedule_id", reportScheduleId);

                // 共通処理：読み取り対象のテーブルをオープン
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

                using (var reader = db.ExecuteReader(sql, new SQLiteParameter[] { id }))
                {
                    if (reader.HasRows)
                    {
                        var dbReadHelper = new DatabaseReadHelper(reader, entityTypes);

                        while (dbReadHelper.Read())
                        {
                            result.Add(dbReadHelper.GetEntity<ReportGroup>(new ReportGroup()));
                        }
                    }
                };

                db.Close();
            }

            return result;
        }

        /// <summary>
        /// レポート格納オプション情報取得
        /// </summary>
        /// <returns>レポート格納オプション</returns>
        public static List<ReportArchive> GetReportArchiveAll()
        {
            var result = new List<ReportArchive>();

            using (DBAccessCore db = new DBAccessCore())
            {
                Type[] entityTypes = new Type[]
                {
                    typeof(ReportArchive),
                };

                //clobの列を除外
                string sql = "SELECT id, report_name, created_datetime, has_archive " +
                        "FROM report_archive";

                // 共通処理：読み取り対象のテーブルを名前でソートした上でオープンしていく
                var dbList = DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityTypes));
                // No parameter is bound; each database's rows are appended in SortDbNames order.
                foreach (var dbName in DBAccessCore.SortDbNames(dbList, false))
                {
                    db.Open(new string[] { dbName });

                    // 検索実行
                    using (var reader = db.ExecuteReader(sql))
                    {
                        if (reader.HasRows)
                        {
                            var dbReadHelper = new DatabaseReadHelper(reader, entityTypes);

                            while (dbReadHelper.Read())
                            {
                                result.Add(dbReadHelper.GetEntity<ReportArchive>(new ReportArchive()));
                            }

                        }
                    }

                    db.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// レポート格納オプション情報取得
        /// </summary>
        /// <param name="reportArchiveId">レポート格納ID</param>
        /// <param name="archivetype">取得する格納形式のフラグ</param>
        /// <returns>レポート格納オプション</returns>
        public static List<ReportArchive> GetReportArchivePreview(long reportArchiveId, long archivetype)
        {
            var result = new List<ReportArchive>();

            using (DBAccessCore db = new DBAccessCore())
            {
                // 読取対象のテーブル（比較処理をテーブル定義の並び順に依存しないよう、ここで明示的に並びを設ける）
                Type[] entityTypes = new Type[] { typeof(ReportArchive) };

                // The column list is built from the archivetype flags. Each content column is
                // appended only when its flag is set, each with a trailing ", " so the fixed tail
                // can follow.
                string sql = "SELECT id, report_name, group_name,mail_address, mail_subject, mail_body, file_name, has_archive, ";
                // For example, with the HTML and PDF flags set, the list reads ...has_archive,
                // html, pdf, created_datetime...; with none of the three flags set, no content
                // column is read.
                if (ArchiveTypeUtility.IsHtmlFlagSet(archivetype))
                {
                    sql += "html, ";
                }
                if (ArchiveTypeUtility.IsCsvFlagSet(archivetype))
                {
                    sql += "csv, ";
                }
                if (ArchiveTypeUtility.IsPdfFlagSet(archivetype))
                {
                    sql += "pdf, ";
                }

                // The fixed tail always ends the column list, so the SQL stays well-formed for any
                // combination of flags.
                sql += "created_datetime, report_type, csv_delimiter, culture_name, format FROM report_archive WHERE id = @id";

                var id = DBAccessUtility.CreateParameter(DbType.Int64, "id", reportArchiveId);

                // 共通処理：読み取り対象のテーブルを名前でソートした上でオープンしていく
                var dbList = DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(entityTypes));
                // The same id is looked up in every database, so the result can hold more than one
                // row if several databases contain a row with that id.
                foreach (var dbName in DBAccessCore.SortDbNames(dbList, false))
                {
                    db.Open(new string[] { dbName });

                    // 検索実行
                    using (var reader = db.ExecuteReader(sql, new SQLiteParameter[] { id }))
                    {
                        if (reader.HasRows)
                        {
                            var dbReadHelper = new DatabaseReadHelper(reader, entityTypes);

                            while (dbReadHelper.Read())
                            {
                                // Each mapped entity goes through ReportArchiveConverter.FromDB
                                // with the same archivetype before it is added, so the conversion
                                // sees which content columns were selected.
                                result.Add(
                                    ReportArchiveConverter.FromDB(
                                        dbReadHelper.GetEntity<ReportArchive>(
                                            new ReportArchive()),
                                        archivetype));
                            }

                        }
                    }

                    db.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// 定期的なレポート作成情報取得
        /// </summary>
        /// <param name="scheduleId">スケジュールID（-1：全取得）</param>
        /// <returns>定期的なレポート作成情報</returns>
        public static List<ReportSchedule> GetReportSchedule(long scheduleId)
        {
            var result = new List<ReportSchedule>();
            
            using (DBAccessCore db = new DBAccessCore())
            {
                string sql = "SELECT * FROM report_schedule";

                if (scheduleId.IsNotAllID())
                {
                    // With a specific id, the result holds only matching rows, or is empty when
                    // none match.
                    sql += " WHERE id = @id";
                }

                // 読取対象のテーブル（比較処理をテーブル定義の並び順に依存しないよう、ここで明示的に並びを設ける）
                Type[] entityType = new Type[] { typeof(ReportSchedule) };

                // No transaction is begun; the single query runs directly on the opened databases.
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityType)));
                
                using (var reader = db.ExecuteReader(sql, new SQLiteParameter[] { DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId) }))
                {
                    if (reader.HasRows)
                    {
                        var dbReadHelper = new DatabaseReadHelper(reader, entityType);

                        while (dbReadHelper.Read())
                        {
                            result.Add(dbReadHelper.GetEntity<ReportSchedule>(new ReportSchedule()));
                        }

                    }
                };

                db.Close();
            }

            return result;
        }

        /// <summary>
        /// デバイスデータ収集条件の登録
        /// </summary>
        /// <param name="dataCollect">デバイスデータ収集条件</param>
        /// <returns>登録したID</returns>
        public static long AddDataCollect(DataCollect dataCollect)
        {
            Type[] types = new Type[]
            {
                 typeof(DataCollect)
            };

            // Written by the delegate passed to Execute. The method returns whatever value this
            // holds once Execute returns, which is 0 if it has not been assigned by then.
            var lastInsertId = 0L;

            string[] dbNames = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types));

            // The insert is handed as a delegate to the object that DBAccessDelayManager.Get
            // returns for these database names, and that object supplies the core the delegate
            // runs on.
            DBAccessDelayManager.Get(dbNames).Execute(
                    (core) =>
                    {
                        // 登録日時保持
                        dataCollect.CollectedDatetime = DateTime.Now;

                        StringBuilder sql = new StringBuilder()
                                .Append("INSERT INTO data_collect (collect_condition, collected_datetime) ")
                                .Append("VALUES (@collect_condition, @collected_datetime)");
                        // CreateParameter builds the parameters from the entity, so the
                        // placeholder names here have to match the names it produces.
                        core.ExecuteNonQuery(sql.ToString(), DBAccessUtility.CreateParameter(dataCollect));

                        // Read on the same core immediately after the INSERT, so it yields this
                        // row's id.
                        lastInsertId = core.GetLastInsertRowId();
                    });

            return lastInsertId;
        }

        /// <summary>
        /// ジョブログ収集条件の登録
        /// </summary>
        /// <param name="joblogCollect">ジョブログ収集条件</param>
        /// <returns>登録したID</returns>
        public static long AddJoblogCollect(JoblogCollect joblogCollect)
        {
            Type[] types = new Type[]
            {
                 typeof(JoblogCollect)
            };

            // Set inside the delegate below; 0 if it has not been assigned when Execute returns.
            var lastInsertId = 0L;

            string[] dbNames = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types));

            DBAccessDelayManager.Get(dbNames).Execute(
                    (core) =>
                    {
                        // 登録日時保持
                        joblogCollect.CollectedDatetime = DateTime.Now;

                        StringBuilder sql = new StringBuilder()
                                .Append("INSERT INTO joblog_collect (collect_condition, collected_datetime) ")
                                .Append("VALUES (@collect_condition, @collected_datetime)");
                        core.ExecuteNonQuery(sql.ToString(), DBAccessUtility.CreateParameter(joblogCollect));

                        // Taken right after the INSERT on the same core, so it is this row's id.
                        lastInsertId = core.GetLastInsertRowId();
                    });

            return lastInsertId;
        }

        /// <summary>
        /// 表示設定の登録
        /// </summary>
        /// <param name="viewSetting">表示設定</param>
        /// <returns>登録したID</returns>
        public static long AddViewSetting(ViewSetting viewSetting)
        {
            long result = 0;
            using (DBAccessCore db = new DBAccessCore())
            {
                // 設定対象のテーブル
                Type[] entityTypes = new Type[] { typeof(ViewSetting) };

                // This insert opens its own DBAccessCore instead of going through
                // DBAccessDelayManager.
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));
                // The INSERT and the id lookup run inside one explicit transaction.
                db.BeginTransaction();

                StringBuilder sql = new StringBuilder()
                                        .Append("INSERT INTO view_setting (name, xml) ")
                                        .Append("VALUES (@name, @xml)");

                // The @name and @xml placeholders are filled from the parameters CreateParameter
                // builds from viewSetting.
                db.ExecuteNonQuery(sql.ToString(), DBAccessUtility.CreateParameter(viewSetting));

                // Read before Commit, on the same connection, so it is the id of the row just
                // inserted.
                result = db.GetLastInsertRowId();

                db.Commit();

                db.Close();
            };
            return result;
        }
    }
}
