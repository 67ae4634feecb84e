/*
 * Reads collected device data out of several SQLite databases and shapes it into containers for
 * report output. Each public method opens a DBAccessCoreMultiple, builds a DBAccessor through
 * CreateDBAccessor and runs its queries only inside that using block. The DBAccessor bundles one
 * accessor over the device and group tables, per-file accessor lists for data_collect,
 * data_collect_info and data_collect_result, and one combined accessor over data_collect with
 * data_collect_result. For each device, a report method first picks data_collect records: records
 * inside the range and, for three of the report kinds, one baseline record taken before the range
 * starts. It then turns each record id into an item-name to value dictionary through
 * GetDataCollectInfo. RecordCategory decides whether queries sort collected_datetime ascending or
 * descending, and so which end of the range is reached first.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// レポート出力用データの制御を行うヘルパークラスです。
    /// </summary>
    internal static class ReportDataHelper
    {
        #region 各利用数情報用の定義
        /// <summary>
        /// 各利用数情報用の定義クラスです。
        /// </summary>
        private class ReportCollectData : Dictionary<string, string>
        {
        }
        #endregion

        #region データベースアクセス用定義
        /// <summary>
        /// データベースアクセス用の定義クラスです。
        /// </summary>
        private class DBAccessor
        {
            /// <summary>
            /// Accessor opened over the databases holding the tables of Group, GroupMember and
            /// Device; GetDeviceList and GetDeviceAddDate read through it.
            /// </summary>
            public DBAccessCore Main { get; set; }
            /// <summary>
            /// One accessor per database file holding data_collect, in the order SortDbNames
            /// returned; GetDataCollectListLastDataFromRangeFrom walks it, reversed when it
            /// searches for the latest record.
            /// </summary>
            public List<DBAccessCore> DataCollectList { get; set; }
            /// <summary>
            /// One accessor per database file holding data_collect_info; GetDataCollectInfo queries
            /// every one of them for each record id and merges their rows into one dictionary.
            /// </summary>
            public List<DBAccessCore> DataCollectInfoList { get; set; }
            /// <summary>
            /// One accessor per database file holding data_collect_result; CheckDataCollectResult
            /// walks this list from its last entry back to its first.
            /// </summary>
            public List<DBAccessCore> DataCollectResultList { get; set; }
            /// <summary>
            /// Single accessor spanning the databases of both data_collect and data_collect_result,
            /// so a range query can filter data_collect rows with a subquery on data_collect_result
            /// in one statement. GetDataCollect2, GetDataCollectList2, GetDataCollectList3 and
            /// GetDataCollectListForAggregate query through it.
            /// </summary>
            public DBAccessCore DataCollectResultList2 { get; set; }
        }
        #endregion 

        #region 取得レコードカテゴリ
        /// <summary>
        /// 取得レコードのカテゴリを表す列挙型です。
        /// </summary>
        private enum RecordCategory
        {
            /// <summary>
            /// 最初のレコードを対象とします。
            /// </summary>
            First = 0,

            /// <summary>
            /// 最後のレコードを対象とします。
            /// </summary>
            Last = 1
        }
        #endregion

        #region プライベートメソッド一覧
        /// <summary>
        /// 指定したデバイスの登録日を取得します。
        /// </summary>
        /// <param name="core">データベースアクセサ</param>
        /// <param name="deviceId">デバイス</param>
        /// <returns>登録日</returns>
        private static DateTime GetDeviceAddDate(DBAccessCore core, long deviceId)
        {
            // Stays at the default DateTime value when no device row has this id, so an unknown
            // device yields that value rather than an error.
            DateTime ret = new DateTime();

            // 登録日時を取得
            string selectSql = "SELECT created_datetime FROM device WHERE id = @device_id";
            SQLiteParameter[] parameters = new[] {
                DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)
            };

            using (SQLiteDataReader dr = core.ExecuteReader(selectSql, parameters))
            {
                if (dr.HasRows)
                {
                    DatabaseReadHelper helper = new DatabaseReadHelper(dr);
                    // If more than one row came back, each pass overwrites ret, so the last row
                    // read would win.
                    while (helper.Read())
                    {
                        Device device = helper.GetEntity<Device>(new Device());

                        ret = (DateTime)device.CreatedDatetime;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定したグループに属するデバイス一覧を取得します。
        /// </summary>
        /// <param name="core">データベースアクセサ</param>
        /// <param name="groupId">デバイス</param>
        /// <returns>デバイス一覧</returns>
        private static List<Device> GetDeviceList(DBAccessCore core, long groupId)
        {
            List<Device> ret = new List<Device>();

            // Only devices whose delete_flag is 0 and that appear in group_member for the group
            // are returned. A device listed twice in group_member for the same group still yields
            // one row, because membership is tested with IN rather than a join.
            using (SQLiteDataReader dr = core.ExecuteReader(
                "SELECT" +
                " id," +
                " modelname," +
                " ip," +
                " mac," +
                " sn," +
                " usbid," +
                " usbport," +
                " usbemulation," +
                " userinput2," +
                " firmwareversion," +
                " manufacturer," +
                " userinput1," +
                " userinput3," +
                " userinput4," +
                " firmwareversion_full," +
                " product_id," +
                " host_name," +
                " additional_information," +
                " enable_client_function" +
                " FROM" +
                " device" +
                " WHERE" +
                " delete_flag = 0" +
                " AND id" +
                " IN" +
                " (" +
                "SELECT device_id FROM group_member WHERE group_id = @group_id" +
                ")",
                new[] {
                    DBAccessUtility.CreateParameter(DbType.Int64, "group_id", groupId)
                }
            ))
            {
                if (dr.HasRows)
                {
                    DatabaseReadHelper helper = new DatabaseReadHelper(dr);
                    while (helper.Read())
                    {
                        ret.Add(helper.GetEntity<Device>(new Device()));
                    }
                }
            }

            // The SQL has no ORDER BY, so sorting by Id here fixes the device order that the
            // reports later follow.
            return ret
                .OrderBy(a => a.Id)
                .ToList();
        }

        /// <summary>
        /// 取得データを保持しているかの確認を行います
        /// </summary>
        /// <param name="dbAccessor">データベースアクセス用</param>
        /// <param name="dataCollectId">取得ID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <returns>取得データがある場合はtrueを返す</returns>
        private static bool CheckDataCollectResult(DBAccessor dbAccessor, long dataCollectId, long deviceId)
        {
            // 取得データを保持しているかの確認を行います
            bool isFind = false;

            SQLiteParameter[] parameters = new[] {
                DBAccessUtility.CreateParameter(DbType.Int64, "data_collect_id", dataCollectId),
                DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId),
                DBAccessUtility.CreateParameter(DbType.Int32, "collected_status", (Int32)DataCollectStatus.Collected)
            };
            // Only results with the Collected status count; rows with any other status for the
            // same record and device are ignored.
            string selectSql = "SELECT device_id FROM data_collect_result WHERE data_collect_id = @data_collect_id AND device_id = @device_id AND collected_status = @collected_status";

            // Result databases are searched from the end of the list back to the start, and the
            // search stops at the first database holding a matching row. The outcome is only true
            // or false, so this order changes how many databases are queried, not the answer.
            foreach (var dbAccess in Enumerable.Reverse(dbAccessor.DataCollectResultList))
            {
                using (SQLiteDataReader dr = dbAccess.ExecuteReader(selectSql, parameters))
                {
                    if (dr.HasRows)
                    {
                        isFind = true;
                        break;
                    }
                }
            }

            return isFind;
        }

        /// <summary>
        /// 指定した情報取得条件/取得期間/デバイスIDフィル、指定の記録カテゴリ（昇順/降順）に基づいた、最初/最後の情報取得ID情報を取得します。
        /// </summary>
        /// <param name="dbAccessor">データベースアクセサ</param>
        /// <param name="collectKind">情報取得条件</param>
        /// <param name="rangeFrom">取得期間（from）</param>
        /// <param name="rangeTo">取得期間（to）</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="recCategory">記録カテゴリ</param>
        /// <returns>最初/最後の情報取得ID情報を返します。</returns>
        private static DataCollect GetDataCollect2(DBAccessor dbAccessor, DataCollectKind collectKind, DateTime rangeFrom, DateTime rangeTo, long deviceId, RecordCategory recCategory)
        {
            // Remains null when no record matches; GetReportAccessaryInventory checks for that and
            // uses an empty dictionary instead. The query goes through the combined accessor, not
            // the per-file lists.
            DataCollect ret = null;

            DBAccessCore core = dbAccessor.DataCollectResultList2;

            string order;
            // First sorts ascending so the earliest record in the range comes first; Last sorts
            // descending so the latest record comes first.
            if (recCategory == RecordCategory.First)
            {
                order = "ASC";
            }
            else
            {
                order = "DESC";
            }

            SQLiteParameter[] parameters = new[] {
                DBAccessUtility.CreateParameter(DbType.Int32, "collect_condition", (int)collectKind),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", rangeFrom),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", rangeTo),
                DBAccessUtility.CreateParameter(DbType.Int32, "collected_status", (Int32)DataCollectStatus.Collected),
                DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)
            };

            // Matches records whose collect_condition equals the requested kind or equals 12,
            // collected in the half-open range [range_from, range_to), and only those with a
            // Collected result for this device. Example: a range from 2015-08-20 00:00 to
            // 2015-08-23 00:00 takes records from the 20th, 21st and 22nd.
            string selectSql2 = new StringBuilder()
                .Append("SELECT * FROM data_collect")
                .Append(" WHERE (collect_condition = @collect_condition")
                .Append(" OR collect_condition = 12)")
                .Append(" AND collected_datetime >= @range_from AND collected_datetime < @range_to")
                .Append(" AND id IN (SELECT data_collect_id FROM data_collect_result")
                .Append(" WHERE collected_status = @collected_status AND device_id = @device_id) ")
                .Append(" ORDER BY collected_datetime ")
                .Append(order)
                .ToString();

            using (SQLiteDataReader dr = core.ExecuteReader(selectSql2, parameters))
            {
                if (dr.HasRows)
                {
                    DatabaseReadHelper helper = new DatabaseReadHelper(dr);
                    while (helper.Read())
                    {
                        // Only the first row in sort order is kept; for Last this is the most
                        // recent matching record in the range.
                        ret = helper.GetEntity<DataCollect>(new DataCollect());

                        // 単発レコード分だけ取得
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定した情報取得条件/取得期間/デバイスIDフィル、指定の記録カテゴリ（昇順/降順）に基づいた、最初/最後の情報取得ID情報を取得します。
        /// </summary>
        /// <param name="dbAccessor">データベースアクセサ</param>
        /// <param name="collectKind">情報取得条件</param>
        /// <param name="rangeFrom">取得期間（from）</param>
        /// <param name="rangeTo">取得期間（to）</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="recCategory">記録カテゴリ</param>
        /// <returns>最初/最後の情報取得ID情報を返します。</returns>
        private static List<DataCollect> GetDataCollectList2(DBAccessor dbAccessor, DataCollectKind collectKind, DateTime rangeFrom, DateTime rangeTo, long deviceId, RecordCategory recCategory)
        {
            // retTmp collects the first record in sort order plus the records of one calendar day
            // at the other end of the range; ret collects every matching record. The checks at the
            // end decide which of the two lists is returned.
            List<DataCollect> retTmp = new List<DataCollect>();
            List<DataCollect> ret = new List<DataCollect>();
            DBAccessCore core = dbAccessor.DataCollectResultList2;

            string order;
            if (recCategory == RecordCategory.First)
            {
                order = "ASC";
            }
            else
            {
                order = "DESC";
            }

            // Both queries below run with this same parameter array.
            SQLiteParameter[] parameters = new[] {
                DBAccessUtility.CreateParameter(DbType.Int32, "collect_condition", (int)collectKind),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", rangeFrom),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", rangeTo),
                DBAccessUtility.CreateParameter(DbType.Int32, "collected_status", (Int32)DataCollectStatus.Collected),
                DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)
            };
            // Same filter as GetDataCollect2: the requested kind or 12, the half-open range, and a
            // Collected result for this device.
            string selectSql = new StringBuilder()
                .Append("SELECT * FROM data_collect")
                .Append(" WHERE (collect_condition = @collect_condition")
                .Append(" OR collect_condition = 12)")
                .Append(" AND collected_datetime >= @range_from AND collected_datetime < @range_to")
                .Append(" AND id IN (SELECT data_collect_id FROM data_collect_result")
                .Append(" WHERE collected_status = @collected_status AND device_id = @device_id) ")
                .Append(" ORDER BY collected_datetime ")
                .Append(order)
                .ToString();

            using (SQLiteDataReader dr = core.ExecuteReader(selectSql, parameters))
            {
                if (dr.HasRows)
                {
                    DatabaseReadHelper helper = new DatabaseReadHelper(dr);

                    // The first row in sort order goes into both lists; for Last this is the most
                    // recent record in the range.
                    if (helper.Read())
                    {
                        // 1つ前の情報
                        var dataCollect = helper.GetEntity<DataCollect>(new DataCollect());
                        retTmp.Add(dataCollect);
                        ret.Add(dataCollect);

                        //２つ目以降
                        while (helper.Read())
                        {
                            var dataCollectNow = helper.GetEntity<DataCollect>(new DataCollect());
                            // After this loop, ret holds every matching record in sort order,
                            // newest first for Last.
                            ret.Add(dataCollectNow);
                        }
                    }
                }
            }

            // 「取得開始日時と最終データが同じ日時」の場合、その日時のデータのみ収集する
            // 例1) 取得開始日時が「2015/08/20」の場合、「2015/08/20 00:00:00」のみの可能性もあるので、
            // 「2015/08/20 09:22:45」以降のデータも確認する

            if (recCategory == RecordCategory.First)
            {
                // The second query sorts the opposite way, so it starts from the other end of the
                // range; for Last it reads the oldest records first.
                order = "DESC";
            }
            else
            {
                order = "ASC";
            }


            selectSql = new StringBuilder()
            .Append("SELECT * FROM data_collect")
                .Append(" WHERE (collect_condition = @collect_condition")
                .Append(" OR collect_condition = 12)")
                .Append(" AND collected_datetime >= @range_from AND collected_datetime < @range_to")
                .Append(" AND id IN (SELECT data_collect_id FROM data_collect_result")
                .Append(" WHERE collected_status = @collected_status AND device_id = @device_id) ")
                .Append(" ORDER BY collected_datetime ")
                .Append(order)
                .ToString();

            // DateTime.MinValue marks that no day has been fixed yet; the first row read sets it
            // to that row's calendar date at midnight.
            DateTime prevDateTime = DateTime.MinValue;

            // initial is 1 when the first query found a record and 0 otherwise, so the records
            // inserted below go after the kept latest record.
            int initial = retTmp.Count();
            using (SQLiteDataReader dr = core.ExecuteReader(selectSql, parameters))
            {
                if (dr.HasRows)
                {
                    DatabaseReadHelper helper = new DatabaseReadHelper(dr);
                    while (helper.Read())
                    {
                        DataCollect dataCollect = helper.GetEntity<DataCollect>(new DataCollect());

                        if (prevDateTime == DateTime.MinValue)
                        {
                            // 前回の時刻情報が無い場合は、初回として時刻情報を生成
                            var dt = (System.DateTime)dataCollect.CollectedDatetime;
                            // Only the time of day is dropped, so every following record from the
                            // same calendar day passes the comparison below.
                            prevDateTime = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
                        }
                        else
                        {
                            // 前回の時刻情報と比較して、一致しない場合は抜ける
                            var dc = (System.DateTime)dataCollect.CollectedDatetime;
                            // The loop ends at the first record from a different day, which for
                            // Last is the first record of a later day.
                            if (new DateTime(dc.Year, dc.Month, dc.Day, 0, 0, 0) != prevDateTime)
                            {
                                break;
                            }
                        }
                        // Inserting each record at the same index puts later-read records in front
                        // of earlier ones. Example for Last with records at 08-20 00:00, 08-20
                        // 09:22 and 08-21 10:00: the first query keeps [08-21 10:00]. The second
                        // reads 08-20 00:00, then 08-20 09:22, then stops at 08-21, leaving [08-21
                        // 10:00, 08-20 09:22, 08-20 00:00].
                        retTmp.Insert(initial, dataCollect);
                    }
                }
            }

            //もし、nullならば、ignoreされたデータが返ってしまうので、
            // 　　　      取得開始日時で取得したデータと 取得完了日時で取得したデータの 取得項目名をcheck。
            if (retTmp.Count >= 2 && retTmp[0] != null && retTmp[1] != null)
            {
                // The comparison runs only for Last and only when the latest record differs from
                // the first inserted one. With a single matching record, both queries read that
                // record, so both positions hold it and retTmp is returned as it is.
                if (retTmp[0].Id != retTmp[1].Id && recCategory == RecordCategory.Last)
                {
                    // The latest record and the newest record of the earliest day are loaded as
                    // item dictionaries for the report kind, each going through the renaming,
                    // filtering and retry of GetDataCollectInfo.
                    ReportCollectData retCollectDataInfo1 = GetDataCollectInfo(dbAccessor, retTmp[0].Id, deviceId, collectKind);
                    ReportCollectData retCollectDataInfo2 = GetDataCollectInfo(dbAccessor, retTmp[1].Id, deviceId, collectKind);
                    // If any item name in the latest record is missing from that earlier record,
                    // the full list ret is returned instead of retTmp. Names that appear only in
                    // the earlier record do not trigger this.
                    foreach (var key in retCollectDataInfo1.Keys)
                    {
                        if (!retCollectDataInfo2.ContainsKey(key))
                        {
                            // 各利用数情報の場合
                            return ret;
                        }
                    }
                }
            }

            // Returned when no comparison ran or every item name of the latest record was found;
            // when no record matched at all, this is an empty list.
            return retTmp;

        }

        /// <summary>
        /// 指定した情報取得条件/取得期間/デバイスIDフィル、指定の記録カテゴリ（昇順/降順）に基づいた、全ての情報取得ID情報を取得します。
        /// </summary>
        /// <param name="dbAccessor">データベースアクセサ</param>
        /// <param name="collectKind">情報取得条件</param>
        /// <param name="rangeFrom">取得期間（from）</param>
        /// <param name="rangeTo">取得期間（to）</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="recCategory">記録カテゴリ</param>
        /// <returns>全ての情報取得ID情報を返します。</returns>
        private static List<DataCollect> GetDataCollectList3(DBAccessor dbAccessor, DataCollectKind collectKind, DateTime rangeFrom, DateTime rangeTo, long deviceId, RecordCategory recCategory)
        {
            List<DataCollect> ret = new List<DataCollect>();

            DBAccessCore core = dbAccessor.DataCollectResultList2;

            string order;
            if (recCategory == RecordCategory.First)
            {
                order = "ASC";
            }
            else
            {
                order = "DESC";
            }

            SQLiteParameter[] parameters = new[] {
                DBAccessUtility.CreateParameter(DbType.Int32, "collect_condition", (int)collectKind),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", rangeFrom),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", rangeTo),
                DBAccessUtility.CreateParameter(DbType.Int32, "collected_status", (Int32)DataCollectStatus.Collected),
                DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)
            };

            // Same filter as GetDataCollect2, but every matching row is returned in sort order, so
            // for Last the list runs from the newest record to the oldest with no trimming by day.
            string selectSql = new StringBuilder()
                .Append("SELECT * FROM data_collect")
                .Append(" WHERE (collect_condition = @collect_condition")
                .Append(" OR collect_condition = 12)")
                .Append(" AND collected_datetime >= @range_from AND collected_datetime < @range_to")
                .Append(" AND id IN (SELECT data_collect_id FROM data_collect_result")
                .Append(" WHERE collected_status = @collected_status AND device_id = @device_id) ")
                .Append(" ORDER BY collected_datetime ")
                .Append(order)
                .ToString();

            using (SQLiteDataReader dr = core.ExecuteReader(selectSql, parameters))
            {
                if (dr.HasRows)
                {
                    DatabaseReadHelper helper = new DatabaseReadHelper(dr);

                    while (helper.Read())
                    {
                        var dataCollect = helper.GetEntity<DataCollect>(new DataCollect());
                        ret.Add(dataCollect);
                    }
                }
            }

            return ret;

        }


        /// <summary>
        /// 指定した情報取得条件/取得期間/デバイスIDフィル、指定の記録カテゴリ（昇順/降順）に基づいた、全ての情報取得ID情報を取得します。
        /// </summary>
        /// <param name="dbAccessor">データベースアクセサ</param>
        /// <param name="collectKind">情報取得条件</param>
        /// <param name="rangeFrom">取得期間（from）</param>
        /// <param name="rangeTo">取得期間（to）</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="recCategory">記録カテゴリ</param>
        /// <returns>全ての情報取得ID情報を返します。</returns>
        private static List<DataCollect> GetDataCollectListForAggregate(DBAccessor dbAccessor, DataCollectKind collectKind, DateTime rangeFrom, DateTime rangeTo, long deviceId, RecordCategory recCategory)
        {
            List<DataCollect> ret = new List<DataCollect>();

            DBAccessCore core = dbAccessor.DataCollectResultList2;

            string order;
            if (recCategory == RecordCategory.First)
            {
                order = "ASC";
            }
            else
            {
                order = "DESC";
            }

            SQLiteParameter[] parameters = new[] {
                DBAccessUtility.CreateParameter(DbType.Int32, "collect_condition", (int)collectKind),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", rangeFrom),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", rangeTo),
                DBAccessUtility.CreateParameter(DbType.Int32, "collected_status", (Int32)DataCollectStatus.Collected),
                DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)
            };

            // Unlike the other range queries, the window is open at the start and closed at the
            // end, (range_from, range_to], and only the exact collect_condition matches, without
            // the extra value 12. Example: with both bounds at midnight, 2018-02-28 and 2018-03-04
            // take records after 02-28 00:00 up to and including 03-04 00:00.
            string selectSql = new StringBuilder()
                .Append("SELECT * FROM data_collect")
                .Append(" WHERE collect_condition = @collect_condition")
                .Append(" AND collected_datetime > @range_from AND collected_datetime <= @range_to")
                .Append(" AND id IN (SELECT data_collect_id FROM data_collect_result")
                .Append(" WHERE collected_status = @collected_status AND device_id = @device_id) ")
                .Append(" ORDER BY collected_datetime ")
                .Append(order)
                .ToString();

            using (SQLiteDataReader dr = core.ExecuteReader(selectSql, parameters))
            {
                if (dr.HasRows)
                {
                    DatabaseReadHelper helper = new DatabaseReadHelper(dr);

                    while (helper.Read())
                    {
                        var dataCollect = helper.GetEntity<DataCollect>(new DataCollect());
                        ret.Add(dataCollect);
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// 指定した取得完了日時 以前の、 直近の情報取得ID情報を取得します。
        /// </summary>
        /// <param name="dbAccessor">データベースアクセサ</param>
        /// <param name="collectKind">情報取得条件</param>
        /// <param name="rangeFrom">取得期間（from）</param>
        /// <param name="rangeTo">取得期間（to）デバイスの登録日</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="recCategory">記録カテゴリ</param>
        /// <returns>直近の取得完了日時の情報取得ID情報を返します。（いわゆる初期値）</returns>
        private static DataCollect GetDataCollectListLastDataFromRangeFrom(DBAccessor dbAccessor, DataCollectKind collectKind, DateTime rangeFrom, DateTime rangeTo, long deviceId, RecordCategory recCategory)
        {
            // An empty DataCollect is returned when nothing qualifies; callers detect that case by
            // its CollectedDatetime being null.
            DataCollect ret = new DataCollect();
            // The device's registration time becomes the lower bound, so only records collected
            // after the device was registered are considered.
            DateTime deviceAddDate = GetDeviceAddDate(dbAccessor.Main, deviceId);

            // 取得期間はデバイスの登録日を初期値とする
            IEnumerable<DBAccessCore> dbAccessorList = dbAccessor.DataCollectList;

            // 開始(from)直近の情報を取得するにて、dbファイルの検索順序が降順ならば逆順にする
            string order;
            if (recCategory == RecordCategory.First)
            {
                order = "ASC";
            }
            else
            {
                order = "DESC";
                // With Last, the per-file databases are searched in reverse sorted order. The loop
                // stops at the first database that holds a match, so the result is the first
                // match in iteration order.
                dbAccessorList = dbAccessorList.Reverse();
            }

            // 取得完了日時が取得開始日時より「以前」の中で、検索項目の条件に一致する「一番古い」情報取得IDを取得
            SQLiteParameter[] parameters = new[] {
                DBAccessUtility.CreateParameter(DbType.Int32, "collect_condition", (int)collectKind),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_from", rangeFrom),
                DBAccessUtility.CreateParameter(DbType.DateTime, "range_to", deviceAddDate),
                DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)
            };

            // The window lies strictly between the registration time and range_from, and rows
            // whose condition is 12 also match. The SQL filters only on condition and time;
            // whether a record has a Collected result for this device is tested row by row below.
            string selectSql = new StringBuilder()
                .Append("SELECT * FROM data_collect")
                .Append(" WHERE (collect_condition = @collect_condition")
                .Append(" OR collect_condition = 12)")
                .Append(" AND collected_datetime < @range_from AND collected_datetime > @range_to")
                .Append(" ORDER BY collected_datetime ")
                .Append(order)
                .ToString();

            // For Last, each database returns its rows newest first, so the first row that passes
            // the result check is the most recent qualifying record before range_from in that
            // database.
            foreach (var dbAccess in dbAccessorList)
            {
                using (SQLiteDataReader dr = dbAccess.ExecuteReader(selectSql, parameters))
                {
                    if (dr.HasRows)
                    {
                        DatabaseReadHelper helper = new DatabaseReadHelper(dr);
                        while (helper.Read())
                        {
                            DataCollect dataCollect = helper.GetEntity<DataCollect>(new DataCollect());

                            // Rows from data_collect here may belong to any device; this check is
                            // what ties a record to deviceId and to the Collected status, and it
                            // queries the result databases once per candidate row until one
                            // matches.
                            if (CheckDataCollectResult(dbAccessor, dataCollect.Id, deviceId))
                            {
                                ret = dataCollect;
                                // The break ends the row loop for the current database; the
                                // outer foreach stops below once a match is held.
                                break;
                            }
                        }
                    }
                }
                // A record found by this query always has a collected_datetime, because the SQL
                // compares it against both bounds, so a non-null value here means a match is held
                // and no further database is searched.
                if (ret.CollectedDatetime != null)
                {
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// データベースより、指定したデータ取得IDおよびデバイスIDに基づいて関連する情報を取得します。
        /// </summary>
        /// <param name="dataCollectId">データ取得ID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="collectKind">機能</param>
        /// <returns>利用情報を返します。</returns>
        private static ReportCollectData GetDataCollectInfo(DBAccessor dbAccessor, long dataCollectId, long deviceId, DataCollectKind collectKind)
        {
            // Maps item name to item value for one record and one device, merged across all info
            // databases; report code reads these keys as column names.
            var ret = new ReportCollectData();

            SQLiteParameter[] parameters = new[] {
                DBAccessUtility.CreateParameter(DbType.Int64, "data_collect_id", dataCollectId),
                DBAccessUtility.CreateParameter(DbType.Int64, "device_id", deviceId)
            };

            string selectSql = "SELECT * FROM data_collect_info WHERE data_collect_id = @data_collect_id AND device_id = @device_id";

            // Counts SQLITE_BUSY failures; after each one, the whole read across all info
            // databases starts over.
            int retryTimes = 0;

            while (true)
            {
                try
                {
                    // Rows from every info database are merged into ret. Dictionary.Add throws
                    // ArgumentException on an existing key, so the same item name appearing twice
                    // for this record and device ends the call with that exception, which the
                    // catch below does not handle. This can happen when the name is in two
                    // databases, or when renaming maps two names to one.
                    foreach (var dbAccess in dbAccessor.DataCollectInfoList)
                    {
                        using (SQLiteDataReader dr = dbAccess.ExecuteReader(selectSql, parameters))
                        {
                            if (dr.HasRows)
                            {
                                DatabaseReadHelper helper = new DatabaseReadHelper(dr);

                                while (helper.Read())
                                {
                                    DataCollectInfo dataCollectInfo = helper.GetEntity<DataCollectInfo>(new DataCollectInfo());
                                    // Item names listed in ReplaceSupplyUsage are renamed before
                                    // filtering, so the Regist dictionaries below are checked
                                    // against the renamed name.
                                    if (DataCollectionDictionary.ReplaceSupplyUsage.ContainsKey(dataCollectInfo.ItemName) == true)
                                    {
                                        dataCollectInfo.ItemName = DataCollectionDictionary.ReplaceSupplyUsage[dataCollectInfo.ItemName];
                                    }

                                    // 項目名「LCDT」は取得データ日時のためDatabaseConverter.StringToDateで置き換えする
                                    if (dataCollectInfo.ItemName == "LCDT")
                                    {
                                        try
                                        {
                                            // On success the value becomes the parsed DateTime
                                            // formatted by ToString() in the current culture; if
                                            // StringToDate throws, the exception is swallowed and
                                            // the stored string is kept.
                                            dataCollectInfo.ItemValue = DatabaseConverter.StringToDate(dataCollectInfo.ItemValue).ToString();
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // 情報取得条件に基づいて、保持する値を絞り込む
                                    switch (collectKind)
                                    {
                                        // DeviceUsage and HourlyPeakUsage share one list,
                                        // RegistDeviceUsageList; items not in it are dropped.
                                        case DataCollectKind.DeviceUsage:
                                        case DataCollectKind.HourlyPeakUsage:
                                            // NOTE:新規追加した取得項目をレポートに反映させる場合は、ReplaceKeyListにも登録する必要があります。
                                            if (DataCollectionDictionary.RegistDeviceUsageList.ContainsKey(dataCollectInfo.ItemName) == true)
                                            {
                                                ret.Add(dataCollectInfo.ItemName, dataCollectInfo.ItemValue);
                                            }
                                            break;
                                        // Supply usage keeps only items named in
                                        // RegistSupplyUsage, checked after the ReplaceSupplyUsage
                                        // renaming above.
                                        case DataCollectKind.SupplyUsage:
                                            if (DataCollectionDictionary.RegistSupplyUsage.ContainsKey(dataCollectInfo.ItemName) == true)
                                            {
                                                ret.Add(dataCollectInfo.ItemName, dataCollectInfo.ItemValue);
                                            }
                                            break;
                                        // Accessory inventory keeps only items named in
                                        // RegistAccessaryInventory.
                                        case DataCollectKind.AccessaryInventory:
                                            if (DataCollectionDictionary.RegistAccessaryInventory.ContainsKey(dataCollectInfo.ItemName) == true)
                                            {
                                                ret.Add(dataCollectInfo.ItemName, dataCollectInfo.ItemValue);
                                            }
                                            break;
                                        // Any other kind keeps every item unfiltered;
                                        // GetReportAggregateUsage reaches this branch when its
                                        // caller passes a kind other than the four named cases.
                                        default:
                                            // NOTE:KeyをEXCELのヘッダに使用しているので、同じ値が来ないように注意（バグで重複してた場合とかもチェックして）
                                            // 指定する機能に対しての取得項目を、対象とする
                                            ret.Add(dataCollectInfo.ItemName, dataCollectInfo.ItemValue);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    // Errors other than SQLITE_BUSY end the loop without being rethrown, so the
                    // method returns whatever ret held at that point, possibly only part of the
                    // items.
                    if (ex.ResultCode != SQLiteErrorCode.Busy)
                    {
                        break;
                    }

                    retryTimes++;
                    // Busy errors are retried up to five times, and the sixth is rethrown; that is
                    // at most six attempts, with about five seconds of waiting between them in
                    // total.
                    if (retryTimes > 5)
                    {
                        throw ex;
                    }

                    // Items already read are discarded before retrying, because the retry reads
                    // all databases again and Add would otherwise meet keys already stored.
                    ret.Clear();
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                // Reached after a full pass over all info databases with no exception.
                break;
            }


            return ret;
        }


        /// <summary>
        /// DBAccessCoreMumtiple 経由で データベースのアクセス用のインスタンスを生成します。
        /// </summary>
        /// <param name="db">DBAccessCoreMumtiple</param>
        /// <returns>DBアクセサ</returns>
        private static DBAccessor CreateDBAccessor(DBAccessCoreMultiple db)
        {
            // The accessors returned by db.Open are used only while the DBAccessCoreMultiple
            // passed in is alive; every caller builds and uses the DBAccessor inside the same
            // using block.
            DBAccessor ret = new DBAccessor();

            Type[] entityTypes = new[] {
                typeof(Group),
                typeof(GroupMember),
                typeof(Device),
            };
            // Main is opened over the databases that GetDbNames returns for the tables of Group,
            // GroupMember and Device.
            ret.Main = db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes)));

            List<DBAccessCore> dataCollectList = new List<DBAccessCore>();
            List<DBAccessCore> dataCollectInfoList = new List<DBAccessCore>();
            List<DBAccessCore> dataCollectResultList = new List<DBAccessCore>();

            // Each database file holding data_collect gets its own accessor, in the order
            // SortDbNames returns when given false. The next two loops do the same for
            // data_collect_info and data_collect_result.
            foreach (var dbName in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<DataCollect>()), false))
            {
                dataCollectList.Add(db.Open(new[] { dbName }));
            }
            foreach (var dbName in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<DataCollectInfo>()), false))
            {
                dataCollectInfoList.Add(db.Open(new[] { dbName }));
            }
            foreach (var dbName in DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableName<DataCollectResult>()), false))
            {
                dataCollectResultList.Add(db.Open(new[] { dbName }));
            }

            Type[] entityTypes2 = new[] {
                typeof(DataCollect),
                typeof(DataCollectResult),
            };
            // One accessor opened over the databases of both data_collect and data_collect_result,
            // so one SQL statement can read both tables.
            ret.DataCollectResultList2 = db.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(entityTypes2)));

            ret.DataCollectList = dataCollectList;
            ret.DataCollectInfoList = dataCollectInfoList;
            ret.DataCollectResultList = dataCollectResultList;

            return ret;
        }
        #endregion

        #region パブリックメソッド一覧
        /// <summary>
        /// 指定したグループに属するデバイス一覧を取得します。
        /// </summary>
        /// <param name="groupId">グループID</param>
        /// <returns>デバイス一覧を返します。</returns>
        public static List<Device> GetGroupMemberDevices(long groupId)
        {
            // This empty list is replaced by the result of GetDeviceList inside the using block.
            List<Device> ret = new List<Device>();

            // データベースからデータを取得
            using (DBAccessCoreMultiple db = new DBAccessCoreMultiple())
            {
                DBAccessor dbAccessor = CreateDBAccessor(db);

                // Returns only non-deleted members of the group, sorted by Id.
                ret = GetDeviceList(dbAccessor.Main, groupId);
            }

            return ret;
        }

        /// <summary>
        /// 各操作レポートの出力に必要な利用数情報、指定した取得期間に基づいた利用状況のデータを取得します。
        /// </summary>
        /// <param name="group">選択されたグループ</param>
        /// <param name="members">指定したグループに所属するデバイス一覧</param>
        /// <param name="rangeFrom">取得期間（from）</param>
        /// <param name="rangeTo">取得期間（to）</param>
        /// <returns>上記で指定した情報の値を返します。</returns>
        /// <remarks>
        /// 「各利用数情報」と「各利用状況情報」は【同じデータベースに格納されている】ので、
        /// ここで関連する【複数のデータベースを一つのデータベースに統合して】、【表示には不要な情報】を取り除き【整形】してから、
        /// 外部出力で使用できるように返す。
        /// </remarks>
        public static List<ReportDataContainer> GetReportDeviceUsage(Group group, IEnumerable<Device> members, DateTime rangeFrom, DateTime rangeTo)
        {
            // Always returns a list with exactly one ReportDataContainer for the group, holding
            // one entry per selected record per device; a device with no records contributes no
            // entries.
            List<ReportDataContainer> resultList = new List<ReportDataContainer>();

            DataCollectKind collectKind = DataCollectKind.DeviceUsage;

            // 取得日時と終了日時から対象期間を絞る(取得日時が00:00:00 以降、+1 の 00:00:00 まで 三日間(1日だと、1日のrecordの分しか取れない))
            DateTime rangeFromDate = rangeFrom.Date;
            // The window becomes whole days. Example: rangeFrom 2015-08-20 14:30 and rangeTo
            // 2015-08-22 10:00 give 2015-08-20 00:00 up to, but not including, 2015-08-23 00:00.
            DateTime rangeToDate = rangeTo.Date.AddDays(1);

            // データベースから、機器毎の情報を取得
            using (DBAccessCoreMultiple db = new DBAccessCoreMultiple())
            {
                DBAccessor dbAccessor = CreateDBAccessor(db);

                ReportDataContainer report = new ReportDataContainer()
                {
                    GroupName = group.Name,
                    DeviceCollectData = new List<DeviceCollectDataContainer>()
                };

                // Devices are handled in the order members enumerates them, and their entries are
                // appended to the report in that order.
                foreach (Device device in members)
                {
                    // 対象デバイス情報取得
                    List<DataCollect> dataCollects = GetDataCollectList2(dbAccessor, collectKind, rangeFromDate, rangeToDate, device.Id, RecordCategory.Last);

                    // The list from GetDataCollectList2 holds either the latest record plus the
                    // earliest day's records or all records in the window. The baseline record
                    // found before rangeFromDate is appended last, so it follows the in-range
                    // records.
                    DataCollect dataCollectFrom = GetDataCollectListLastDataFromRangeFrom(dbAccessor, collectKind, rangeFromDate, rangeToDate, device.Id, RecordCategory.Last);
                    // An empty DataCollect from the lookup has a null CollectedDatetime and is not
                    // added.
                    if (dataCollectFrom.CollectedDatetime != null)
                    {
                        // 開始日時より「以前」に有る情報を加える
                        dataCollects.Add(dataCollectFrom);
                    }

                    foreach (DataCollect dataCollect in dataCollects)
                    {
                        if (dataCollect != null)
                        {
                            // IDに該当する対象デバイス情報取得
                            ReportCollectData collectData = GetDataCollectInfo(dbAccessor, dataCollect.Id, device.Id, collectKind);

                            // Every entry is marked CollectedStatus true with the record's time;
                            // its dictionary may be empty when no info rows pass the item filter
                            // for the kind.
                            report.DeviceCollectData.Add(
                                new DeviceCollectDataContainer()
                                {
                                    Device = device,
                                    CollectData = collectData,
                                    CollectedDateTime = (DateTime)dataCollect.CollectedDatetime,
                                    CollectedStatus = true
                                }
                            );
                        }
                    }
                }
                // Commit(false) and Close run only once every device is done; an exception thrown
                // earlier skips them, and the using block then disposes db.
                resultList.Add(report);
                db.Commit(false);
                db.Close();
            }

            return resultList;
        }


        /// <summary>
        /// 各操作レポート（ピーク時間別利用状況）の出力に必要な情報を取得します。
        /// </summary>
        /// <param name="group">選択されたグループ</param>
        /// <param name="members">指定したグループに属するデバイスコレクション</param>
        /// <param name="rangeFrom">取得期間（from）</param>
        /// <param name="rangeTo">取得期間（to）</param>
        /// <returns>上記で指定した情報の値を返します。</returns>
        /// <remarks>
        /// ReportDataHelper.GetReportDeviceUsage() と同様の処理です。
        /// （利用状況機能の取得方法を変更したことによる修正）1分毎のデータを集計した時間下計から、最小の分が含まれる対象データを取得する。
        /// </remarks>
        public static List<ReportDataContainer> GetReportHourlyPeakUsage(Group group, IEnumerable<Device> members, DateTime rangeFrom, DateTime rangeTo)
        {
            List<ReportDataContainer> resultList = new List<ReportDataContainer>();

            // HourlyPeakUsage shares the device-usage item list in GetDataCollectInfo. Example
            // window: rangeFrom 2018-02-28 08:00 and rangeTo 2018-03-05 give 2018-02-28 00:00 up
            // to, but not including, 2018-03-05 01:00.
            DataCollectKind collectKind = DataCollectKind.HourlyPeakUsage;

            // 取得日時と終了日時から対象期間を絞る(取得日時が00:00:00 以降、+1 の 00:00:00 まで 三日間(1日だと、1日のrecordの分しか取れない))
            DateTime rangeFromDate = rangeFrom.Date;
            // The caller (CreateReport.CreateHourlyPeakUsage) already passes the day after the
            // last day, so the end is 01:00 of that day: the whole last day plus the first hour
            // of the next, where the "to" record of the last hour (23:00-24:00) lies.
            DateTime rangeToDate = rangeTo.Date.AddHours(1);

            // データベースから、機器毎の情報を取得
            using (DBAccessCoreMultiple db = new DBAccessCoreMultiple())
            {
                DBAccessor dbAccessor = CreateDBAccessor(db);

                ReportDataContainer report = new ReportDataContainer()
                {
                    GroupName = group.Name,
                    DeviceCollectData = new List<DeviceCollectDataContainer>()
                };

                // Unlike the other usage reports, GetDataCollectList3 returns every record in the
                // window, newest first, with no trimming by day.
                foreach (Device device in members)
                {
                    // 対象デバイス情報取得
                    List<DataCollect> dataCollects = GetDataCollectList3(dbAccessor, collectKind, rangeFromDate, rangeToDate, device.Id, RecordCategory.Last);

                    // 開始日時より「以前」に有る情報を加える
                    DataCollect dataCollectFrom = GetDataCollectListLastDataFromRangeFrom(dbAccessor, collectKind, rangeFromDate, rangeToDate, device.Id, RecordCategory.Last);
                    // The baseline record is appended after the in-range records, and only when
                    // one was found before rangeFromDate.
                    if (dataCollectFrom.CollectedDatetime != null)
                    {
                        dataCollects.Add(dataCollectFrom);
                    }

                    foreach (DataCollect dataCollect in dataCollects)
                    {
                        if (dataCollect != null)
                        {
                            // IDに該当する対象デバイス情報取得
                            ReportCollectData collectData = GetDataCollectInfo(dbAccessor, dataCollect.Id, device.Id, collectKind);

                            report.DeviceCollectData.Add(
                                new DeviceCollectDataContainer()
                                {
                                    Device = device,
                                    CollectData = collectData,
                                    CollectedDateTime = (DateTime)dataCollect.CollectedDatetime,
                                    CollectedStatus = true
                                }
                            );
                        }
                    }
                }
                resultList.Add(report);
                // As in the other report methods, the commit and close happen only after all
                // devices have been read.
                db.Commit(false);
                db.Close();
            }

            return resultList;
        }

        /// <summary>
        /// 各操作レポートに出力に必要な印刷部数 情報（交換部数情報）、指定した取得期間に基づいた部数情報を取得します。
        /// </summary>
        /// <param name="group">選択されたグループ</param>
        /// <param name="members">指定したグループに所属するデバイス一覧</param>
        /// <param name="rangeFrom">取得期間（from）</param>
        /// <param name="rangeTo">取得期間（to）</param>
        /// <returns>上記で指定した情報の値を返します。</returns>
        public static List<ReportDataContainer> GetReportSupplyUsageForChangeCount(Group group, IEnumerable<Device> members, DateTime rangeFrom, DateTime rangeTo)
        {
            List<ReportDataContainer> resultList = new List<ReportDataContainer>();
            // SupplyUsage items go through the ReplaceSupplyUsage renaming and the
            // RegistSupplyUsage filter in GetDataCollectInfo.
            DataCollectKind collectKind = DataCollectKind.SupplyUsage;

            // 取得日時と終了日時から対象期間を絞る(取得日時が00:00:00 以降、+1 の 00:00:00 まで 三日間(1日だと、1日のrecordの分しか取れない))
            DateTime rangeFromDate = rangeFrom.Date;
            // Same whole-day window as GetReportDeviceUsage: midnight of rangeFrom up to, but not
            // including, midnight after rangeTo.
            DateTime rangeToDate = rangeTo.Date.AddDays(1);

            // データベースから、機器毎の情報を取得
            using (DBAccessCoreMultiple db = new DBAccessCoreMultiple())
            {
                DBAccessor dbAccessor = CreateDBAccessor(db);

                ReportDataContainer report = new ReportDataContainer()
                {
                    GroupName = group.Name,
                    DeviceCollectData = new List<DeviceCollectDataContainer>()
                };

                foreach (Device device in members)
                {
                    // 対象デバイス情報取得
                    List<DataCollect> dataCollects = GetDataCollectList2(dbAccessor, collectKind, rangeFromDate, rangeToDate, device.Id, RecordCategory.Last);

                    // Same record selection as the device-usage report: GetDataCollectList2 for
                    // the window, then the baseline record before the window appended last when
                    // one exists.
                    DataCollect dataCollectFrom = GetDataCollectListLastDataFromRangeFrom(dbAccessor, collectKind, rangeFromDate, rangeToDate, device.Id, RecordCategory.Last);
                    if (dataCollectFrom.CollectedDatetime != null)
                    {
                        // 開始日時より「以前」に有る情報を加える
                        dataCollects.Add(dataCollectFrom);
                    }

                    foreach (DataCollect dataCollect in dataCollects)
                    {
                        if (dataCollect != null)
                        {
                            // IDに該当する対象デバイス情報取得
                            ReportCollectData collectData = GetDataCollectInfo(dbAccessor, dataCollect.Id, device.Id, collectKind);

                            report.DeviceCollectData.Add(
                                new DeviceCollectDataContainer()
                                {
                                    Device = device,
                                    CollectData = collectData,
                                    CollectedDateTime = (DateTime)dataCollect.CollectedDatetime,
                                    CollectedStatus = true
                                }
                            );
                        }
                    }
                }
                resultList.Add(report);
                db.Commit(false);
                db.Close();
            }

            return resultList;
        }

        /// <summary>
        /// 各操作レポートに出力に必要な純正品在庫状況 情報、指定した取得期間に達する 需要のある直近に基づいた在庫状況情報を取得します。
        /// </summary>
        /// <param name="group">選択されたグループ</param>
        /// <param name="members">指定したグループに所属するデバイス一覧</param>
        /// <param name="rangeFrom">取得期間（from）</param>
        /// <param name="rangeTo">取得期間（to）</param>
        /// <returns>上記で指定した情報の値を返します。</returns>
        public static List<ReportDataContainer> GetReportAccessaryInventory(Group group, IEnumerable<Device> members, DateTime rangeFrom, DateTime rangeTo)
        {
            List<ReportDataContainer> resultList = new List<ReportDataContainer>();

            // Accessory inventory keeps only the items named in RegistAccessaryInventory.
            DataCollectKind collectKind = DataCollectKind.AccessaryInventory;

            // 取得日時と終了日時から対象期間を絞る(取得日時が00:00:00 以降、+1 の 00:00:00 まで 三日間(1日だと、1日のrecordの分しか取れない))		
            DateTime rangeFromDate = rangeFrom.Date;
            // Same whole-day window as the other usage reports, but only the latest record inside
            // it is used and no baseline record before the window is looked up.
            DateTime rangeToDate = rangeTo.Date.AddDays(1);

            // データベースから、機器毎の情報を取得
            using (DBAccessCoreMultiple db = new DBAccessCoreMultiple())
            {
                DBAccessor dbAccessor = CreateDBAccessor(db);

                ReportDataContainer report = new ReportDataContainer()
                {
                    GroupName = group.Name,
                    DeviceCollectData = new List<DeviceCollectDataContainer>()
                };

                // 純正品在庫状況はデバイスに依存しないため、指定したデバイス情報取得
                foreach (Device device in members)
                {
                    // 対象デバイス情報取得
                    DataCollect dataCollect = GetDataCollect2(dbAccessor, collectKind, rangeFromDate, rangeToDate, device.Id, RecordCategory.Last);

                    // IDに該当する対象デバイス情報取得
                    ReportCollectData collectData = dataCollect == null ? new ReportCollectData() : GetDataCollectInfo(dbAccessor, dataCollect.Id, device.Id, collectKind);

                    // Every member gets exactly one entry, even with no record in the window, in
                    // which case the dictionary is empty. CollectedDateTime and CollectedStatus
                    // are not set here, so they keep the container's defaults.
                    report.DeviceCollectData.Add(
                        new DeviceCollectDataContainer()
                        {
                            Device = device,
                            CollectData = collectData
                        }
                    );
                }
                resultList.Add(report);
                db.Commit(false);
                db.Close();
            }

            return resultList;
        }

        /// <summary>
        /// 指定先のデバイスから指定された機能の集約データ取得します
        /// </summary>
        /// <param name="device">指定のデバイス</param>
        /// <param name="collectKind">指定する機能</param>
        /// <param name="rangeFrom">集約データ 指定された礼の 年月日yyyymmdd (ex. 20180228)</param>
        /// <param name="rangeTo">集約データ 指定された令の 年月日yyyymmdd（ex. 20180304)</param>
        /// <returns>デバイス取得アグリゲートデータ</returns>
        public static List<DeviceCollectDataContainer> GetReportAggregateUsage(Device device, DataCollectKind collectKind, DateTime rangeFrom, DateTime rangeTo)
        {
            // Holds one entry per record, newest first; records are neither grouped by day nor
            // trimmed.
            List<DeviceCollectDataContainer> resultList = new List<DeviceCollectDataContainer>();

            // データベースから、機器毎の情報を取得
            using (DBAccessCoreMultiple db = new DBAccessCoreMultiple())
            {
                DBAccessor dbAccessor = CreateDBAccessor(db);

                // rangeFrom and rangeTo are passed unchanged, not truncated to dates, so they
                // bound the (from, to] window directly.
                List<DataCollect> dataCollects = GetDataCollectListForAggregate(dbAccessor, collectKind, rangeFrom, rangeTo, device.Id, RecordCategory.Last);
                foreach (var dataCollect in dataCollects)
                {
                    if (dataCollect != null)
                    {
                        // collectKind comes from the caller, so item filtering follows its case in
                        // GetDataCollectInfo, and kinds outside the four named cases keep all
                        // items.
                        ReportCollectData collectData = GetDataCollectInfo(dbAccessor, dataCollect.Id, device.Id, collectKind);
                        resultList.Add(
                            new DeviceCollectDataContainer()
                            {
                                Device = device,
                                CollectData = collectData,
                                CollectedDateTime = (DateTime)dataCollect.CollectedDatetime,
                                CollectedStatus = true
                            }
                        );
                    }
                }
                // Commit(false) and Close run before leaving the using block, in the same order as
                // in the other report methods.
                db.Commit(false);
                db.Close();
            }

            return resultList;
        }
        #endregion
    }
}
