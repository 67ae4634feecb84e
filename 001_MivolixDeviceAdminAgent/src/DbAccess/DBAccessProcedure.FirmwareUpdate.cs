/*
 * Keeps firmware-update schedules in the SQLite databases up to date for the static
 * DBAccessProcedure class. It records when a device starts or finishes an update, rolls the device
 * results up into the schedule's status, writes stored firmware out to temporary files, finds the
 * clause text for a firmware file, and resets schedule times and states for rescheduling, suspend
 * and resume. Firmware file rows live in their own databases, found by table name, which are
 * opened next to the schedule database. Files that those rows reference by a 1024-byte path are
 * deleted before the rows themselves. Methods open their own connections and begin transactions,
 * and the ones that reach their end commit and close them; a job-log helper builds the connections
 * and the surface-table query for callers elsewhere in the class.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// データベースアクセスプロシージャ
    /// </summary>
    public static partial class DBAccessProcedure
    {
        #region ファームウエアアップデート

        /// <summary>
        /// Stamps one device row of a schedule with the current local time: type 0 writes
        /// start_datetime, any other type writes complete_datetime, and both write the given
        /// status. Only type 1 goes on to finish the whole schedule, and only type 0 moves the
        /// schedule's status to 21. Any other type updates just the device row. The value returned
        /// is the affected count of the last statement run, not a total.
        /// </summary>
        public static int UpdateFwUpdateScheduleTime(int type, int status, long scheduleId, long deviceId)
        {
            // 実行結果.
            int iAffectedCount = 0;

            // DB処理.
            using (DBAccessCoreMultiple dbm = new DBAccessCoreMultiple())
            {
                // 処理テーブル一覧.
                Type[] tables = { typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice), typeof(FirmwareClause) };

                // ファームウエアファイルのDBコアリスト.
                List<DBAccessCore> lstFwDbAcccessCore = new List<DBAccessCore>();

                // ファームウエアファイルが格納されるDBを開く.
                foreach (string strDbName in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<FirmwareFileInfo>()), true))
                {
                    // DB接続リスト.
                    lstFwDbAcccessCore.Add(dbm.OpenAndBeginTransaction(strDbName));
                }

                // 処理DBを開く.
                DBAccessCore db = dbm.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tables)));
                // Every firmware-file connection above and this schedule connection come from dbm,
                // and the method ends with dbm.Commit and dbm.Close instead of calls on each
                // connection.
                db.BeginTransaction();

                // SQLクエリ.
                string strQuery = string.Empty;

                // 更新時刻取得.
                DateTime dtDateTime = DateTime.Now;

                // 予約日式の更新処理
                strQuery = "UPDATE fw_update_schedule_device SET ";
                // The device row is matched by both schedule id and device id, so only one device
                // of the schedule is stamped.
                if (type == 0)
                {
                    strQuery += "start_datetime = @datetime, fw_update_status = @status WHERE id = @id AND device_id = @device_id";
                }
                else
                {
                    strQuery += "complete_datetime = @datetime, fw_update_status = @status WHERE id = @id AND device_id = @device_id";
                }
                // dtDateTime is taken once before this statement and is used again for the
                // schedule's completion time, so the device and the schedule receive the same
                // timestamp.
                iAffectedCount = db.ExecuteNonQuery(strQuery,
                    DBAccessUtility.CreateParameter(DbType.DateTime, "datetime", dtDateTime),
                    DBAccessUtility.CreateParameter(DbType.Int64, "status", status),
                    DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId),
                    DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)
                );

                // The completion path cleans up the schedule only after every device is done. The
                // check below looks at all device rows of the schedule, not just the one stamped
                // above.
                if (type == 1)
                {
                    // Stays true unless some device row of the schedule still has no completion
                    // time or has status 22; either case holds back the cleanup.
                    bool blnIsUpdate = true;
                    {
                        // Filters only by schedule id, so any device row can block completion.
                        // Example: three devices, two already have complete_datetime and one has
                        // NULL, so a row comes back and the schedule is left open.
                        strQuery = "SELECT complete_datetime FROM fw_update_schedule_device " +
                                   "WHERE id = @id AND (complete_datetime IS NULL OR fw_update_status IS 22)";
                        using (SQLiteDataReader sqlDataReader = db.ExecuteReader(strQuery, DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId)))
                        {
                            if (sqlDataReader.HasRows)
                            {
                                DatabaseReadHelper reader = new DatabaseReadHelper(sqlDataReader, tables);
                                // Reaching a single row is enough. The loop breaks at once, and
                                // the column it selects is never read.
                                while (reader.Read(isUTC2Local: true))
                                {
                                    // 完了日付が更新されていない場合.
                                    blnIsUpdate = false;
                                    break;
                                }
                            }
                        }
                    }

                    // From here every device is finished, so the stored firmware, clauses and file
                    // references of the schedule are removed before the schedule's final status is
                    // written.
                    if (blnIsUpdate == true)
                    {
                        {
                            // Firmware files can be spread over several databases, and each one is
                            // cleaned for this schedule.
                            foreach (DBAccessCore dbfw in lstFwDbAcccessCore)
                            {
                                // Must run before the DELETE below, because it reads the rows'
                                // stored paths to find the files to remove; once the rows are gone
                                // those paths are lost.
                                DeleteStoredFirmwareFile(dbfw, scheduleId);
                                // ファームウエアファイル削除処理
                                strQuery = "DELETE FROM firmware_file_info WHERE fw_update_schedule_id = @fw_update_schedule_id";
                                iAffectedCount = dbfw.ExecuteNonQuery(strQuery,
                                    DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", scheduleId)
                                );
                            }
                        }

                        // クローズ情報削除処理
                        strQuery = "DELETE FROM firmware_clause WHERE fw_update_schedule_id = @id";
                        // Clauses are tied to the schedule and are not needed once it is complete.
                        iAffectedCount = db.ExecuteNonQuery(strQuery,
                            DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId)
                        );

                        // スケジュール端末（ファームウエアファイル格納場所）を削除.
                        iAffectedCount = db.ExecuteNonQuery("UPDATE fw_update_schedule_device SET firmwarefile_id = 0, header_file_rcx = NULL, update_full_version = NULL WHERE id = @fw_update_schedule_id",
                            DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", scheduleId)
                        );

                        // ステータス更新.
                        int iStatus = 30;
                        // Reads the final status of every device row of the schedule to choose the
                        // schedule's own status.
                        strQuery = "SELECT fw_update_status FROM fw_update_schedule_device WHERE id = @id";
                        using (SQLiteDataReader sqlDataReader = db.ExecuteReader(strQuery, DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId)))
                        {
                            // When no rows come back, iStatus keeps its starting value of 30.
                            if (sqlDataReader.HasRows)
                            {
                                // Counters for the roll-up. Any status other than 30 or 31 counts
                                // as a success.
                                int iSuccess = 0;
                                int iNotRpcs = 0;
                                int iNotFound = 0;
                                int iCountMax = 0;
                                DatabaseReadHelper reader = new DatabaseReadHelper(sqlDataReader, tables);
                                while (reader.Read(isUTC2Local: true))
                                {
                                    int iStatusTemp = reader.GetValue<int>("fw_update_status");
                                    if (31 == iStatusTemp)
                                    {
                                        // 完了:対象機器なし.
                                        ++iNotFound;
                                    }
                                    else if (30 == iStatusTemp)
                                    {
                                        // 完了:障害（送信不可）.
                                        ++iNotRpcs;
                                    }
                                    else
                                    {
                                        // 完了以外.
                                        ++iSuccess;
                                    }

                                    // 最大件数.
                                    ++iCountMax;
                                }

                                // The checks run in order, and the first that fits decides.
                                // Example: statuses 30, 31, 90 give iNotRpcs 1, iNotFound 1,
                                // iSuccess 1 and iCountMax 3. Then 1+1 is not 3 and 1 is not 3, so
                                // the result is 31. With 30, 31, 31 the sum 3 equals 3, giving 30.
                                // With 90, 90 the successes equal the count, giving 90.
                                if ((iNotRpcs + iNotFound) == iCountMax)
                                {
                                    // 全て「完了:障害（送信不可）」または「完了:対象機器なし」の場合.
                                    iStatus = 30;
                                }
                                else if (iCountMax == iSuccess)
                                {
                                    // 全て正常に完了.
                                    iStatus = 90;
                                }
                                else
                                {
                                    // A mix of successes and failures ends as status 31.
                                    iStatus = 31;
                                }
                            }
                        }

                        // 予約済みの処理
                        strQuery = "UPDATE fw_update_schedule SET complete_datetime = @datetime, fw_update_status = @status WHERE id = @id";
                        // Closes the schedule with the same timestamp the device row received and
                        // the status rolled up above.
                        iAffectedCount = db.ExecuteNonQuery(strQuery,
                            DBAccessUtility.CreateParameter(DbType.DateTime, "datetime", dtDateTime),
                            DBAccessUtility.CreateParameter(DbType.Int64, "status", iStatus),
                            DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId)
                        );
                    }
                }
                else if (type == 0)
                {
                    // On start the schedule row gets status 21. It is only written when the
                    // current value differs, so repeated starts by several devices leave the row
                    // unchanged.
                    strQuery = "SELECT fw_update_status FROM fw_update_schedule WHERE id = @id";
                    using (SQLiteDataReader sqlDataReader = db.ExecuteReader(strQuery, DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId)))
                    {
                        if (sqlDataReader.HasRows)
                        {
                            DatabaseReadHelper reader = new DatabaseReadHelper(sqlDataReader, tables);
                            while (reader.Read(isUTC2Local: true))
                            {
                                int iStatusTemp = reader.GetValue<int>("fw_update_status");
                                // Checked on each schedule row returned, so a schedule already at
                                // 21 gets no write.
                                if (21 != iStatusTemp)
                                {
                                    strQuery = "UPDATE fw_update_schedule SET fw_update_status = @status WHERE id = @id";
                                    iAffectedCount = db.ExecuteNonQuery(strQuery,
                                        DBAccessUtility.CreateParameter(DbType.Int64, "status", 21),
                                        DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId)
                                    );
                                }
                            }
                        }
                    }
                }

                // -----------------------------------------------
                // トランザクション 終了.
                dbm.Commit(false);
                // DB クローズ.
                dbm.Close();
            }

            // Holds the count of the last statement executed, which depends on the path taken
            // through the method.
            return iAffectedCount;
        }

        /// <summary>
        /// ファームウエアアップデートの処理結果を判別する
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static bool IsMatchFwUpdateScheduleDevice(long scheduleId, long status)
        {
            // Reports whether any device row of the schedule currently has the given status.
            using (DBAccessCoreMultiple dbm = new DBAccessCoreMultiple())
            {
                // 処理テーブル一覧.
                Type[] tables = { typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice) };

                // 処理DBを開く.
                DBAccessCore db = dbm.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tables)));
                db.BeginTransaction();

                // Only the existence of a matching row matters here; complete_datetime is selected
                // but never read.
                string strQuery = "SELECT complete_datetime FROM fw_update_schedule_device WHERE id = @id AND fw_update_status = @status";
                using (SQLiteDataReader sqlDataReader = db.ExecuteReader(strQuery,
                    DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId),
                    DBAccessUtility.CreateParameter(DbType.Int64, "status", status))
                )
                {
                    if (sqlDataReader.HasRows)
                    {
                        DatabaseReadHelper reader = new DatabaseReadHelper(sqlDataReader, tables);
                        while (reader.Read(isUTC2Local: true))
                        {
                            // Returns at the first matching row, before the commit below is
                            // reached. The using blocks still dispose the reader and dbm.
                            return true;
                        }
                    }
                }

                // -----------------------------------------------
                // トランザクション 終了.
                dbm.Commit(false);
                // DB クローズ.
                dbm.Close();
            }
            // Reached only when no device row of the schedule has that status.
            return false;
        }

        /// <summary>
        /// データベースからファームウエアをとりだす処理
        /// </summary>
        /// <param name="fwFileId"></param>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public static string GetFirmwareFilePath(long fwFileId, long scheduleId, long deviceId)
        {
            // Stays empty when no firmware database has a row with this id and non-null rcx_data,
            // so callers get an empty string in that case.
            string filePath = string.Empty;

            using (DBAccessCoreMultiple dbm = new DBAccessCoreMultiple())
            {
                // ファームウエアファイルが格納されるDBを開く.
                List<DBAccessCore> fwAcccessCoreDBs = new List<DBAccessCore>();
                // Searches every database that holds the firmware file table, because the file row
                // may be in any of them.
                foreach (string fwDbName in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<FirmwareFileInfo>()), true))
                {
                    // DB接続リスト.
                    fwAcccessCoreDBs.Add(dbm.OpenAndBeginTransaction(fwDbName));
                }

                // Every matching row in every database is written out, and filePath ends up
                // pointing at the last one written.
                foreach (DBAccessCore dbfw in fwAcccessCoreDBs)
                {
                    // クエリ文
                    var strQuery = "SELECT rcx_data, file_ext FROM firmware_file_info WHERE id = @id AND rcx_data IS NOT NULL";

                    // データベースから該当テーブルの中身をとってくる
                    using (SQLiteDataReader sqlDataReader = dbfw.ExecuteReader(strQuery, DBAccessUtility.CreateParameter(DbType.Int64, "id", fwFileId)))
                    {
                        // データが存在する場合
                        if (sqlDataReader.HasRows)
                        {
                            // No table list is passed here, unlike the other readers in the file;
                            // the columns are mapped straight onto FirmwareFileInfo.
                            DatabaseReadHelper reader = new DatabaseReadHelper(sqlDataReader);
                            while (reader.Read(isUTC2Local: true))
                            {
                                // エンティティに格納
                                FirmwareFileInfo fwInfo = reader.GetEntity(new FirmwareFileInfo());

                                // 一時ディレクトリに保存場所を作成する
                                GuidAttribute att = (GuidAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(GuidAttribute));
                                var tempPath = string.Format("{0}.{1}-{2}.{3}.{4}.{5}",
                                                                System.IO.Path.GetTempPath(), att.Value, scheduleId, deviceId, fwFileId, Thread.CurrentThread.ManagedThreadId);
                                // CreateDirectory does nothing if the directory already exists, so
                                // a repeat call with the same ids reuses it and overwrites the
                                // file inside.
                                Directory.CreateDirectory(tempPath);
                                DirectoryInfo info = new DirectoryInfo(tempPath);
                                // Adds the Hidden attribute while keeping any attributes the
                                // directory already has.
                                info.Attributes = info.Attributes | FileAttributes.Hidden;

                                // ファイル名を拡張子から判定する
                                string fileName = null;
                                // FileExt picks the extension: 101 gives .efx and 102 gives .mot,
                                // while 0, 100 and any other value fall back to .rcx.
                                switch (fwInfo.FileExt)
                                {
                                    case 0:
                                    case 100:
                                        fileName = "fwfile.rcx";
                                        break;
                                    case 101:
                                        fileName = "fwfile.efx";
                                        break;
                                    case 102:
                                        fileName = "fwfile.mot";
                                        break;
                                    default:
                                        fileName = "fwfile.rcx";
                                        break;
                                }

                                // The file name is fixed per extension, so each temp directory
                                // holds at most one firmware file of each kind.
                                var tempFwFilePath = System.IO.Path.Combine(tempPath, fileName);

                                // もしRCXのデータが1024byteであればfwfileのパスが返ってきているのでファイルコピーさせる
                                if (fwInfo.RcxData.Length == 1024)
                                {
                                    // A 1024-byte value is treated as a UTF-8 path to a file on
                                    // disk, not as firmware content. Any NUL characters filling
                                    // the buffer are removed, leaving only the path text.
                                    var oldpath = Encoding.GetEncoding("utf-8").GetString(fwInfo.RcxData).Replace("\0", "");
                                    // When the stored path no longer exists nothing is copied or
                                    // written, yet the target path is still returned, so callers
                                    // can receive a path with no file behind it.
                                    if (File.Exists(oldpath))
                                    {
                                        // ファイルコピー
                                        File.Copy(oldpath, tempFwFilePath, true);
                                    }
                                }
                                else
                                {
                                    // 一時ディレクトリに生成したファイルを書き出す
                                    File.WriteAllBytes(tempFwFilePath, fwInfo.RcxData);
                                }

                                // returnで返す値
                                filePath = tempFwFilePath;
                            }
                        }
                    }
                }

                // トランザクション 終了.
                dbm.Commit(false);
                // The firmware databases are only read here; the commit closes the transactions
                // they were opened with.
                dbm.Close();
            }

            // 取り出したファームウエアファイルが格納されている一時ファイルの場所
            return filePath;
        }

        /// <summary>
        /// データベースから不揮発メモリ師用 条件書をとってくるメソッド
        /// </summary>
        /// <param name="clauseId"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public static List<FwUpdateScheduleContainer> GetFWUpdateScheduleClause(string clauseId, string language)
        {
            // Returned empty when no schedule matches the clause's schedule id.
            var ret = new List<FwUpdateScheduleContainer>();
            // Starts as an empty entity so that Clause and FwUpdateScheduleId can be read later
            // even if no row is found.
            var clause = new FirmwareClause();

            // clauseIdを文字列から数字に変換する
            var firmwareFileId = 0L;
            // A clauseId that does not parse leaves the id at 0, and clauseId is matched against
            // the firmwarefile_id column. language must not be null, because ToLowerInvariant is
            // called on it.
            long.TryParse(clauseId, out firmwareFileId);

            // languageを小文字化（データベース格納時に小文字化しているため
            language = language.ToLowerInvariant();

            using (var db = new DBAccessCore())
            {
                // Tables
                Type[] tables = new Type[] { typeof(Mivolix.DeviceAdmin.Agent.Entity.Device), typeof(FirmwareClause), typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice) };

                // 言語設定ありでClauseを検索する
                var strQuery = "SELECT * FROM " + "firmware_clause" + " WHERE firmwarefile_id = @id AND language = @language";

                // One connection covers the device, clause and schedule tables, so the device
                // filter subquery below can reach the device table.
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tables)));
                db.BeginTransaction();

                // 言語設定ありでClauseを検索する
                using (var r = db.ExecuteReader(strQuery, DBAccessUtility.CreateParameter(DbType.Int64, "id", firmwareFileId), DBAccessUtility.CreateParameter(DbType.String, "language", language)))
                {
                    if (r.HasRows)
                    {
                        // 行が存在する場合はここ
                        DatabaseReadHelper reader = new DatabaseReadHelper(r, tables);
                        while (reader.Read(isUTC2Local: true))
                        {
                            // Only the first matching clause row is used.
                            clause = reader.GetEntity(new FirmwareClause());
                            break;
                        }
                    }
                }

                // Clauseが無い場合言語の部分をdefault(ファームウェアにクローズがなかったのでレコードがない状態)で書き換えて再検索
                if (string.IsNullOrEmpty(clause.Clause))
                {
                    // Fallback search: when the requested language yields no clause text, the rows
                    // stored under "default" are tried with the same firmware id. For example,
                    // "EN" is lowered to "en", finds nothing, and is then retried as "default".
                    language = "default";

                    // 言語設定ありでClauseを検索する
                    using (var r = db.ExecuteReader(strQuery, DBAccessUtility.CreateParameter(DbType.Int64, "id", firmwareFileId), DBAccessUtility.CreateParameter(DbType.String, "language", language)))
                    {
                        if (r.HasRows)
                        {
                            // 行が存在する場合はここ
                            DatabaseReadHelper reader = new DatabaseReadHelper(r, tables);
                            while (reader.Read(isUTC2Local: true))
                            {
                                clause = reader.GetEntity(new FirmwareClause());
                                break;
                            }
                        }
                    }
                }

                // Scheduleを検索する
                var scheduleFwId = clause.FwUpdateScheduleId;
                // If neither search found a clause, FwUpdateScheduleId is whatever a new
                // FirmwareClause holds, and the lookup below runs with that value.
                var strQueryScheduleId = "SELECT id, schedule_name, start_datetime, complete_schedule_datetime, complete_datetime, create_datetime, edit_datetime, fw_update_status FROM " + "fw_update_schedule" + " " +
                                   "WHERE id = @id";

                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tables)));
                db.BeginTransaction();

                // Each schedule row becomes a container with an empty device list, so the list is
                // never null even if no devices are found.
                using (var r = db.ExecuteReader(strQueryScheduleId, DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleFwId)))
                {
                    if (r.HasRows)
                    {
                        // 行が存在する場合はここ
                        DatabaseReadHelper reader = new DatabaseReadHelper(r, tables);
                        while (reader.Read(isUTC2Local: true))
                        {
                            var data = new FwUpdateScheduleContainer()
                            {
                                FirmwareUpdateSchedule = reader.GetEntity(new FwUpdateSchedule()),
                                FirmwareUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>(),
                            };
                            ret.Add(data);
                        }
                    }
                }

                // Fills in the device rows for each schedule found above, using the same
                // connection.
                foreach (var scheduleData in ret)
                {
                    var fwScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>();

                    // Scheduleのidに対応しているfw_update_schedule_deviceをデータベースから取ってくる
                    var fw_update_schedule_deviceStrQuery = "SELECT tbFWUpdateScheduleDevice.* FROM (SELECT * FROM fw_update_schedule_device WHERE id = @fw_update_schedule_id AND device_id IN (SELECT id FROM device WHERE delete_flag = 0)) as tbFWUpdateScheduleDevice";
                    // Keeps only device rows whose device_id names a device with delete_flag 0, so
                    // rows for deleted devices are left out.
                    using (var r = db.ExecuteReader(fw_update_schedule_deviceStrQuery,
                        DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", scheduleData.FirmwareUpdateSchedule.Id)))
                    {
                        // データがある場合
                        if (r.HasRows)
                        {
                            DatabaseReadHelper reader = new DatabaseReadHelper(r, tables);
                            while (reader.Read(isUTC2Local: true))
                            {
                                // Firmware file data is not loaded here, and every device
                                // container shares the same clause instance found above.
                                fwScheduleDeviceList.Add(new FwUpdateScheduleDeviceContainer()
                                {
                                    FirmwareUpdateScheduleDevice = reader.GetEntity(new FwUpdateScheduleDevice()),
                                    FirmwareFile = null,
                                    ClauseData = clause
                                });
                            }
                            // Only replaced when rows were read; otherwise the empty list from the
                            // initializer stays.
                            scheduleData.FirmwareUpdateScheduleDeviceList = fwScheduleDeviceList;
                        }
                    }
                }

                // Ends the transaction opened on this connection before closing it.
                db.Commit();
                db.Close();
            }

            // 取ってくるデータの配列
            return ret;
        }

        /// <summary>
        /// FWアップデート再予約できる物を検索
        /// </summary>
        /// <returns></returns>
        public static List<FwUpdateScheduleContainer> GetFWUpdateReScheduling()
        {
            // Returns schedules only; their device lists are left empty for callers to fill.
            var ret = new List<FwUpdateScheduleContainer>();

            using (var db = new DBAccessCore())
            {
                // Tables
                Type[] tables = new Type[] { typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice) };

                // Selects schedules at status 11 with at least one device row whose
                // firmwarefile_id is not 0. In SQLite, NULL IS NOT 0 is true, so rows with a NULL
                // id also count.
                var strQuery = "SELECT * FROM fw_update_schedule WHERE fw_update_status = 11 AND " +
                                "id IN (SELECT id FROM fw_update_schedule_device WHERE firmwarefile_id IS NOT 0)";

                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tables)));
                db.BeginTransaction();

                // 再予約できるスケジュール検索
                using (var r = db.ExecuteReader(strQuery))
                {
                    // No matching schedules leaves ret empty.
                    if (r.HasRows)
                    {
                        // 行が存在する場合はここ
                        DatabaseReadHelper reader = new DatabaseReadHelper(r, tables);
                        while (reader.Read(isUTC2Local: true))
                        {
                            var data = new FwUpdateScheduleContainer()
                            {
                                FirmwareUpdateSchedule = reader.GetEntity(new FwUpdateSchedule()),
                                FirmwareUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>(),
                            };
                            ret.Add(data);
                        }
                    }
                }

                db.Commit();
                db.Close();
            }

            // 取ってくるデータの配列
            return ret;
        }

        /// <summary>
        /// FWアップデート再予約処理
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public static int UpdateFWUpdateReScheduling(long scheduleId)
        {
            // 実行結果.
            int iAffectedCount = 0;

            // Sets the schedule back to status 11, the state that GetFWUpdateReScheduling searches
            // for. The return value is the number of rows updated, 0 when the id does not exist.
            using (var db = new DBAccessCore())
            {
                // Tables
                Type[] tables = new Type[] { typeof(FwUpdateSchedule) };

                // SQL
                var strQuery = "UPDATE fw_update_schedule SET fw_update_status = 11 WHERE id = @id";

                // Opens just the database that holds fw_update_schedule.
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tables)));
                db.BeginTransaction();

                // 再予約
                iAffectedCount = db.ExecuteNonQuery(strQuery, DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId));

                db.Commit();
                db.Close();
            }

            // The count lets a caller tell whether the schedule was found.
            return iAffectedCount;
        }

        /// <summary>
        /// FWアップデートサスペンドレジューム時の開始日の再設定処理用
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public static int UpdateFWUpdateSuspendAndResumeTime(long scheduleId, DateTime start_datetime, DateTime complete_schedule_datetime)
        {
            // 実行結果.
            int iAffectedCount = 0;

            // Unconditionally sets status 10 and both scheduled times on the row with this id,
            // whatever its current state.
            using (var db = new DBAccessCore())
            {
                // Tables
                Type[] tables = new Type[] { typeof(FwUpdateSchedule) };

                // SQL
                var strQuery = "UPDATE fw_update_schedule SET fw_update_status = 10, start_datetime = @start_datetime, complete_schedule_datetime = @complete_schedule_datetime WHERE id = @id";

                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tables)));
                db.BeginTransaction();

                // レジューム
                iAffectedCount = db.ExecuteNonQuery(strQuery,
                    DBAccessUtility.CreateParameter(DbType.DateTime, "start_datetime", start_datetime),
                    DBAccessUtility.CreateParameter(DbType.DateTime, "complete_schedule_datetime", complete_schedule_datetime),
                    DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId));

                db.Commit();
                db.Close();
            }

            return iAffectedCount;
        }

        /// <summary>
        /// FWアップデートサスペンド時の完了日の再設定処理用
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public static int UpdateFWUpdateSuspendTime(long scheduleId, DateTime complete_schedule_datetime)
        {
            // 実行結果.
            int iAffectedCount = 0;

            // Only changes the planned completion time when the schedule is at status 21, not yet
            // completed, in mode 1, and already has a planned completion time. If any of these
            // fails, nothing is written.
            using (var db = new DBAccessCore())
            {
                // Tables
                Type[] tables = new Type[] { typeof(FwUpdateSchedule) };

                // SQL
                var strQuery = "UPDATE fw_update_schedule SET complete_schedule_datetime = @complete_schedule_datetime WHERE id = @id AND fw_update_status = 21 AND complete_datetime IS NULL AND mode = 1 AND complete_schedule_datetime IS NOT NULL";

                // Only the schedule table is involved, so a single connection is enough.
                db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tables)));
                db.BeginTransaction();

                // サスペンド
                iAffectedCount = db.ExecuteNonQuery(strQuery,
                    DBAccessUtility.CreateParameter(DbType.DateTime, "complete_schedule_datetime", complete_schedule_datetime),
                    DBAccessUtility.CreateParameter(DbType.Int64, "id", scheduleId));

                db.Commit();
                db.Close();
            }

            // 0 means the conditions did not hold or the id was not found, so callers can see that
            // no suspend time was set.
            return iAffectedCount;
        }

        /// <summary>
        /// ファームウェアファイルの変更
        /// </summary>
        /// <param name="fwScheduleId"></param>
        /// <returns></returns>
        public static int DeleteFirmwareFile(long fwScheduleId)
        {
            // 実行結果.
            int iAffectedCount = 0;

            // 更新処理中であれば処理しない
            if (_lockFlag_fw_update_schedule_device > 0)
            {
                // Skips all work and returns 0 while the device-table lock counter is above zero,
                // so it does not clash with an update in progress.
                return iAffectedCount;
            }

            // DB処理.
            using (DBAccessCoreMultiple dbm = new DBAccessCoreMultiple())
            {
                // 処理テーブル一覧.
                Type[] tables = { typeof(FwUpdateScheduleDevice), typeof(FirmwareClause) };

                // FwUpdateScheduleDeviceの書き換え処理
                DBAccessCore db = dbm.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tables)));
                db.BeginTransaction();
                // Clears the firmware reference on device rows that still have one; the IS NOT 0
                // check leaves rows already cleared untouched.
                db.ExecuteNonQuery("UPDATE fw_update_schedule_device SET firmwarefile_id = 0, header_file_rcx = NULL, update_full_version = NULL WHERE id = @fw_update_schedule_id AND firmwarefile_id IS NOT 0",
                    DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", fwScheduleId)
                );
                // Device rows still at status 10 move to 56 and lose their target version. Rows in
                // other states keep their status.
                db.ExecuteNonQuery("UPDATE fw_update_schedule_device SET update_version = NULL, fw_update_status = 56 WHERE id = @fw_update_schedule_id AND fw_update_status = 10",
                    DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", fwScheduleId)
                );
                // Clauses of the schedule are removed together with its firmware.
                db.ExecuteNonQuery("DELETE FROM firmware_clause WHERE fw_update_schedule_id = @fw_update_schedule_id",
                    DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", fwScheduleId)
                );

                // ファームウエアファイルが格納されるDBを開く.
                var fwAcccessCoreDBs = new System.Collections.Generic.List<DBAccessCore>();
                // These connections are opened after the schedule updates, still under dbm, so
                // everything is committed by the single dbm.Commit below.
                foreach (string fwDbName in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<FirmwareFileInfo>()), true))
                {
                    // DB接続リスト.
                    fwAcccessCoreDBs.Add(dbm.OpenAndBeginTransaction(fwDbName));
                }

                // ファームウエアファイルが格納されているファイルも削除する
                foreach (var fwAcccessCore in fwAcccessCoreDBs)
                {
                    // Removes the referenced files first, because they are found through the rows
                    // that the next statement deletes.
                    DeleteStoredFirmwareFile(fwAcccessCore, fwScheduleId);
                    // ファームウエアファイル削除処理
                    iAffectedCount = fwAcccessCore.ExecuteNonQuery("DELETE FROM firmware_file_info WHERE fw_update_schedule_id = @fw_update_schedule_id",
                        DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", fwScheduleId)
                    );
                }

                // -----------------------------------------------
                // トランザクション 終了.
                dbm.Commit(false);
                // DB クローズ.
                dbm.Close();
            }

            // Holds the number of firmware rows deleted in the last firmware database processed,
            // or 0 when there is none.
            return iAffectedCount;
        }

        /// <summary>
        /// Deletes the files that the schedule's firmware rows point at (rcx_data holding a
        /// 1024-byte path). GetFirmwareFilePath copies them for each device, so they stay until
        /// their rows are deleted.
        /// </summary>
        private static void DeleteStoredFirmwareFile(DBAccessCore db, long scheduleId)
        {
            // In SQLite, length() of a blob counts bytes, so only the rows whose rcx_data is
            // exactly 1024 bytes, the path form, are picked. Rows with inline firmware data are
            // skipped.
            using (SQLiteDataReader sqlDataReader = db.ExecuteReader("SELECT rcx_data FROM firmware_file_info WHERE fw_update_schedule_id = @fw_update_schedule_id AND length(rcx_data) = 1024",
                DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", scheduleId)))
            {
                while (sqlDataReader.Read())
                {
                    // Decodes the stored path the same way GetFirmwareFilePath does, with NUL
                    // characters removed.
                    var path = Encoding.GetEncoding("utf-8").GetString((byte[])sqlDataReader["rcx_data"]).Replace("\0", "");
                    if (File.Exists(path))
                    {
                        // Only existing files are deleted, so a path whose file is already gone is
                        // skipped without error.
                        File.Delete(path);
                    }
                }
            }
        }

        /// <summary>
        /// ジョブ情報収集結果ファイルが格納されたDBクリエイト関数
        /// </summary>
        /// <param name="db"></param>
        /// <param name="surfaceUnionQuery"></param>
        /// <returns></returns>
        private static List<DBAccessCore> CreateJobLogDBAccessCoreList(DBAccessCoreMultiple db, out string surfaceUnionQuery)
        {
            // 戻り値定義
            // モデルテーブル
            surfaceUnionQuery = "joblog_collect_surface";
            // One connection is opened per job-info database. The caller gets them all, plus the
            // FROM-clause text for the surface table through surfaceUnionQuery.
            List<DBAccessCore> joblogResultFileDbAccessCoreList = new List<DBAccessCore>();

            // ジョブ情報収集DB
            var dbNames_table = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<JoblogCollectSurface>()), false);
            var dbNames = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<JoblogCollectJobinfo>()), false);
            // Device databases are listed so that every job-info connection can reach the device
            // table as well.
            var dbNames_device = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<Device>()), false);

            // ジョブ情報収集DB用の処理
            foreach (var jobLogDbName in dbNames)
            {
                // ジョブログのDBをOPENして配列に格納する
                var jTemp = new List<string>();
                // The job-info database comes first in the list, followed by every surface
                // database and every device database, all passed to one OpenAndBeginTransaction
                // call.
                jTemp.Add(jobLogDbName);
                jTemp.AddRange(dbNames_table);
                jTemp.AddRange(dbNames_device);
                joblogResultFileDbAccessCoreList.Add(db.OpenAndBeginTransaction(jTemp.ToArray()));
            }

            // モデルテーブルを結合する条件式を追加する
            // モデルテーブル
            if (dbNames_table.Count() > 1)
            {
                // With more than one surface database, the plain table name would be ambiguous, so
                // a union over all of them replaces it. With one or no surface database the plain
                // name is kept.
                surfaceUnionQuery = string.Empty;
                foreach (var dbTemp in dbNames_table)
                {
                    if (!string.IsNullOrEmpty(surfaceUnionQuery))
                    {
                        surfaceUnionQuery += " UNION ";
                    }
                    // Qualifies the table with each database's file name without extension.
                    // Example: x.db and y.db give (SELECT * FROM x.joblog_collect_surface UNION
                    // SELECT * FROM y.joblog_collect_surface) AS joblog_collect_surface. UNION
                    // also drops identical rows.
                    surfaceUnionQuery += "SELECT * FROM " + System.IO.Path.GetFileNameWithoutExtension(dbTemp) + ".joblog_collect_surface";
                }

                // モデルテーブル結合
                surfaceUnionQuery = "(" + surfaceUnionQuery + ") AS joblog_collect_surface";
            }

            // The connections are still in open transactions; the caller ends them through the
            // DBAccessCoreMultiple it passed in.
            return joblogResultFileDbAccessCoreList;
        }

        #endregion ジョブログ
    }
}
