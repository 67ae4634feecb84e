/*
 * Reads and writes device, group, group-member and device-parameter records in SQLite databases
 * and maps the result rows onto entity objects. Each method builds its list of entity types, turns
 * their table names into database names for Open, runs parameterized SQL and reads rows through
 * DatabaseReadHelper. Most methods then commit and close; GetDevice, GetGroup, GetGroupMember and
 * GetDeviceParam only close. An id for which IsNotAllID() is false, such as ALL_ID, means "no id
 * filter". AddDevice uses DBAccessCoreMultiple because its replace path deletes from several
 * databases, including rotated ones, before one final commit.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions.TableIDTypeExtension;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// 複合SQL文発行クラス
    /// </summary>
    public static partial class DBAccessProcedure
    {
        /// <summary>
        /// MACアドレス＝MIVOLIX
        /// </summary>
        public const string EmptyMacString = "MIVOLIX";

        /// <summary>
        /// すべてのデータ取得用値
        /// </summary>
        public const long ALL_ID = -1;

        /// <summary>ロック用変数</summary>
        private static int _lockFlag_fw_update_schedule_device = 0;

        #region [DEVICE]
        /// <summary>
        /// 機器情報取得
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="withDeletedDevice">削除機器を含むかどうか</param>
        /// <returns>機器情報リスト</returns>
        public static List<Entity.Device> GetDevice(long deviceId, bool withDeletedDevice = false)
        {
            // Collects one Device per returned row; an empty list is returned when nothing
            // matches.
            List<Entity.Device> ret = new List<Entity.Device>();

            // The using block disposes the helper even if a query throws, so Close below is
            // reached only on success.
            using (var helper = new DBAccessCore())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////

                var types = new Type[] { typeof(Entity.Device) };

                // Open is given the databases that hold the tables mapped by the listed entity
                // types, so the connection covers exactly the tables the SQL touches.
                helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));


                //////////////////////////////////////////////////
                //ReadLine
                //////////////////////////////////////////////////
                var sql = @"SELECT * FROM device";

                //削除されていない且つデバイスID指定
                if (!withDeletedDevice && deviceId.IsNotAllID())
                {
                    // A specific id with deleted devices excluded. For example, deviceId 12 with
                    // withDeletedDevice false gives "SELECT * FROM device WHERE delete_flag = 0
                    // AND id = @id".
                    sql += " WHERE delete_flag = 0 AND id = @id";
                }
                //削除されていない
                else if (!withDeletedDevice && !deviceId.IsNotAllID())
                {
                    // All ids, but rows with delete_flag other than 0 are left out.
                    sql += " WHERE delete_flag = 0";
                }
                //デバイスID指定
                else if (withDeletedDevice && deviceId.IsNotAllID())
                {
                    // A specific id, whatever its delete_flag.
                    sql += " WHERE id = @id";
                }

                // The id parameter is bound in every case, even when the SQL has no @id. The
                // fourth combination, withDeletedDevice true with no specific id, adds no WHERE
                // clause and returns every device row.
                using (SQLiteDataReader reader = helper.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.Int64, "id", deviceId)))
                {
                    // HasRows skips building the read helper for an empty result, leaving ret
                    // empty.
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, types);
                        // Each Read(true) moves to the next row, and GetEntity fills a fresh
                        // Device from it, so no two list entries share an object.
                        while (readHelper.Read(true))
                        {
                            ret.Add(readHelper.GetEntity<Entity.Device>(new Entity.Device()));
                        }
                    }
                }

                // Close runs while still inside the using block; disposal follows when the block
                // ends.
                helper.Close();
            }

            return ret;

        }

        /// <summary>
        /// 機器情報と機器情報付帯情報を取得（"SummaryTable"参照）
        /// </summary>
        /// <param name="groupId">グループID</param>
        /// <param name="getDetail">詳細情報=機器情報も取得するかどうか</param>
        /// <returns>機器情報 包含データ</returns>
        public static List<Entity.DeviceDataSetContainer> GetDeviceDataSetBySummary(long groupId, bool getDetail = true)
        {
            // One container per non-deleted device, optionally holding its device_info rows as
            // well.
            List<Entity.DeviceDataSetContainer> ret = new List<Entity.DeviceDataSetContainer>();
            using (var helper = new DBAccessCore())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////
                var types = new Type[] { typeof(Entity.Device), typeof(Entity.DeviceInfo), typeof(Entity.DeviceInfoCollectDate), typeof(Entity.GroupMember) };

                // The Device, DeviceInfo, DeviceInfoCollectDate and GroupMember tables are all
                // opened, because the queries below join or read each of them.
                helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                // The device query and the per-device detail queries run in one transaction,
                // committed after all reads finish.
                helper.BeginTransaction();

                //////////////////////////////////////////////////
                //ReadLine
                //////////////////////////////////////////////////
                string innerJoinQuery = null;
                if (groupId.IsNotAllID())
                {
                    // The INNER JOIN keeps only devices that belong to the given group. When the
                    // id is not specific, innerJoinQuery stays null, and C# string concatenation
                    // treats null as empty, so every non-deleted device is returned.
                    innerJoinQuery = @" INNER JOIN group_member AS tbGroupMember ON tbDevice.id = tbGroupMember.device_id AND tbGroupMember.group_id = @groupId ";
                }

                // delete_flag is filtered inside the subquery, before the joins. The LEFT OUTER
                // JOIN keeps devices that have no device_info_collect_date row; for those, the
                // collect-date columns come back null.
                var sql = "SELECT tbDevice.*, tbDeviceInfoCollectDate.* " +
                            "FROM (SELECT * FROM device WHERE delete_flag = 0) as tbDevice" + innerJoinQuery +
                            " LEFT OUTER JOIN device_info_collect_date AS tbDeviceInfoCollectDate ON (tbDevice.id = tbDeviceInfoCollectDate.device_id)";

                // groupId is bound even when the SQL has no @groupId, which happens when no group
                // filter applies.
                using (SQLiteDataReader reader = helper.ExecuteReader(sql,
                            DBAccessUtility.CreateParameter(DbType.Int64, "groupId", groupId)))
                {
                    if (reader.HasRows)
                    {
                        // Only the Device and DeviceInfoCollectDate types are given here, which
                        // match the two tables whose columns are selected, not the full types
                        // array used for Open.
                        DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, new Type[] { typeof(Entity.Device), typeof(Entity.DeviceInfoCollectDate) });
                        while (readHelper.Read(true))
                        {
                            // DeviceInfoList starts empty so callers can iterate it even when
                            // getDetail is false or the device has no info rows.
                            ret.Add(new Entity.DeviceDataSetContainer
                            {
                                Device = readHelper.GetEntity<Entity.Device>(new Entity.Device()),
                                DeviceInfoCollectDate = readHelper.GetEntity<Entity.DeviceInfoCollectDate>(new Entity.DeviceInfoCollectDate()),
                                DeviceInfoList = new List<Entity.DeviceInfo>()
                            });
                        }
                    }
                }


                // The detail pass is skipped when no devices were found or when getDetail is
                // false.
                if (ret.Count > 0)
                {
                    if (getDetail)
                    {
                        //////////////////////////////////////////////////
                        //ReadLine
                        //////////////////////////////////////////////////
                        sql = @"SELECT * FROM device_info WHERE device_id = @id";

                        foreach (Entity.DeviceDataSetContainer row in ret)
                        {
                            // One device_info query is issued per container, keyed by that
                            // container's Device.Id, on the same transaction.
                            using (SQLiteDataReader reader = helper.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.Int64, "id", row.Device.Id)))
                            {
                                if (reader.HasRows)
                                {
                                    DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, new Type[] { typeof(Entity.DeviceInfo) });
                                    while (readHelper.Read(true))
                                    {
                                        // Rows are appended in reader order to the container that
                                        // belongs to the queried device.
                                        row.DeviceInfoList.Add(readHelper.GetEntity(new Entity.DeviceInfo()));
                                    }
                                }
                            }
                        }
                    }

                }
                // Commit ends the read transaction opened above before the connection closes.
                helper.Commit();
                helper.Close();
            }
            return ret;
        }

        /// <summary>
        /// 機器情報と機器情報付帯情報を取得（機器リスト指定）
        /// </summary>
        /// <param name="deviceIdList">機器IDリスト</param>
        /// <returns>機器情報 包含データ</returns>
        public static List<Entity.DeviceDataSetContainer> GetDeviceDataSet(List<long> deviceIdList)
        {
            // The result keeps the order of deviceIdList, with a container only for ids that exist
            // and are not deleted.
            List<Entity.DeviceDataSetContainer> ret = new List<Entity.DeviceDataSetContainer>();
            // Maps a device id to the index of its container in ret, so its info rows can be
            // attached after the main read.
            Dictionary<long, int> deviceRowTable = new Dictionary<long, int>();

            // Set per id to show whether the main query found a row, which decides whether
            // device_info is queried.
            bool hasData = false;
            // The same helper and transaction serve every id in the list.
            using (var helper = new DBAccessCore())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////
                var types = new Type[] { typeof(Entity.Device), typeof(Entity.DeviceInfo), typeof(Entity.DeviceInfoCollectDate) };

                helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                // Every per-id query runs inside this one transaction, committed once at the end.
                helper.BeginTransaction();


                //////////////////////////////////////////////////
                //ReadLine
                //////////////////////////////////////////////////
                //機器情報
                string sql = null;
                //有効なデータ削除フラグ=0
                sql = "SELECT tbDevice.*, tbDeviceInfoCollectDate.* " +
                            "FROM (SELECT * FROM device WHERE id = @id AND delete_flag = 0 LIMIT 1) as tbDevice " +
                            "LEFT OUTER JOIN device_info_collect_date AS tbDeviceInfoCollectDate ON (tbDevice.id = tbDeviceInfoCollectDate.device_id)";

                // Each id costs up to two queries: one for the device and its collect date, and
                // one for its device_info rows.
                foreach (long deviceId in deviceIdList)
                {
                    // Reset on every pass, so a missing or deleted id does not reuse the previous
                    // id's result.
                    hasData = false;
                    // LIMIT 1 together with id = @id yields at most one device row per id before
                    // the LEFT OUTER JOIN adds its collect-date columns.
                    using (SQLiteDataReader reader = helper.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.Int64, "id", deviceId)))
                    {
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, new Type[] { typeof(Entity.Device), typeof(Entity.DeviceInfoCollectDate) });
                            while (readHelper.Read(true))
                            {
                                ret.Add(new Entity.DeviceDataSetContainer
                                {
                                    Device = readHelper.GetEntity<Entity.Device>(new Entity.Device()),
                                    DeviceInfoCollectDate = readHelper.GetEntity<Entity.DeviceInfoCollectDate>(new Entity.DeviceInfoCollectDate()),
                                    DeviceInfoList = new List<Entity.DeviceInfo>()
                                });

                                // The index of the container just added, which is ret.Count - 1;
                                // for example, it is 2 when this is the third container.
                                long deviceIdTmp = ret[ret.Count - 1].Device.Id;
                                // Only the first index recorded for an id is kept.
                                if (!deviceRowTable.ContainsKey(deviceIdTmp))
                                {
                                    deviceRowTable.Add(deviceIdTmp, ret.Count - 1);
                                }
                            }
                            // Set only when rows were read, so the info lookup below runs only for
                            // ids that exist and are not deleted.
                            hasData = true;
                        }
                    }

                    if (hasData)
                    {
                        //////////////////////////////////////////////////
                        //ReadLine
                        //////////////////////////////////////////////////
                        var infoSql = @"SELECT * FROM device_info WHERE device_id = @id";

                        // The main query filtered on id = @id, so the stored Device.Id equals
                        // deviceId and the key is already in the table when hasData is true.
                        int row = deviceRowTable[deviceId];
                        var dataContainer = ret[row];
                        // Queries by the stored Device.Id, which equals deviceId here.
                        using (SQLiteDataReader reader = helper.ExecuteReader(infoSql, DBAccessUtility.CreateParameter(DbType.Int64, "id", dataContainer.Device.Id)))
                        {
                            if (reader.HasRows)
                            {
                                DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, new Type[] { typeof(Entity.DeviceInfo) });
                                while (readHelper.Read(true))
                                {
                                    dataContainer.DeviceInfoList.Add(readHelper.GetEntity(new Entity.DeviceInfo()));
                                }
                            }
                        }
                    }
                }

                // A single commit covers all per-id reads.
                helper.Commit();
                helper.Close();
            }
            return ret;
        }

        #endregion


        #region [Group]
        /// <summary>
        /// グループ情報取得
        /// </summary>
        /// <param name="id">グループID</param>
        /// <returns>グループ情報リスト</returns>
        public static List<Entity.Group> GetGroup(long id)
        {
            // An empty list is returned when no group matches.
            List<Entity.Group> ret = new List<Entity.Group>();

            using (var helper = new DBAccessCore())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////
                var types = new Type[] { typeof(Entity.Group) };

                // Only the databases holding the group table are opened.
                helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                //////////////////////////////////////////////////
                //ReadLine
                //////////////////////////////////////////////////
                var sql = @"SELECT * FROM [group]";

                // group is a reserved SQL word, which is why the table name is bracketed in the
                // query. The WHERE clause is added only for a specific id; otherwise every group
                // is returned.
                if (id.IsNotAllID())
                {
                    sql += " WHERE id = @id";
                }

                // The id parameter is bound even when the query has no @id.
                using (SQLiteDataReader reader = helper.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.Int64, "id", id)))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, types);
                        while (readHelper.Read(true))
                        {
                            ret.Add(readHelper.GetEntity<Entity.Group>(new Entity.Group()));
                        }
                    }
                }

                // Closes without a transaction; this method only reads.
                helper.Close();
            }

            return ret;
        }

        /// <summary>
        /// グループメンバー取得
        /// </summary>
        /// <param name="groupId">グループID</param>
        /// <returns>グループメンバー リスト</returns>
        public static List<Entity.GroupMember> GetGroupMember(long groupId)
        {
            // One GroupMember per returned row.
            List<Entity.GroupMember> ret = new List<Entity.GroupMember>();

            using (var helper = new DBAccessCore())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////
                var types = new Type[] { typeof(Entity.GroupMember), typeof(Entity.Device) };

                // Both group_member and device databases are opened because the query joins the
                // two tables.
                helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                //////////////////////////////////////////////////
                //ReadLine
                //////////////////////////////////////////////////
                var sql = @"SELECT group_member.* FROM group_member LEFT OUTER JOIN device ON device.id = group_member.device_id AND device.delete_flag = 0";

                // The group filter is appended after the JOIN clause, so it applies to the joined
                // result.
                if (groupId.IsNotAllID())
                {
                    sql += " WHERE group_member.group_id = @groupId";
                }

                // Only group_member columns are selected. With a LEFT OUTER JOIN, every
                // group_member row that passes the WHERE clause is returned, whether or not a
                // matching non-deleted device exists.
                using (SQLiteDataReader reader = helper.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.Int64, "groupId", groupId)))
                {
                    if (reader.HasRows)
                    {
                        // Device is in the type list, but the reader carries only group_member
                        // columns, and only GroupMember is read from each row.
                        DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, types);
                        while (readHelper.Read(true))
                        {
                            // Each row becomes a new GroupMember entity.
                            ret.Add(readHelper.GetEntity(new Entity.GroupMember()));
                        }
                    }
                }

                helper.Close();
            }

            return ret;
        }

        /// <summary>
        /// 機器個別設定情報取得
        /// </summary>
        /// <param name="macAddress">MACアドレス</param>
        /// <returns>機器個別設定情報リスト</returns>
        public static List<Entity.DeviceParam> GetDeviceParam(string macAddress)
        {
            // An empty list is returned when no parameter rows match.
            List<Entity.DeviceParam> ret = new List<Entity.DeviceParam>();

            using (var helper = new DBAccessCore())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////
                var types = new Type[] { typeof(Entity.DeviceParam) };

                helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                //////////////////////////////////////////////////
                //ReadLine
                //////////////////////////////////////////////////
                var sql = @"SELECT * FROM device_param";

                // A null or empty MAC means no filter, returning every device_param row.
                if (!string.IsNullOrEmpty(macAddress))
                {
                    sql += " WHERE mac = @mac";
                }

                // The mac parameter is bound even when it is null or the query has no @mac.
                using (SQLiteDataReader reader = helper.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.String, "mac", macAddress)))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, types);
                        while (readHelper.Read(true))
                        {
                            ret.Add(readHelper.GetEntity(new Entity.DeviceParam()));
                        }
                    }
                }

                // A read-only method, so the connection is closed without a commit.
                helper.Close();
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// 機器情報登録
        /// </summary>
        /// <param name="flag">trueになる場合は、機器情報、機器情報付帯情報、データ収集対象、データ収集結果、データ収集履歴、データ収集アラート通知済み、グループメンバーをすべて削除し、新規で挿入。
        /// falseになる場合は、新規挿入</param>
        /// <param name="device">機器情報</param>
        /// <returns>挿入機器情報</returns>
        public static Entity.Device AddDevice(bool flag, Entity.Device device)
        {
            // ret stays an empty Device if the final re-read below finds no row.
            Entity.Device ret = new Entity.Device();
            long deviceId;

            // DBAccessCoreMultiple lets this method open extra databases through
            // OpenAndBeginTransaction while keeping the core returned by Open.
            using (var helper = new DBAccessCoreMultiple())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////
                var types = new Type[] {typeof(Entity.Device), typeof(Entity.DataCollectInfo),typeof(Entity.DataCollectResult), typeof(Entity.DataCollectDate),
                    typeof(Entity.AlertNotified), typeof(Entity.DeviceInfo), typeof(Entity.DeviceInfoCollectDate), typeof(Entity.GroupMember),
                    typeof(Entity.DataCollect) };

                // core is the connection to the main device-related databases; the rotated and
                // joblog databases used later come from separate OpenAndBeginTransaction calls on
                // helper.
                var core = helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                // Inserts, updates and deletes on core stay uncommitted until helper.Commit at the
                // end.
                core.BeginTransaction();

                //////////////////////////////////////////////////
                //WriteLine
                //////////////////////////////////////////////////
                if (!flag)
                {
                    // When flag is false, an existing device with the same MAC is reused, and no
                    // row is written for it.
                    Entity.Device row = null;
                    //同じMACがあったか確認
                    using (SQLiteDataReader reader = core.ExecuteReader("SELECT id FROM device WHERE mac = @mac", DBAccessUtility.CreateParameter(DbType.String, "mac", device.Mac)))
                    {
                        // Only the first matching row is read, so if several devices share the
                        // MAC, the first one returned supplies the id.
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, new Type[] { typeof(Entity.Device) });
                            readHelper.Read(true);
                            row = readHelper.GetEntity<Entity.Device>(new Entity.Device());
                        }
                    }
                    if (row != null)
                    {
                        // The existing id is reused, and none of the caller's other device fields
                        // are written; the return value comes from the stored row.
                        deviceId = row.Id;
                    }
                    else
                    {
                        //既定値＋機器IDにする。
                        if (EmptyMacString == device.Mac)
                        {
                            // Before the new id is known, the plain placeholder MAC gets the
                            // current tick count appended, giving it a temporary distinct value
                            // for the insert.
                            device.Mac = EmptyMacString + System.Environment.TickCount.ToString();
                        }

                        var sql = "INSERT INTO device (created_datetime,manufacturer,modelname,ip,dhcp,mac,sn,memorysize,usbid,usbport,usbemulation,adapter,firmwareversion,firmwareversion_full,userinput1,userinput2,userinput3,userinput4,enpc,delete_flag,product_id,host_name,additional_information,enable_client_function)" +
                                    " VALUES (@created_datetime,@manufacturer,@modelname,@ip,@dhcp,@mac,@sn,@memorysize,@usbid,@usbport,@usbemulation,@adapter,@firmwareversion,@firmwareversion_full,@userinput1,@userinput2,@userinput3,@userinput4,@enpc,@delete_flag,@product_id,@host_name,@additional_information,@enable_client_function)";
                        // The insert parameters are built from the device entity's properties,
                        // matching the @-named columns in the SQL.
                        core.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(device));


                        // The new row's id is read on the same core connection and transaction
                        // that ran the insert.
                        deviceId = core.GetLastInsertRowId();

                        // The check catches both the temporary tick-count MAC set above and any
                        // caller MAC that already contains EmptyMacString.
                        if (device.Mac.Contains(EmptyMacString))
                        {
                            // Pads the new row id to five digits. For example, id 42 becomes
                            // "MIVOLIX00042" and id 123456 becomes "MIVOLIX123456", since the
                            // "00000" format only sets a minimum width.
                            device.Mac = EmptyMacString + deviceId.ToString("00000");

                            // The second statement replaces the temporary MAC once the row id is
                            // known.
                            var updateSql = new StringBuilder()
                                                .Append("UPDATE device SET mac = @mac ")
                                                .Append("WHERE id = @id").ToString();

                            // Updates the row just inserted, keyed by the id returned from
                            // GetLastInsertRowId.
                            core.ExecuteNonQuery(updateSql, DBAccessUtility.CreateParameter(DbType.String, "mac", device.Mac),
                                                            DBAccessUtility.CreateParameter(DbType.Int64, "id", deviceId));
                        }
                    }
                }
                else
                {
                    //同じMACの機器があったらそれを削除。依存データも合わせて削除する。
                    var param = DBAccessUtility.CreateParameter(DbType.Int64, "device_id", device.Id);

                    // When flag is true, every device row with this MAC is removed before the new
                    // insert.
                    var mainSql = @"DELETE  FROM device WHERE mac = @mac";
                    // This delete is keyed by MAC, while the dependent-table deletes below use the
                    // device_id parameter built from device.Id.
                    core.ExecuteNonQuery(mainSql, DBAccessUtility.CreateParameter(DbType.String, "mac", device.Mac));

                    // Dependent rows in the databases opened on core, all removed by device_id.
                    var deleteSqls = new string[]
                                        {
                                            @"DELETE FROM device_info_collect_date WHERE device_id = @device_id",
                                            @"DELETE FROM device_info WHERE device_id = @device_id",
                                            @"DELETE FROM data_collect_date WHERE device_id = @device_id",
                                            @"DELETE FROM alert_notified WHERE device_id = @device_id",
                                            @"DELETE FROM group_member WHERE device_id = @device_id",
                                            @"DELETE FROM data_collect_result WHERE device_id = @device_id",
                                            @"DELETE FROM data_collect_info WHERE device_id = @device_id",

                                        };

                    // The statements run in array order, on the same transaction as the device
                    // delete.
                    foreach (var sql in deleteSqls)
                    {
                        // The same param object is reused for each statement.
                        core.ExecuteNonQuery(sql, param);
                    }

                    // The table names come from the entity mapping, so they follow any change in
                    // EntityUtility's naming.
                    var dataCollectInfoTableName = EntityUtility.GetTableName<Entity.DataCollectInfo>();
                    var dataCollectResultTableName = EntityUtility.GetTableName<Entity.DataCollectResult>();
                    // These two tables also exist in rotated databases, which the core connection
                    // above does not cover.
                    var deleteHisRecordTableNames = new string[]
                                        {
                                            //「抽出履歴対象情報」と「抽出履歴対象結果情報」を削除する。
                                            dataCollectInfoTableName,
                                            dataCollectResultTableName,
                                        };
                    // Each table name is combined with every rotated database that holds it.
                    foreach (var tableName in deleteHisRecordTableNames)
                    {
                        // The table name is inserted with string.Format inside brackets, while the
                        // device id stays a bound parameter.
                        var deleteSql = string.Format("DELETE FROM [{0}] WHERE device_id = @device_id", tableName);
                        // GetRotationDbNames lists the databases for the table, and SortDbNames
                        // with true fixes the order in which they are visited.
                        foreach (var dbName in DBAccessCore.SortDbNames(DBAccessCore.GetRotationDbNames(tableName), true))
                        {
                            // Each rotated database gets its own connection and transaction from
                            // helper, which remain open until the final Commit.
                            helper.OpenAndBeginTransaction(new string[] { dbName }).ExecuteNonQuery(deleteSql, param);
                        }
                    }
                    // The joblog tables live in their own databases, which core was not opened on.
                    var joblogTypes = new Type[] { typeof(Entity.JoblogCollectDate), typeof(Entity.JoblogCollectResult), typeof(Entity.JoblogCollectSurface), typeof(Entity.JoblogCollectJobinfo) };
                    var deleteSqlsJoblog = new string[]
                                        {
                                            @"DELETE FROM joblog_collect_date WHERE device_id = @device_id",
                                            @"DELETE FROM joblog_collect_result WHERE device_id = @device_id",
                                            @"DELETE FROM joblog_collect_surface WHERE device_id = @device_id",
                                            @"DELETE FROM joblog_collect_jobinfo WHERE device_id = @device_id",
                                        };

                    // One connection with a transaction covers all four joblog tables.
                    var joblogCore = helper.OpenAndBeginTransaction(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(joblogTypes)));
                    // Deletes joblog date, result, surface and job-info rows for the device, in
                    // the array's order.
                    foreach (var sql in deleteSqlsJoblog)
                    {
                        // Run on joblogCore, not core, because these tables are in the joblog
                        // databases.
                        joblogCore.ExecuteNonQuery(sql, param);
                    }

                    //ジョブログ情報削除
                    var joblogSurfaceTableName = EntityUtility.GetTableName<Entity.JoblogCollectSurface>();
                    // These three joblog tables are also stored in rotated databases.
                    var joblogJobinfoTableName = EntityUtility.GetTableName<Entity.JoblogCollectJobinfo>();
                    var joblogResultTableName = EntityUtility.GetTableName<Entity.JoblogCollectResult>();
                    // The collect-date table is not listed here, so it is cleared only in the
                    // databases opened above.
                    var deleteHisRecordTableNamesJoblog = new string[]
                                        {
                                            joblogSurfaceTableName,
                                            joblogJobinfoTableName,
                                            joblogResultTableName,
                                        };

                    // Same per-table, per-rotated-database loop as for the data-collect tables
                    // above.
                    foreach (var tableName in deleteHisRecordTableNamesJoblog)
                    {
                        var deleteSql = string.Format("DELETE FROM [{0}] WHERE device_id = @device_id", tableName);
                        // The rotated databases are visited in the order SortDbNames gives with
                        // true.
                        foreach (var dbName in DBAccessCore.SortDbNames(DBAccessCore.GetRotationDbNames(tableName), true))
                        {
                            // Each delete runs on its own connection opened through helper.
                            helper.OpenAndBeginTransaction(new string[] { dbName }).ExecuteNonQuery(deleteSql, param);
                        }
                    }

                    // Alert-log cleanup goes through DeleteInvisibleAlertLog with the same
                    // device.Id used for the deletes above.
                    DeleteInvisibleAlertLog(device.Id);

                    //既定値＋機器IDにする。
                    if (EmptyMacString == device.Mac)
                    {
                        // The same temporary tick-count MAC as in the insert-only branch, so the
                        // insert has a value before the id-based MAC is set.
                        device.Mac = EmptyMacString + System.Environment.TickCount.ToString();
                    }
                    //機器情報を挿入
                    var insertSql = "INSERT INTO device (created_datetime,manufacturer,modelname,ip,dhcp,mac,sn,memorysize,usbid,usbport,usbemulation,adapter,firmwareversion,firmwareversion_full,userinput1,userinput2,userinput3,userinput4,enpc,delete_flag,product_id,host_name,additional_information,enable_client_function)" +
                    " VALUES (@created_datetime,@manufacturer,@modelname,@ip,@dhcp,@mac,@sn,@memorysize,@usbid,@usbport,@usbemulation,@adapter,@firmwareversion,@firmwareversion_full,@userinput1,@userinput2,@userinput3,@userinput4,@enpc,@delete_flag,@product_id,@host_name,@additional_information,@enable_client_function)";
                    // The replacement row is inserted after all dependent rows are deleted, so it
                    // starts with no collected data, group membership or job logs.
                    core.ExecuteNonQuery(insertSql, DBAccessUtility.CreateParameter(device));


                    // The new id comes from the core connection that ran this insert.
                    deviceId = core.GetLastInsertRowId();

                    // Contains, not equality, so any MAC including EmptyMacString is replaced by
                    // the id-based form, for example id 7 becomes "MIVOLIX00007".
                    if (device.Mac.Contains(EmptyMacString))
                    {
                        device.Mac = EmptyMacString + deviceId.ToString("00000");

                        // Same MAC rewrite as the insert-only branch, keyed by the new id.
                        var updateSql = new StringBuilder()
                                            .Append("UPDATE device SET mac = @mac ")
                                            .Append("WHERE id = @id").ToString();

                        // After this update, the stored MAC contains the padded id instead of the
                        // tick count.
                        core.ExecuteNonQuery(updateSql, DBAccessUtility.CreateParameter(DbType.String, "mac", device.Mac),
                                                        DBAccessUtility.CreateParameter(DbType.Int64, "id", deviceId));
                    }
                }

                //登録した機器情報を取得
                using (SQLiteDataReader reader = core.ExecuteReader("SELECT * FROM device WHERE id = @id", DBAccessUtility.CreateParameter(DbType.Int64, "id", deviceId)))
                {
                    // Both branches end here, so the returned Device always reflects the stored
                    // row for deviceId, including any rewritten MAC.
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, new Type[] { typeof(Entity.Device) });
                        // Only one row can match, because id is the key being looked up.
                        readHelper.Read(true);
                        ret = readHelper.GetEntity<Entity.Device>(new Entity.Device());
                    }
                }

                // Commit goes through helper rather than core, the object that opened every
                // database used in this method.
                helper.Commit(true);
                helper.Close();
            }
            return ret;
        }

        /// <summary>
        /// グループ情報登録
        /// </summary>
        /// <param name="groupRow">グループ情報</param>
        /// <returns>挿入グループID</returns>
        public static long AddGroup(Entity.Group groupRow)
        {
            // Stays 0 if the method leaves before GetLastInsertRowId is read.
            long ret = 0;

            using (var helper = new DBAccessCore())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////
                var types = new Type[] { typeof(Entity.Group) };

                // Only the group table's databases are opened.
                helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));


                //////////////////////////////////////////////////
                //ReadLine
                //////////////////////////////////////////////////
                helper.BeginTransaction();
                // The table name is bracketed because group is a reserved SQL word; the parameters
                // are built from groupRow's properties.
                var sql = "INSERT INTO [group] (name, parent_id, auto_flag, previous_id, next_id) VALUES (@name, @parent_id, @auto_flag, @previous_id, @next_id)";
                helper.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(groupRow));
                // The id of the inserted row, read on the same connection and transaction as the
                // insert.
                ret = helper.GetLastInsertRowId();
                // Commit makes the new group persistent before the id is returned.
                helper.Commit();

                helper.Close();
            }

            return ret;
        }

        /// <summary>
        /// グループメンバー情報登録
        /// </summary>
        /// <param name="groupMemberList">グループメンバー情報リスト</param>
        /// <returns>結果コード</returns>
        public static ResultCodeKind AddGroupMember(List<Entity.GroupMember> groupMemberList)
        {
            // Success is returned unless at least one member already existed.
            ResultCodeKind ret = ResultCodeKind.Success;

            using (var helper = new DBAccessCore())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////
                var types = new Type[] { typeof(Entity.GroupMember), typeof(Entity.Device) };

                // Both tables are opened because the duplicate check joins device.
                helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));


                //////////////////////////////////////////////////
                //ReadLine
                //////////////////////////////////////////////////
                helper.BeginTransaction();
                // The duplicate check looks for an existing group_member row with the same
                // group_id and device_id pair.
                string checkSql = "SELECT * From group_member LEFT OUTER JOIN device ON device.id = group_member.device_id AND device.delete_flag = 0 WHERE group_id = @group_id AND device_id = @device_id LIMIT 1";
                string sql = "INSERT INTO group_member (group_id, device_id) VALUES (@group_id, @device_id)";
                // Each list entry is checked and inserted in turn, inside one transaction, so
                // later entries see rows inserted for earlier ones.
                foreach (Entity.GroupMember groupMember in groupMemberList)
                {
                    using (SQLiteDataReader reader =
                                helper.ExecuteReader(checkSql, DBAccessUtility.CreateParameter(groupMember)))
                    {
                        // A duplicate is skipped but does not stop the loop, so the other members
                        // are still inserted, and the result still reports Dupulication.
                        if (reader.HasRows)
                        {
                            // Once set, this code stays for the rest of the call, because no later
                            // step resets ret.
                            ret = ResultCodeKind.Dupulication;
                            continue;
                        }

                        // The insert runs while the check reader is still open, on the same
                        // helper.
                        helper.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(groupMember));
                    }
                }
                // Committed even when duplicates were found, keeping every non-duplicate insert.
                helper.Commit();

                helper.Close();
            }

            return ret;
        }

        #region [View]
        /// <summary>
        /// 機器ipアドレス修正
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="ipAdress">IPアドレス</param>
        /// <returns>更新件数</returns>
        public static int UpdateDeviceIpAddress(long deviceId, string ipAdress)
        {
            // Holds the affected-row count; it stays 0 when no device has the given id.
            int recordCount = 0;
            using (var helper = new DBAccessCore())
            {
                //////////////////////////////////////////////////
                //Open
                //////////////////////////////////////////////////
                var types = new Type[] { typeof(Entity.Device) };
                // Only the device table's databases are opened.
                helper.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                //////////////////////////////////////////////////
                //ReadLine
                //////////////////////////////////////////////////
                helper.BeginTransaction();

                //機器情報更新
                var sql = @"UPDATE device SET ip = @ip WHERE id = @device_id";
                // No delete_flag condition is applied, so a device is updated whatever its
                // delete_flag value. The returned count is 1 for an existing id and 0 otherwise.
                recordCount = helper.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)
                                                        , DBAccessUtility.CreateParameter(DbType.String, "ip", ipAdress));
                // The update is kept only once this commit runs; the count is returned after it.
                helper.Commit();
                helper.Close();
            }

            return recordCount;
        }
        #endregion
    }
}
