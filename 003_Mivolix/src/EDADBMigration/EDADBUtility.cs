/*
 * Migrates an older set of per-table SQLite database files and the stored option settings to a
 * newer schema version. It also offers helpers for a job-log duplicate cleanup and for clearing
 * the master password. A caller first sets the database directory with SetDBDir and then calls
 * MigrateDatabase. That method walks the files ending in "db" in that directory, rebuilds chosen
 * tables by rename, create and copy-back, and then runs version-gated data fixes that open the
 * files they need. The SQL for those steps comes from the GetSQL_ builders, which read column
 * lists per schema version from DBTableData. Option settings are upgraded by a chain of exact
 * version checks that each move the stored version one step forward, encrypting stored passwords
 * through a native library on the way.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.EDAdmin.ComLib.Dto.Option;

namespace EDADBMigration
{
    /// <summary>
    /// [EDA]データベースマイグレーションユーティリティクラス<BR>
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ProgId("EDADBMigration.EDADBUtility"), Guid("B4C162FE-B30E-4789-B7D0-2353805AD321")]
    public class EDADBUtility : EDADBUtilityBase
    {
        /// <summary>
        /// version2.0.0000定義
        /// </summary>
        public const string STR_VERSION_200 = "2.0.0000";
        /// <summary>
        /// version2.0.0001定義
        /// </summary>
        public const string STR_VERSION_201 = "2.0.0001";
        /// <summary>
        /// version2.1.0000定義
        /// </summary>
        public const string STR_VERSION_210 = "2.1.0000";
        /// <summary>
        /// version2.1.0001定義
        /// </summary>
        public const string STR_VERSION_211 = "2.1.0001";
        /// <summary>
        /// version2.2.0000定義
        /// </summary>
        public const string STR_VERSION_220 = "2.2.0000";
        
        /// <summary>
        /// version3.0.0000定義
        /// </summary>
        public const string STR_VERSION_300 = "3.0.0000";
        /// <summary>
        /// version3.1.0000定義
        /// </summary>
        public const string STR_VERSION_310 = "3.1.0000";
        /// <summary>
        /// version3.3.0000定義
        /// </summary>
        public const string STR_VERSION_330 = "3.3.0000";
        /// <summary>
        /// version3.3.0001定義
        /// </summary>
        public const string STR_VERSION_331 = "3.3.0001";
        
        /// <summary>
        /// version4.0.0000定義
        /// </summary>
        public const string STR_VERSION_400 = "4.0.0000";
        /// <summary>
        /// version4.0.0001定義
        /// </summary>
        public const string STR_VERSION_401 = "4.0.0001";
        /// <summary>
        /// version4.4.0000定義
        /// </summary>
        public const string STR_VERSION_440 = "4.4.0000";
        /// <summary>
        /// version4.5.0000定義
        /// </summary>
        public const string STR_VERSION_450 = "4.5.0000";
        /// <summary>
        /// version4.6.0000定義
        /// </summary>
        public const string STR_VERSION_460 = "4.6.0000";
        /// <summary>
        /// version4.6.0001定義
        /// </summary>
        public const string STR_VERSION_461 = "4.6.0001";
        /// <summary>
        /// version4.8.0001定義
        /// </summary>
        public const string STR_VERSION_481 = "4.8.0001";
        /// <summary>
        /// version4.14.0000定義
        /// </summary>
        public const string STR_VERSION_4140 = "4.14.0000";
        /// <summary>
        /// version4.15.0000定義
        /// </summary>
        public const string STR_VERSION_4150 = "4.15.0000";
        /// <summary>
        /// version4.17.0000定義
        /// </summary>
        public const string STR_VERSION_4170 = "4.17.0000";
        /// <summary>
        /// version4.20.0001定義
        /// </summary>
        public const string STR_VERSION_4201 = "4.20.0001";
        
        /// <summary>
        /// version5.0.0000定義
        /// </summary>
        public const string STR_VERSION_500 = "5.0.0000";
        /// <summary>
        /// version5.7.0000定義
        /// </summary>
        public const string STR_VERSION_570 = "5.7.0000";


        /// <summary>alertMonitor再送信時間の列挙型</summary>
        public enum ResendIntervalTime
        {
            /// <summary>5分毎</summary>
            FIVE_MINUTES = 300000,
            /// <summary>
            /// Each member is the named interval in milliseconds, for example 600000 = 10 × 60 ×
            /// 1000. ApproximateAlertTime walks these members smallest first, because
            /// Enum.GetValues returns them sorted by value, and snaps the stored resend interval
            /// onto one of them.
            /// </summary>
            TEN_MINUTES = 600000,
            THIRTY_MINUTES = 1800000,
            ONE_HOUR = 3600000,
            THREE_HOUR = 10800000,
            SIX_HOUR = 21600000,
            TWELVE_HOUR = 43200000,
            ONE_DAY = 86400000,
            TWO_DAY = 172800000,
            THREE_DAY = 259200000,
            FOUR_DAY = 345600000,
            FIVE_DAY = 432000000,
            ONE_WEEK = 604800000
        }

        // 冗長なので宣言を作っておきたい。
#pragma warning disable 1591
        [DllImport("EDAComBase.dll", EntryPoint = "EncryptData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int EncryptData(Byte[] keyData, int KeyLength, string szSourceData, out IntPtr szDestData);

        /// <summary>
        /// The buffer that EncryptData returns through its out pointer comes from the native
        /// library, and GetEncryptData hands it back through this call in its finally block. That
        /// happens only after the string has been copied into managed memory, so the copy stays
        /// valid once the buffer is released.
        /// </summary>
        [DllImport("EDAComBase.dll", EntryPoint = "FreeCyptoBuffer", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void FreeCyptoBuffer(IntPtr szData);         // object. Callerでは、outで定義した型を使用すること
#pragma warning restore 1591

        #region DB移行

        /// <summary>
        /// データベースのディレクトリを設定する<BR>
        /// </summary>
        /// <remarks>
        /// データベースのパスを設定する<BR>
        /// </remarks>
        /// <param name="strDBDir">DBパス</param>
        /// <returns>
        /// なし
        /// </returns>
        public void SetDBDir(string strDBDir)
        {
            // MigrateDatabase reads this directory back with DBAccessCore.GetDatabaseDirectory to
            // list the files, and passes it on to the data-fix helpers and CreateNewDBFile. This
            // call therefore has to come before MigrateDatabase.
            DBAccessCore.SetDatabaseDirectory(strDBDir);
        }

        #region 定義ファイルから取得する
        /// <summary>
        /// 定義ファイルから条件の合致するIDを取得する
        /// </summary>
        /// <param name="core">DBaccessCore</param>
        /// <param name="strSearchColumn">取りたいID</param>
        /// <param name="strFileName">検索対象テーブル名</param>
        /// <param name="strTargetFile">条件対象テーブル名</param>
        /// <param name="strTargetColumn">条件対象項目</param>
        /// <param name="strOperator">比較演算子</param>
        /// <param name="idList">取得したIDを格納するリスト</param>
        /// <param name="nValue">比較するタイプ</param>
        /// <returns>なし</returns>
        private void GetDataFromFile(DBAccessCore core, string strSearchColumn, string strFileName, string strTargetFile, string strTargetColumn, string strOperator, List<Int64> idList, int nValue)
        {
            // The file named by strFileName is opened on the shared core and closed at the end.
            // The table name and column name are pasted into the SQL text, and only the compared
            // value is bound, as an Int64 parameter. With ChangeValuev21's arguments the text
            // becomes "SELECT id FROM report_format WHERE report_condition = @report_condition",
            // bound to 2 and compared with "=" or "!=".
            core.Open(new string[] { strFileName });

            string strSQL = "SELECT id FROM " + strTargetFile + " WHERE " + strTargetColumn + " " + strOperator + " @" + strTargetColumn;

            using (SQLiteDataReader result = core.ExecuteReader(strSQL, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, strTargetColumn, nValue)))
            {
                // An empty result leaves idList as it was. IDs already in the list are kept, so
                // repeated calls with the same list accumulate.
                if (result.HasRows)
                {
                    // No entity types are passed, because only a single raw column value is read
                    // from each row.
                    DatabaseReadHelper helper = new DatabaseReadHelper(result, new Type[0]);
                    while (helper.Read(true))
                    {
                        // The SELECT list holds only id, so strSearchColumn has to name a column
                        // in it. The value is read as int and widened to Int64 before it is
                        // appended.
                        idList.Add((Int64)helper.GetValue<int>(strSearchColumn));
                    }
                }
            }
            
            core.Close();
        }
        #endregion

        #region テーブル移行
        /// <summary>
        /// CREATE文を取得する<BR>
        /// </summary>
        /// <remarks>
        /// CREATE文を作成する<BR>
        /// </remarks>
        /// <param name="strTableName">テーブル名</param>
        /// <param name="nNewVersion">新しいDBのバージョン</param>
        /// <returns>
        /// CREATE文
        /// </returns>
        private string GetSQL_CreateTable(string strTableName, int nNewVersion)
        {
            // Builds a CREATE TABLE statement from the column definitions DBTableData gives for
            // the new version. Each column contributes its name and its Option text, and columns
            // flagged as primary or unique are gathered into trailing table constraints. With
            // columns a "INTEGER" (primary) and b "TEXT" (unique) the result is "CREATE TABLE
            // 't'(a INTEGER,b TEXT, PRIMARY KEY(a), UNIQUE(b))".
            string strSQL = "CREATE TABLE '" + strTableName + "'(";
            List<TableData> newList = DBTableData.GetTableData(strTableName, nNewVersion);
            string strPrimary = string.Empty;
            string strUnique = string.Empty;

            for (int i = 0; i < newList.Count; ++i)
            {
                strSQL += newList[i].Name;
                strSQL += " ";
                strSQL += newList[i].Option;
                // A comma follows every column except the last. The constraint fragments bring
                // their own leading ", ", so they join correctly after the final column
                // definition.
                if (i != newList.Count - 1)
                {
                    strSQL += ",";
                }
                if (newList[i].UsePrimaryKey)
                {
                    // The first flagged column opens the constraint with its keyword, and later
                    // ones are appended with ", ". Two key columns id and device_id therefore give
                    // ", PRIMARY KEY(id, device_id" before the closing parenthesis is added below.
                    if (string.IsNullOrEmpty(strPrimary))
                    {
                        strPrimary = ", PRIMARY KEY(" + newList[i].Name;
                    }
                    else
                    {
                        strPrimary += ", " + newList[i].Name;
                    }
                }
                // Unique columns follow the same pattern, so all of them together form one
                // composite UNIQUE constraint rather than one constraint per column.
                if (newList[i].UseUniqueKey)
                {
                    if (string.IsNullOrEmpty(strUnique))
                    {
                        strUnique = ", UNIQUE(" + newList[i].Name;
                    }
                    else
                    {
                        strUnique += ", " + newList[i].Name;
                    }
                }
            }
            // Each constraint is closed and added only if at least one column used it, so a table
            // with no flagged columns gets no empty PRIMARY KEY() or UNIQUE() clause.
            if (!string.IsNullOrEmpty(strPrimary))
            {
                strSQL += strPrimary + ")";
            }
            if (!string.IsNullOrEmpty(strUnique))
            {
                strSQL += strUnique + ")";
            }
            // Closes the parenthesis opened right after the table name, after any constraints.
            strSQL += ")";

            return strSQL;
        }

        /// <summary>
        /// INSERT文を取得する
        /// </summary>
        /// <remarks>
        /// INSERT文を作成する<BR>
        /// </remarks>
        /// <param name="strTableName">テーブル名</param>
        /// <param name="nOldVersion">旧DBのバージョン</param>
        /// <returns>
        /// INSERT文
        /// </returns>
        private string GetSQL_InsertFromTMP(string strTableName, int nOldVersion)
        {
            // Builds "INSERT INTO 'name'(cols) SELECT cols FROM TMP", which MigrateTable runs
            // after renaming the old table to TMP and creating the new one. The column list comes
            // from the old version's definition, so only columns that existed before are copied.
            // Columns added in the new version are left to what the new CREATE statement gives
            // them. For columns id and name the text is "INSERT INTO 't'(id,name) SELECT id,name
            // FROM TMP".
            string strSQL = "INSERT INTO '" + strTableName + "'(";

            // Tables whose name starts with data_collect_date or joblog_collect_date take their
            // column list from the STR_DB_VERSION_461 definition, whatever old version was passed
            // in. The parameter is overwritten only inside this call.
            if (strTableName.StartsWith("data_collect_date") || strTableName.StartsWith("joblog_collect_date"))
            {
                nOldVersion = DBAccessCore.STR_DB_VERSION_461;
            }
            
            List<TableData> newList = DBTableData.GetTableData(strTableName, nOldVersion);
            for (int i = 0; i < newList.Count; ++i)
            {
                strSQL += newList[i].Name;
               
                if (i != newList.Count - 1)
                {
                    strSQL += ",";
                }
            }
            strSQL += ") SELECT ";
            for (int i = 0; i < newList.Count; ++i)
            {
                // Only the SELECT side changes for this column. The target list built above keeps
                // its plain name, so source and target positions still line up one to one.
                if ("send_same_alert_again_interval" == newList[i].Name)
                {
                    //  未設定の場合は「再アラートを通知しない」
                    strSQL += "CASE WHEN send_same_alert_again_interval IS NULL THEN '-1' ELSE send_same_alert_again_interval END";
                }
                else
                {
                    strSQL += newList[i].Name;
                }           
                if (i != newList.Count - 1)
                {
                    strSQL += ",";
                }
            }
            // TMP is the fixed name MigrateTable gives the old table, so this statement only makes
            // sense between that rename and the DROP that follows it.
            strSQL += " FROM TMP";

            return strSQL;
        }

        /// <summary>
        /// 旧データベースからINSERT文を取得する<BR>
        /// </summary>
        /// <remarks>
        /// INSERT文を作成する<BR>
        /// </remarks>
        /// <param name="strTableName">テーブル名</param>
        /// <param name="lstColumnName">カラム名リスト</param>
        /// <param name="lstBaseColumn">旧カラム名リスト</param>
        /// <returns>
        /// INSERT文
        /// </returns>
        private string GetSQL_InsertFromColumn(string strTableName, List<string> lstColumnName, List<string> lstBaseColumn)
        {
            // Builds "INSERT INTO 'name'(targets) VALUES(values)", where each entry of
            // lstBaseColumn is pasted in as a raw SQL expression, not a parameter. The two lists
            // are joined independently, so they must match in length and order. Columns a,b with
            // values x,y give "INSERT INTO 't'(a,b) VALUES(x,y)".
            string strSQL = "INSERT INTO '" + strTableName + "'(";
            //カラム部分のINSERT文
            for (int i = 0; i < lstColumnName.Count; ++i)
            {
                strSQL += lstColumnName[i];
                if (i != lstColumnName.Count - 1)
                {
                    strSQL += ",";
                }
            }
            strSQL += ") VALUES(";

            //値部分のSQL文作成
            for (int i = 0; i < lstBaseColumn.Count; ++i)
            {
                strSQL += lstBaseColumn[i];
                if (i != lstBaseColumn.Count - 1)
                {
                    strSQL += ",";
                }
            }
            strSQL += ")";

            return strSQL;
        }

        /// <summary>
        /// UPDATE文(複数主キー)を取得する<BR>
        /// </summary>
        /// <remarks>
        /// UPDATE文を作成する<BR>
        /// </remarks>
        /// <param name="strTableName">テーブル名</param>
        /// <param name="nVersion">旧DBのバージョン</param>
        /// <returns>
        /// UPDATE文
        /// </returns>
        private string GetSQL_UpdateTableForMultiplePrimaryKey(string strTableName, int nVersion)
        {
            // Builds an UPDATE whose SET list holds every non-key column as "name = @name" and
            // whose WHERE clause ANDs every primary-key column the same way, so each column needs
            // a parameter of the same name. For columns id (key), device_id (key) and status it
            // gives "UPDATE 't' SET status = @status WHERE id = @id AND device_id = @device_id".
            // ChangeFWUpdateDBValue_v31 uses it for fw_update_schedule_device.
            string strSQL = "UPDATE '" + strTableName + "' SET ";
            string key = " WHERE ";
            List<string> lstKey = new List<string>();

            List<TableData> newList = DBTableData.GetTableData(strTableName, nVersion);
            for (int i = 0; i < newList.Count; ++i)
            {
                if (newList[i].UsePrimaryKey)
                {
                    // Key columns go only into the WHERE list and never into SET, so the update
                    // does not rewrite the values it matches on.
                    lstKey.Add(string.Format("{0} = @{0}", newList[i].Name));
                    continue;
                }

                strSQL += newList[i].Name;
                strSQL += " = @";
                strSQL += newList[i].Name;
                if (i != newList.Count - 1)
                {
                    strSQL += ",";
                }
            }
            // Key conditions are joined with " AND ". A single key column gives a plain "WHERE id
            // = @id" with no connector.
            for (int i = 0; i < lstKey.Count; ++i )
            {
                key += lstKey[i];
                if (i != lstKey.Count - 1)
                {
                    key += " AND ";
                }
            }

            strSQL += key;

            return strSQL;
        }

        /// <summary>
        /// UPDATE文を取得する<BR>
        /// </summary>
        /// <remarks>
        /// UPDATE文を作成する<BR>
        /// </remarks>
        /// <param name="strTableName">テーブル名</param>
        /// <param name="nVersion">旧DBのバージョン</param>
        /// <param name="strKey">KEYとなるカラム名</param>
        /// <returns>
        /// UPDATE文
        /// </returns>
        private string GetSQL_UpdateTable(string strTableName, int nVersion, string strKey)
        {
            // Builds "UPDATE 'name' SET col = @col,... WHERE key = @key" from the column list of
            // the given version, leaving the key column out of the SET list. With columns id,
            // name, value and key id it gives "UPDATE 't' SET name = @name,value = @value WHERE id
            // = @id". The version passed decides which columns are written, so callers pass the
            // layout the table has at that point of the migration.
            string strSQL = "UPDATE '" + strTableName + "' SET ";

            List<TableData> newList = DBTableData.GetTableData(strTableName, nVersion);
            for (int i = 0; i < newList.Count; ++i)
            {
                if (strKey == newList[i].Name)
                {
                    continue;
                }
                strSQL += newList[i].Name;
                strSQL += " = @";
                strSQL += newList[i].Name;
                if (i != newList.Count - 1)
                {
                    strSQL += ",";
                }
            }
            // A null key skips no column and adds no WHERE clause, so the resulting statement
            // would update every row in the table.
            if (strKey != null)
            {
                strSQL += " WHERE ";
                strSQL += strKey;
                strSQL += " = @";
                strSQL += strKey;
            }

            return strSQL;
        }

        /// <summary>
        /// 旧データベースからUPDATE文を取得する<BR>
        /// </summary>
        /// <remarks>
        /// UPDATE文を作成する<BR>
        /// </remarks>
        /// <param name="strTableName">テーブル名</param>
        /// <param name="lstUpdateColumn">UPDATEする必要のあるカラムのリスト</param>
        /// <param name="lstBaseColumn">旧DBのカラム名リスト</param>
        /// <returns>
        /// UPDATE文
        /// </returns>
        private string GetSQL_UpdateColumn(string strTableName, List<string> lstUpdateColumn, List<string> lstBaseColumn)
        {
            // Builds "UPDATE 'name' SET a = x, ...", pairing lstUpdateColumn[i] with
            // lstBaseColumn[i] as a raw SQL expression. There is no WHERE clause, so every row is
            // updated. ChangeValuev21 uses it to produce "UPDATE 'device_info_collect_date' SET
            // last_success_collected_datetime = last_collected_datetime". lstBaseColumn needs at
            // least as many entries as lstUpdateColumn.
            string strSQL = "UPDATE '" + strTableName + "' SET ";

            for (int i = 0; i < lstUpdateColumn.Count; ++i)
            {
                strSQL += lstUpdateColumn[i];
                strSQL += " = ";
                strSQL += lstBaseColumn[i];
                if (i != lstUpdateColumn.Count - 1)
                {
                    strSQL += ",";
                }
            }

            return strSQL;
        }

        #endregion

        #region 移行処理
        #region MigrateTable
        /// <summary>
        /// テーブルを移行する<BR>
        /// </summary>
        /// <remarks>
        /// テーブルを移行する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBName">dbファイル名</param>
        /// <param name="strTableName">テーブル名</param>
        /// <param name="nNewVersion">新DBのバージョン</param>
        /// <param name="nOldVersion">旧DBのバージョン</param>
        /// <returns>
        /// なし
        /// </returns>
        private void MigrateTable(DBAccessCore core, string strDBName, string strTableName, int nNewVersion, int nOldVersion)
        {
            // Rebuilds one table in the given file in four steps on one connection: rename the
            // existing table to TMP, create the table from the new version's definition, copy the
            // rows back with the old column list, and drop TMP. The file must not already contain
            // a table named TMP, since the rename target is fixed.
            core.Open(new string[] { strDBName });

            string strSQL = "ALTER TABLE '" + strTableName + "' RENAME TO TMP";
            core.ExecuteNonQuery(strSQL, null);

            try
            {
                // The steps depend on this order: the CREATE needs the original name freed by the
                // rename, and the copy reads from TMP, which the DROP then removes. An exception
                // from any step reaches MigrateDatabase, whose catch turns a SQLiteException into
                // false. The finally still closes the connection.
                strSQL = GetSQL_CreateTable(strTableName, nNewVersion);
                core.ExecuteNonQuery(strSQL, null);

                strSQL = GetSQL_InsertFromTMP(strTableName, nOldVersion);
                core.ExecuteNonQuery(strSQL, null);

                strSQL = "DROP TABLE TMP";
                core.ExecuteNonQuery(strSQL, null);
            }
            finally
            {
                core.Close();
            }
        }
        /// <summary>
        /// テーブルを作成する<BR>
        /// </summary>
        /// <remarks>
        /// テーブルを作成する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBName">dbファイル名</param>
        /// <param name="strTableName">テーブル名</param>
        /// <param name="nNewVersion">新DBのバージョン</param>
        /// <param name="nOldVersion">旧DBのバージョン</param>
        /// <returns>
        /// なし
        /// </returns>
        private bool CreateTable(DBAccessCore core, string strDBName, string strTableName, int nNewVersion, int nOldVersion)
        {
            // Called from CreateNewDBFile for a file that was just copied from app_setting.db.
            // After the new table is created, the copied app_setting table is dropped, leaving the
            // file with just the new table. A failure in either statement is reported as false
            // instead of being thrown, and the connection is closed in both cases.
            core.Open(new string[] { strDBName });

            try
            {
                //存在しないテーブルのみ作成
                string strSQL = GetSQL_CreateTable(strTableName, nNewVersion);
                core.ExecuteNonQuery(strSQL, null);

                //app_settingテーブルだけ消しておく
                strSQL = "DROP TABLE app_setting";
                core.ExecuteNonQuery(strSQL, null);
            }
            catch
            {
                return false;
            }
            finally
            {
                core.Close();
            }

            return true;
        }
        #endregion

        #region ChangeValue
        /// <summary>
        /// 文字列のバージョンを整数に変換<BR>
        /// </summary>
        /// <remarks>
        /// 文字列のバージョンを整数に変換<BR>
        /// </remarks>
        /// <param name="strVersion">文字列のバージョン</param>
        /// <returns>整数のバージョン ： 0の場合はError</returns>
        private Int32 ConvertVersion(string strVersion)
        {
            // Maps the dotted release strings to DBAccessCore's integer schema versions by exact,
            // case-sensitive string comparison. Strings with no branch here, STR_VERSION_220 among
            // them, fall through to 0, which MigrateDatabase treats as an error.
            if (STR_VERSION_200 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_200;
            }
            else if (STR_VERSION_201 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_201;
            }
            else if (STR_VERSION_210 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_210;
            }
            else if (STR_VERSION_211 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_211;
            }
            else if (STR_VERSION_300 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_300;
            }
            else if (STR_VERSION_310 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_310;
            }
            else if (STR_VERSION_330 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_330;
            }
            else if (STR_VERSION_331 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_331;
            }
            else if (STR_VERSION_400 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_400;
            }
            else if (STR_VERSION_401 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_401;
            }
            else if (STR_VERSION_440 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_44;
            }
            else if (STR_VERSION_450 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_45;
            }
            else if (STR_VERSION_460 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_460;
            }
            else if (STR_VERSION_461 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_461;
            }
            else if (STR_VERSION_481 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_481;
            }
            else if (STR_VERSION_4140 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_4140;
            }
            else if (STR_VERSION_4150 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_415;
            }
            else if (STR_VERSION_4170 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_417;
            }
            else if (STR_VERSION_4201 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_4201;
            }
            else if (STR_VERSION_500 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_500;
            }
            else if (STR_VERSION_570 == strVersion)
            {
                return DBAccessCore.STR_DB_VERSION_570;
            }

            return 0;
        }

        /// <summary>
        /// データベースのマイグレーションを行う<BR>
        /// </summary>
        /// <remarks>
        /// データベースのマイグレーションを行う<BR>
        /// </remarks>
        /// <param name="strNewVersion">新DBのバージョン</param>
        /// <param name="strOldVersion">旧DBのバージョン</param>
        /// <returns>
        /// なし
        /// </returns>
        public bool MigrateDatabase(string strNewVersion, string strOldVersion)
        {
            // Both strings are converted first. If either one is unknown, the method returns false
            // before any file is opened or changed.
            int nNewVersion = ConvertVersion(strNewVersion);
            int nOldVersion = ConvertVersion(strOldVersion);

            if (0 == nNewVersion || 0 == nOldVersion)
            {
                return false;
            }

            return MigrateDatabase(nNewVersion, nOldVersion);
        }

        /// <summary>
        /// データベースのマイグレーションを行う<BR>
        /// </summary>
        /// <remarks>
        /// データベースのマイグレーションを行う<BR>
        /// </remarks>
        /// <param name="nNewVersion">新DBのバージョン</param>
        /// <param name="nOldVersion">旧DBのバージョン</param>
        /// <returns>
        /// なし
        /// </returns>
        public bool MigrateDatabase(Int32 nNewVersion, Int32 nOldVersion)
        {
            // Runs the whole migration with one DBAccessCore that the helpers open and close per
            // file. bRet collects the results of the later data-fix steps; because "&=" always
            // evaluates its right side, each step still runs after an earlier one failed, and
            // false is reported at the end. A SQLiteException escaping MigrateTable aborts the
            // walk and returns false. Other exception types are not caught here.
            bool bRet = true;

            try
            {
                using (DBAccessCore core = new DBAccessCore())
                {
                    // Returns the database directory that was set earlier through SetDBDir.
                    string strFile = DBAccessCore.GetDatabaseDirectory();
                    //すべてのデータベースを見ていく
                    foreach (System.String strEntry in Directory.GetFiles(strFile))
                    {
                        // Dispatch is by file-name prefix, tested with StartsWith in the order
                        // written. Where one table-name constant starts with another, the longer
                        // one has to be tested first, or its files would be taken by the shorter
                        // branch. Files that match no branch are left untouched.
                        string strDBName = Path.GetFileName(strEntry);

                        // Any name whose last two characters are "db" qualifies, with or without a
                        // dot before them. Other files in the directory are skipped.
                        if (!strDBName.EndsWith("db"))
                        {
                            continue;
                        }

                        //アラートグループは不要
                        if (strDBName.StartsWith(DBAccessCore.ALERT_GROUP_TABLE_NAME))
                        {
                            // Branches that only continue leave their files as they are. Only the
                            // branches that call MigrateTable rebuild a table, and the firmware
                            // branches below delete their files.
                            continue;
                        }
                        //アラートモニター
                        else if (strDBName.StartsWith(DBAccessCore.ALERT_LOG_TABLE_NAME))
                        {
                            // MigrateTable receives the constant as the table name, not the file
                            // name. Every file whose name starts with this prefix is rebuilt
                            // against the same table definition, so several files can share one
                            // layout.
                            MigrateTable(core, strDBName, DBAccessCore.ALERT_LOG_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.ALERT_NOTIFIED_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.ALERT_NOTIFIED_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.ALERT_TEMPLATE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.ALERT_TEMPLATE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        //アプリ設定
                        else if (strDBName.StartsWith(DBAccessCore.APP_SETTING_TABLE_NAME))
                        {
                            continue;
                        }
                        //機器コンフィグ
                        else if (strDBName.StartsWith(DBAccessCore.CONFIG_SEND_LOG_DETAIL_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.CONFIG_SEND_LOG_DETAIL_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.CONFIG_SEND_LOG_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.CONFIG_SEND_LOG_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.CONFIG_TEMPLATE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.CONFIG_TEMPLATE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        //機器利用状態
                        else if (strDBName.StartsWith(DBAccessCore.DATA_COLLECT_DATE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.DATA_COLLECT_DATE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.DATA_COLLECT_INFO_TABLE_NAME))
                        {
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.DATA_COLLECT_RESULT_TABLE_NAME))
                        {
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.DATA_COLLECT_TABLE_NAME))
                        {
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.DEVICE_INFO_COLLECT_DATE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.DEVICE_INFO_COLLECT_DATE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.DEVICE_INFO_TABLE_NAME))
                        {
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.DEVICE_PARAM_TABLE_NAME))
                        {
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.DEVICE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.DEVICE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        //機器グループ設定
                        else if (strDBName.StartsWith(DBAccessCore.GROUP_MEMBER_TABLE_NAME))
                        {
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.GROUP_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.GROUP_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        //レポート
                        else if (strDBName.StartsWith(DBAccessCore.REPORT_ARCHIVE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.REPORT_ARCHIVE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.REPORT_COLLECT_ITEM_TABLE_NAME))
                        {
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.REPORT_FORMAT_TABLE_NAME))
                        {
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.REPORT_GROUP_TABLE_NAME))
                        {
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.REPORT_SCHEDULE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.REPORT_SCHEDULE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }

                        //バージョン
                        else if (strDBName.StartsWith(DBAccessCore.VERSION_TABLE_NAME))
                        {
                            continue;
                        }

                        //ビュー設定
                        else if (strDBName.StartsWith(DBAccessCore.VIEW_SETTING_TABLE_NAME))
                        {
                            continue;
                        }
                        //ファームアップスケジュール
                        else if (strDBName.StartsWith(DBAccessCore.FW_UPDATE_SCHEDULE_DEVICE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.FW_UPDATE_SCHEDULE_DEVICE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.FW_UPDATE_SCHEDULE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.FW_UPDATE_SCHEDULE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.FIRMWARE_FILE_INFO_TABLE_NAME))
                        {
                            // 全て消してしまう
                            try
                            {
                                // The firmware file-info and clause files are deleted instead of
                                // migrated, and any error while deleting is ignored. Once the file
                                // is gone, the CreateNewDBFile calls after the loop find it
                                // missing and rebuild it empty with the new definition.
                                if (true == File.Exists(strEntry))
                                {
                                    File.Delete(strEntry);
                                }
                            }
                            catch
                            {}
                            continue;
                        }
                        else if (strDBName.StartsWith(DBAccessCore.FIRMWARE_CLAUSE_TABLE_NAME))
                        {
                            // 全て消してしまう
                            try
                            {
                                if (true == File.Exists(strEntry))
                                {
                                    File.Delete(strEntry);
                                }
                            }
                            catch
                            { }
                            continue;
                        }

                        //JOB-LOG 取得状態
                        else if (strDBName.StartsWith(DBAccessCore.JOBLOG_COLLECT_DATE_TABLE_NAME))
                        {
                            MigrateTable(core, strDBName, DBAccessCore.JOBLOG_COLLECT_DATE_TABLE_NAME, nNewVersion, nOldVersion);
                            continue;
                        }
                    }
                    
                    //データ変更が必要かを調べる
                    if (DBAccessCore.STR_DB_VERSION_210 > nOldVersion)
                    {
                        bRet &= ChangeValuev21(core, strFile);
                    }
                    if (DBAccessCore.STR_DB_VERSION_300 > nOldVersion)
                    {
                        bRet &= ChangeValuev30(core, strFile);
                    }
                    // CreateNewDBFile checks for the file first, so this step creates the two
                    // firmware-update schedule files only if they are missing and changes nothing
                    // when they already exist.
                    if (DBAccessCore.STR_DB_VERSION_310 >= nOldVersion)
                    {
                        //  新規ファイル追加
                        bRet &= CreateNewDBFile(core, strFile, DBAccessCore.FW_UPDATE_SCHEDULE_DEVICE_TABLE_NAME, nNewVersion, nOldVersion);
                        bRet &= CreateNewDBFile(core, strFile, DBAccessCore.FW_UPDATE_SCHEDULE_TABLE_NAME, nNewVersion, nOldVersion);
                    }
                    if (DBAccessCore.STR_DB_VERSION_330 > nOldVersion)
                    {
                        bRet &= ChangeValuev33(core, strFile);
                    }
                    if (DBAccessCore.STR_DB_VERSION_400 > nOldVersion)
                    {
                        // These five job-log files are created only when missing. Any existing one
                        // is kept as it is and counts as success.
                        bRet &= CreateNewDBFile(core, strFile, DBAccessCore.JOBLOG_COLLECT_TABLE_NAME, nNewVersion, nOldVersion);
                        bRet &= CreateNewDBFile(core, strFile, DBAccessCore.JOBLOG_COLLECT_DATE_TABLE_NAME, nNewVersion, nOldVersion);
                        bRet &= CreateNewDBFile(core, strFile, DBAccessCore.JOBLOG_COLLECT_JOBINFO_TABLE_NAME, nNewVersion, nOldVersion);
                        bRet &= CreateNewDBFile(core, strFile, DBAccessCore.JOBLOG_COLLECT_RESULT_TABLE_NAME, nNewVersion, nOldVersion);
                        bRet &= CreateNewDBFile(core, strFile, DBAccessCore.JOBLOG_COLLECT_SURFACE_TABLE_NAME, nNewVersion, nOldVersion);
                    }
                    if (DBAccessCore.STR_DB_VERSION_401 > nOldVersion)
                    {
                        // ChangeValuev401 and ChangeValuev4150 do not use this core. They open
                        // every file that holds their table through their own
                        // DBAccessCoreMultiple.
                        bRet &= ChangeValuev401();
                    }
                    // Fwファイル関連追加は、このタイミングで行う
                    bRet &= CreateNewDBFile(core, strFile, DBAccessCore.FIRMWARE_FILE_INFO_TABLE_NAME, nNewVersion, nOldVersion);
                    bRet &= CreateNewDBFile(core, strFile, DBAccessCore.FIRMWARE_CLAUSE_TABLE_NAME, nNewVersion, nOldVersion);
                    // The firmware-update status fix has no version test, so it runs on every
                    // migration, after the firmware files above have been recreated.
                    bRet &= ChangeFWUpdateDBValue_v31(core);
                    if (DBAccessCore.STR_DB_VERSION_415 > nOldVersion)
                    {
                        bRet &= ChangeValuev4150();
                    }

                    // The option settings upgrade comes last. If it fails, the method returns
                    // false at once even when every database step succeeded; if it succeeds, the
                    // result is whatever bRet collected.
                    if (!OptionSettingsUpdate())
                    {
                        return false;
                    }
                }
            }
            catch (SQLiteException)
            {
                return false;
            }

            return bRet;
        }
        #endregion
        #endregion
        #endregion

        #region Joblog重複対策
        /// <summary>
        /// 取得に成功しているのに、ジョブリストが取れていない重複データの抽出<BR>
        /// </summary>
        /// <remarks>
        /// 取得に成功しているのに、ジョブリストが取れていない重複データの抽出<BR>
        /// </remarks>
        /// <returns>重複データのJOBLOG_COLLECTのIDリスト</returns>
        public List<long> GetDuplicateJobLogCollectID()
        {
            // Collects IDs in three passes on one connection. The first pass finds the
            // joblog_collect IDs with collect_condition 13. The second reads one job-info row per
            // ID, and the third counts job-info rows that share that row's oapi_job_id and
            // device_id. A count above 1 marks the collect ID as a duplicate. Any exception is
            // swallowed and the IDs found so far are returned, so an empty list can also mean the
            // lookup failed.
            List<long> duplicateCollectIDList = new List<long>();

            try
            {
                using (DBAccessCore core = new DBAccessCore())
                {
                    Type[] types = new Type[]{
                        typeof(JoblogCollect),
                        typeof(JoblogCollectResult),
                        typeof(JoblogCollectJobinfo),
                        typeof(JoblogCollectSurface),
                    };

                    List<int> joblogCollectIDList = new List<int>();
                    List<JoblogCollectJobinfo> joblogCollectJobInfoList = new List<JoblogCollectJobinfo>();

                    // The four entity types are mapped to table names and then to the database
                    // files holding them. All of those files are passed to Open together, so the
                    // later queries can reach each table.
                    core.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                    // 「取得済み」で「前回取得時に最大ジョブリスト件数超過」の重複の疑いのあるデータのIDを抽出
                    string strSql = "SELECT id FROM joblog_collect WHERE collect_condition = 13";
                    using (SQLiteDataReader idList = core.ExecuteReader(strSql, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", TableIDType.All)))
                    {
                        if (idList.HasRows)
                        {
                            DatabaseReadHelper helper = new DatabaseReadHelper(idList, types);
                            while (helper.Read(true))
                            {
                                joblogCollectIDList.Add(helper.GetValue<int>("id"));
                            }
                        }
                    }

                    // JOBLOG_COLLECT_JOBINFOの、「取得済み」で「前回取得時に最大ジョブリスト件数超過」の重複の
                    // 疑いのあるデータのIDにひもづくデータを抽出
                    strSql = "SELECT * FROM joblog_collect_jobinfo WHERE joblog_collect_id=@joblog_collect_id limit 1";
                    // One query runs per collect ID, and "limit 1" keeps at most one job-info row
                    // per ID. Each collect ID can therefore add itself to the result at most once.
                    foreach (int id in joblogCollectIDList)
                    {
                        using (SQLiteDataReader idList = core.ExecuteReader(strSql, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "joblog_collect_id", id)))
                        {
                            if (idList.HasRows)
                            {
                                DatabaseReadHelper helper = new DatabaseReadHelper(idList, types);
                                while (helper.Read(true))
                                {
                                    joblogCollectJobInfoList.Add(helper.GetEntity<JoblogCollectJobinfo>(new JoblogCollectJobinfo()));
                                }
                            }
                        }
                    }

                    // 抽出した重複の疑いのあるデータについて、ジョブログ通信種別ごとのIDが複数存在するデータを抽出
                    strSql = "SELECT count(*) as count FROM joblog_collect_jobinfo WHERE oapi_job_id=@oapi_job_id and device_id=@device_id";
                    foreach (JoblogCollectJobinfo joblogInfo in joblogCollectJobInfoList)
                    {
                        using (SQLiteDataReader targetJobCount = core.ExecuteReader(strSql, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "oapi_job_id", joblogInfo.OapiJobId), DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "device_id", joblogInfo.DeviceId)))
                        {
                            if (targetJobCount.HasRows)
                            {
                                DatabaseReadHelper helper = new DatabaseReadHelper(targetJobCount, types);
                                // The COUNT query returns a single row, so only that row is read.
                                // A count of exactly 1 means the job appears under this collect
                                // run alone, and the ID is not added.
                                if (helper.Read(true) && ((helper.GetValue<int>("count")) > 1))
                                {
                                    // 複数存在していたらそれは重複データ
                                    duplicateCollectIDList.Add(joblogInfo.JoblogCollectId);
                                }
                            }
                        }
                    }

                    core.Close();
                }
            }
            catch
            {
            }

            return duplicateCollectIDList;
        }

        /// <summary>
        /// 重複個所を削除する<BR>
        /// </summary>
        /// <remarks>
        /// 重複個所を削除する<BR>
        /// </remarks>
        /// <param name="duplicateColleceIDList">重複しているJOBLOG_COLLECTのIDのリスト</param>
        public void RemoveDuplicateJobLogRecord(List<long> duplicateColleceIDList)
        {
            // Deletes the job-info and surface rows of each given collect ID in one transaction,
            // committed after the whole list has been processed. The joblog_collect and result
            // rows stay. Nothing is caught here, so a failure propagates to the caller. An empty
            // list opens and commits an empty transaction.
            using (DBAccessCore core = new DBAccessCore())
            {
                Type[] types = new Type[]{
                        typeof(JoblogCollect),
                        typeof(JoblogCollectResult),
                        typeof(JoblogCollectJobinfo),
                        typeof(JoblogCollectSurface),
                    };

                List<int> collectIDList = new List<int>();
                List<JoblogCollectJobinfo> joblogCollectJobInfoList = new List<JoblogCollectJobinfo>();

                core.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                // JOBLOG・・・の重複しているJOBLOG_COLLECT_IDのデータを削除する（トランザクションを張ってるのでロールバックされる）
                core.BeginTransaction();
                foreach (long duplicateID in duplicateColleceIDList)
                {
                    // JOBLOG_COLLECT_JOBINFO
                    core.ExecuteNonQuery("DELETE FROM joblog_collect_jobinfo WHERE joblog_collect_id = @joblog_collect_id", DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "joblog_collect_id", duplicateID));

                    // JOBLOG_COLLECT_SURFACE
                    core.ExecuteNonQuery("DELETE FROM joblog_collect_surface WHERE joblog_collect_id = @joblog_collect_id", DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "joblog_collect_id", duplicateID));
                }
                // The commit comes only after every DELETE has run, so an exception partway
                // through leaves none of the deletions committed.
                core.Commit();

                core.Close();
            }
        }

        /// <summary>
        /// 重複データの取得日時を取得する<BR>
        /// </summary>
        /// <remarks>
        /// 重複データの取得日時を取得する<BR>
        /// ダイアログ表示用
        /// </remarks>
        /// <param name="duplicateColleceIDList">重複しているJOBLOG_COLLECTのIDのリスト</param>
        /// <returns>取得日時の文字列のリスト</returns>
        public List<String> GetJobLogCollectDate(List<long> duplicateColleceIDList)
        {
            // Builds one display line per collect ID as "[id] date", for example "[42] " followed
            // by collected_datetime parsed and formatted with DateTime's default current-culture
            // ToString. IDs with no row are skipped. If anything throws, including .Value when
            // StringToDate yields null, the loop stops and the lines built so far are returned.
            List<String> collectDateList = new List<string>();

            try
            {
                using (DBAccessCore core = new DBAccessCore())
                {
                    Type[] types = new Type[]{
                        typeof(JoblogCollect),
                        typeof(JoblogCollectResult),
                        typeof(JoblogCollectJobinfo),
                        typeof(JoblogCollectSurface),
                    };

                    core.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));

                    string strSql = "SELECT collected_datetime FROM joblog_collect WHERE id = @id";
                    foreach (long duplicateID in duplicateColleceIDList)
                    {
                        using (SQLiteDataReader resultSet = core.ExecuteReader(strSql, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", duplicateID)))
                        {
                            if (resultSet.HasRows)
                            {
                                DatabaseReadHelper helper = new DatabaseReadHelper(resultSet, types);
                                if (helper.Read(true))
                                {
                                    DateTime collectDate = DatabaseConverter.StringToDate(helper.GetValue<String>("collected_datetime")).Value;
                                    collectDateList.Add(string.Format("[{0}] {1}", duplicateID, collectDate));
                                }
                            }
                        }
                    }

                    core.Close();
                }
            }
            catch
            {}

            return collectDateList;
        }
        #endregion

        #region 個別メソッド
        #region v2.1で変更されたデータを変換するメソッド
        /// <summary>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBDir">dbファイルのパス</param>
        /// <returns>
        /// なし
        /// </returns>
        private bool ChangeValuev21(DBAccessCore core, string strDBDir)
        {
            // Used for old versions below 2.1. First it copies last_collected_datetime into
            // last_success_collected_datetime for every row of device_info_collect_date. Then it
            // sorts report_format IDs into two lists by report_condition, equal to 2 or not, and
            // uses them to rewrite report schedules and mark report archives. The directory
            // listing is taken once and reused for both passes. Only a SQLiteException is turned
            // into false.
            try
            {
                string[] strAllFile = Directory.GetFiles(strDBDir);

                //機器利用状態からもってくるだけのデータ
                core.Open(new string[] { "device_info_collect_date.db" });

                List<string> lstUpdateColumn = new List<string> { "last_success_collected_datetime" };
                List<string> lstBaseColumn = new List<string> { "last_collected_datetime" };

                string strSQL = GetSQL_UpdateColumn("device_info_collect_date", lstUpdateColumn, lstBaseColumn);
                core.ExecuteNonQuery(strSQL, null);

                core.Close();

                //ピーク時印刷枚数集計中カラムで集計が必要なidを取得する
                List<Int64> idListPeak = new List<Int64>();

                //それ以外で整合性を修正
                List<Int64> idListOthers = new List<Int64>();

                // The format IDs from every report_format file are gathered first, so that each
                // schedule file in the second pass is checked against the complete lists, whatever
                // the order of the files in the directory listing.
                foreach (string strEntry in strAllFile)
                {
                    string strDbFile = Path.GetFileName(strEntry);

                    if (strDbFile.StartsWith("report_format"))
                    {
                        GetDataFromFile(core, "id", strDbFile, "report_format", "report_condition", "=", idListPeak, 2);
                        GetDataFromFile(core, "id", strDbFile, "report_format", "report_condition", "!=", idListOthers, 2);
                    }
                }

                foreach (string strEntry in strAllFile)
                {
                    string strDbFile = Path.GetFileName(strEntry);
                    //report_format情報が必要なデータ
                    if (strDbFile.StartsWith("report_schedule"))
                    {
                        ChangeValueRptScdl_v21(core, strDbFile, idListPeak, idListOthers);
                    }
                    else if (strDbFile.StartsWith("report_archive"))
                    {
                        ChangeValueRptAcv_v21(core, strDbFile);
                    }
                }
            }
            catch (SQLiteException)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region v3で変更されたデータを変換するメソッド
        /// <summary>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBDir">dbファイルのパス</param>
        /// <returns>
        /// なし
        /// </returns>
        private bool ChangeValuev30(DBAccessCore core, string strDBDir)
        {
            // Used for old versions below 3.0. It applies ChangeValueDevice_v30 to each file whose
            // name starts with "device" but not with "device_info" or "device_param", which share
            // that prefix. The first file that fails ends the walk with false, and later files are
            // not touched.
            try
            {
                string[] strAllFile = Directory.GetFiles(strDBDir);

                foreach (string strEntry in strAllFile)
                {
                    string strDbFile = Path.GetFileName(strEntry);

                    if (!strDbFile.EndsWith("db"))
                    {
                        continue;
                    }

                    if (strDbFile.StartsWith("device") && !strDbFile.StartsWith("device_info") && !strDbFile.StartsWith("device_param"))
                    {
                        if (!ChangeValueDevice_v30(core, strDbFile))
                        {
                            return false;
                        }
                    }
                    
                }
            }
            catch (SQLiteException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBDir">dbファイルのパス</param>
        /// <returns>
        /// なし
        /// </returns>
        private bool ChangeValuev33(DBAccessCore core, string strDBDir)
        {
            // Same walk and the same name filter as ChangeValuev30, applying the 3.3 device fix
            // instead. The first failing file stops the walk with false.
            try
            {
                string[] strAllFile = Directory.GetFiles(strDBDir);

                foreach (string strEntry in strAllFile)
                {
                    string strDbFile = Path.GetFileName(strEntry);

                    if (!strDbFile.EndsWith("db"))
                    {
                        continue;
                    }

                    if (strDbFile.StartsWith("device") && !strDbFile.StartsWith("device_info") && !strDbFile.StartsWith("device_param"))
                    {
                        if (!ChangeValueDevice_v33(core, strDbFile))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (SQLiteException)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region DBファイル 新規作成
        /// <summary>
        /// DBファイルを作成する<BR>
        /// </summary>
        /// <remarks>
        /// DBファイルを作成する<BR>
        /// パスの存在判定は行わず、存在しているものとして処理する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBDir">dbファイルパス</param>
        /// <param name="dbName">dbファイル名</param>
        /// <param name="nNewVersion">DBのバージョン</param>
        /// <param name="nOldVersion">旧DBのバージョン</param>
        /// <returns>
        /// true：成功/false: 失敗
        /// </returns>
        private bool CreateNewDBFile(DBAccessCore core, string strDBDir, string dbName, int nNewVersion, int nOldVersion)
        {
            // Creates dbName.db in strDBDir only when it does not exist yet. app_setting.db is
            // copied as a starting database file, and CreateTable then adds the table for the new
            // version and drops the copied app_setting table. An existing file counts as success
            // and is neither checked nor changed. A failed copy or a failed CreateTable returns
            // false.
            string strDBName = Path.Combine(strDBDir, dbName + ".db");

            //ファイルが存在しない場合のみ処理を行う
            if (!(File.Exists(strDBName)))
            {
                string strOriginDBFile = Path.Combine(strDBDir, DBAccessCore.APP_SETTING_TABLE_NAME + ".db");
                try
                {
                    //app_setting.dbファイルを見本にコピー
                    File.Copy(strOriginDBFile, strDBName);

                    //テーブル作成
                    return CreateTable(core, strDBName, dbName, nNewVersion, nOldVersion);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Factoryと同じ定義
        /// <summary>
        /// バージョンアップで変更されたデータを変換する(report_achive)<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBName">dbファイル名</param>
        /// <returns>
        /// なし
        /// </returns>
        private void ChangeValueRptAcv_v21(DBAccessCore core, string strDBName)
        {
            // Reads every report_archive row into memory first, so the reader is closed before any
            // update runs. It then writes each row back with HasArchive set to 3, using the 2.1
            // column layout keyed on id.
            core.Open(new string[] { strDBName });

            //全情報を取得
            List<ReportArchive> lstArchive = new List<ReportArchive>();
            Type[] tTypes = new Type[] { typeof(ReportArchive) };

            string strSQL = "SELECT * FROM 'report_archive'";

            using (SQLiteDataReader result = core.ExecuteReader(strSQL))
            {
                if (result.HasRows)
                {
                    DatabaseReadHelper helper = new DatabaseReadHelper(result, tTypes);
                    while (helper.Read(true))
                    {
                        lstArchive.Add(helper.GetEntity<ReportArchive>(new ReportArchive()));
                    }
                }
            }

            foreach (ReportArchive archive in lstArchive)
            {
                archive.HasArchive = 3;
                core.ExecuteNonQuery(GetSQL_UpdateTable("report_archive", DBAccessCore.STR_DB_VERSION_210, "id"), 
                    DBAccessUtility.CreateParameter(archive)); 
            }

            core.Commit();
            core.Close();
        }

        /// <summary>
        /// バージョンアップで変更されたデータを変換する(report_schedule)<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBName">dbファイル名</param>
        /// <param name="idListPeak">期間が長いか判定対象のreport_formatのid</param>
        /// <param name="idListOthers">それ以外のreport_formatのid</param>
        /// <returns>
        /// なし
        /// </returns>
        private void ChangeValueRptScdl_v21(DBAccessCore core, string strDBName, List<Int64> idListPeak, List<Int64> idListOthers)
        {
            // Reads all report_schedule rows, then adjusts each one according to which list its
            // ReportFormatId is in. For peak formats, a DateRangeSpan above 2 becomes span 1 with
            // previous 31, and span 1 caps previous at 31. Span 2 becomes span 1 with previous
            // times 7, or 31 when previous was above 4. For example, span 2 with previous 3 gives
            // span 1 with previous 21. Schedules whose format is in neither list are not written.
            core.Open(new string[] { strDBName });

            //全情報を取得
            List<ReportSchedule> lstSchedule = new List<ReportSchedule>();
            Type[] tTypes = new Type[] { typeof(ReportSchedule) };

            string strSQL = "SELECT * FROM 'report_schedule'";

            using (SQLiteDataReader result = core.ExecuteReader(strSQL))
            {
                if (result.HasRows)
                {
                    DatabaseReadHelper helper = new DatabaseReadHelper(result, tTypes);
                    while (helper.Read(true))
                    {
                        lstSchedule.Add(helper.GetEntity<ReportSchedule>(new ReportSchedule()));
                    }
                }
            }

            foreach (ReportSchedule schedule in lstSchedule)
            {
                if (idListPeak.Contains(schedule.ReportFormatId))
                {
                    if (2 < schedule.DateRangeSpan)
                    {
                        schedule.DateRangePrevious = 31;
                        schedule.DateRangeSpan = 1;
                    }
                    else if (1 == schedule.DateRangeSpan)
                    {
                        if (31 < schedule.DateRangePrevious)
                        {
                            schedule.DateRangePrevious = 31;
                        }
                    }
                    else if (2 == schedule.DateRangeSpan)
                    {
                        if (4 < schedule.DateRangePrevious)
                        {
                            schedule.DateRangePrevious = 31;
                        }
                        else
                        {
                            schedule.DateRangePrevious = schedule.DateRangePrevious * 7;
                        }
                        schedule.DateRangeSpan = 1;
                    }
                    core.ExecuteNonQuery(GetSQL_UpdateTable("report_schedule", DBAccessCore.STR_DB_VERSION_210, "id"),
                    DBAccessUtility.CreateParameter(schedule));
                }
                else if (idListOthers.Contains(schedule.ReportFormatId))
                {
                    // For other formats the limits apply only when ReportPeriod is 1 or 2. Span 1
                    // caps previous at 184, span 2 at 27 and span 3 at 6, and span 4 becomes span
                    // 3 with previous 6. Rows with any other period are still written back, with
                    // their values unchanged.
                    if (1 == schedule.ReportPeriod || 2 == schedule.ReportPeriod)
                    {
                        if (1 == schedule.DateRangeSpan)
                        {
                            if (184 < schedule.DateRangePrevious)
                            {
                                schedule.DateRangePrevious = 184;
                            }
                        }
                        else if (2 == schedule.DateRangeSpan)
                        {
                            if (27 < schedule.DateRangePrevious)
                            {
                                schedule.DateRangePrevious = 27;
                            }
                        }
                        else if (3 == schedule.DateRangeSpan)
                        {
                            if (6 < schedule.DateRangePrevious)
                            {
                                schedule.DateRangePrevious = 6;
                            }
                        }
                        else if (4 == schedule.DateRangeSpan)
                        {
                            schedule.DateRangePrevious = 6;
                            schedule.DateRangeSpan = 3;
                        }
                    }
                    core.ExecuteNonQuery(GetSQL_UpdateTable("report_schedule", DBAccessCore.STR_DB_VERSION_210, "id"),
                   DBAccessUtility.CreateParameter(schedule));
                }
            }


            core.Commit();
            core.Close();
        }
        #endregion

        #region FW
        /// <summary>
        /// バージョンアップで変更されたデータを変換する(fw_update_schedule, fw_update_schedule_device)<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <returns>
        /// 成功/失敗
        /// </returns>
        private bool ChangeFWUpdateDBValue_v31(DBAccessCore core)
        {
            // Runs inside one transaction over the device and firmware-update files. It moves
            // schedules from initialized to initialized_Manual and keeps both kinds for the second
            // pass. For each kept schedule it then rewrites the device rows whose device is not
            // deleted. A SQLiteException closes the core and returns false without a commit.
            try
            {
                List<FwUpdateScheduleContainer> updateContainerList = new List<FwUpdateScheduleContainer>();

                Type[] types = new Type[]{
                    typeof(Device),
                    typeof(FwUpdateSchedule),
                    typeof(FwUpdateScheduleDevice),
                };

                string sqlString = "SELECT id, schedule_name, start_datetime, complete_schedule_datetime, complete_datetime, create_datetime, edit_datetime, fw_update_status FROM fw_update_schedule";

                core.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(types)));
                core.BeginTransaction();

                using (SQLiteDataReader resultSet = core.ExecuteReader(sqlString, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", TableIDType.All)))
                {
                    if (resultSet.HasRows)
                    {
                        DatabaseReadHelper helper = new DatabaseReadHelper(resultSet, types);

                        while (helper.Read(true))
                        {
                            FwUpdateScheduleContainer updateContainer = new FwUpdateScheduleContainer()
                            {
                                FirmwareUpdateSchedule = helper.GetEntity<FwUpdateSchedule>(new FwUpdateSchedule()),
                                FirmwareUpdateScheduleDeviceList = new List<FwUpdateScheduleDeviceContainer>()
                            };

                            // fw_update_scheduleのステータスが「10：処理待ち」なら「11：処理待ち（ユーザー指定）」
                            if ((Int32)FwUpdateSchedule.SchedulerStatusEnum.initialized == updateContainer.FirmwareUpdateSchedule.FwUpdateStatus)
                            {
                                updateContainer.FirmwareUpdateSchedule.FwUpdateStatus = (Int32)FwUpdateSchedule.SchedulerStatusEnum.initialized_Manual;
                                // The schedule row is written at once, while the reader is still
                                // open on the same connection. Only schedules whose status changed
                                // are updated, but manual ones are still collected for the device
                                // pass.
                                core.ExecuteNonQuery(GetSQL_UpdateTable("fw_update_schedule", DBAccessCore.STR_DB_VERSION_310, "id"), DBAccessUtility.CreateParameter(updateContainer.FirmwareUpdateSchedule));

                                updateContainerList.Add(updateContainer);
                            }
                            // fw_update_scheduleのステータスが「11：処理待ち（ユーザー指定）」ならそのまま
                            else if (((Int32)FwUpdateSchedule.SchedulerStatusEnum.initialized_Manual == updateContainer.FirmwareUpdateSchedule.FwUpdateStatus))
                            {
                                updateContainerList.Add(updateContainer);
                            }
                        }
                    }
                }

                // 削除済み以外とリレーションしている、且つ、処理中以外のFwUpdateScheduleDeviceを取得する
                foreach (FwUpdateScheduleContainer updateContainer in updateContainerList)
                {
                    // Device rows are matched on their id column against the schedule's Id. Rows
                    // whose device has a delete_flag other than 0 are left out, so they keep their
                    // old values.
                    sqlString = "SELECT tbFWUpdateScheduleDevice.* FROM (SELECT * FROM fw_update_schedule_device WHERE id = @fw_update_schedule_id AND device_id IN (SELECT id FROM device WHERE delete_flag = 0)) as tbFWUpdateScheduleDevice";
                    using (SQLiteDataReader resultSet = core.ExecuteReader(sqlString, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "fw_update_schedule_id", updateContainer.FirmwareUpdateSchedule.Id)))
                    {
                        if (resultSet.HasRows)
                        {
                            DatabaseReadHelper helper = new DatabaseReadHelper(resultSet, types);
                            while (helper.Read(true))
                            {
                                FwUpdateScheduleDeviceContainer scheduleDevice = new FwUpdateScheduleDeviceContainer()
                                {
                                    FirmwareUpdateScheduleDevice = helper.GetEntity<FwUpdateScheduleDevice>(new FwUpdateScheduleDevice()),
                                    FirmwareFile = null,
                                    ClauseData = null
                                };

                                // The firmware file ID and the three version strings are cleared
                                // before the status mapping. Every selected row is therefore
                                // written back without firmware data, whatever its status.
                                // Statuses other than the two mapped below are kept.
                                scheduleDevice.FirmwareUpdateScheduleDevice.FirmwarefileId = 0;
                                scheduleDevice.FirmwareUpdateScheduleDevice.UpdateVersion = string.Empty;
                                scheduleDevice.FirmwareUpdateScheduleDevice.HeaderFileRcx = string.Empty;
                                scheduleDevice.FirmwareUpdateScheduleDevice.UpdateFullVersion = string.Empty;

                                // その機器のステータスが「10：処理待ち」なら「56：ファームファイル登録前に削除されました」
                                if ((int)FwUpdateScheduleDevice.EachDeviceFwUpdateStatus.initialized == scheduleDevice.FirmwareUpdateScheduleDevice.FwUpdateStatus)
                                {
                                    scheduleDevice.FirmwareUpdateScheduleDevice.FwUpdateStatus = (int)FwUpdateScheduleDevice.EachDeviceFwUpdateStatus.FirmwDeletedBeforeRegistered;
                                }
                                // その機器のステータスが「22：ダウンロード失敗」なら「57：ファームファイルのダウンロードに失敗しました」
                                else if ((int)FwUpdateScheduleDevice.EachDeviceFwUpdateStatus.downloading_Failed == scheduleDevice.FirmwareUpdateScheduleDevice.FwUpdateStatus)
                                {
                                    scheduleDevice.FirmwareUpdateScheduleDevice.FwUpdateStatus = (int)FwUpdateScheduleDevice.EachDeviceFwUpdateStatus.DNLDFailed;
                                }

                                // Every column is written back with the 3.1 layout. The multi-key
                                // UPDATE matches each primary-key column of
                                // fw_update_schedule_device by its parameter of the same name.
                                core.ExecuteNonQuery(GetSQL_UpdateTableForMultiplePrimaryKey("fw_update_schedule_device", DBAccessCore.STR_DB_VERSION_310), DBAccessUtility.CreateParameter(scheduleDevice.FirmwareUpdateScheduleDevice));
                            }
                        }
                    }
                }

                core.Commit();
                core.Close();
            }
            catch (SQLiteException)
            {
                core.Close();
                return false;
            }

            return true;
        }
        #endregion

        #region Device(v30)
        /// <summary>
        /// バージョンアップで変更されたデータを変換する(device)<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBName">dbファイル名</param>
        /// <returns>
        /// なし
        /// </returns>
        private bool ChangeValueDevice_v30(DBAccessCore core, string strDBName)
        {
            // Reads every device row and replaces -1 in Enpc and Dhcp with 2. Each row is written
            // back with the 3.0 layout keyed on id, including rows whose values did not change. On
            // a SQLiteException the core is closed and false is returned, so ChangeValuev30 stops
            // its walk.
            try
            {
                core.Open(new string[] { strDBName });

                //全情報を取得
                List<Device> lstDevice = new List<Device>();
                Type[] tTypes = new Type[] { typeof(Device) };

                string strSQL = "SELECT * FROM 'device'";

                using (SQLiteDataReader result = core.ExecuteReader(strSQL))
                {
                    if (result.HasRows)
                    {
                        DatabaseReadHelper helper = new DatabaseReadHelper(result, tTypes);
                        while (helper.Read(true))
                        {
                            lstDevice.Add(helper.GetEntity<Device>(new Device()));
                        }
                    }
                }

                foreach (Device device in lstDevice)
                {
                    if (-1 == device.Enpc)
                    {
                        device.Enpc = 2;    //再検索による取得
                    }

                    if (-1 ==device.Dhcp)
                    {
                        device.Dhcp = 2;    //再検索による取得
                    }

                    core.ExecuteNonQuery(GetSQL_UpdateTable("device", DBAccessCore.STR_DB_VERSION_300, "id"),
                   DBAccessUtility.CreateParameter(device));
                }


                core.Commit();
                core.Close();
            }
            catch (SQLiteException)
            {
                core.Close();
                return false;
            }

            return true;
        }
        #endregion

        #region Device(v33)
        /// <summary>
        /// バージョンアップで変更されたデータを変換する(device)<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <param name="core">dbAccess</param>
        /// <param name="strDBName">dbファイル名</param>
        /// <returns>
        /// なし
        /// </returns>
        private bool ChangeValueDevice_v33(DBAccessCore core, string strDBName)
        {
            // For each device whose AdditionalInformation is 0, sets 1 when Usbemulation, Usbid
            // and Usbport are all null or empty, and 2 otherwise. Nonzero values are kept. For
            // example, a device with only Usbport filled gets 2. Every row is written back with
            // the 3.3 layout keyed on id.
            try
            {
                core.Open(new string[] { strDBName });

                //全情報を取得
                List<Device> lstDevice = new List<Device>();
                Type[] tTypes = new Type[] { typeof(Device) };

                string strSQL = "SELECT * FROM 'device'";

                using (SQLiteDataReader result = core.ExecuteReader(strSQL))
                {
                    if (result.HasRows)
                    {
                        DatabaseReadHelper helper = new DatabaseReadHelper(result, tTypes);
                        while (helper.Read(true))
                        {
                            lstDevice.Add(helper.GetEntity<Device>(new Device()));
                        }
                    }
                }

                foreach (Device device in lstDevice)
                {
                    if (0 == device.AdditionalInformation)
                    {
                        if (string.IsNullOrEmpty(device.Usbemulation) && string.IsNullOrEmpty(device.Usbid) && string.IsNullOrEmpty(device.Usbport))
                        {
                            device.AdditionalInformation = 1;    //サーバー機器
                        }
                        else
                        {
                            device.AdditionalInformation = 2;    //ローカル機器
                        }
                    }


                    core.ExecuteNonQuery(GetSQL_UpdateTable("device", DBAccessCore.STR_DB_VERSION_330, "id"), DBAccessUtility.CreateParameter(device));
                }

                core.Commit();
                core.Close();
            }
            catch (SQLiteException)
            {
                core.Close();
                return false;
            }

            return true;
        }
        #endregion

        #region v4.0.1で変更されたデータを変換するメソッド
        /// <summary>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <returns>
        /// なし
        /// </returns>
        private bool ChangeValuev401()
        {
            // Runs the three 4.0.1 table fixes in order and discards their change counts. The
            // first SQLiteException skips the remaining fixes and returns false. Other exception
            // types are not caught here.
            try
            {
                // config_send_log
                //nOldVersionは4.0.0001のため、無条件に更新する。
                //    ※エクスポートでconfig_send_logのコラム追加がされていないため。
                ChangeValueConfigSendLog_v401();

                // config_send_log_detail
                //nOldVersionは4.0.0001のため、無条件に更新する。
                //    ※エクスポートでconfig_send_log_detailのコラム追加がされていないため。
                ChangeValueConfigSendLogDetail_v401();

                // config_template
                //nOldVersionは4.0.0001のため、無条件に更新する。
                //    ※エクスポートでconfig_templateのコラム追加がされていないため。
                ChangeValueConfigTemplate_v401();
            }
            catch (SQLiteException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <returns>変更した件数</returns>
        private int ChangeValueConfigSendLog_v401()
        {
            // Opens every database file that holds config_send_log, in the order SortDbNames
            // returns, each with its own transaction. Both XML save-format flags are set to 1
            // (Convert.ToInt32(true)) on every row, and each row is written back with the 4.0.1
            // layout keyed on id. All files are committed together at the end. The return value is
            // the sum of the row counts the updates reported.
            int count = 0;

            using (DBAccessCoreMultiple dbAccessMulti = new DBAccessCoreMultiple())
            {
                Type[] types = new Type[]{
                    typeof(ConfigSendLog)
                };

                string[] dbNames = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(types)), true).ToArray();
                foreach (string dbName in dbNames)
                {
                    dbAccessMulti.OpenAndBeginTransaction(new string[] { dbName });
                }

                for (int i = 0; i < dbAccessMulti.Count; i++)
                {
                    using (SQLiteDataReader resultSet = dbAccessMulti[i].ExecuteReader("SELECT * FROM 'config_send_log'"))
                    {
                        if (resultSet.HasRows)
                        {
                            DatabaseReadHelper helper = new DatabaseReadHelper(resultSet, types);
                            while (helper.Read(true))
                            {
                                ConfigSendLog entity = helper.GetEntity<ConfigSendLog>(new ConfigSendLog());

                                //  適用先機器が新機能なら、どんな形式でも新機能なのでtrueの方に寄せる
                                //  やっていることは古いSendLogの検索。
                                entity.XmlSaveFormatConfigTmplate = Convert.ToInt32(true);
                                entity.XmlSaveFormatApplyDeviceInfo = Convert.ToInt32(true);

                                int ret = dbAccessMulti[i].ExecuteNonQuery(GetSQL_UpdateTable("config_send_log", DBAccessCore.STR_DB_VERSION_401, "id"), DBAccessUtility.CreateParameter(entity));

                                // Only positive results are added, so an update reporting zero
                                // rows leaves the total unchanged.
                                if (0 < ret)
                                {
                                    count += ret;
                                }
                            }
                        }
                    }
                }

                dbAccessMulti.Commit(false);
                dbAccessMulti.Close();
            }

            return count;
        }

        /// <summary>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <returns>変更した件数</returns>
        private int ChangeValueConfigSendLogDetail_v401()
        {
            // Follows the same pattern as ChangeValueConfigSendLog_v401 for every file holding
            // config_send_log_detail, setting XmlSaveFormat to 1 (Convert.ToInt32(true)) on every
            // row.
            int count = 0;

            using (DBAccessCoreMultiple dbAccessMulti = new DBAccessCoreMultiple())
            {
                Type[] types = new Type[]{
                    typeof(ConfigSendLogDetail)
                };

                string[] dbNames = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(types)), true).ToArray();
                foreach (string dbName in dbNames)
                {
                    dbAccessMulti.OpenAndBeginTransaction(new string[] { dbName });
                }

                for (int i = 0; i < dbAccessMulti.Count; i++)
                {
                    using (SQLiteDataReader resultSet = dbAccessMulti[i].ExecuteReader("SELECT * FROM 'config_send_log_detail'"))
                    {
                        if (resultSet.HasRows)
                        {
                            DatabaseReadHelper helper = new DatabaseReadHelper(resultSet, types);
                            while (helper.Read(true))
                            {
                                ConfigSendLogDetail entity = helper.GetEntity<ConfigSendLogDetail>(new ConfigSendLogDetail());

                                //  「日時」新機能タグを使用しているのでtrueの方に寄せる
                                entity.XmlSaveFormat = Convert.ToInt32(true);

                                int ret = dbAccessMulti[i].ExecuteNonQuery(GetSQL_UpdateTable("config_send_log_detail", DBAccessCore.STR_DB_VERSION_401, "id"), DBAccessUtility.CreateParameter(entity));

                                if (0 < ret)
                                {
                                    count += ret;
                                }
                            }
                        }
                    }
                }

                dbAccessMulti.Commit(false);
                dbAccessMulti.Close();
            }

            return count;
        }

        /// <summary>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <returns>変更した件数</returns>
        private int ChangeValueConfigTemplate_v401()
        {
            // Follows the same pattern for every file holding config_template, setting
            // XmlSaveFormat to 2 on every row regardless of its previous value.
            int count = 0;

            using (DBAccessCoreMultiple dbAccessMulti = new DBAccessCoreMultiple())
            {
                Type[] types = new Type[]{
                    typeof(ConfigTemplate)
                };

                string[] dbNames = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(types)), true).ToArray();
                foreach (string dbName in dbNames)
                {
                    dbAccessMulti.OpenAndBeginTransaction(new string[] { dbName });
                }

                for (int i = 0; i < dbAccessMulti.Count; i++)
                {
                    using (SQLiteDataReader resultSet = dbAccessMulti[i].ExecuteReader("SELECT * FROM 'config_template'"))
                    {
                        if (resultSet.HasRows)
                        {
                            DatabaseReadHelper helper = new DatabaseReadHelper(resultSet, types);
                            while (helper.Read(true))
                            {
                                ConfigTemplate entity = helper.GetEntity<ConfigTemplate>(new ConfigTemplate());

                                //  Both
                                entity.XmlSaveFormat = 2;

                                int ret = dbAccessMulti[i].ExecuteNonQuery(GetSQL_UpdateTable("config_template", DBAccessCore.STR_DB_VERSION_401, "id"), DBAccessUtility.CreateParameter(entity));

                                if (0 < ret)
                                {
                                    count += ret;
                                }
                            }
                        }
                    }
                }

                dbAccessMulti.Commit(false);
                dbAccessMulti.Close();
            }

            return count;
        }
        #endregion

        #region v4.15で変更されたデータを変換するメソッド
        /// <summary>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <returns>
        /// なし
        /// </returns>
        private bool ChangeValuev4150()
        {
            try
            {
                // config_template
                ChangeValueConfigTemplate_v4150();
            }
            catch (SQLiteException)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </summary>
        /// <remarks>
        /// バージョンアップで変更されたデータを変換する<BR>
        /// </remarks>
        /// <returns>変更した件数</returns>
        private int ChangeValueConfigTemplate_v4150()
        {
            // Gives a uid to every config_template row whose uid equals the empty string; rows
            // with a NULL uid do not match "= ''". The templates named exactly "Factory Settings
            // (Network)" or "Factory Settings (All)" get the fixed constants below, so they carry
            // the same uid everywhere. Any other name gets a fresh GUID. Rows are selected only
            // while their uid is empty, so a second run finds nothing to change.
            int count = 0;
            const string FACTORY_SETTINGS_NETWORK_GUID = "1bfec17f37084ebda2d9ba2cf041cff1";
            const string FACTORY_SETTINGS_ALL_GUID = "4c8e4175f4d342a294cae98b71cf6165";

            using (DBAccessCoreMultiple dbAccessMulti = new DBAccessCoreMultiple())
            {
                Type[] types = new Type[]{
                    typeof(ConfigTemplate)
                };

                string[] dbNames = DBAccessCore.SortDbNames(DBAccessCore.GetDbNames(true, EntityUtility.GetTableNames(types)), true).ToArray();
                foreach (string dbName in dbNames)
                {
                    dbAccessMulti.OpenAndBeginTransaction(new string[] { dbName });
                }

                for (int i = 0; i < dbAccessMulti.Count; i++)
                {
                    using (SQLiteDataReader resultSet = dbAccessMulti[i].ExecuteReader("SELECT * FROM 'config_template' WHERE uid = ''"))
                    {
                        if (resultSet.HasRows)
                        {
                            DatabaseReadHelper helper = new DatabaseReadHelper(resultSet, types);
                            while (helper.Read(true))
                            {
                                ConfigTemplate entity = helper.GetEntity<ConfigTemplate>(new ConfigTemplate());

                                String uid = String.Empty;
                                // 初期化テンプレートのUIDを、固定で指定したGUIDに書き換え

                                if (entity.Name.Equals("Factory Settings (Network)", StringComparison.InvariantCulture))
                                {
                                    uid = FACTORY_SETTINGS_NETWORK_GUID;
                                }
                                else if (entity.Name.Equals("Factory Settings (All)", StringComparison.InvariantCulture))
                                {
                                    uid = FACTORY_SETTINGS_ALL_GUID;
                                }
                                else
                                {
                                    // Format "N" gives 32 hexadecimal digits without hyphens, the
                                    // same shape as the two fixed constants above.
                                    uid = Guid.NewGuid().ToString("N");
                                }

                                entity.Uid = uid;

                                int ret = dbAccessMulti[i].ExecuteNonQuery(GetSQL_UpdateTable("config_template", DBAccessCore.STR_DB_VERSION_415, "id"), DBAccessUtility.CreateParameter(entity));

                                if (0 < ret)
                                {
                                    count += ret;
                                }
                            }
                        }
                    }
                }

                dbAccessMulti.Commit(false);
                dbAccessMulti.Close();
            }

            return count;
        }
        #endregion

        #region その他
        /// <summary>
        /// マスターパスワードを解除する<BR>
        /// </summary>
        /// <remarks>
        /// この処理によってマスターパスワードを解除する<BR>
        /// </remarks>
        /// <returns>
        /// なし
        /// </returns>
        public bool ClearMasterPass()
        {
            // Loads the option settings, empties MasterPW and sets UseMasterPW to 0, then saves
            // them. A Save result of 0, or any exception, gives false.
            try
            {
                OptionSettings option = AppSettingAccessor.GetInstance().Load();
                option.PassManager.MasterPW = string.Empty;
                option.PassManager.UseMasterPW = 0;

                if (AppSettingAccessor.GetInstance().Save(option) == 0)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// オプション情報の更新
        /// </summary>
        /// <returns>成否</returns>
        public bool OptionSettingsUpdate()
        {
            try
            {
                OptionSettings option = AppSettingAccessor.GetInstance().Load();

                if (option.Version == "2.0.0.0")
                {
                    option.Version = "2.1.0.0";
                    
                    //プロキシアドレス
                    option.SiteAccess.ProxySettingHostName = "";
                    //プロキシポート番号
                    option.SiteAccess.ProxySettingPortNumber = 8080;
                    //プロキシログインID
                    option.SiteAccess.ProxySettingLoginID = "";
                    //プロキシログインパスワード
                    option.SiteAccess.ProxySettingPassword = "";

                    // Snaps the alert resend interval onto one of the ResendIntervalTime values
                    // during the 2.1 step.
                    ApproximateAlertTime(option);
                }

                if (option.Version == "2.1.0.0")
                {
                    MigrateOptionSettingToV30(option);
                }

                if (option.Version == "3.0.0.0")
                {
                    //Ver.3.01.000から機能追加 デフォルト：自動
                    option.Version = "3.1.0.0";
                    option.Forms.Language = "auto";

                    //Ver.3.10.000から機能追加 デフォルト：チェックしない
                    option.Alert.EnableAlertScannerPaperJam = 0;
                    //紙詰まりアラートをチェックする時間間隔(分)(リモートパネルアラートの無い機種はこの設定を無視)
                    option.Alert.CheckScannerPaperJamInterval = 10;
                }

                if (option.Version == "3.1.0.0")
                {
                    option.Version = "3.3.1.0";
                    //インターネット有コンピューターの場合
                    option.SiteAccess.AllowInternetAccess = 1;
                }
                if (option.Version == "3.3.1.0")
                {
                    option.Version = "4.0.0.0";
                    // Any existing local authentication settings are replaced with a new default
                    // object.
                    option.LocalAuthenticationSettings = new LocalAuthentication()
                    {
                    };
                    option.DeviceDataCollection.CollectJobLog = 1;  //Joblogを有効
                    // "13:00" is parsed as local time on today's date and stored converted to UTC
                    // as HH:mm, so the stored text depends on the machine's offset. At UTC+9 it
                    // becomes "04:00", and at UTC-5 it becomes "18:00".
                    option.DeviceDataCollection.JobLogCollectTime = DateTime.Parse("13:00", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal).ToUniversalTime().ToString("HH:mm", CultureInfo.InvariantCulture);           //Joblog取得時間
                    option.DeviceDataCollection.MaskJobName = 0;
                    option.DeviceDataCollection.KeepDataStoreJobLog = 2;  //Joblog 保存期間：2ヶ月
                }
                if (option.Version == "4.0.0.0")
                {
                    option.Version = "4.4.0.0";
                    // Any stored SNMP community names are replaced with an empty array.
                    option.DiscoverSetting.SNMPCommunityNames = new List<string>().ToArray();
                }
                if (option.Version == "4.4.0.0")
                {
                    option.Version = "4.6.1.0";
                    // DeviceDataCollectionにUseHmacを追加（THSに影響しないよう0を指定）
                    option.DeviceDataCollection.UseHmac = 0;
                }
                if (option.Version == "4.6.1.0")
                {
                    option.Version = "4.17.0.0";

                    // MivolixConnectSetting
                    if (null == option.ECSetting)
                    {
                        // The connect settings object is created when missing, so the two
                        // assignments below cannot meet a null reference.
                        option.ECSetting = new MivolixConnectSetting();
                    }

                    option.ECSetting.UserId = string.Empty;
                    option.ECSetting.UserPwd = string.Empty;

                    // 暗号化がされていないので暗号化する
                    string strEncSMTP = option.SMTPSetting.Password;
                    string strEncProxy = option.SiteAccess.ProxySettingPassword;
                    string strEncMaster = option.PassManager.MasterPW;
                    string strSetSMTP = string.Empty;
                    string strSetProxy = string.Empty;
                    string strSetMaster = string.Empty;

                    // The SMTP, proxy and master passwords are encrypted with the key from
                    // AuthenticationUtility.GetPasswordForOption. An empty field is left as it is,
                    // and a field whose encryption fails keeps its previous value.
                    byte[] pwKey = AuthenticationUtility.GetPasswordForOption();

                    if ((false == string.IsNullOrEmpty(strEncSMTP)) && (true == GetEncryptData(strEncSMTP, out strSetSMTP, pwKey, pwKey.Length)))
                    {
                        option.SMTPSetting.Password = strSetSMTP;
                    }
                    if ((false == string.IsNullOrEmpty(strEncProxy)) && (true == GetEncryptData(strEncProxy, out strSetProxy, pwKey, pwKey.Length)))
                    {
                        option.SiteAccess.ProxySettingPassword = strSetProxy;
                    }
                    if ((false == string.IsNullOrEmpty(strEncMaster)) && (true == GetEncryptData(strEncMaster, out strSetMaster, pwKey, pwKey.Length)))
                    {
                        option.PassManager.MasterPW = strSetMaster;
                    }
                }

                if (option.Version == "4.17.0.0")
                {
                    option.Version = "4.20.1.0";
                    // RegularDiscovery
                    if (null == option.RegularDiscovery)
                    {
                        // Regular discovery is created when missing, then switched off for every
                        // weekday.
                        option.RegularDiscovery = new RegularDiscovery();
                    }
                    option.RegularDiscovery.IsEnableRegularDiscovery = 0;
                    option.RegularDiscovery.SetOnMonday = 0;
                    option.RegularDiscovery.SetOnTuesday = 0;
                    option.RegularDiscovery.SetOnWednesday = 0;
                    option.RegularDiscovery.SetOnThursday = 0;
                    option.RegularDiscovery.SetOnFriday = 0;
                    option.RegularDiscovery.SetOnSaturday = 0;
                    option.RegularDiscovery.SetOnSunday = 0;
                    // Same local-to-UTC conversion as the job-log time: "9:00" is stored as
                    // "00:00" at UTC+9.
                    option.RegularDiscovery.DiscoveryTime = DateTime.Parse("9:00", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal).ToUniversalTime().ToString("HH:mm", CultureInfo.InvariantCulture);
                    option.RegularDiscovery.AddPastDataType = 0;
                }
                if (option.Version == "4.20.1.0")
                {
                    option.Version = "5.0.0.0";

                    if (null == option.SNMPv1Settings)
                    {
                        option.SNMPv1Settings = new SNMPv1Settings();
                    }
                    // SNMPv1 is switched on with an empty device list. SNMPv3 is switched off with
                    // an empty list of common settings, and each settings object is created first
                    // when missing.
                    option.SNMPv1Settings.UseSNMPv1 = 1;
                    option.SNMPv1Settings.ArrayUsingDeviceId = new List<string>().ToArray();

                    if (null == option.SNMPv3Settings)
                    {
                        option.SNMPv3Settings = new SNMPv3Settings();
                    }
                    option.SNMPv3Settings.UseSNMPv3 = 0;
                    option.SNMPv3Settings.SNMPv3CommonSettings = new List<CommonSettingsGroup>().ToArray();
                }
                if (option.Version == "5.0.0.0")
                {
                    option.Version = "5.7.0.0";
                    // Adds the 5.7 mail settings: 0 for account setting and service, a fixed
                    // service host name with port 587, and an empty source address and expiration.
                    option.SMTPSetting.MailAccountSetting = 0;
                    option.SMTPSetting.Service = 0;
                    option.SMTPSetting.SvcSMTPHostName = "smtp.office365.com";
                    option.SMTPSetting.SvcSMTPPortNumber = 587;
                    option.SMTPSetting.SvcSrcMailAddr = "";
                    option.SMTPSetting.SvcLogInExpiration = "";
                }

                // 時間のフォーマットが「HH/mm」の場合、「HH:mm」に変換する。
                // Ver5.6・5.7では、Export時、時間のフォーマットが「HH/mm」で
                // 登録されてしまうため、以下対応をした。
                if (Regex.IsMatch(option.DeviceDataCollection.DeviceUsageCollectTime, "([0-2][0-9])[^:]([0-5][0-9])"))
                {
                    // The pattern matches two digits from 00 to 29, one character other than a
                    // colon, and two digits from 00 to 59. The replacement keeps both digit pairs
                    // around a colon, so "09/30" becomes "09:30". A value already written as
                    // "09:30" does not match and is left alone. A null value makes Regex throw,
                    // and the outer catch turns that into false.
                    option.DeviceDataCollection.DeviceUsageCollectTime = Regex.Replace(option.DeviceDataCollection.DeviceUsageCollectTime, "([0-2][0-9])[^:]([0-5][0-9])", "$1:$2");
                }
                if (Regex.IsMatch(option.DeviceDataCollection.SupplyUsageCollectTime, "([0-2][0-9])[^:]([0-5][0-9])"))
                {
                    option.DeviceDataCollection.SupplyUsageCollectTime = Regex.Replace(option.DeviceDataCollection.SupplyUsageCollectTime, "([0-2][0-9])[^:]([0-5][0-9])", "$1:$2");
                }
                if (Regex.IsMatch(option.DeviceDataCollection.AccessaryCollectTime, "([0-2][0-9])[^:]([0-5][0-9])"))
                {
                    option.DeviceDataCollection.AccessaryCollectTime = Regex.Replace(option.DeviceDataCollection.AccessaryCollectTime, "([0-2][0-9])[^:]([0-5][0-9])", "$1:$2");
                }
                if (Regex.IsMatch(option.DeviceDataCollection.JobLogCollectTime, "([0-2][0-9])[^:]([0-5][0-9])"))
                {
                    // The job-log time gets the same repair. When it was just set by the 4.0
                    // block, it already contains a colon and does not match.
                    option.DeviceDataCollection.JobLogCollectTime = Regex.Replace(option.DeviceDataCollection.JobLogCollectTime, "([0-2][0-9])[^:]([0-5][0-9])", "$1:$2");
                }

                // One save writes every change made by the blocks above, and the Save result is
                // not examined here.
                AppSettingAccessor.GetInstance().Save(option);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 2.1に存在していたOptionのデータを3.0用に変換する
        /// </summary>
        /// <param name="option"></param>
        private void MigrateOptionSettingToV30(OptionSettings option)
        {
            //Version更新
            option.Version = "3.0.0.0";

            //同一ホストのデータ収集設定。全てデフォルト:有効
            option.DeviceDataCollection.CollectDeviceUsage = 1;
            // Together with CollectDeviceUsage, these switches are all set to 1 unconditionally,
            // replacing any values loaded from the 2.1 settings.
            option.DeviceDataCollection.CollectSupplyUsage = 1;
            option.DeviceDataCollection.CollectAccessary = 1;
            option.DeviceDataCollection.CollectHourlyPeak = 1;
            option.DeviceDataCollection.DataTraffic = 1;

            //検索先設定。個々のチェックの状態は「無効」
            foreach (IPAddressSet ipAddrRange in option.DiscoverSetting.IPAddrRanges)
            {
                //ネットワークアドレス検索
                ipAddrRange.IsChecked = 1;
            }

            // Like the IP ranges, every network address entry gets IsChecked 1 whatever it held
            // before. The entries themselves are kept.
            foreach (IPAddressSet netAddr in option.DiscoverSetting.NetworkAddresses)
            {
                //ネットワークアドレス検索
                netAddr.IsChecked = 1;
            }

            //Ver.1.3で機能追加したものについて。デフォルトは初期値と同じ設定
            //EDA:3.00に合わせて最新にする機種の無い場合のファーム情報を無効にする
            option.SiteAccess.EnableUpdateButton = option.SiteAccess.CheckDeviceFirmwareLatest;

            //2.1までは存在しなかった情報を、初期化テンプレートデフォルトできるようにする
            if (option.Config == null)
            {
                // Config and UsbSetting are created only when missing. An existing object keeps
                // its other fields, and only the one value after each check is set.
                option.Config = new ConfigSetting();
            }
            //初期化テンプレートデフォルトは[はい]
            option.Config.UseInitializeTemplate = 1;

            //usbagentのポート情報を64122にする
            if (option.UsbSetting == null)
            {
                option.UsbSetting = new USBAgentSetting();
            }
            // The USB agent port is set to 64122 whether or not a port was stored before.
            option.UsbSetting.UsbAgentPort = 64122;
        }

        /// <summary>
        /// AlertMonitor再送信間隔を3.00向けの値に変更する
        /// </summary>
        /// <param name="option"></param>
        private static void ApproximateAlertTime(OptionSettings option)
        {
            // Snaps Alert.SendSameAlertAgainInterval down to the largest ResendIntervalTime value
            // below it, walking the members smallest first. An exact match returns without change.
            // For example, 700000 passes FIVE_MINUTES and TEN_MINUTES, saving 600000, then stops
            // at THIRTY_MINUTES and stores 600000. A value of 100000 stops at the first member and
            // stores the starting value 300000.
            int setValue = (int)ResendIntervalTime.FIVE_MINUTES;

            //再送信時間で求める
            foreach (ResendIntervalTime resendValue in Enum.GetValues(typeof(ResendIntervalTime)))
            {
                //何もする必要が無い場合
                if (option.Alert.SendSameAlertAgainInterval == (int)resendValue)
                {
                    return;
                }

                if (option.Alert.SendSameAlertAgainInterval > (int)resendValue)
                {
                    //前回の値を保存
                    setValue = (int)resendValue;
                }
                else
                {
                    //指定値より大きい時の一番近い値を取得
                    option.Alert.SendSameAlertAgainInterval = setValue;
                    return;
                }
            }
        }
        #region Crypto
        /// <summary>
        /// 暗号する<BR>
        /// </summary>
        /// <remarks>
        /// <para>データを暗号化する</para>
        /// <para>処理を行う前に結果格納領域が指定事項の面積を持つように備えるのは呼び出し元の作業です</para>
        /// <para>処理によって確保された領域のサイズを確認して使用します。</para>
        /// </remarks>
        /// <param name="SourceData">暗号されるデータ</param>
        /// <param name="DestData">暗号化されたデータ</param>
        /// <param name="KeyData">パスワードバイナリーデータ</param>
        /// <param name="KeyLength">キーの長さ</param>
        /// <returns>成功失敗</returns>
        public bool GetEncryptData(String SourceData, out String DestData, Byte[] KeyData, Int32 KeyLength)
        {
            // Returns false with DestData null when SourceData or KeyData is null or KeyLength is
            // 0. An empty SourceData is still passed to the native call. A nonzero native result
            // means failure, and on success the returned UTF-16 string is copied into DestData.
            IntPtr pDestData = IntPtr.Zero;
            DestData = null;

            //引数が正常でないと不正終了
            if ((SourceData == null) || (KeyData == null) || (KeyLength == 0))
            {
                return false;
            }

            try
            {
                Int32 result;

                // KeyLength is passed separately and is not compared with KeyData.Length.
                // OptionSettingsUpdate passes pwKey.Length.
                result = EncryptData(KeyData, KeyLength, SourceData, out pDestData);

                if (result != 0)
                {
                    return false;
                }

                DestData = Marshal.PtrToStringUni(pDestData);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                //
                //呼び出されたAPIの中で確保したメモリの解放
                //
                if (IntPtr.Zero != pDestData)
                {
                    // Runs on success, on a nonzero result and on an exception alike, whenever the
                    // native call handed back a pointer. On success the string has already been
                    // copied out by this point.
                    FreeCyptoBuffer(pDestData);
                }
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
