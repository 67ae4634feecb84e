/*
 * Reads firmware-update schedules and their per-device rows from the database and packs them into
 * container objects for callers. Every method opens a DBAccessCore for the tables of its listed
 * entity types, begins a transaction, and runs one or more reader queries. It maps each row
 * through DatabaseReadHelper, then commits and closes. Some schedule readers first load
 * fw_update_schedule rows and then run one follow-up query per schedule to fill its device list
 * from fw_update_schedule_device. That table's id column is matched against the schedule id.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Core;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using log4net;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions.TableIDTypeExtension;
using System;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// DBへのアクセス用プロシージャクラスを実装します。
    /// </summary>
    public static partial class DBAccessProcedure
    {
        /// <summary>
        /// Returns one device container for each fw_update_schedule_device row whose
        /// fw_update_status is 21, across all schedules and devices. Unlike the schedule readers
        /// below, it copies columns one by one and also fills FirmwareFile and ClauseData, though
        /// only with key values taken from the row.
        /// </summary>
        public static List<FwUpdateScheduleDeviceContainer> GetFWUpdateRunningDeviceDetail()
        {
            var FwUpdateContainers = new List<FwUpdateScheduleDeviceContainer>();
            
            using (var dbManager = new DBAccessCore())
            {
                var tableTypeList = new[] { typeof(FwUpdateScheduleDevice) };
                // Opens the database that holds the tables named by the listed entity types. The
                // transaction begun next covers the read and is committed before Close.
                dbManager.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tableTypeList)));
                dbManager.BeginTransaction();

                // Selects every column. Each named GetValue call below must find its column in
                // this result set.
                string sql = "SELECT * FROM fw_update_schedule_device WHERE fw_update_status = 21";

                using (var sqlReader = dbManager.ExecuteReader(sql))
                {
                    // With no matching rows the loop is skipped and the method returns an empty
                    // list, not null.
                    if (sqlReader.HasRows)
                    {
                        var helper = new DatabaseReadHelper(sqlReader, tableTypeList);

                        while (helper.Read(true))
                        {
                            // Nothing else fills this object, so a column added to the entity
                            // stays unset unless a matching GetValue line is added here.
                            var item = new FwUpdateScheduleDevice
                            {
                                Id = helper.GetValue<long>("id"),
                                DeviceId = helper.GetValue<long>("device_id"),
                                FirmwarefileId = helper.GetValue<long>("firmwarefile_id"),
                                Type = helper.GetValue<int>("type"),
                                ModelName = helper.GetValue<string>("model_name"),
                                UpdateVersion = helper.GetValue<string>("update_version"),
                                BaseVersion = helper.GetValue<string>("base_version"),
                                StartDatetime = helper.GetValue<DateTime>("start_datetime"),
                                CompleteDatetime = helper.GetValue<DateTime>("complete_datetime"),
                                FwUpdateStatus = helper.GetValue<int>("fw_update_status"),
                                HeaderFileRcx = helper.GetValue<string>("header_file_rcx"),
                                BaseFullVersion = helper.GetValue<string>("base_full_version"),
                                UpdateFullVersion = helper.GetValue<string>("update_full_version"),
                                SectionB1 = helper.GetValue<int>("section_b1"),
                                SectionB3 = helper.GetValue<int>("section_b3"),
                                SectionB4 = helper.GetValue<int>("section_b4"),
                                FileExt = helper.GetValue<int>("file_ext"),
                            };


                            // The row's id is used as the schedule id, because the queries in this
                            // class match fw_update_schedule_device.id against
                            // fw_update_schedule.id. Example: a row with id 7, firmwarefile_id 3
                            // and device_id 12 yields FirmwareFile {Id 3, FwUpdateScheduleId 7}
                            // and ClauseData {FirmwarefileId 3, FwUpdateScheduleId 7, DeviceId
                            // 12}. The other members of both objects keep their constructor
                            // defaults.
                            FwUpdateContainers.Add(new FwUpdateScheduleDeviceContainer
                            {
                                FirmwareUpdateScheduleDevice = item,
                                FirmwareFile = new FirmwareFileInfo()
                                {
                                    Id = item.FirmwarefileId,
                                    FwUpdateScheduleId = item.Id
                                },
                                ClauseData = new FirmwareClause()
                                {
                                    FirmwarefileId = item.FirmwarefileId,
                                    FwUpdateScheduleId = item.Id,
                                    DeviceId = item.DeviceId
                                }
                            });                            

                        }
                        
                    }
                }

                // Commit and Close are reached only when every read succeeded. If an exception
                // escapes earlier, only the using block's Dispose runs on dbManager.
                dbManager.Commit();
                dbManager.Close();
            }

            return FwUpdateContainers;
        }

        /// <summary>
        /// デバイスのファームウェアアップデートスケジュールを取得します。
        /// </summary>
        /// <param name="deviceId">デバイスのID、全部のデバイスは0</param>
        public static List<FwUpdateScheduleContainer> GetFWUpdateSchedule(string deviceId)
        {
            // Result list, filled in two passes: schedules first, then each schedule's device
            // rows.
            var FwUpdateContainers = new List<FwUpdateScheduleContainer>();
            long deviceIdRef = 0;
            // TryParse sets deviceIdRef to 0 when deviceId is null, empty or not a valid long.
            // Such input therefore reaches the query the same way as "0", which the parameter
            // documentation gives as all devices.
            long.TryParse(deviceId, out deviceIdRef);
            
            using (var dbManager = new DBAccessCore())
            {
                var tableTypeList = new[] { typeof(Device), typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice) };
                string sql = "SELECT id, schedule_name, start_datetime, complete_schedule_datetime, complete_datetime, create_datetime, edit_datetime, fw_update_status, mode, recurrent_day, recurrent_datetime FROM fw_update_schedule";
                // For a specific device, only schedules that have a fw_update_schedule_device row
                // for that device are kept. Otherwise every schedule row is read.
                if (deviceIdRef.IsNotAllID())
                {
                    sql += " WHERE id IN (SELECT id FROM fw_update_schedule_device WHERE device_id = @id)";
                }

                dbManager.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tableTypeList)));
                dbManager.BeginTransaction();

                var fwUpdateScheduleParams = DBAccessUtility.CreateParameter(DbType.Int64, "id", deviceIdRef);

                using (var sqlReader = dbManager.ExecuteReader(sql, new[] { fwUpdateScheduleParams }))
                {
                    if (sqlReader.HasRows)
                    {
                        // GetEntity maps the current row's columns onto a fresh FwUpdateSchedule.
                        var helper = new DatabaseReadHelper(sqlReader, tableTypeList);

                        while (helper.Read(true))
                        {
                            // Each container starts with an empty device list, which the second
                            // pass may replace.
                            var item = new FwUpdateScheduleContainer
                            {
                                FirmwareUpdateSchedule = helper.GetEntity<FwUpdateSchedule>(new FwUpdateSchedule()),
                                FirmwareUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>()
                            };

                            FwUpdateContainers.Add(item);
                        }
                    }
                }

                // Second pass: one query per schedule loaded above, on the same connection and
                // inside the same transaction, after the first reader has been disposed. N
                // schedules therefore cost N+1 queries.
                foreach (var FwUpdateContainer in FwUpdateContainers)
                {
                    var FWUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>();
                    
                    // The inner query keeps this schedule's device rows whose device_id appears in
                    // device with delete_flag = 0, and the outer SELECT passes their columns
                    // through. The device filter of the first query is not applied here, so every
                    // non-deleted device of a matching schedule is returned, not just the
                    // requested one.
                    sql = "SELECT tbFWUpdateScheduleDevice.* FROM (SELECT * FROM fw_update_schedule_device WHERE id = @fw_update_schedule_id AND device_id IN (SELECT id FROM device WHERE delete_flag = 0)) as tbFWUpdateScheduleDevice";
                    var fwUpdateScheduleDeviceParams = DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", FwUpdateContainer.FirmwareUpdateSchedule.Id);

                    using (var sqlReader = dbManager.ExecuteReader(sql, new[] { fwUpdateScheduleDeviceParams }))
                    {
                        if (sqlReader.HasRows)
                        {
                            var helper = new DatabaseReadHelper(sqlReader, tableTypeList);

                            while (helper.Read(true))
                            {
                                var item = new FwUpdateScheduleDeviceContainer
                                {
                                    FirmwareUpdateScheduleDevice = helper.GetEntity<FwUpdateScheduleDevice>(new FwUpdateScheduleDevice()),
                                    FirmwareFile = null,
                                    ClauseData = null
                                };

                                FWUpdateScheduleDeviceList.Add(item);
                            }

                            // Assigned only when rows exist. Otherwise the empty list from the
                            // first pass remains, so the property is never null.
                            FwUpdateContainer.FirmwareUpdateScheduleDeviceList = FWUpdateScheduleDeviceList;
                        }
                    }
                }




                // Both passes commit together. Nothing is written, so the commit only ends the
                // transaction begun before the first query.
                dbManager.Commit();
                dbManager.Close();
            }

            return FwUpdateContainers;
        }

        /// <summary>
        /// Returns the schedules whose fw_update_status is 21. Each has an empty device list,
        /// because no fw_update_schedule_device query is run.
        /// </summary>
        public static List<FwUpdateScheduleContainer> GetRunningFWUpdateSchedule()
        {
            var FwUpdateContainers = new List<FwUpdateScheduleContainer>();

            using (var dbManager = new DBAccessCore())
            {
                var tableTypeList = new[] { typeof(FwUpdateSchedule) };
                // Uses the same column list as the string overload of GetFWUpdateSchedule, so the
                // mode and recurrence columns are included.
                string sql = "SELECT id, schedule_name, start_datetime, complete_schedule_datetime, complete_datetime, create_datetime, edit_datetime, fw_update_status, mode, recurrent_day, recurrent_datetime FROM fw_update_schedule WHERE fw_update_status = 21";

                dbManager.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tableTypeList)));
                dbManager.BeginTransaction();

                var fwUpdateScheduleParams = DBAccessUtility.CreateParameter(DbType.Int64, "id", TableIDType.All);

                using (var sqlReader = dbManager.ExecuteReader(sql, new[] { fwUpdateScheduleParams }))
                {
                    if (sqlReader.HasRows)
                    {
                        // With no matching rows the empty list is returned unchanged.
                        var helper = new DatabaseReadHelper(sqlReader, tableTypeList);

                        while (helper.Read(true))
                        {
                            var item = new FwUpdateScheduleContainer
                            {
                                FirmwareUpdateSchedule = helper.GetEntity<FwUpdateSchedule>(new FwUpdateSchedule()),
                                FirmwareUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>()
                            };

                            FwUpdateContainers.Add(item);
                        }
                    }
                }

                dbManager.Commit();
                dbManager.Close();
            }

            return FwUpdateContainers;
        }

        /// <summary>
        /// Loads the schedules whose ids are given, in list order, together with their device rows.
        /// An empty list returns an empty result without any query, and a null list throws at the
        /// foreach. An id with no schedule row adds nothing, and an id listed twice adds two
        /// containers.
        /// </summary>
        public static List<FwUpdateScheduleContainer> GetFWUpdateSchedule(List<long> fwScheduleIdList)
        {
            var FwUpdateContainers = new List<FwUpdateScheduleContainer>();

            using (var dbManager = new DBAccessCore())
            {
                var tableTypeList = new[] { typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice) };
                

                // One connection and one transaction serve every id in the list.
                dbManager.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tableTypeList)));
                dbManager.BeginTransaction();

                foreach (var fwScheduleId in fwScheduleIdList)
                {
                    // Selects all schedule columns, unlike the explicit column list of the string
                    // overload.
                    string sql = "SELECT * FROM fw_update_schedule WHERE id = @id";
                    var fwUpdateScheduleParams = DBAccessUtility.CreateParameter(DbType.String, "id", fwScheduleId);

                    using (var sqlReader = dbManager.ExecuteReader(sql, new[] { fwUpdateScheduleParams }))
                    {
                        if (sqlReader.HasRows)
                        {
                            var helper = new DatabaseReadHelper(sqlReader, tableTypeList);

                            // At most one schedule row is expected per id, assuming id is unique
                            // in fw_update_schedule.
                            while (helper.Read(true))
                            {
                                var item = new FwUpdateScheduleContainer
                                {
                                    FirmwareUpdateSchedule = helper.GetEntity<FwUpdateSchedule>(new FwUpdateSchedule()),
                                    FirmwareUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>()
                                };

                                FwUpdateContainers.Add(item);
                            }
                        }
                    }

                    foreach (var FwUpdateContainer in FwUpdateContainers)
                    {
                        var FWUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>();

                        // Reads every device row of the schedule without the delete_flag check
                        // against device that the string-based overloads apply.
                        sql = "SELECT * FROM fw_update_schedule_device WHERE id = @id";
                        var fwUpdateScheduleDeviceParams = DBAccessUtility.CreateParameter(DbType.Int64, "id", FwUpdateContainer.FirmwareUpdateSchedule.Id);

                        using (var sqlReader = dbManager.ExecuteReader(sql, new[] { fwUpdateScheduleDeviceParams }))
                        {
                            if (sqlReader.HasRows)
                            {
                                // The helper is built for the same type list as the schedule read,
                                // so it can map FwUpdateScheduleDevice rows.
                                var helper = new DatabaseReadHelper(sqlReader, tableTypeList);

                                while (helper.Read(true))
                                {
                                    var item = new FwUpdateScheduleDeviceContainer
                                    {
                                        FirmwareUpdateScheduleDevice = helper.GetEntity<FwUpdateScheduleDevice>(new FwUpdateScheduleDevice()),
                                        FirmwareFile = null,
                                        ClauseData = null
                                    };

                                    FWUpdateScheduleDeviceList.Add(item);
                                }

                                // A schedule without device rows keeps the empty list given to it
                                // when it was loaded.
                                FwUpdateContainer.FirmwareUpdateScheduleDeviceList = FWUpdateScheduleDeviceList;
                            }
                        }
                    }
                }

                // Reached only after every id has been processed. An exception in any query skips
                // Commit.
                dbManager.Commit();
                dbManager.Close();
            }

            return FwUpdateContainers;
        }

        /// <summary>
        /// デバイスのファームウェアアップデートスケジュールを取得します。
        /// </summary>
        /// <param name="deviceId">デバイスのID、全部のデバイスは0</param>
        public static List<FwUpdateScheduleContainer> GetFWUpdateNotCompleteSchedule(string deviceId)
        {
            var FwUpdateContainers = new List<FwUpdateScheduleContainer>();
            long deviceIdRef = 0;
            // As in GetFWUpdateSchedule, a null or unparsable deviceId becomes 0.
            long.TryParse(deviceId, out deviceIdRef);

            using (var dbManager = new DBAccessCore())
            {
                var tableTypeList = new[] { typeof(Device), typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice) };
                // mode, recurrent_day and recurrent_datetime are not selected here, so the
                // returned schedules do not get those values from this query.
                string sql = "SELECT id, schedule_name, start_datetime, complete_schedule_datetime, complete_datetime, create_datetime, edit_datetime, fw_update_status FROM fw_update_schedule";

                if (deviceIdRef.IsNotAllID())
                {
                    // For a specific device: schedules linked to that device through
                    // fw_update_schedule_device, not yet completed (complete_datetime IS NULL),
                    // and with a status other than 21.
                    sql += " WHERE id IN (SELECT id FROM fw_update_schedule_device WHERE device_id = @id) AND complete_datetime IS NULL AND fw_update_status != 21";
                }
                else
                {
                    // For all devices, the same completion and status conditions apply without the
                    // device link.
                    sql += " WHERE complete_datetime IS NULL AND fw_update_status != 21";
                }

                dbManager.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tableTypeList)));
                dbManager.BeginTransaction();

                var fwUpdateScheduleParams = DBAccessUtility.CreateParameter(DbType.Int64, "id", deviceIdRef);

                // Returns an empty list when no schedule matches, and the second pass then does
                // nothing.
                using (var sqlReader = dbManager.ExecuteReader(sql, new[] { fwUpdateScheduleParams }))
                {
                    if (sqlReader.HasRows)
                    {
                        var helper = new DatabaseReadHelper(sqlReader, tableTypeList);

                        while (helper.Read(true))
                        {
                            var item = new FwUpdateScheduleContainer
                            {
                                FirmwareUpdateSchedule = helper.GetEntity<FwUpdateSchedule>(new FwUpdateSchedule()),
                                FirmwareUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>()
                            };

                            FwUpdateContainers.Add(item);
                        }
                    }
                }

                foreach (var FwUpdateContainer in FwUpdateContainers)
                {
                    var FWUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>();

                    // Same device query as GetFWUpdateSchedule. Deleted devices are dropped, and
                    // every remaining device of each schedule is listed, not only the requested
                    // one.
                    sql = "SELECT tbFWUpdateScheduleDevice.* FROM (SELECT * FROM fw_update_schedule_device WHERE id = @fw_update_schedule_id AND device_id IN (SELECT id FROM device WHERE delete_flag = 0)) as tbFWUpdateScheduleDevice";
                    var fwUpdateScheduleDeviceParams = DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", FwUpdateContainer.FirmwareUpdateSchedule.Id);

                    using (var sqlReader = dbManager.ExecuteReader(sql, new[] { fwUpdateScheduleDeviceParams }))
                    {
                        if (sqlReader.HasRows)
                        {
                            var helper = new DatabaseReadHelper(sqlReader, tableTypeList);

                            while (helper.Read(true))
                            {
                                // Device containers again carry only the schedule-device row. The
                                // firmware file and clause data are left null.
                                var item = new FwUpdateScheduleDeviceContainer
                                {
                                    FirmwareUpdateScheduleDevice = helper.GetEntity<FwUpdateScheduleDevice>(new FwUpdateScheduleDevice()),
                                    FirmwareFile = null,
                                    ClauseData = null
                                };

                                FWUpdateScheduleDeviceList.Add(item);
                            }

                            // Replaces the empty list only when the schedule has at least one
                            // non-deleted device row.
                            FwUpdateContainer.FirmwareUpdateScheduleDeviceList = FWUpdateScheduleDeviceList;
                        }
                    }
                }




                // The single transaction covers the schedule query and every per-schedule device
                // query.
                dbManager.Commit();
                dbManager.Close();
            }

            return FwUpdateContainers;
        }

        /// <summary>
        /// デバイスのファームウェアアップデートスケジュールを取得します。
        /// </summary>
        public static List<FwUpdateScheduleContainer> GetRecurrentFWUpdateNotCompleteSchedule()
        {
            // Returns only schedule rows. Each container's device list stays empty because no
            // device query follows.
            var FwUpdateContainers = new List<FwUpdateScheduleContainer>();
            
            using (var dbManager = new DBAccessCore())
            {
                var tableTypeList = new[] { typeof(Device), typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice) };
                string sql = "SELECT id, schedule_name, start_datetime, complete_schedule_datetime, complete_datetime, create_datetime, edit_datetime, fw_update_status, mode, recurrent_day, recurrent_datetime FROM fw_update_schedule";
                
                // Keeps schedules that are not completed, whose mode column is 1, and whose
                // complete_schedule_datetime is set. Rows with a NULL complete_schedule_datetime
                // are excluded.
                sql += " WHERE complete_datetime IS NULL AND mode = 1 AND complete_schedule_datetime IS NOT NULL";

                dbManager.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tableTypeList)));
                dbManager.BeginTransaction();

                var fwUpdateScheduleParams = DBAccessUtility.CreateParameter(DbType.Int64, "id", TableIDType.All);

                using (var sqlReader = dbManager.ExecuteReader(sql, new[] { fwUpdateScheduleParams }))
                {
                    if (sqlReader.HasRows)
                    {
                        // Device and FwUpdateScheduleDevice are in the type list, but only
                        // fw_update_schedule columns are read by this query.
                        var helper = new DatabaseReadHelper(sqlReader, tableTypeList);

                        while (helper.Read(true))
                        {
                            // GetEntity fills the schedule, including the recurrence columns
                            // selected above.
                            var item = new FwUpdateScheduleContainer
                            {
                                FirmwareUpdateSchedule = helper.GetEntity<FwUpdateSchedule>(new FwUpdateSchedule()),
                                FirmwareUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>()
                            };

                            FwUpdateContainers.Add(item);
                        }
                    }
                }

                // Commit ends the read transaction before the connection is closed and disposed.
                dbManager.Commit();
                dbManager.Close();
            }

            return FwUpdateContainers;
        }
    }
}
