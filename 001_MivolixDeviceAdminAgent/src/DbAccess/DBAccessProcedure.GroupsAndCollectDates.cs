/*
 * Provides static database procedures for groups and their members, device data sets,
 * collection-date records, view settings, configuration templates and send logs, plus two
 * pass-throughs to the application settings accessor. Most methods follow one pattern: resolve
 * database names from entity types through EntityUtility.GetTableNames and
 * DBAccessCore.GetDbNames, open a DBAccessCore, run parameterized SQL, and close. The write
 * methods, and two of the reads, wrap their work in BeginTransaction and Commit. Rows are read
 * through DatabaseReadHelper.Read(true) and GetEntity. GetConfigTemplate and GetConfigSendLog
 * instead open each resolved database one at a time and gather rows across them.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions.TableIDTypeExtension;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.Core;
namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    public static partial class DBAccessProcedure
    {
        /// <summary>
        /// Deletes the group row and its member, alert and report rows, then does the same for each
        /// entry GetGroupChilds returns, all in one transaction. The return value counts only rows
        /// removed from [group] for groupId itself, so it is 1 or 0. Child and relation deletions
        /// are not counted.
        /// </summary>
        public static Int32 DeleteGroupRelationTableByGroupId(Int64 groupId)
        {
            var result = 0;
            using (DBAccessCore dba = new DBAccessCore())
            {
                var deleteGroupSql = "DELETE FROM [group] WHERE id = @group_id";
                var deleteRelationSql = new string[]
                {
                    "DELETE FROM group_member WHERE group_id = @group_id",      // メンバー設定
                    "DELETE FROM alert_group WHERE group_id = @group_id",       // アラートグループ設定
                    "DELETE FROM report_group WHERE group_id = @group_id",      // レポートグループ設定
                };
                // The names cover all four entity types, so the single Open call reaches every
                // table the statements below touch.
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(new[]
                {
                    typeof(Group),
                    typeof(GroupMember),
                    typeof(AlertGroup),
                    typeof(ReportGroup),
                }));
                dba.Open(dbs);
                dba.BeginTransaction();
                // One parameter object serves the group delete and all three relation deletes,
                // since each statement binds the same @group_id.
                var param = DBAccessUtility.CreateParameter(DbType.Int64, "group_id", groupId);
                result = dba.ExecuteNonQuery(deleteGroupSql, param);
                foreach (var s in deleteRelationSql)
                {
                    dba.ExecuteNonQuery(s, param);
                }

                // GetGroupChilds receives the same dba, so its query runs on the open connection
                // while the deletes above are still uncommitted.
                var groupChildList = GroupTableHelper.GetGroupChilds(dba, groupId);
                foreach (var child in groupChildList)
                {
                    // Each child gets its own parameter carrying child.Id, so the shared
                    // statements are reused unchanged.
                    var childParam = DBAccessUtility.CreateParameter(DbType.Int64, "group_id", child.Id);
                    dba.ExecuteNonQuery(deleteGroupSql, childParam);
                    foreach (var s in deleteRelationSql)
                    {
                        dba.ExecuteNonQuery(s, childParam);
                    }
                }
                // Commit is reached only if every statement above returns without throwing.
                dba.Commit();
                dba.Close();
            }
            return result;
        }

        /// <summary>
        /// Deletes each (group_id, device_id) pair in one transaction. The result stays Success
        /// unless some pair matched no row; then it becomes DataNotFound. The remaining pairs are
        /// still deleted and committed. An empty list commits nothing and returns Success.
        /// </summary>
        public static ResultCodeKind DeleteGroupMemberByDeviceId(List<GroupMember> groupMemberList)
        {
            var result = ResultCodeKind.Success;

            using (DBAccessCore dba = new DBAccessCore())
            {
                // どれか一つのファイルのDBを開いて開始する
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(new[] { typeof(GroupMember) }));
                dba.Open(dbs);
                dba.BeginTransaction();
                const string DELETE_GROUP_MEMBER = "DELETE FROM group_member WHERE group_id = @group_id AND device_id = @device_id";
                foreach (var groupMember in groupMemberList)
                {
                    // CreateParameter(groupMember) must supply both @group_id and @device_id from
                    // the entity.
                    var deleteCount = dba.ExecuteNonQuery(DELETE_GROUP_MEMBER, DBAccessUtility.CreateParameter(groupMember));
                    if (deleteCount == 0)
                    {
                        result = ResultCodeKind.DataNotFound;
                    }
                }
                dba.Commit();
                dba.Close();
            }

            return result;
        }

        public static OptionSettings GetAppSetting()
        {
            // Settings come from the AppSettingAccessor singleton, not from a database query.
            var appSetting = AppSettingAccessor.GetInstance().OptionSettings;
            return appSetting;
        }

        public static int DeleteInsertAppSetting(OptionSettings optionSetting)
        {
            // The result is whatever Save returns. No transaction or DBAccessCore is involved.
            var result = AppSettingAccessor.GetInstance().Save(optionSetting);
            return result;
        }

        /// <summary>
        /// Replaces all members of one group. The group id is taken only from the first element, so
        /// every element is treated as belonging to that group. An empty list throws at
        /// groupMemberList[0]. Example: [{5,10},{5,11}] deletes group 5's members, inserts two rows
        /// and returns 2.
        /// </summary>
        public static Int32 DeleteInsertGroupMember(List<GroupMember> groupMemberList)
        {
            var result = 0;
            using (DBAccessCore dba = new DBAccessCore())
            {
                // どれか一つのファイルのDBを開いて開始する
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(new[] { typeof(GroupMember) }));
                dba.Open(dbs);
                dba.BeginTransaction();
                const string SQL_DELETE_GROUP_MEMBER = "DELETE FROM group_member WHERE group_id = @group_id";
                dba.ExecuteNonQuery(SQL_DELETE_GROUP_MEMBER,
                    DBAccessUtility.CreateParameter(DbType.Int64, "group_id", groupMemberList[0].GroupId));
                const string SQL_INSERT_GROUP_MEMBER = "INSERT INTO group_member (group_id, device_id) " +
                                                           "VALUES (@group_id, @device_id)";
                // A first element with DeviceId 0 acts as a "clear only" request. [{GroupId 5,
                // DeviceId 0}] deletes group 5's members, inserts nothing and returns 0. Later
                // elements are then ignored too.
                if (groupMemberList[0].DeviceId != 0)
                {
                    foreach (var groupMember in groupMemberList)
                    {
                        result += dba.ExecuteNonQuery(SQL_INSERT_GROUP_MEMBER, DBAccessUtility.CreateParameter(groupMember));
                    }
                }
                dba.Commit();
                dba.Close();
            }
            return result;
        }
        /// <summary>
        /// 指定された機器のデータ（Device、DeviceInfo、DeviceInfoCollectDate）を削除し、新規追加する
        /// </summary>
        public static Int32 DeleteInsertDeviceDataSet(DeviceDataSetContainer deviceDataSetContainer)
        {
            // Counts only inserted device_info rows. The device update and the collect-date
            // rewrite add nothing to it.
            var affectedCount = 0;
            var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(new[] { typeof(Device), typeof(DeviceInfo), typeof(DeviceInfoCollectDate) }));
            // These hold the incoming STT, ST and DATE items and a generated STC item. If an item
            // is absent, its holder stays a fresh DeviceInfo.
            var currentDateTime = new DeviceInfo();
            var currentStatus = new DeviceInfo();
            var collectedStatus = new DeviceInfo();
            var errorDetails = new DeviceInfo();
            var bAllUpdate = true;
            // Scans the incoming items. When a name repeats, the last item with that name wins.
            foreach (var deviceInfo in deviceDataSetContainer.DeviceInfoList)
            {
                if (deviceInfo.ItemName == "STT")
                {
                    collectedStatus = deviceInfo;
                    // An STT value equal to TemporarilyCreated switches to a partial update.
                    // Stored items are then kept, and only the status, date and STC entries are
                    // refreshed.
                    if (deviceInfo.ItemValue == Mivolix.PCC.StatusCategory.TemporarilyCreated.ToString())
                    {
                        bAllUpdate = false;
                    }
                }
                else if (deviceInfo.ItemName == "ST")
                {
                    currentStatus = deviceInfo;
                    // Every ST item also yields an STC item for the same device with an empty
                    // value, so stored STC entries are cleared in a partial update.
                    errorDetails.DeviceId = currentStatus.DeviceId;
                    errorDetails.ItemName = "STC";
                    errorDetails.ItemValue = "";
                }
                else if (deviceInfo.ItemName == "DATE")
                {
                    currentDateTime = deviceInfo;
                }
            }
            if (!bAllUpdate)
            {
                // A single returned data set with no items falls back to a full update. If no data
                // set comes back at all, the loop does nothing: the incoming list is kept, but
                // bAllUpdate stays false.
                var deviceDataSet = GetDeviceDataSet(new List<long> { deviceDataSetContainer.Device.Id });
                if (deviceDataSet.Count == 1)
                {
                    if(deviceDataSet[0].DeviceInfoList.Count==0)
                    {
                        bAllUpdate = true;
                    }
                }
                // Only the first data set is used; the break at the end stops after it.
                foreach (var d in deviceDataSet)
                {
                    if (bAllUpdate)
                    { break; }
                    // Stored entries whose names match STT, ST, DATE or STC are overwritten in
                    // place with the incoming objects. Example: stored [STT=a, ST=b, MODEL=m,
                    // STC=e] with incoming STT=temp, ST=z, DATE=d, MODEL=n gives [STT=temp, ST=z,
                    // MODEL=m, STC=""]. DATE is not added because no stored entry matched it, and
                    // the incoming MODEL is dropped.
                    for (int j = 0;j< d.DeviceInfoList.Count;j++)
                    {
                        var deviceInfo = d.DeviceInfoList[j];
                        if (deviceInfo.ItemName.Equals(collectedStatus.ItemName))
                        {
                            d.DeviceInfoList[j] = collectedStatus;
                        }
                        else if (deviceInfo.ItemName.Equals(currentStatus.ItemName))
                        {
                            d.DeviceInfoList[j] = currentStatus;
                        }
                        else if (deviceInfo.ItemName.Equals(currentDateTime.ItemName))
                        {
                            d.DeviceInfoList[j] = currentDateTime;
                        }
                        else if (deviceInfo.ItemName.Equals(errorDetails.ItemName))
                        {
                            d.DeviceInfoList[j] = errorDetails;
                        }
                    }
                    // The merged stored list replaces the caller's list, so incoming items without
                    // a stored counterpart are discarded.
                    deviceDataSetContainer.DeviceInfoList = d.DeviceInfoList;
                    break;
                }
            }
            // Every statement in the callback runs on the core it receives. affectedCount is
            // changed inside the callback through closure capture, so the returned value includes
            // the inserts only once Execute has run the callback.
            DBAccessDelayManager.Get(dbs, 500, 100).Execute(core =>
            {
                // 機器情報を更新する
                core.ExecuteNonQuery("UPDATE device SET manufacturer = @manufacturer, modelname = @modelname, ip = @ip, mac = @mac, sn = @sn, memorysize = @memorysize, firmwareversion = @firmwareversion, firmwareversion_full = @firmwareversion_full, product_id = @product_id, host_name = @host_name, additional_information = @additional_information, enable_client_function = @enable_client_function WHERE id = @id",
                DBAccessUtility.CreateParameter(deviceDataSetContainer.Device));

                // 機器収集日時を更新する
                var deviceInfoCollectDate = deviceDataSetContainer.DeviceInfoCollectDate;
                // This writes to the caller's DeviceInfoCollectDate object; the stamp is local
                // time.
                deviceInfoCollectDate.LastCollectedDatetime = DateTime.Now;
                // A partial update keeps the stored LastSuccessCollectedDatetime in place of the
                // incoming one. Only the first stored row is read. With no stored row, the
                // incoming value is kept.
                if (!bAllUpdate)
                {
                    var deviceInfoCollectDateFromDB = new DeviceInfoCollectDate();
                    using (var reader = core.ExecuteReader("SELECT * FROM device_info_collect_date WHERE device_id = @deviceId", DBAccessUtility.CreateParameter(DbType.Int64, "deviceId", deviceInfoCollectDate.DeviceId)))
                    {
                        if (reader.HasRows)
                        {
                            var drh = new DatabaseReadHelper(reader, new[] { typeof(Entity.DeviceInfoCollectDate) });
                            drh.Read(true);
                            deviceInfoCollectDateFromDB = drh.GetEntity<Entity.DeviceInfoCollectDate>(new Entity.DeviceInfoCollectDate());
                            deviceInfoCollectDate.LastSuccessCollectedDatetime = deviceInfoCollectDateFromDB.LastSuccessCollectedDatetime;
                        }
                    }
                }
                // Delete-then-insert replaces the collect-date row. Every inserted column comes
                // from the container's object as modified above.
                core.ExecuteNonQuery("DELETE FROM device_info_collect_date WHERE device_id = @deviceId", DBAccessUtility.CreateParameter(DbType.Int64, "deviceId", deviceInfoCollectDate.DeviceId));
                core.ExecuteNonQuery("INSERT INTO device_info_collect_date (device_id, last_success_collected_datetime, last_collected_datetime, collected_status) VALUES (@device_id, @last_success_collected_datetime, @last_collected_datetime, @collected_status)",
                DBAccessUtility.CreateParameter(deviceInfoCollectDate));
                // device_info rows are keyed here by Device.Id, while the collect-date statements
                // above use DeviceInfoCollectDate.DeviceId.
                core.ExecuteNonQuery("DELETE FROM device_info WHERE device_id = @deviceId", DBAccessUtility.CreateParameter(DbType.Int64, "deviceId", deviceDataSetContainer.Device.Id));
                // Only the first item per ItemName is inserted. Example: [A=1, B=2, A=3] inserts
                // A=1 and B=2 and leaves affectedCount at 2.
                var hashSet = new HashSet<string>();
                foreach (var deviceInfo in deviceDataSetContainer.DeviceInfoList)
                {
                    if (!hashSet.Contains(deviceInfo.ItemName))
                    {
                        hashSet.Add(deviceInfo.ItemName);
                        affectedCount = affectedCount + core.ExecuteNonQuery("INSERT INTO device_info (device_id, item_name, item_value) VALUES (@device_id, @item_name, @item_value)",
                                    DBAccessUtility.CreateParameter(deviceInfo));
                    }
                }
            });
            return affectedCount;
        }

        /// <summary>
        /// Rewrites a group row by deleting and reinserting it with every column from groupRow. It
        /// never creates a group: if no row has that id, the delete affects nothing, no insert
        /// runs, and 0 is returned.
        /// </summary>
        public static Int32 UpdateGroup(Group groupRow)
        {
            var result = 0;

            using (DBAccessCore dba = new DBAccessCore())
            {
                // どれか一つのファイルのDBを開いて開始する
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(new[] { typeof(Group) }));
                dba.Open(dbs);
                dba.BeginTransaction();
                const string DELETE_GROUP = "DELETE FROM [group] WHERE id = @id";
                const string INSERT_GROUP = "INSERT INTO [group](id, name, parent_id, auto_flag, previous_id, next_id) VALUES" +
                                            " (@id, @name, @parent_id, @auto_flag, @previous_id, @next_id)";
                // CreateParameter(groupRow) supplies @id for the delete as well as all the insert
                // columns.
                if (dba.ExecuteNonQuery(DELETE_GROUP, DBAccessUtility.CreateParameter(groupRow)) > 0)
                {
                    result = dba.ExecuteNonQuery(INSERT_GROUP,DBAccessUtility.CreateParameter(groupRow));
                }
                dba.Commit();
                dba.Close();
            }

            return result;
        }

        /// <summary>
        /// Runs one query per input pair (CollectCondition, DeviceId) and appends matches in input
        /// order. Pairs with no match add nothing. Repeated pairs add their rows again. The
        /// transaction only wraps reads.
        /// </summary>
        public static List<DataCollectDate> GetDataCollectDate(List<DataCollectDate> dataCollectDateList)
        {
            var resultList = new List<DataCollectDate>();

            using (DBAccessCore dba = new DBAccessCore())
            {
                // どれか一つのファイルのDBを開いて開始する
                var types = new[] { typeof(DataCollectDate) };
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types));
                dba.Open(dbs);
                dba.BeginTransaction();

                const string SQL = "SELECT * FROM data_collect_date WHERE collect_condition = @collect_condition AND device_id = @device_id";
                foreach (var dataCollectDate in dataCollectDateList)
                {
                    // collect_condition is bound as Int32 and device_id as Int64.
                    using (var reader = dba.ExecuteReader(SQL, DBAccessUtility.CreateParameter(DbType.Int32, "collect_condition", dataCollectDate.CollectCondition), DBAccessUtility.CreateParameter(DbType.Int64, "device_id", dataCollectDate.DeviceId)))
                    {
                        if (reader.HasRows)
                        {
                            var drh = new DatabaseReadHelper(reader, types);
                            while (drh.Read(true))
                            {
                                resultList.Add(drh.GetEntity<DataCollectDate>(new DataCollectDate()));
                            }
                        }
                    }
                }

                dba.Commit();
                dba.Close();
            }

            return resultList;
        }

        /// <summary>
        /// Returns collect-date rows with retry_flag set whose last_data_collect_id points to a
        /// data_collect row collected strictly inside the day before time. Example: with time at
        /// 12:00, the window runs from 12:00 the previous day to 12:00, with both ends excluded.
        /// </summary>
        public static List<DataCollectDate> GetRecollectDeviceList(DateTime time)
        {
            var resultList = new List<DataCollectDate>();

            using (DBAccessCore dba = new DBAccessCore())
            {
                // どれか一つのファイルのDBを開いて開始する
                var types = new[] { typeof(DataCollectDate), typeof(DataCollect) };
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types));
                dba.Open(dbs);
                dba.BeginTransaction();

                const string SQL = "SELECT * FROM data_collect_date " +
                                   "WHERE retry_flag = @retry_flag " +
                                   "AND last_data_collect_id IN (SELECT id FROM data_collect WHERE collected_datetime > @range_from AND collected_datetime < @range_to)";

                using (var reader = dba.ExecuteReader(SQL,
                    DBAccessUtility.CreateParameter(DbType.Boolean, "retry_flag", true),
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", time.AddDays(-1)),
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", time)))
                {
                    if (reader.HasRows)
                    {
                        var drh = new DatabaseReadHelper(reader, types);
                        while (drh.Read(true))
                        {
                            resultList.Add(drh.GetEntity<DataCollectDate>(new DataCollectDate()));
                        }
                    }
                }

                dba.Commit();
                dba.Close();
            }

            return resultList;
        }

        /// <summary>
        /// Does the same one-day retry search on the joblog tables, without a transaction. The
        /// JoblogCollectDate entities are stored in a List&lt;DataCollectDate&gt;, so callers
        /// receive them typed as DataCollectDate.
        /// </summary>
        public static List<DataCollectDate> GetRetryJoblogCollectDataList(DateTime time)
        {
            var resultList = new List<DataCollectDate>();

            using (DBAccessCore dba = new DBAccessCore())
            {
                // どれか一つのファイルのDBを開いて開始する
                var types = new[] { typeof(JoblogCollectDate), typeof(JoblogCollect) };
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types));
                dba.Open(dbs);

                const string SQL = "SELECT * FROM joblog_collect_date " +
                                   "WHERE retry_flag = @retry_flag " +
                                   "AND last_data_collect_id IN (SELECT id FROM joblog_collect WHERE collected_datetime > @range_from AND collected_datetime < @range_to)";

                using (var reader = dba.ExecuteReader(SQL,
                    DBAccessUtility.CreateParameter(DbType.Boolean, "retry_flag", true),
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", time.AddDays(-1)),
                    DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", time)))
                {
                    if (reader.HasRows)
                    {
                        var drh = new DatabaseReadHelper(reader, types);
                        while (drh.Read(true))
                        {
                            resultList.Add(drh.GetEntity<JoblogCollectDate>(new JoblogCollectDate()));
                        }
                    }
                }

                dba.Close();
            }

            return resultList;
        }

        /// <summary>
        /// Does the per-pair lookup of GetDataCollectDate on joblog_collect_date, without a
        /// transaction. Results come back typed as DataCollectDate.
        /// </summary>
        public static List<DataCollectDate> GetJoblogCollectData(List<JoblogCollectDate> joblogCollectDateList)
        {
            var resultList = new List<DataCollectDate>();

            using (DBAccessCore dba = new DBAccessCore())
            {
                // どれか一つのファイルのDBを開いて開始する
                var types = new[] { typeof(JoblogCollectDate) };
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types));
                dba.Open(dbs);

                const string SQL = "SELECT * FROM joblog_collect_date WHERE collect_condition = @collect_condition AND device_id = @device_id";
                foreach (var joblogCollectDate in joblogCollectDateList)
                {
                    using (var reader = dba.ExecuteReader(SQL, DBAccessUtility.CreateParameter(DbType.Int32, "collect_condition", joblogCollectDate.CollectCondition), DBAccessUtility.CreateParameter(DbType.Int64, "device_id", joblogCollectDate.DeviceId)))
                    {
                        if (reader.HasRows)
                        {
                            var drh = new DatabaseReadHelper(reader, types);
                            while (drh.Read(true))
                            {
                                resultList.Add(drh.GetEntity<JoblogCollectDate>(new JoblogCollectDate()));
                            }
                        }
                    }
                }

                dba.Close();
            }

            return resultList;
        }

        /// <summary>
        /// Returns NextSequentialNumber from the first matching row, or 0 when no row matches. The
        /// variable resultList holds that single number.
        /// </summary>
        public static Int64 GetNextSequentialNumberFromJoblogCollectDate(Int64 deviceId, DataCollectKind collectCondition)
        {
            var resultList = 0L;

            using (DBAccessCore dba = new DBAccessCore())
            {
                // どれか一つのファイルのDBを開いて開始する
                var types = new[] { typeof(JoblogCollectDate) };
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types));
                dba.Open(dbs);

                const string SQL = "SELECT * FROM joblog_collect_date WHERE collect_condition = @collect_condition AND device_id = @device_id";
                // The collectCondition enum is bound with DbType.Int32.
                using (var reader = dba.ExecuteReader(SQL, DBAccessUtility.CreateParameter(DbType.Int32, "collect_condition", collectCondition), DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)))
                {
                    if (reader.HasRows)
                    {
                        var drh = new DatabaseReadHelper(reader, types);
                        while (drh.Read(true))
                        {
                            resultList = drh.GetEntity<JoblogCollectDate>(new JoblogCollectDate()).NextSequentialNumber;
                            break;
                        }
                    }
                }

                dba.Close();
            }

            return resultList;
        }

        public static List<Entity.ViewSetting> GetViewSetting(Int64 viewSettingId)
        {
            var resultList = new List<Entity.ViewSetting>();

            using (DBAccessCore dba = new DBAccessCore())
            {
                // どれか一つのファイルのDBを開いて開始する
                var types = new[] { typeof(Entity.ViewSetting) };
                var dbs = DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types));
                dba.Open(dbs);

                var sql = "SELECT * FROM view_setting";
                if (viewSettingId.IsNotAllID())
                {
                    sql += " WHERE id = @id";
                }

                using (var reader = dba.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.Int64, "id", viewSettingId)))
                {
                    if (reader.HasRows)
                    {
                        var drh = new DatabaseReadHelper(reader, types);
                        while (drh.Read(true))
                        {
                            resultList.Add(drh.GetEntity<Entity.ViewSetting>(new Entity.ViewSetting()));
                        }
                    }
                }

                dba.Close();
            }

            return resultList;
        }

        /// <summary>
        /// Searches each database returned by GetDbNames(true, ...) in SortDbNames order, opening
        /// one at a time. For a specific id, it reads all columns and stops at the first database
        /// with a match. For the all-ID value, it reads only id and name, ordered by id within each
        /// database, and concatenates results across databases in the sorted order.
        /// </summary>
        public static List<ConfigTemplate> GetConfigTemplate(Int64 id)
        {
            var resultList = new List<ConfigTemplate>();

            using (DBAccessCore dba = new DBAccessCore())
            {
                var types = new[] { typeof(ConfigTemplate) };

                var sql = "SELECT * FROM config_template";
                if (id.IsNotAllID())
                {
                    sql += " WHERE id = @id";
                }
                else
                {
                    sql = "SELECT id, name FROM config_template ORDER BY id ASC";
                }
                // One parameter instance is reused for every database's query.
                var param = DBAccessUtility.CreateParameter(DbType.Int64, "id", id);

                foreach (var db in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(types)), false))
                {
                    dba.Open(new[] { db });
                    using (var reader = dba.ExecuteReader(sql, param))
                    {
                        if (reader.HasRows)
                        {
                            var drh = new DatabaseReadHelper(reader, types);
                            while (drh.Read(true))
                            {
                                resultList.Add(drh.GetEntity<ConfigTemplate>(new ConfigTemplate()));
                            }

                            if (id.IsNotAllID())
                            {
                                // This break leaves the foreach, so later databases are not
                                // searched. The Close below is also skipped for this database,
                                // leaving dba to the using block's Dispose.
                                break;
                            }
                        }
                    }
                    dba.Close();
                }
            }

            return resultList;
        }

        /// <summary>
        /// Follows GetConfigTemplate's per-database pattern, but has no early break. For a specific
        /// id, every database is searched and matches from all of them are returned. For the all-ID
        /// value, only id, send_datetime and config_tmplate_name are read, ordered by id within
        /// each database.
        /// </summary>
        public static List<ConfigSendLog> GetConfigSendLog(Int64 id)
        {
            var resultList = new List<ConfigSendLog>();

            using (DBAccessCore dba = new DBAccessCore())
            {
                var types = new[] { typeof(ConfigSendLog) };

                var sql = "SELECT * FROM config_send_log";
                if (id.IsNotAllID())
                {
                    sql += " WHERE id = @id";
                }
                else
                {
                    sql = "SELECT id, send_datetime, config_tmplate_name FROM config_send_log ORDER BY id ASC";
                }
                var param = DBAccessUtility.CreateParameter(DbType.Int64, "id", id);

                foreach (var db in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(types)), false))
                {
                    dba.Open(new[] { db });
                    using (var reader = dba.ExecuteReader(sql, param))
                    {
                        if (reader.HasRows)
                        {
                            var drh = new DatabaseReadHelper(reader, types);
                            while (drh.Read(true))
                            {
                                resultList.Add(drh.GetEntity<ConfigSendLog>(new ConfigSendLog()));
                            }
                        }
                    }
                    dba.Close();
                }
            }

            return resultList;
        }
    }
}
