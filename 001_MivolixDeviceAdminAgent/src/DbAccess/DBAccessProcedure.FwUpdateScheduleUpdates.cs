/*
 * Stores, removes and updates the status of firmware update schedules across the schedule database
 * and the databases that hold firmware files. UpdateFWUpdateSchedule replaces a schedule without
 * touching its existing rows until the end. It refuses a completed schedule, notes which stored
 * firmware files the new device list no longer uses, and writes a fresh schedule row and
 * per-device rows under a temporary id. A final pass then deletes the old rows, renumbers the new
 * ones to the original id and drops the unused files. If a device step fails, the rows under the
 * temporary id and the files inserted in this call are deleted and the error is rethrown.
 * DeleteFWUpdateSchedule removes the rows tied to one schedule id, and
 * UpdateFWUpdateScheduleStatus writes a new status only when the stored status allows it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// FW Update操作に利用するDBアクセス機能を提供する
    /// </summary>
    public static partial class DBAccessProcedure
    {
        #region Public Method

        /// <summary>
        /// FW Updateのスケジュール情報を更新する
        /// </summary>
        /// <param name="scheduleSummary">FW Updateスケジュール情報(input)</param>
        /// <param name="inParameter">FW Updateパラメータ(input)</param>
        /// <returns>更新スケジュール情報</returns>
        public static FwUpdateScheduleContainer UpdateFWUpdateSchedule( ScheduleSummary scheduleSummary,
                                                                        FwUpdateJobParameter inParameter)
        {
            // Holds the row count of whichever statement ran last; the file-deletion loops add it
            // into their tallies.
            int updateScheduleRows = 0;
            // Id the database gives the newly inserted fw_update_schedule row; until the final
            // renumbering it is also the id of every new fw_update_schedule_device row, and the
            // rollback handler deletes by it.
            long lastInsertId = 0;
            // Firmware file id written into the current device row, taken either from a fresh
            // insert or from an id already known for that file.
            long firmwareFileId = 0;
            string sql = string.Empty;
            // Ids of firmware_file_info rows inserted by this call; the rollback handler deletes
            // exactly these rows and their clauses.
            List<long> firmwareFileIdList = new List<long>();
            // Ids of this schedule's stored firmware files that no device in the new list refers
            // to; they are deleted only in the final pass, after the new rows are stored.
            List<long> undoFirmwareFileIdList = new List<long>();
            // The container built from the summary supplies the schedule row and the device list,
            // and it is also the value returned.
            FwUpdateScheduleContainer fwUpdateScheduleContainer = FWUpdateScheduleDTOConverter.FromFUpdateSchedule(scheduleSummary);
            // Maps a firmware file path to the id inserted for it, so devices sharing one path get
            // a single firmware_file_info row. Example: two devices with path A insert one row,
            // say id 30, and the second device reuses 30.
            Dictionary<string, long> firmwareFileIds = new Dictionary<string, long>();
            // Original schedule id; the new rows are renumbered to it at the end, while inserted
            // firmware files and clauses are tied to it from the start.
            long id = fwUpdateScheduleContainer.FirmwareUpdateSchedule.Id;

            // ************************************************
            // DBから該当処理を既に実行済みかを調べる
            // ************************************************
            
            try
            {
                // *****************************
                // FWUpdateDBから登録済みチェック
                // *****************************
                using (DBAccessCore dBAccessCore = new DBAccessCore())
                {
                    Type[] types = new Type[] { typeof(FwUpdateSchedule) };
                    string[] dbTableNames = EntityUtility.GetTableNames(types);
                    // A row matches only when this schedule id already has a completion time.
                    sql = "SELECT fw_update_status FROM fw_update_schedule WHERE id = @id AND complete_datetime IS NOT NULL";

                    dBAccessCore.Open(DBAccessCore.GetDbNames(dbTableNames));
                    // No commit follows; this transaction only wraps the read below.
                    dBAccessCore.BeginTransaction();

                    using (SQLiteDataReader reader = dBAccessCore.ExecuteReader(sql,
                                                                                new SQLiteParameter[] {
                                                                                    DBAccessUtility.CreateParameter(DbType.Int64, "id", id)}))
                    {
                        if (reader.HasRows)
                        {
                            DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, types);

                            // Any matching row aborts the whole update before anything is written.
                            // The exception is caught by the outer handler and rethrown wrapped,
                            // not by the rollback handler, which has not been entered yet.
                            while (readHelper.Read(true))
                            {
                                throw new Exception(string.Format("The schedule has already been completed. id : [{0}], fw_update_status : [{1}]", id, readHelper.GetValue<int>("fw_update_status")));
                            }
                        }
                    }
                }
                // *****************************
                // スケジュールから外れたFWファイルIDを収集する
                // *****************************
                using (DBAccessCoreMultiple dBAccessCoreMultiple = new DBAccessCoreMultiple())
                {
                    List<DBAccessCore> dBAccessCores = new List<DBAccessCore>();
                    // The database names GetDbNames returns for the firmware_file_info table,
                    // ordered by SortDbNames; each is opened with its own transaction so the
                    // schedule's stored files are found in whichever database holds them.
                    var attachDbList = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, new string[] { EntityUtility.GetTableName<Entity.FirmwareFileInfo>() }), true);

                    foreach (string dbName in attachDbList)
                    {
                        dBAccessCores.Add(dBAccessCoreMultiple.OpenAndBeginTransaction(dbName));
                    }

                    foreach (DBAccessCore dBAccessCore in dBAccessCores)
                    {
                        // Files are matched by the schedule id they were stored under, which stays
                        // the original id across the renumbering.
                        using (var readerFirmwareFileInf = dBAccessCore.ExecuteReader(@"SELECT id FROM firmware_file_info WHERE fw_update_schedule_id = @fw_update_schedule_id", new SQLiteParameter[] {
                                                                                      DBAccessUtility.CreateParameter(DbType.UInt64, "fw_update_schedule_id", fwUpdateScheduleContainer.FirmwareUpdateSchedule.Id)}))
                        {
                            if (readerFirmwareFileInf.HasRows)
                            {
                                // No entity types are passed; only the id column is selected, and
                                // GetEntity fills a fresh FirmwareFileInfo from each row.
                                DatabaseReadHelper readHelperFI = new DatabaseReadHelper(readerFirmwareFileInf, new Type[] { });

                                List<Entity.FirmwareFileInfo> firmwareFileInfos = new List<Entity.FirmwareFileInfo>();
                                while (readHelperFI.Read(true))
                                {
                                    Entity.FirmwareFileInfo firmwareFileInfo = readHelperFI.GetEntity<Entity.FirmwareFileInfo>(new Entity.FirmwareFileInfo());
                                    firmwareFileInfos.Add(firmwareFileInfo);
                                }
                                foreach (Entity.FirmwareFileInfo firmwareFileInfo in firmwareFileInfos)
                                {
                                    // A stored file is kept only if some device in the new list
                                    // points at its id; otherwise it is queued for deletion.
                                    // Example: stored files 7 and 8 with devices pointing only at
                                    // 7 put 8 into undoFirmwareFileIdList. New files carry Id 0
                                    // and so never match a stored one.
                                    bool flagId = true;
                                    foreach (FwUpdateScheduleDeviceContainer scheduleDevice in fwUpdateScheduleContainer.FirmwareUpdateScheduleDeviceList)
                                    {
                                        if (scheduleDevice.FirmwareFile.Id == firmwareFileInfo.Id)
                                        {
                                            flagId = false;
                                            break;
                                        }
                                    }
                                    if (flagId)
                                    {
                                        undoFirmwareFileIdList.Add(firmwareFileInfo.Id);
                                    }
                                }
                            }
                        }
                    }
                    // *****************************
                    // コミット
                    // *****************************
                    dBAccessCoreMultiple.Commit(false);
                    // This pass writes nothing, so the commit above only ends the read
                    // transactions.
                    dBAccessCoreMultiple.Close();
                }

                // *****************************
                // INSERT fw_update_schedule.
                // *****************************
                using (DBAccessCoreMultiple dBAccessCoreMultiple = new DBAccessCoreMultiple())
                {
                    Type[] dBInsertSchedulrTypes = new Type[] { typeof(FwUpdateSchedule) };
                    string[] tableNamesSchedule = EntityUtility.GetTableNames(dBInsertSchedulrTypes);
                    // The schedule database is opened by itself for this insert and committed
                    // right away, before any device row is written.
                    DBAccessCore dBAccessCoreforScheduleDevice = dBAccessCoreMultiple.Open(DBAccessCore.GetDbNames(tableNamesSchedule));

                    // Id is zeroed while the parameters are built from the entity; the INSERT
                    // names no id column, so the database assigns a new row id, read back just
                    // below.
                    fwUpdateScheduleContainer.FirmwareUpdateSchedule.Id = 0;
                    dBAccessCoreforScheduleDevice.BeginTransaction();
                    sql = (@"INSERT INTO fw_update_schedule (schedule_name,
                                                            start_datetime,
                                                            complete_schedule_datetime,
                                                            complete_datetime,
                                                            create_datetime,
                                                            edit_datetime,
                                                            fw_update_status,
                                                            mode,
                                                            recurrent_day,
                                                            recurrent_datetime)
                    VALUES (@schedule_name,
                            @start_datetime, 
                            @complete_schedule_datetime, 
                            @complete_datetime, 
                            @create_datetime,
                            @edit_datetime,
                            @fw_update_status,
                            @mode,
                            @recurrent_day,
                            @recurrent_datetime)");
                    // The new row carries the incoming schedule's values and lives beside the
                    // original row until the final pass.
                    dBAccessCoreforScheduleDevice.ExecuteNonQuery(sql,
                        DBAccessUtility.CreateParameter(fwUpdateScheduleContainer.FirmwareUpdateSchedule));
                    //lastInsertId ret
                    lastInsertId = dBAccessCoreforScheduleDevice.GetLastInsertRowId();
                    // The returned container carries the original id, which the renumbering step
                    // gives the stored rows again.
                    fwUpdateScheduleContainer.FirmwareUpdateSchedule.Id = id;

                    // *****************************
                    // コミット
                    // *****************************
                    dBAccessCoreMultiple.Commit(false);
                    // From here on, failures go to the rollback handler, which deletes this
                    // committed row by lastInsertId.
                    dBAccessCoreMultiple.Close();
                }

                // *****************************
                // INSERT fw_update_schedule_device.
                // *****************************
                try
                {
                    // Each device gets its own connection set and transaction, committed before
                    // the next device starts. A failure midway therefore leaves earlier devices
                    // stored, and the rollback handler removes them through lastInsertId and
                    // firmwareFileIdList.
                    foreach (FwUpdateScheduleDeviceContainer scheduleDevice in fwUpdateScheduleContainer.FirmwareUpdateScheduleDeviceList)
                    {
                        using (DBAccessCoreMultiple dBAccessCoreMultipleforScheduleDevice = new DBAccessCoreMultiple())
                        {
                            Type[] dBInsertScheldulrDeviceTypes = new Type[] { typeof(Entity.FirmwareFileInfo), typeof(FwUpdateScheduleDevice), typeof(FirmwareClause) };
                            string[] tableNamesScheduleDevice = EntityUtility.GetTableNames(dBInsertScheldulrDeviceTypes);
                            // One core covers the databases for firmware files, device rows and
                            // clauses, so a device's file, clauses and row are committed together.
                            DBAccessCore dBAccessCoreforScheduleDevice = dBAccessCoreMultipleforScheduleDevice.Open(DBAccessCore.GetDbNames(tableNamesScheduleDevice));

                            // The device is marked Updating in the job parameters before its rows
                            // are written and Complete only after they are; a failure leaves it at
                            // Updating.
                            dBAccessCoreforScheduleDevice.BeginTransaction();
                            // state more process
                            inParameter.SetFwUpdateProcess(scheduleDevice.FirmwareUpdateScheduleDevice.DeviceId, ProcessStateCode.Updating);
                            // The summary entry is found by comparing its DeviceId string with the
                            // device's numeric id rendered as text; it supplies the firmware and
                            // clause file paths.
                            ScheduleDetail scheduleDetail = scheduleSummary.ScheduleDetailList.Find(item => (item.DeviceId).Equals(scheduleDevice.FirmwareUpdateScheduleDevice.DeviceId.ToString()));

                            // *****************************
                            // 対象デバイスに適応するFWファイル情報を登録する
                            // *****************************

                            if (scheduleDevice.FirmwareFile != null)
                            {
                                // A new file (Id 0) is inserted only the first time its path
                                // appears in this call; a stored file or a path already inserted
                                // takes the else branch and reuses an id.
                                if ((scheduleDevice.FirmwareFile.Id == 0) && (!firmwareFileIds.ContainsKey(scheduleDetail.FirmwareFile.FilePath)))
                                {
                                    // The RCX data is read from the file path given in the summary
                                    // entry.
                                    scheduleDevice.FirmwareFile.RcxData = FWUpdateScheduleDTOConverter.ReadRCXData(scheduleDetail.FirmwareFile.FilePath);

                                    // Missing RCX data with a non-empty path raises
                                    // SQLiteException so the rollback handler undoes this call's
                                    // writes; an empty path with no data goes on to the insert.
                                    if ((scheduleDevice.FirmwareFile.RcxData == null) && (string.Empty != scheduleDetail.FirmwareFile.FilePath))
                                    {
                                        throw new SQLiteException();
                                    }

                                    sql = (@"INSERT INTO firmware_file_info (rcx_data, fw_update_schedule_id, file_ext) VALUES (@rcx_data, @fw_update_schedule_id, @file_ext)");
                                    // The file row is tied to the original schedule id rather than
                                    // lastInsertId, so it needs no renumbering later.
                                    scheduleDevice.FirmwareFile.FwUpdateScheduleId = id;
                                    try
                                    {
                                        // When the insert with the RCX bytes fails, the firmware
                                        // file is copied into the database directory under a name
                                        // made unique by a GUID, and the row is retried with that
                                        // copy's path in place of the data.
                                        dBAccessCoreforScheduleDevice.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(scheduleDevice.FirmwareFile));
                                    }
                                    catch
                                    {
                                        // ファイル追加
                                        // ファイル名ユニーク化
                                        Guid newGuid = Guid.NewGuid();
                                        string guidString = newGuid.ToString("N");
                                        string newFilePath = Path.Combine(DBAccessCore.GetDatabaseDirectory(), "firmware_file_info" + guidString + ".db");
                                        // ファイルコピー
                                        File.Copy(scheduleDetail.FirmwareFile.FilePath, newFilePath, true);

                                        // rcxデータ変え
                                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(newFilePath);
                                        // Array.Resize fixes the UTF-8 path at 1024 bytes, padding
                                        // a shorter path with zero bytes and cutting a longer one.
                                        System.Array.Resize(ref bytes, 1024);

                                        scheduleDevice.FirmwareFile.RcxData = bytes;

                                        // A failure of this retry is not caught here and reaches
                                        // the rollback handler.
                                        dBAccessCoreforScheduleDevice.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(scheduleDevice.FirmwareFile));
                                    }

                                    // The bytes are dropped from the entity once stored, so the
                                    // returned container does not carry file contents.
                                    scheduleDevice.FirmwareFile.RcxData = new byte[0];
                                    //last_insert_rowidret
                                    firmwareFileId = dBAccessCoreforScheduleDevice.GetLastInsertRowId();

                                    // *****************************
                                    // 対象デバイスに適応するFW Clauseを登録する
                                    // ファイル種別が０以外なら無視
                                    // *****************************
                                    if (scheduleDevice.FirmwareFile.FileExt == 0)
                                    {
                                        // Clauses are read only for file type 0; other types store
                                        // none.
                                        List<FirmwareClause> firmwareClauses = FWUpdateScheduleDTOConverter.GetClauseList(scheduleDetail.ClauseData.FilePath);
                                                                    
                                        // As with the RCX data, an empty clause list from a
                                        // non-empty path becomes a SQLiteException that triggers
                                        // the rollback.
                                        if ((firmwareClauses.Count == 0) && (string.Empty != scheduleDetail.ClauseData.FilePath))
                                        {
                                            throw new SQLiteException();
                                        }

                                        foreach (FirmwareClause fwClause in firmwareClauses)
                                        {
                                            // Each clause is tied to the new file id, the original
                                            // schedule id and this device.
                                            fwClause.FirmwarefileId = firmwareFileId;
                                            fwClause.FwUpdateScheduleId = id;
                                            fwClause.DeviceId = scheduleDevice.FirmwareUpdateScheduleDevice.DeviceId;
                                            sql = (@"INSERT INTO firmware_clause (firmwarefile_id,
                                                                                    fw_update_schedule_id, 
                                                                                    device_id, 
                                                                                    language, 
                                                                                    clause)
                                                VALUES (  @firmwarefile_id,
                                                            @fw_update_schedule_id, 
                                                            @device_id, 
                                                            @language,
                                                            @clause)");

                                            dBAccessCoreforScheduleDevice.ExecuteNonQuery(sql,
                                                DBAccessUtility.CreateParameter(fwClause));
                                        }
                                    }
                                    // Recorded so that a later failure can delete this file row
                                    // and its clauses.
                                    firmwareFileIdList.Add(firmwareFileId);

                                    // An empty path is never recorded, so each device with an
                                    // empty path inserts its own file row.
                                    if (scheduleDetail.FirmwareFile.FilePath != string.Empty)
                                    {
                                        firmwareFileIds.Add(scheduleDetail.FirmwareFile.FilePath, firmwareFileId);
                                    }
                                }
                                else
                                {
                                    // Uses either the id inserted earlier in this call for the
                                    // same path or the id of a file stored before.
                                    if (firmwareFileIds.ContainsKey(scheduleDetail.FirmwareFile.FilePath))
                                    {
                                        firmwareFileId = firmwareFileIds[scheduleDetail.FirmwareFile.FilePath];
                                    }
                                    else
                                    {
                                        firmwareFileId = scheduleDevice.FirmwareFile.Id;
                                    }
                                }
                            }
                            // *****************************
                            // FW Update Scheduleのデバイス情報を登録する
                            // *****************************
                            sql = (@"INSERT INTO fw_update_schedule_device (id,
                                                                            device_id, 
                                                                            firmwarefile_id, 
                                                                            type, 
                                                                            model_name, 
                                                                            update_version, 
                                                                            base_version,
                                                                            start_datetime, 
                                                                            complete_datetime, 
                                                                            fw_update_status, 
                                                                            header_file_rcx, 
                                                                            base_full_version, 
                                                                            update_full_version, 
                                                                            section_b1,
                                                                            section_b3,
                                                                            section_b4,
                                                                            file_ext)
                                                VALUES (@id,
                                                        @device_id, 
                                                        @firmwarefile_id, 
                                                        @type, 
                                                        @model_name, 
                                                        @update_version, 
                                                        @base_version,
                                                        @start_datetime, 
                                                        @complete_datetime, 
                                                        @fw_update_status, 
                                                        @header_file_rcx, 
                                                        @base_full_version, 
                                                        @update_full_version, 
                                                        @section_b1,
                                                        @section_b3,
                                                        @section_b4,
                                                        @file_ext)");

                            // The device row takes the new schedule row's id; the final pass
                            // renames it to the original id together with the schedule row.
                            scheduleDevice.FirmwareUpdateScheduleDevice.Id = lastInsertId;
                            scheduleDevice.FirmwareUpdateScheduleDevice.FirmwarefileId = firmwareFileId;

                            dBAccessCoreforScheduleDevice.ExecuteNonQuery(sql,
                                DBAccessUtility.CreateParameter(scheduleDevice.FirmwareUpdateScheduleDevice));

                            // state more process
                            inParameter.SetFwUpdateProcess(scheduleDevice.FirmwareUpdateScheduleDevice.DeviceId, ProcessStateCode.Complete);

                            // *****************************
                            // コミット
                            // *****************************
                            dBAccessCoreMultipleforScheduleDevice.Commit(false);
                            dBAccessCoreMultipleforScheduleDevice.Close();

                        }
                        // The collection and the database file check run after each device's
                        // connections are closed, between devices rather than inside a
                        // transaction.
                        GC.Collect();
                        DBAccessCore.CheckAndRotateFwDbFile();
                    }

                    // *****************************
                    // update lastInsertId -> id 
                    // *****************************
                    using (DBAccessCoreMultiple dBAccessCoreMultiple = new DBAccessCoreMultiple())
                    {
                        Type[] dBTypes = new Type[] { typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice), typeof(FirmwareClause) };
                        List<DBAccessCore> dBAccessCores = new List<DBAccessCore>();
                        // The final pass opens every firmware-file database and the schedule
                        // databases in one DBAccessCoreMultiple and finishes them with a single
                        // Commit call.
                        var attachList = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, new string[] { EntityUtility.GetTableName<Entity.FirmwareFileInfo>() }), true);

                        foreach (string dbName in attachList)
                        {
                            dBAccessCores.Add(dBAccessCoreMultiple.OpenAndBeginTransaction(dbName));
                        }

                        DBAccessCore dBAccessCore = dBAccessCoreMultiple.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(dBTypes)));

                        dBAccessCore.BeginTransaction();
                        // Old device and schedule rows under the original id are removed before
                        // the new rows take that id. Example: original id 5, new rows 12; rows
                        // with id 5 are deleted, then the rows with id 12 become 5.
                        sql = "DELETE FROM fw_update_schedule_device WHERE id = @id";
                        updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                                DBAccessUtility.CreateParameter(DbType.Int64, "id", id));
                         
                        sql = "DELETE FROM fw_update_schedule WHERE id = @id";
                        updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                                DBAccessUtility.CreateParameter(DbType.Int64, "id", id));

                        // Device rows are renamed before the schedule row, both from lastInsertId
                        // to the original id.
                        sql = "UPDATE fw_update_schedule_device SET id = @id WHERE id = @lastInsertId";
                        updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                                DBAccessUtility.CreateParameter(DbType.Int64, "id", id), 
                                DBAccessUtility.CreateParameter(DbType.Int64, "lastInsertId", lastInsertId));

                        sql = "UPDATE fw_update_schedule SET id = @id WHERE id = @lastInsertId";
                        updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                                DBAccessUtility.CreateParameter(DbType.Int64, "id", id), 
                                DBAccessUtility.CreateParameter(DbType.Int64, "lastInsertId", lastInsertId));


                        //clause削除
                        foreach (long firmwarefileId in undoFirmwareFileIdList)
                        {
                            // Clauses of the files no longer used are deleted by file id on the
                            // core opened for the clause table.
                            sql = "DELETE FROM firmware_clause WHERE firmwarefile_id = @id";
                            updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(DbType.Int64, "id", firmwarefileId));
                        }

                        // Each unused file id sits in one of the firmware-file databases; deleted
                        // counts rows removed so far, and scanning stops once it equals the number
                        // of unused ids. Example: ids 8 and 9 found in the first and second
                        // database give 1 then 2, so later databases are skipped.
                        int deleted = 0;
                        foreach (DBAccessCore dbAccess in dBAccessCores)
                        {

                            foreach (long undoFirmwareFileId in undoFirmwareFileIdList)
                            {
                                //firmwarefile削除
                                sql = "DELETE FROM firmware_file_info WHERE id = @firmware_id";
                                updateScheduleRows = dbAccess.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(DbType.Int64, "firmware_id", undoFirmwareFileId));

                                deleted += updateScheduleRows;
                            }

                            if(undoFirmwareFileIdList.Count == deleted)
                            {
                                break;
                            }
                        }
                        // Nothing in this pass is committed until every renumbering and deletion
                        // has run.
                        dBAccessCoreMultiple.Commit(false);
                        dBAccessCoreMultiple.Close();
                    }
                }
                catch (Exception ex) // rollback
                {
                    // Rollback removes only what this call added: rows under lastInsertId and the
                    // files in firmwareFileIdList. The original schedule's rows under their own
                    // id, and the files in undoFirmwareFileIdList, are left untouched.
                    using (DBAccessCoreMultiple dBAccessCoreMultiple = new DBAccessCoreMultiple())
                    {
                        Type[] dBTypes = new Type[] { typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice), typeof(FirmwareClause) };
                        List<DBAccessCore> dBAccessCores = new List<DBAccessCore>();
                        var attachList = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, new string[] { EntityUtility.GetTableName<Entity.FirmwareFileInfo>() }), true);

                        foreach (string dbName in attachList)
                        {
                            dBAccessCores.Add(dBAccessCoreMultiple.OpenAndBeginTransaction(dbName));
                        }
                        DBAccessCore dBAccessCore = dBAccessCoreMultiple.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(dBTypes)));

                        dBAccessCore.BeginTransaction();
                        // The rows are matched by lastInsertId, the temporary id the new schedule
                        // row and every new device row carry.
                        sql = "DELETE FROM fw_update_schedule_device WHERE id = @id";
                        updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                                DBAccessUtility.CreateParameter(DbType.Int64, "id", lastInsertId));
                        
                        sql = "DELETE FROM fw_update_schedule WHERE id = @id";
                        updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                                DBAccessUtility.CreateParameter(DbType.Int64, "id", lastInsertId));

                        //clause削除
                        foreach (long undoFirmwareFileId in firmwareFileIdList)
                        {
                            sql = "DELETE FROM firmware_clause WHERE firmwarefile_id = @id";
                            updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(DbType.Int64, "id", undoFirmwareFileId));
                        }

                        // The same early-stop tally as in the final pass, counted against the file
                        // ids inserted by this call.
                        int deleted = 0;
                        foreach (DBAccessCore dbAccess in dBAccessCores)
                        {
                            foreach (long undoFirmwareFileId in firmwareFileIdList)
                            {
                                //firmwarefile削除
                                sql = "DELETE FROM firmware_file_info WHERE id = @firmware_id";
                                updateScheduleRows = dbAccess.ExecuteNonQuery(sql, DBAccessUtility.CreateParameter(DbType.Int64, "firmware_id", undoFirmwareFileId));

                                deleted += updateScheduleRows;
                            }
                            if (firmwareFileIdList.Count == deleted)
                            {
                                break;
                            }
                        }
                        dBAccessCoreMultiple.Commit(false);
                        dBAccessCoreMultiple.Close();
                    }
                    // After cleanup the error is rethrown as a new Exception holding the
                    // original's full text, and the outer catch wraps it once more.
                    throw new Exception(ex.ToString());

                }

            }
            catch(Exception ex)
            {
                // Every failure, including the completed-schedule check, leaves the method as an
                // Exception whose message is the text of the one caught.
                throw new Exception(ex.ToString());
            }

            // The returned container has the original schedule id restored, while its device
            // entries still hold lastInsertId as Id and empty RCX data.
            return fwUpdateScheduleContainer;

        }

        /// <summary>
        /// FW Updateのスケジュール情報を削除する
        /// </summary>
        /// <param name="fwUpdateScheduleId">削除対象のスケジュールID</param>
        /// <returns>削除数</returns>
        public static int DeleteFWUpdateSchedule(string fwUpdateScheduleId)
        {
            long fwUpdateScheduleIdLong = 0;
            // A string that does not parse leaves the id at 0, and the deletes below then run
            // against id 0.
            long.TryParse(fwUpdateScheduleId, out fwUpdateScheduleIdLong);
            int updateScheduleRows = 0;

            using (DBAccessCoreMultiple dBAccessCoreMultiple = new DBAccessCoreMultiple())
            {
                Type[] dBTypes = new Type[] { typeof(FwUpdateSchedule), typeof(FwUpdateScheduleDevice), typeof(FirmwareClause) };
                List<DBAccessCore> dBAccessCores = new List<DBAccessCore>();
                // Every firmware-file database is opened with its own transaction, since the
                // schedule's files may sit in any of them.
                var attachList = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, new string[] { EntityUtility.GetTableName<Entity.FirmwareFileInfo>() }), true);

                foreach (string dbName in attachList)
                {
                    dBAccessCores.Add(dBAccessCoreMultiple.OpenAndBeginTransaction(dbName));
                }
                DBAccessCore dBAccessCore = dBAccessCoreMultiple.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(dBTypes)));

                dBAccessCore.BeginTransaction();

                // *****************************
                //  delete firmware_file info
                // *****************************
                string sql = string.Empty;
                // Files are deleted by the schedule id they store in every firmware-file database,
                // with no early stop.
                foreach (DBAccessCore dbAccess in dBAccessCores)
                {
                    sql = "DELETE FROM firmware_file_info WHERE fw_update_schedule_id = @fw_update_schedule_id";
                    updateScheduleRows = dbAccess.ExecuteNonQuery(sql,
                        DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_schedule_id", fwUpdateScheduleIdLong));
                }

                // *****************************
                //  delete firmware_clause info
                // *****************************
                sql = "DELETE FROM firmware_clause WHERE fw_update_schedule_id = @id";
                // Clauses, device rows and the schedule row follow; all deletes share the
                // transactions committed together at the end.
                updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                    DBAccessUtility.CreateParameter(DbType.Int64, "id", fwUpdateScheduleIdLong));

                // *****************************
                // delete fw_update_schedule_device info
                // *****************************
                sql = "DELETE FROM fw_update_schedule_device WHERE id = @id";
                // Device rows carry the schedule's id as their own id, so they are deleted by it.
                updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                    DBAccessUtility.CreateParameter(DbType.Int64, "id", fwUpdateScheduleIdLong));

                // *****************************
                // delete fw_update_schedule info
                // *****************************
                sql = "DELETE FROM fw_update_schedule WHERE id = @id";
                updateScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                    DBAccessUtility.CreateParameter(DbType.Int64, "id", fwUpdateScheduleIdLong));

                dBAccessCoreMultiple.Commit(false);
                dBAccessCoreMultiple.Close();
            }
            // Only the count from the last statement, the schedule row delete, is returned; counts
            // from the earlier deletes are overwritten.
            return updateScheduleRows;
        }

        /// <summary>
        /// FW Updateスケジュールのステータスを更新する
        /// </summary>
        /// <param name="scheduleSummary">FW Updateスケジュール情報</param>
        /// <returns>更新件数</returns>
        public static int UpdateFWUpdateScheduleStatus(ScheduleSummary scheduleSummary)
        {
            // The schedule id comes from the converted container and the new status from the
            // summary's ScheduleStatus.
            return UpdateFWUpdateScheduleStatus(FWUpdateScheduleDTOConverter.FromFUpdateSchedule(scheduleSummary), scheduleSummary.ScheduleStatus);
        }

        /// <summary>
        /// Writes scheduleStatus to the stored schedule row only when the stored status allows it,
        /// and returns the rows updated, 0 when the row is missing or the change is refused.
        /// </summary>
        public static int UpdateFWUpdateScheduleStatus(FwUpdateScheduleContainer fwUpdateScheduleContainer, int scheduleStatus)
        {
            int updatedScheduleRows = 0;

            // FW「開始」、「中断」、「エラー」、「完了」の場合だけ更新する。
            // 開始～更新中にユーザーからの操作で中断または変更があったらそちらが優先される
            bool isUpdate = false;

            using (DBAccessCore dBAccessCore = new DBAccessCore())
            {
                Type[] types = new Type[] { typeof(FwUpdateSchedule) };
                string[] dbTableNames = EntityUtility.GetTableNames(types);

                // *****************************
                // UPDATE schedule.
                // *****************************
                dBAccessCore.Open(DBAccessCore.GetDbNames(dbTableNames));
                dBAccessCore.BeginTransaction();

                string sql = string.Empty;

                sql = "SELECT fw_update_status FROM fw_update_schedule WHERE id = @id";
                // The stored status is read inside the same transaction as the update, so the
                // check and the write are committed together.
                using (SQLiteDataReader reader = dBAccessCore.ExecuteReader(sql, DBAccessUtility.CreateParameter(DbType.Int64, "id", fwUpdateScheduleContainer.FirmwareUpdateSchedule.Id)))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper readHelper = new DatabaseReadHelper(reader, types);

                        while (readHelper.Read(true))
                        {
                            int status = readHelper.GetValue<int>("fw_update_status");

                            // A stored Complete, Error, Cancel or WaitForRestart status lets any
                            // new status through.
                            if ((int)ScheduleStatusCode.ScheduleComplete == status ||
                                (int)ScheduleStatusCode.ScheduleError == status ||
                                (int)ScheduleStatusCode.ScheduleCancel == status ||
                                (int)ScheduleStatusCode.ScheduleWaitForRestart == status)
                            {
                                isUpdate = true;
                                break;
                            }
                            else if ((int)ScheduleStatusCode.SchedulePause == status &&
                                     (int)ScheduleStatusCode.ScheduleComplete == scheduleStatus)
                            {
                                // A stored Pause is replaced only by Complete; any other stored
                                // status, or Pause with another new status, leaves the row
                                // unchanged. Example: stored Pause with new Error gives 0 rows
                                // updated.
                                isUpdate = true;
                                break;
                            }
                        }
                    }
                }

                if (isUpdate)
                {
                    sql = "UPDATE fw_update_schedule SET fw_update_status = @fw_update_status WHERE id = @id";
                    updatedScheduleRows = dBAccessCore.ExecuteNonQuery(sql,
                                                                       DBAccessUtility.CreateParameter(DbType.Int64, "id", fwUpdateScheduleContainer.FirmwareUpdateSchedule.Id),
                                                                       DBAccessUtility.CreateParameter(DbType.Int64, "fw_update_status", scheduleStatus));
                }

                // The commit runs whether or not an update was made, which also ends the read.
                dBAccessCore.Commit();
                dBAccessCore.Close();
            }

            return updatedScheduleRows;
        }

        #endregion
    }
}
