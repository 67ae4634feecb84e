/*
 * Wraps a SQLite connection that opens one main database file, attaches further files to it, and
 * runs queries and transactions on it. Static members also manage the per-table database files in
 * one directory. They keep a lazily built, lock-guarded list of the directory's .db file names.
 * When a base table file grows too large, they rotate it: its rowid 0 row is copied into a new
 * file, the old file is renamed to a dated or numbered name, and the new file is moved into its
 * place. A static counter marks a rotation's rename step, and Open waits while it is above zero.
 * Queries can first ask the rotation manager to cancel a rotation on the files they use.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// データベースアクセスコアを表します
    /// </summary>
    internal sealed class DBAccessCore : IDisposable
    {
        #region EDADBMigration
        // Table (= file) names and DB versions (major << 24 | minor << 16 | patch) used by EDADBMigration.
        public const string ALERT_GROUP_TABLE_NAME = "alert_group";
        public const string ALERT_LOG_TABLE_NAME = "alert_log";
        public const string ALERT_NOTIFIED_TABLE_NAME = "alert_notified";
        public const string ALERT_TEMPLATE_TABLE_NAME = "alert_template";
        public const string APP_SETTING_TABLE_NAME = "app_setting";
        public const string CONFIG_SEND_LOG_DETAIL_TABLE_NAME = "config_send_log_detail";
        public const string CONFIG_SEND_LOG_TABLE_NAME = "config_send_log";
        public const string CONFIG_TEMPLATE_TABLE_NAME = "config_template";
        public const string DATA_COLLECT_DATE_TABLE_NAME = "data_collect_date";
        public const string DATA_COLLECT_INFO_TABLE_NAME = "data_collect_info";
        public const string DATA_COLLECT_RESULT_TABLE_NAME = "data_collect_result";
        public const string DATA_COLLECT_TABLE_NAME = "data_collect";
        public const string DEVICE_INFO_COLLECT_DATE_TABLE_NAME = "device_info_collect_date";
        public const string DEVICE_INFO_TABLE_NAME = "device_info";
        public const string DEVICE_PARAM_TABLE_NAME = "device_param";
        public const string DEVICE_TABLE_NAME = "device";
        public const string FIRMWARE_CLAUSE_TABLE_NAME = "firmware_clause";
        public const string FIRMWARE_FILE_INFO_TABLE_NAME = "firmware_file_info";
        public const string FW_UPDATE_SCHEDULE_DEVICE_TABLE_NAME = "fw_update_schedule_device";
        public const string FW_UPDATE_SCHEDULE_TABLE_NAME = "fw_update_schedule";
        public const string GROUP_MEMBER_TABLE_NAME = "group_member";
        public const string GROUP_TABLE_NAME = "group";
        public const string JOBLOG_COLLECT_DATE_TABLE_NAME = "joblog_collect_date";
        public const string JOBLOG_COLLECT_JOBINFO_TABLE_NAME = "joblog_collect_jobinfo";
        public const string JOBLOG_COLLECT_RESULT_TABLE_NAME = "joblog_collect_result";
        public const string JOBLOG_COLLECT_SURFACE_TABLE_NAME = "joblog_collect_surface";
        public const string JOBLOG_COLLECT_TABLE_NAME = "joblog_collect";
        public const string REPORT_ARCHIVE_TABLE_NAME = "report_archive";
        public const string REPORT_COLLECT_ITEM_TABLE_NAME = "report_collect_item";
        public const string REPORT_FORMAT_TABLE_NAME = "report_format";
        public const string REPORT_GROUP_TABLE_NAME = "report_group";
        public const string REPORT_SCHEDULE_TABLE_NAME = "report_schedule";
        public const string VERSION_TABLE_NAME = "version";
        public const string VIEW_SETTING_TABLE_NAME = "view_setting";
        /// <summary>
        /// Worked example of the packing: 0x04060001 splits into major 4 in the top byte, minor 6
        /// in the next byte and patch 1 in the low bytes.
        /// </summary>
        public const int STR_DB_VERSION_200 = 0x02000000;
        public const int STR_DB_VERSION_201 = 0x02000001;
        public const int STR_DB_VERSION_210 = 0x02010000;
        public const int STR_DB_VERSION_211 = 0x02010001;
        public const int STR_DB_VERSION_300 = 0x03000000;
        public const int STR_DB_VERSION_310 = 0x03010000;
        public const int STR_DB_VERSION_330 = 0x03030000;
        public const int STR_DB_VERSION_331 = 0x03030001;
        public const int STR_DB_VERSION_400 = 0x04000000;
        public const int STR_DB_VERSION_401 = 0x04000001;
        public const int STR_DB_VERSION_44 = 0x04040000;
        public const int STR_DB_VERSION_45 = 0x04050000;
        public const int STR_DB_VERSION_460 = 0x04060000;
        public const int STR_DB_VERSION_461 = 0x04060001;
        public const int STR_DB_VERSION_481 = 0x04080001;
        public const int STR_DB_VERSION_4140 = 0x040E0000;
        public const int STR_DB_VERSION_415 = 0x040F0000;
        /// <summary>
        /// Minor numbers above 9 are packed as hex, so 0x11 in the minor byte is 17, matching the
        /// 417 in the name.
        /// </summary>
        public const int STR_DB_VERSION_417 = 0x04110000;
        public const int STR_DB_VERSION_4201 = 0x04140001;
        public const int STR_DB_VERSION_500 = 0x05000000;
        public const int STR_DB_VERSION_570 = 0x05070000;
        #endregion

        /// <summary>
        /// ローテーションのファイルサイズを表します
        /// </summary>
        private const long ROTATE_SIZE = 1024L * 1024L * 1024L; // 1GB

        /// <summary>
        /// ローテーションの試行回数
        /// </summary>
        private const int ROTATE_RETRY_MAX = 2;
        /// <summary>
        /// ローテーション再開の間隔(ミリ秒)
        /// </summary>
        private const int ROTATE_RETRY_DELAY_TIME = 30 * 1000; // 30秒

        /// <summary>
        /// ローテーションの実行の遅延時間
        /// </summary>
        private const long ROTATE_START_DELAY_TIME = 30 * 1000L; // 30秒

        /// <summary>
        /// _databaseFiles専用のLock
        /// </summary>
        private static readonly object _databaseFilesLock = new object();

        /// <summary>
        /// データベースファイル一覧
        /// </summary>
        private static List<string> _databaseFiles = null;


        /// <summary>
        /// ローテション実行の単一インスタンスを取得します
        /// </summary>
        private static RotationExecutionManager RotationExecMgr => RotationExecutionManager.GetInstance();


        /// <summary>
        /// ローテーション中の印
        /// </summary>
        private static int bRotation = 0;

        /// <summary>
        /// 開いているデータベースファイルの名前(CommitやClose時に使う)
        /// </summary>
        private string[] OpenDatabaseFiles { get; set; }

        /// <summary>
        /// appsettings.configから接続タイプをメモリに残しておく
        /// </summary>
        private static string AppSettings_ConnectionType = string.Empty;

        /// <summary>
        /// appsettings.configからUSBディスカバー速度のタイプをメモリに残しておく
        /// </summary>
        private static string AppSettings_DiscoveryThreadCountUSB = string.Empty;

        /// <summary>
        /// データベース接続
        /// </summary>
        private SQLiteConnection DatabaseConnection
        { get; set; }

        /// <summary>
        /// データベーストランザクション
        /// </summary>
        private DbTransaction DatabaseTransaction
        { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DBAccessCore() : base()
        {
            // Nothing is opened here. Open or CreateAndOpen must run before any query, transaction
            // or timeout call, because those throw MemberAccessException while the connection is
            // null.
            this.DatabaseConnection = null;
            this.DatabaseTransaction = null;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~DBAccessCore()
        {
            // The finalizer takes the same path as Dispose, so an instance that was never disposed
            // still has its transaction rolled back and its connection closed when collected.
            this.Dispose();
        }

        /// <summary>
        /// 指定したオブジェクトのリソースを解放します
        /// </summary>
        /// <param name="obj">リソースを解放するオブジェクト</param>
        private static void AbortDispose(IDisposable obj)
        {
            // Only ObjectDisposedException is swallowed, so disposing an object a second time is
            // harmless, while any other exception from Dispose still reaches the caller.
            try
            {
                if (null != obj)
                    obj.Dispose();
            }
            catch(ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// リソースを解放します
        /// </summary>
        public void Dispose()
        {
            // Close runs first and rolls back any open transaction, with its errors discarded, so
            // the two disposals below usually find null members.
            this.AbortDatabaseConnect();

            AbortDispose(this.DatabaseTransaction);
            this.DatabaseTransaction = null;

            AbortDispose(this.DatabaseConnection);
            this.DatabaseConnection = null;

            // Stops the finalizer from running Dispose again after an explicit call.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 指定された情報でデータベースを読み取り専用で開きます
        /// </summary>
        /// <param name="isCreate">trueの場合、データベースファイルが無ければ新規に作成します</param>
        /// <param name="dbFiles">データベースファイル名(先頭のファイルがコア、後のファイルがサブ)、但しサブのファイル名から先頭の「__DB-{n}__(/\d{3}/)_」は実際のファイル名から取得</param>
        private void Open(bool isCreate, params string[] dbFiles)
        {
            // Both a null array and an empty array are rejected, because the first element is
            // required as the main database.
            ArgumentChecker.ThrowIfNull(dbFiles, "dbFiles");

            if (0 == dbFiles.Count())
                throw new ArgumentException("dbFiles element is none.");

            // Spins in 10 ms steps while any rotation is between its commit and its file renames,
            // so a new connection is not opened on a file that is about to be moved.
            while(0 < DBAccessCore.bRotation)
            {
                Thread.Sleep(10);
            }

            // The first name becomes the main database. GetDbPath turns a bare file name into a
            // lower-cased path under the database directory and keeps full paths as given.
            this.DatabaseConnection = DBAccessUtility.GetConnection(GetDbPath(dbFiles.First()), isCreate);
            // auto_vacuum only takes effect on a database that has no tables yet, which is why it
            // is sent only when the file may be created here.
            if(isCreate)
            {
                // 新規作成するDBに対して有効
                this.ExecuteNonQuery(false, "PRAGMA auto_vacuum = 1");
            }
            // busy_timeout makes SQLite keep retrying a locked database for up to 60000 ms before
            // reporting Busy. WAL lets readers run alongside a single writer.
            this.ExecuteNonQuery(false, "PRAGMA busy_timeout = 60000"); // 60sec
            this.ExecuteNonQuery(false, "PRAGMA journal_mode = WAL");

            // Every later file is attached under the alias from GetAlias, so SQL reaches its
            // tables as [alias].[table]. For example, alert_log_00000003.db is reached as
            // [alert_log_00000003].[alert_log].
            foreach (var dbfile in dbFiles.Skip(1))
            {
                DBAccessUtility.AttachDatabase(this.DatabaseConnection, GetDbPath(dbfile), GetAlias(dbfile));
            }

            // The names are kept as passed, for CancelRotation. The stored rowid is reset so that
            // a value from an earlier connection is not returned by GetLastInsertRowId.
            this.OpenDatabaseFiles = dbFiles;
            this._lastInsertLowId = 0;
        }

        /// <summary>
        /// 指定された情報でデータベースを読み取り専用で開きます
        /// </summary>
        /// <param name="dbFiles">データベースファイル名(先頭のファイルがコア、後のファイルがサブ)</param>
        public void Open(params string[] dbFiles)
        {
            this.Open(false, dbFiles);
        }

        /// <summary>
        /// 指定された情報でデータベースファイルも作って開きます。
        /// </summary>
        /// <param name="dbFiles">データベースファイル名(先頭のファイルがコア、後のファイルがサブ)</param>
        public void CreateAndOpen(params string[] dbFiles)
        {
            this.Open(true, dbFiles);
        }

        /// <summary>
        /// 開いているすべてのデータベースを閉じます
        /// </summary>
        public void Close()
        {
            // Calling Close on an instance that is closed or was never opened does nothing.
            if (null == this.DatabaseConnection)
                return;

            // Uncommitted work is discarded, not committed, when the connection is closed.
            this.Rollback();

            if (null != this.DatabaseConnection)
            {
                this.DatabaseConnection.Close();
                this.DatabaseConnection.Dispose();
                this.DatabaseConnection = null;
            }
        }

        /// <summary>
        /// データベースへの接続を閉じます
        /// </summary>
        private void AbortDatabaseConnect()
        {
            try
            {
                // Errors while closing are discarded so that Dispose and the finalizer always go
                // on to release the transaction and the connection.
                this.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// パフォーマンス向上に寄与する(とされている)トランザクションを開始します
        /// </summary>
        public void BeginTransaction()
        {
            // Requires an open connection. The new transaction object replaces whatever
            // DatabaseTransaction held before.
            if (null == this.DatabaseConnection)
                throw new MemberAccessException("dbConnection is null.");
            // ロールバックジャーナル方式SQLiteのデフォルトの設定
            this.DatabaseTransaction = this.DatabaseConnection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// 現在進行中のトランザクションをコミットします
        /// </summary>
        /// <returns>true: 成功, false: データベースがビジー状態</returns>
        public bool Commit()
        {
            // Without a transaction there is nothing to commit, and false is returned just as for
            // a busy database.
            if (null == this.DatabaseTransaction)
                return false;

            // i counts Busy and Locked failures, with a 100 ms sleep after each. Any other SQLite
            // error sets i to 100 so the check gives up at once. On the 11th Busy or Locked
            // failure the transaction is disposed and false is returned, after about one second of
            // sleeping. Exceptions that are not SQLiteException propagate with the transaction
            // still held.
            int i = 0;
            while(true)
            {
                try
                {
                    this.DatabaseTransaction.Commit();
                }
                catch(SQLiteException ex)
                {
                    if (ex.ResultCode == SQLiteErrorCode.Busy || ex.ResultCode == SQLiteErrorCode.Locked)
                    {
                        ++i;
                    }
                    else
                    {
                        i = 100;
                    }
                    if (i > 10)
                    {
                        // 10回やってダメだったら諦める
                        this.DatabaseTransaction.Dispose();
                        this.DatabaseTransaction = null;
                        // データベースがビジー状態
                        return false;
                    }
                    Thread.Sleep(100);
                    continue;
                }
                break;
            }

            // After a successful commit the transaction is released, so the next BeginTransaction
            // starts fresh and a second Commit returns false.
            this.DatabaseTransaction.Dispose();
            this.DatabaseTransaction = null;
            return true;
        }

        /// <summary>
        /// 現在進行中のトランザクションをロールバックします
        /// </summary>
        public void Rollback()
        {
            // With no transaction this is a no-op, which lets Close call it unconditionally.
            if (null == this.DatabaseTransaction)
                return;

            this.DatabaseTransaction.Rollback();
            this.DatabaseTransaction.Dispose();
            this.DatabaseTransaction = null;
        }

        /// <summary>
        /// コマンドタイムアウトのタイムアウト秒数を設定します
        /// </summary>
        /// <param name="timeout">タイムアウト秒数</param>
        public void SetTimeoutSpan(int timeout)
        {
            if (null == this.DatabaseConnection)
                throw new MemberAccessException("dbConnection is null.");
            // DefaultTimeout is the connection's default command timeout in seconds. DoRotation
            // sets it to 1 before its exclusive-lock probe.
            this.DatabaseConnection.DefaultTimeout = timeout;
        }

        /// <summary>
        /// LasstInsertRowIdの値を記録しておく
        /// 0：取得する必要がない
        /// 0<：UPDATEしての値を変更した場合
        /// </summary>
        private long _lastInsertLowId;

        /// <summary>
        /// 最後に追加したROWIDを取得します
        /// </summary>
        /// <returns>最後に追加したROWID</returns>
        public long GetLastInsertRowId()
        {
            // A positive stored value means ExecuteNonQuery moved the newest row to a new rowid.
            // That value wins over LastInsertRowId, which still reports the rowid the row was
            // first given.
            if (null == this.DatabaseConnection)
                throw new MemberAccessException("dbConnection is null.");
            if (this._lastInsertLowId > 0)
                return this._lastInsertLowId;
            return this.DatabaseConnection.LastInsertRowId;
        }

        /// <summary>
        /// 開いているデータベースファイルのローテーションを中断します
        /// </summary>
        private void CancelRotation()
        {
            // A cancel is requested only while the manager reports a rotation in progress for
            // these files. If the cancel is refused, the query fails with Interrupt instead of
            // running against files that are being rotated.
            if (RotationExecMgr.IsProcessing(OpenDatabaseFiles) 
                && !RotationExecMgr.Cancel(OpenDatabaseFiles))
            {
                throw new SQLiteException(SQLiteErrorCode.Interrupt, "interrupted");
            }
        }

        /// <summary>
        /// SQLクエリのコンテキストを作成し、SQL パラメータを指定した Sql ステートメントを SqliteConnection に格納される接続に対して実行して、IDataReader を作成します
        /// </summary>
        /// <param name="isRotationCancel">データベースアクセスのローテーションを中断するか否か</param>
        /// <param name="sql">Transact-SQL ステートメント</param>
        /// <param name="args">Sqlパラメタ</param>
        /// <returns>アクティブな IDataReader オブジェクトに対応する SqliteDataReader オブジェクト</returns>
        public SQLiteDataReader ExecuteReader(bool isRotationCancel, string sql, params SQLiteParameter[] args)
        {
            if (null == this.DatabaseConnection)
                throw new MemberAccessException("dbConnection is null.");
            ArgumentChecker.ThrowIfNullOrEmpty(sql, "sql");

            // Rotation code itself passes false here, so its own queries do not cancel the
            // rotation they belong to.
            if (isRotationCancel)
            {
                // ローテーションによって中断しないように
                this.CancelRotation();
            }
            // The reader stays tied to this connection and must be disposed before the connection
            // is closed or reused.
            return DBAccessUtility.ExecuteReader(this.DatabaseConnection, sql, args);
        }

        /// <summary>
        /// 接続に挿入、更新、削除を実行します
        /// </summary>
        /// <param name="isRotationCancel">データベースアクセスのローテーションを中断するか否か</param>
        /// <param name="sql">SQLクエリ</param>
        /// <param name="args">SQLパラメーター</param>
        /// <returns>影響を受けた行数</returns>
        public int ExecuteNonQuery(bool isRotationCancel, string sql, params SQLiteParameter[] args)
        {
            if (null == this.DatabaseConnection)
                throw new MemberAccessException("dbConnection is null.");
            ArgumentChecker.ThrowIfNullOrEmpty(sql, "sql");

            if(isRotationCancel)
            {
                // ローテーションによって中断しないように
                this.CancelRotation();
            }

            int iRet = DBAccessUtility.ExecuteNonQuery(this.DatabaseConnection, sql, args);
            // Only a statement that changed rows and contains the text "INSERT " in any letter
            // case gets the rowid adjustment. The check is a plain text match on the SQL.
            if (0 < iRet && Regex.IsMatch(sql, @"INSERT ", RegexOptions.IgnoreCase))
            {
                // Any earlier adjusted rowid is forgotten, so GetLastInsertRowId falls back to
                // SQLite's value unless this insert is moved below.
                this._lastInsertLowId = 0;

                var lastInsertRowId = this.DatabaseConnection.LastInsertRowId;
                // A rowid of 1 means the row went into an empty table, as happens in the new file
                // a rotation puts in place. Such a rowid would clash with rows kept in that
                // table's rotated files.
                if (1 == lastInsertRowId)
                {
                    // プライマリキーの情報が足りていないので、テーブルのプライマリキーを探してこの値を更新しておく
                    var m = Regex.Match(sql, @"INSERT (OR [^ ]+ )?INTO ([^ \(]+)", RegexOptions.IgnoreCase);
                    // Group 2 is the target after INTO, skipping an optional "OR xxx" clause. For
                    // example, "INSERT OR REPLACE INTO main.[device] (...)" yields
                    // "main.[device]".
                    if (m.Success)
                    {
                        // ORやスペースが入った名前をそのまま取得する
                        var iniName = Regex.Replace(m.Groups[2].Value, @"^.+\.", "").Trim(new char[] { '[', ']', '\'' });
                        // The replace removes everything up to the last dot and the trim removes
                        // brackets and quotes, so "main.[device]" becomes "device", the name its
                        // rotated files are built from.
                        long iMaxRowId = GeMaxRowIdFromRrotationDB(iniName);
                        if (0 < iMaxRowId)
                        {
                            // Worked example: if the newest non-empty rotated file of the table
                            // holds rowids up to 5000, the row inserted as rowid 1 is moved to
                            // 5001, and GetLastInsertRowId then returns 5001.
                            long iNewRowId = iMaxRowId + 1;
                            // The UPDATE goes straight to DBAccessUtility instead of this method,
                            // so it neither cancels rotation nor re-enters this rowid logic. If it
                            // changes no row, the stored value stays 0.
                            if (0 < DBAccessUtility.ExecuteNonQuery(this.DatabaseConnection,
                                string.Format("UPDATE [{0}] SET ROWID=@newRowId WHERE ROWID=@oldRowid", iniName),
                                new SQLiteParameter[] {
                                    DBAccessUtility.CreateParameter(DbType.Int64, "oldRowid", lastInsertRowId),
                                    DBAccessUtility.CreateParameter(DbType.Int64, "newRowId", iNewRowId),
                                }))
                            {
                                this._lastInsertLowId = iNewRowId;
                            }
                        }
                    }
                }
            }
            return iRet;
        }

        /// <summary>
        /// SQLクエリのコンテキストを作成し、SQL パラメータを指定した Sql ステートメントを SqliteConnection に格納される接続に対して実行して、IDataReader を作成します(ローテションのキャンセルはします)
        /// </summary>
        /// <remarks>
        /// 自動でExecuteReader(true, sql, args)を呼び出します
        /// </remarks>
        /// <param name="sql">Transact-SQL ステートメント</param>
        /// <param name="args">Sqlパラメタ</param>
        /// <returns>アクティブな IDataReader オブジェクトに対応する SqliteDataReader オブジェクト</returns>
        public SQLiteDataReader ExecuteReader(string sql, params SQLiteParameter[] args)
        {
            // Convenience overload that always cancels a running rotation on the open files first.
            // Rotation code uses the explicit false overload instead.
            return this.ExecuteReader(true, sql, args);
        }

        /// <summary>
        /// 接続に挿入、更新、削除を実行します(ローテションのキャンセルはします)
        /// </summary>
        /// <remarks>
        /// 自動でExecuteNonQuery(true, sql, args)を呼び出します
        /// </remarks>
        /// <param name="sql">SQLクエリ</param>
        /// <param name="args">SQLパラメーター</param>
        /// <returns>影響を受けた行数</returns>
        public int ExecuteNonQuery(string sql, params SQLiteParameter[] args)
        {
            // Same rule as the reader overload: callers outside rotation get rotation cancellation
            // by default.
            return this.ExecuteNonQuery(true, sql, args);
        }

        /// <summary>
        /// ローテーションが必要なファイル種類
        /// </summary>
        private enum RottationFileType
        {
            /// <summary>
            /// 日付ローテーション
            /// </summary>
            DATE = 1,
            /// <summary>
            /// インデックスローテーション
            /// </summary>
            INDEX = 2,
        }

        /// <summary>
        /// ファームウェアファイル情報のデータベースファイルが指定サイズを超えていればインデックスローテーションをする
        /// </summary>
        public static void CheckAndRotateFwDbFile()
        {
            // Only firmware_file_info.db is checked. Its threshold is 75% of ROTATE_SIZE,
            // 805306368 bytes, and it is rotated by index synchronously on the calling thread, so
            // this method blocks through delays and retries.
            foreach(var s in DBAccessCore.GetDatabaseFiles()
                .Where(fn => fn.Equals("firmware_file_info.db"))
                .Select(fn => new FileInfo(DBAccessCore.GetDbPath(fn)))
                .Where(fi => ROTATE_SIZE * 0.75 <= (double)fi.Length)
                .Select(fi => fi.FullName))
            {
                // Interrupt failures, raised when a query cancels the rotation, are retried every
                // 30 s without limit. Other failures are retried too until iRetry exceeds
                // ROTATE_RETRY_MAX (2): iRetry goes 0, 1, 2, 3, and the fourth such failure is
                // rethrown. A false result from DoRotation is not a failure and ends the loop.
                bool bRetry = false;
                int iRetry = 0;
                do
                {
                    // The 30 s pause is taken only before a retry, never before the first attempt.
                    if (bRetry) Thread.Sleep(ROTATE_RETRY_DELAY_TIME);
                    bRetry = false;
                    try
                    {
                        DBAccessCore.DoRotation(s, RottationFileType.INDEX);
                    }
                    catch (Exception ex)
                    {
                        bRetry = true;
                        if (ex is SQLiteException && (ex as SQLiteException).ResultCode == SQLiteErrorCode.Interrupt)
                        {
                            // continue in a do-while jumps to the condition, which is true here,
                            // so the loop retries without counting the attempt.
                            continue;
                        }
                        if (iRetry > ROTATE_RETRY_MAX)
                        {
                            throw ex;
                        }
                        iRetry++;
                    }
                } while (bRetry);
            }
        }

        /// <summary>
        /// 日付データベースファイルが指定サイズを超えていれば日付ローテーションをする
        /// </summary>
        public static void CheckAndRotateDbFile()
        {
            // Every listed file whose name does not end in an underscore and eight digits, meaning
            // each base table file, is rotated by date once it reaches ROTATE_SIZE (1073741824
            // bytes).
            foreach (var s in DBAccessCore.GetDatabaseFiles()
                .Where(fn => !Regex.IsMatch(fn, @"_\d{8}\.db$", RegexOptions.IgnoreCase))
                .Select(fn => new FileInfo(DBAccessCore.GetDbPath(fn)))
                .Where(fi => ROTATE_SIZE <= (double)fi.Length)
                .Select(fi => fi.FullName))
            {
                // Each file gets its own background task and this method returns at once. The
                // local copy gives each lambda its own path. An exception rethrown after the
                // retries ends only that task and does not reach the caller.
                var targetDbPath = s;
                Task.Factory.StartNew(() => {
                    bool bRetry = false;
                    int iRetry = 0;
                    do
                    {
                        // Same retry rule as the firmware loop: Interrupt repeats every 30 s
                        // without limit, and other failures are rethrown on the fourth one.
                        if (bRetry) Thread.Sleep(ROTATE_RETRY_DELAY_TIME);
                        bRetry = false;
                        try
                        {
                            DBAccessCore.DoRotation(targetDbPath, RottationFileType.DATE);
                        }
                        catch (Exception ex)
                        {
                            bRetry = true;
                            if (ex is SQLiteException && (ex as SQLiteException).ResultCode == SQLiteErrorCode.Interrupt)
                            {
                                continue;
                            }
                            if (iRetry > ROTATE_RETRY_MAX)
                            {
                                throw ex;
                            }
                            iRetry++;
                        }
                    } while (bRetry);
                });
            }
        }

        /// <summary>
        /// ローテーションが中断された場合は中断例外を発生させる
        /// </summary>
        /// <param name="task">ローテーションタスク</param>
        private static void ThrowIfRotationCancel(RotationExecutionManager.RotationTask task)
        {
            // Turns a cancelled task into an SQLite Interrupt exception, the code the retry loops
            // treat as "try again later" without counting.
            if (task.IsCancel)
            {
                throw new SQLiteException(SQLiteErrorCode.Interrupt, "interrupted");
            }
        }

        /// <summary>
        /// ローテーションを指定ミリ秒遅延させる
        /// </summary>
        /// <param name="task">ローテーションタスク</param>
        private static void RotationStartDelay(RotationExecutionManager.RotationTask task)
        {
            // A separate task polls IsCancel every millisecond and stops early on cancel. The
            // stopwatch runs only inside each pass, adding up the loop's own time until it reaches
            // 30000 ms. The caller blocks on Wait and then throws Interrupt if the task was
            // cancelled.
            using (Task t = Task.Factory.StartNew(() => {
                Stopwatch sw = new Stopwatch();
                do
                {
                    sw.Start();
                    if (task.IsCancel)
                    {
                        break;
                    }
                    Thread.Sleep(1);
                    sw.Stop();
                } while (sw.ElapsedMilliseconds < ROTATE_START_DELAY_TIME);
            }))
            {
                t.Wait();
                ThrowIfRotationCancel(task);
            };
        }

        /// <summary>
        /// 排他処理ロックが掛かるまで書き込み処理を待つ
        /// </summary>
        /// <remarks>
        /// Busyまたはロック中はこのメソッドはfalseを返し、それ以外で発生する例外は呼び出し元に投げる
        /// </remarks>
        /// <param name="dbAccess">ロックを掛けるDBアクセス</param>
        /// <returns>successの場合、true</returns>
        private static bool ExclusiveWait(DBAccessCore dbAccess)
        {
            try
            {
                // BEGIN EXCLUSIVE asks for SQLite's exclusive lock and the ROLLBACK releases it
                // again at once, so success only shows that the lock was free at that moment. The
                // call passes false so the probe does not cancel the rotation running it.
                dbAccess.ExecuteNonQuery(false, "BEGIN EXCLUSIVE TRANSACTION; ROLLBACK");
                return true;
            }
            catch (SQLiteException ex)
            {
                SQLiteErrorCode code = ex.ResultCode;
                // Busy and Locked mean another connection holds the database, which the caller
                // treats as "try again". Any other error is rethrown.
                if (code == SQLiteErrorCode.Busy || code == SQLiteErrorCode.Locked)
                {
                    return false;
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 指定したデータベースファイルをローテーションします。
        /// </summary>
        /// <remarks>
        /// Interruptで例外発生時は30秒間隔でローテーション再開を試みます
        /// ローテーション再開時に1GB超過以外の例外が発生した場合最大ROTATE_RETRY_MAX分ローテーションを再開します
        /// </remarks>
        /// <param name="srcPath">データベースのフルパス</param>
        /// <param name="type">ローテーションしたファイルのタイプ</param>
        private static void DoRotation(string srcPath, DBAccessCore.RottationFileType type)
        {
            // The work runs inside RotationExecMgr.Execute, which supplies the task used for
            // cancellation checks and a dbAccess object. The lambda returns true when the files
            // were swapped and false when there was nothing to do. Any failure is rethrown after
            // cleanup.
            DBAccessCore.RotationExecMgr.Execute(srcPath, (task, dbAccess) => {
                string strRotateTempPath = null; // ローテション用一時ファイルパス
                string strRotateNewDbPath = null; // ローテーションで作成するだろう新規データベースファイルパス
                bool isSrcRollback = false; // srcにロールバック(ローテーション用一時ファイル削除)をする必要があるかどうか
                // Records whether bRotation was incremented, so the catch block lowers it exactly
                // once.
                bool isRotationCounted = false; // ローテーション中の印を加算したかどうか
                try
                {
                    // 日付ローテーションならば30秒遅延させる
                    if (DBAccessCore.RottationFileType.DATE == type)
                    {
                        // Only date rotation waits 30 s first, leaving time for queries to cancel
                        // it. Index rotation starts at once.
                        DBAccessCore.RotationStartDelay(task);
                    }
                    // 指定ファイルのサイズが1GB以下であれば終了
                    FileInfo fileInfo = new FileInfo(srcPath);
                    // A date rotation also re-checks the 1 GiB limit here, since the file may have
                    // shrunk or been replaced since the size check. An index rotation goes ahead
                    // at any size.
                    if (!fileInfo.Exists || (type != RottationFileType.INDEX && fileInfo.Length < ROTATE_SIZE))
                    {
                        // 十分なデータベースに見えるが、ローテーションの間に外部による削除の可能性あり
                        return false;
                    }
                    // テーブル名を取得
                    string tableName = GetTableName(srcPath);
                    // 作成するローテーションファイルのフルパスを作る
                    // 書き込みが中止された場合は名前にした日時のファイルのサイズは小さくなりますが、この時点では仕方なしとする
                    string destRotPath = GetRotationDbPath(tableName, type);

                    // ロールバック用の一時ファイル名を作成する
                    string TmpRotPathname = destRotPath + ".tmp";

                    // ローテーションで作成するだろうデータベースファイルが存在している場合、中断
                    if (File.Exists(TmpRotPathname) || File.Exists(destRotPath))
                    {
                        // An existing target or .tmp file means this rotation already happened or
                        // was left unfinished, so nothing is done. For date rotation this allows
                        // at most one rotated file per table per day.
                        return false;
                    }
                    // Recorded only past the existence check, so the catch block never deletes a
                    // .tmp file that belongs to another rotation.
                    strRotateTempPath = TmpRotPathname;

                    // ここで終わりならば、空振りで終わるがデータベースの切り替えはしない
                    ThrowIfRotationCancel(task);
                    // 出力先データベースファイル作成と、移動元データベースにアタッチ
                    strRotateNewDbPath = GetDbPath(string.Format("{0}_{1}.db", tableName, Environment.TickCount.ToString()));
                    // The new file, named after the table plus the current tick count, is opened
                    // as the main database with the source attached. All copying below happens
                    // through this one connection.
                    using (var newDbAccess = dbAccess.CreateAndOpen(new string[] { strRotateNewDbPath, srcPath }))
                    {
                        // ローテーション中他の書き込みは起こさないように
                        newDbAccess.SetTimeoutSpan(1);
                        // Repeats the exclusive-lock probe until no other connection holds the
                        // source, checking for cancellation between attempts so a waiting rotation
                        // can still be abandoned.
                        while (!DBAccessCore.ExclusiveWait(newDbAccess))
                        {
                            DBAccessCore.ThrowIfRotationCancel(task);
                        }
                        // 移動元データベースのエイリアス名
                        string dbNumber = newDbAccess.GetAlias(srcPath);
                        // メインのテーブルから移動先データベースにコピーする問い合わせ文
                        string dstTN = string.Format("[{0}]", tableName);
                        // dstTN is the table in the new main file. srcTN reaches the same table in
                        // the source through the alias GetAlias gave the attached file.
                        string srcTN = string.Format("[{0}].[{1}]", dbNumber, tableName);

                        // 元データベースからデータベースファイルをコピーしていく
                        newDbAccess.ExecuteNonQuery(false,"PRAGMA auto_vacuum = 1");

                        // The structure copy and the row moves run in one transaction, which must
                        // commit before any file is renamed.
                        newDbAccess.BeginTransaction();
                        // データベースの構造をコピー
                        using (var readerCopyDatabaseStructure = newDbAccess.ExecuteReader(false,
                            string.Format("SELECT sql FROM [{0}].sqlite_master WHERE sql is not null ORDER BY rowid", dbNumber)))
                        {
                            // Each CREATE statement stored in the source's sqlite_master is
                            // replayed in rowid order, which keeps the source's creation order.
                            // Entries with null sql, such as automatic indexes, are left out by
                            // the WHERE clause.
                            while (readerCopyDatabaseStructure.Read())
                            {
                                string sql = readerCopyDatabaseStructure.GetString(0);
                                newDbAccess.ExecuteNonQuery(false, sql);
                            }
                        }
                        // rowidが0になっているものを正当なものに変換しておく
                        newDbAccess.ExecuteNonQuery(false, string.Format("UPDATE {0} SET rowid=rowid WHERE rowid=0", srcTN));
                        // インデックスファイルではrowidが0の行を切るので、ここで削除しないようにする
                        newDbAccess.ExecuteNonQuery(false, string.Format("INSERT INTO {0} SELECT * FROM {1} WHERE rowid = 0", dstTN, srcTN));
                        // 記録データベースファイルから移動したデータベースの情報を削除（この時点では先頭行に 存続用の行が残る）
                        newDbAccess.ExecuteNonQuery(false, string.Format("DELETE FROM {0} WHERE rowid=0", srcTN));

                        // If Commit gives up, the rotation fails and the renames below do not run.
                        if (!newDbAccess.Commit())
                        {
                            // The Busy exception sends this attempt through the catch cleanup, and
                            // the calling loops count it as an ordinary failure.
                            throw new SQLiteException(SQLiteErrorCode.Busy, "database is busy");
                        }
                        // bRotation is raised after the commit and before the renames, so Open
                        // calls on any thread wait until both moves are done.
                        Interlocked.Increment(ref DBAccessCore.bRotation);
                        isRotationCounted = true;
                    }

                    // 元データベースをローテートファイルにして、新規データベースを元の名前に移動する
                    File.Move(srcPath, destRotPath);
                    // The full source first becomes the rotated file, then the new small file
                    // takes the original name. Between the two moves no file has the source name,
                    // which is why Open is held off by bRotation.
                    File.Move(strRotateNewDbPath, srcPath);

                    // ファイル一覧にローテートしたデータベースファイルのみ追加
                    DBAccessCore.AddDatabaseFile(destRotPath);

                    // The flag is cleared before decrementing, so the catch block cannot decrement
                    // a second time.
                    isRotationCounted = false;
                    Interlocked.Decrement(ref bRotation);

                    return true;
                }
                catch
                {
                    // On any failure, dbAccess is disposed first. Then the .tmp and new database
                    // files are removed when their paths were recorded, and bRotation is lowered
                    // if this rotation raised it. The bare throw hands the original exception to
                    // the retry loops.
                    dbAccess.Dispose();
                    // ロールバック: 作業用ファイルはなるべく削除する
                    if (!string.IsNullOrEmpty(strRotateTempPath))
                    {
                        RollbackRotationTemporaryFile(strRotateTempPath, isSrcRollback);
                    }
                    if (!string.IsNullOrEmpty(strRotateNewDbPath))
                    {
                        File.Delete(strRotateNewDbPath);
                    }
                    if (isRotationCounted)
                    {
                        Interlocked.Decrement(ref bRotation);
                    }
                    // 例外は呼び出し先とその先であずかる
                    throw;
                }
            });
        }

        /// <summary>
        /// 行数が0行のデータベースファイルを削除する
        /// </summary>
        /// <returns>削除したファイル件数</returns>
        public static int DeleteUnnecessaryDbFile()
        {
            int iRet = 0;

            // Candidates are rotated files, whose names end in an underscore and eight digits, no
            // larger than half of ROTATE_SIZE (536870912 bytes). Larger rotated files are never
            // opened here.
            var delFiles = DBAccessCore.GetDatabaseFiles()
                .Where(fn => Regex.IsMatch(fn, @"_\d{8}\.db$", RegexOptions.IgnoreCase))
                .Select(fn => new FileInfo(DBAccessCore.GetDbPath(fn)))
                .Where(fi => fi.Length <= ((long)ROTATE_SIZE / 2L))
                .Select(fi => fi.FullName);

            List<Exception> lstEx = new List<Exception>();

            // Each candidate is opened on its own connection and checked for at least one row. An
            // empty table removes the name from the list and deletes the file.
            foreach (var fileName in delFiles)
            {
                try
                {
                    if (!File.Exists(fileName))
                    {
                        continue;
                    }
                    // The table name is the file name with its eight-digit suffix removed, which
                    // is the table each rotated file holds.
                    string tableName = GetTableName(fileName);
                    bool delmark = false;
                    using (var dbAccess = new DBAccessCore())
                    {
                        dbAccess.Open(fileName);
                        // This overload first cancels any rotation on this file before reading.
                        using (var reader = dbAccess.ExecuteReader(String.Format("SELECT rowid FROM [{0}] LIMIT 1", tableName)))
                        {
                            delmark = !(reader.HasRows);
                        }
                        dbAccess.Close();
                    }
                    if (delmark)
                    {
                        DBAccessCore.RemoveDatabaseFile(fileName);
                        File.Delete(fileName);
                        iRet++;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are collected so the remaining files are still processed.
                    // Afterwards only the first one is rethrown, and the count of deleted files is
                    // not returned in that case.
                    lstEx.Add(ex);
                }
            }

            if (lstEx.Count > 0)
            {
                throw lstEx.First();
            }

            return iRet;
        }

        /// <summary>
        /// データベースファイルが保存されているディレクトリを取得します。
        /// </summary>
        /// <returns>データベースファイルが保存されているディレクトリ</returns>
        public static string GetDatabaseDirectory()
        {
            // A directory set through SetDatabaseDirectory wins. Otherwise the DatabaseDirectory
            // app setting is read on every call.
            return databaseDirectory ?? ConfigurationManager.AppSettings["DatabaseDirectory"];
        }

        /// <summary>
        /// 設定されたデータベースディレクトリ(null: 設定ファイルの値)
        /// </summary>
        private static string databaseDirectory = null;

        /// <summary>データベースディレクトリパス設定</summary>
        /// <param name="databaseDir">データベースディレクトリパス</param>
        public static void SetDatabaseDirectory(string databaseDir)
        {
            // Changing the directory under the list lock and clearing the list makes the next
            // GetDatabaseFiles rescan the new directory.
            lock (DBAccessCore._databaseFilesLock)
            {
                databaseDirectory = databaseDir;
                // the file list belongs to the directory
                DBAccessCore._databaseFiles = null;
            }
        }

        /// <summary>
        /// appsettings.configからSecureCommunicationの設定を取得する
        /// </summary>
        /// <returns></returns>
        public static bool GetSecureCommunicationConfig()
        {
            bool bRet = false;
            // ConfigurationManager is searched only while the cached string is empty. After the
            // first call the cached value is used.
            if (string.IsNullOrEmpty(DBAccessCore.AppSettings_ConnectionType))
            {
                // キーを繰り返す
                foreach (var key in ConfigurationManager.AppSettings)
                {
                    if ((string)key == "ConnectionType")
                    {
                        DBAccessCore.AppSettings_ConnectionType = ConfigurationManager.AppSettings[(string)key];
                    }
                }
            }
            // "0" returns true and "1" returns false. Any other value, including a missing key, is
            // cached as "0" and returns true.
            switch (DBAccessCore.AppSettings_ConnectionType)
            {
                case "0":
                    bRet = true;
                    break;
                case "1":
                    bRet = false;
                    break;
                default:
                    DBAccessCore.AppSettings_ConnectionType = "0"; // デフォット値にしておく
                    bRet = true;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// appsettings.configからDiscoveryのUSB速度用の設定を取得する
        /// </summary>
        /// <returns></returns>
        public static int GetDiscoveryThreadCountConfigForUSB()
        {
            int iRet = 0;
            // Read once and cached, like the connection type above.
            if (string.IsNullOrEmpty(DBAccessCore.AppSettings_DiscoveryThreadCountUSB))
            {
                // キーを繰り返す
                foreach (var key in ConfigurationManager.AppSettings)
                {
                    if ((string)key == "DiscoveryThreadCountUSB")
                    {
                        DBAccessCore.AppSettings_DiscoveryThreadCountUSB = ConfigurationManager.AppSettings[(string)key];
                    }
                }
            }
            // A missing or non-numeric value is cached as "128" and gives 128.
            if (!int.TryParse(DBAccessCore.AppSettings_DiscoveryThreadCountUSB, out iRet))
            {
                DBAccessCore.AppSettings_DiscoveryThreadCountUSB = "128"; // デフォット値にしておく
                iRet = 128;
            }
            // Values outside 128 to 4000 inclusive become 0. For example, 64 returns 0, while 128
            // and 4000 are returned unchanged. The out-of-range text stays cached, so later calls
            // also return 0.
            if (iRet < 128 || 4000 < iRet)
            {
                // 設定値が範囲外ならば0にしておく
                iRet = 0;
            }
            return iRet;
        }

        /// <summary>
        /// 指定した拡張子がおかしいデータベースファイル以外を検索し、データベースファイル一覧を作る
        /// </summary>
        private static List<string> SearchDatabaseFiles()
        {
            // Only the top level of the database directory is scanned. Names are lower-cased and
            // then re-checked to end exactly in .db, so every list entry is a lower-case bare file
            // name.
            var directory = new DirectoryInfo(GetDatabaseDirectory());
            return directory.EnumerateFiles("*.db", SearchOption.TopDirectoryOnly)
                .Select(fi => fi.Name.ToLowerInvariant())
                .Where((a) => Regex.IsMatch(a, @"\.db$"))
                .ToList();
        }

        /// <summary>
        /// データベースファイル一覧にデータベースファイルを追加する
        /// </summary>
        /// <param name="filePath">追加するデータベースファイルのフルパス</param>
        private static void AddDatabaseFile(string filePath)
        {
            // Stores only the lower-cased file name, and only once. _databaseFiles must already
            // have been built by GetDatabaseFiles, as the rotation path does before reaching here.
            lock (DBAccessCore._databaseFilesLock)
            {
                string tmpPath = Path.GetFileName(filePath).ToLowerInvariant();
                if (!DBAccessCore._databaseFiles.Contains(tmpPath))
                {
                    DBAccessCore._databaseFiles.Add(tmpPath);
                }
            }
        }

        /// <summary>
        /// データベースファイル一覧からデータベースファイルを削除する(ファイルは消さない)
        /// </summary>
        /// <param name="filePath">削除するデータベースファイルのフルパス</param>
        public static void RemoveDatabaseFile(string filePath)
        {
            // Removes the entry by lower-cased file name. The file on disk is left alone.
            lock (DBAccessCore._databaseFilesLock)
            {
                string tmpPath = Path.GetFileName(filePath).ToLowerInvariant();
                DBAccessCore._databaseFiles.Remove(tmpPath);
            }
        }

        /// <summary>
        /// データベースファイルパスを取得します。
        /// </summary>
        /// <returns>データベースファイルパスの一覧</returns>
        public static string[] GetDatabaseFiles()
        {
            // The list is built lazily under the lock. Leftover rotation .tmp files are resolved
            // first, so the scan sees the final set of .db files. Callers get a copy, so later Add
            // and Remove calls do not change an array already returned.
            lock (DBAccessCore._databaseFilesLock)
            {
                // ファイル名のみのリスト
                if (DBAccessCore._databaseFiles == null)
                {
                    NormalizeRotationTemporaryFiles();
                    DBAccessCore._databaseFiles = SearchDatabaseFiles();
                }
                return DBAccessCore._databaseFiles.ToArray();
            }
        }

        /// <summary>
        /// 指定テーブルのデータベースファイル名を取得しますFULL ROTATE
        /// </summary>
        /// <param name="isAllDB">指定種類すべてのデータベースファイル名を取得するか否か</param>
        /// <param name="tableNames">テーブル名</param>
        /// <returns>データベースファイル名</returns>
        public static string[] GetDbNames(bool isAllDB, params string[] tableNames)
        {
            ArgumentChecker.ThrowIfNull(tableNames, "tableNames");
            // Rotation of each table's base file is cancelled before its name is handed out, since
            // callers go on to open these files.
            DBAccessCore.RotationExecMgr.Cancel(tableNames.Select(a => a + ".db").ToArray());

            var list = new List<string>();
            foreach (var name in tableNames)
            {
                // Each base name comes first. With isAllDB its rotated files follow in ascending
                // name order, e.g. alert_log.db, alert_log_00000001.db, alert_log_00000002.db.
                list.Add(string.Format("{0}.db", name).ToLowerInvariant());
                if(isAllDB)
                {
                    list.AddRange(GetRotationDbNames(name));
                }
            }
            
            return list.ToArray();
        }

        /// <summary>
        /// 指定テーブルの日付ローテートファイル名を取得します（basetable以外全部)
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <returns>テーブル名_日付.dbのリスト</returns>
        public static string[] GetRotationDbNames(string tableName)
        {
            ArgumentChecker.ThrowIfNull(tableName, "tableName");
            RotationExecMgr.Cancel(new string[] { tableName + ".db" });
            // The pattern requires the lower-cased table name followed by an underscore and
            // exactly eight digits, so both dated (yyyyMMdd) and indexed files match. Ordinal
            // sorting of the equal-width suffixes puts the oldest first.
            string dbName = string.Format(@"^{0}_\d{{8}}\.db$", tableName.ToLowerInvariant()); // テーブル名_yyyyMMdd.db"
            return DBAccessCore.GetDatabaseFiles()
                .Where(a => Regex.IsMatch(a, dbName, RegexOptions.IgnoreCase))
                .Select(a => a.ToLowerInvariant())
                .Select(a => a)
                .OrderBy(a => a)
                .ToArray();
        }

        /// <summary>
        /// 指定テーブルのインデックスローテートファイル名を取得します（basetable以外全部)
        /// </summary>
        /// <remarks>
        /// 指定テーブルの名前に_8桁の数字.dbのリストから最大値を見つけ
        /// ファイルパスの最大値に+1して返す
        /// </remarks>
        /// <param name="tableName">テーブル名</param>
        /// <returns>テーブル名_8桁の整数.db</returns>
        public static string GetRotationDbIndexNames(string tableName)
        {
            string strRet = string.Empty;
            ArgumentChecker.ThrowIfNull(tableName, "tableName");
            // Same pattern as GetRotationDbNames, but sorted descending so that rotDbs[0] holds
            // the highest eight-digit suffix.
            string dbName = string.Format(@"^{0}_\d{{8}}\.db$", tableName.ToLowerInvariant()); // テーブル名_yyyyMMdd.db"
            string[] rotDbs = DBAccessCore.GetDatabaseFiles()
                .Where(a => Regex.IsMatch(a, dbName, RegexOptions.IgnoreCase))
                .Select(a => a.ToLowerInvariant())
                .Select(a => a)
                .OrderByDescending(a => a)
                .ToArray();
            string maxNo = "0";
            if (rotDbs.Count() > 0)
            {
                // All non-digits of the newest name are stripped and the number is incremented.
                // For example, firmware_file_info_00000007.db gives 7, and the result is
                // firmware_file_info_00000008.db under the database directory. With no rotated
                // files, maxNo stays "0" and the first name ends in 00000001.
                Regex rp = new Regex(@"[^0-9]");
                maxNo = rp.Replace(rotDbs[0], "");
            }
            strRet = string.Format("{0}_{1:D8}.db",tableName,int.Parse(maxNo)+1);
            return Path.Combine(DBAccessCore.GetDatabaseDirectory(), strRet);
        }

        /// <summary>
        /// 指定テーブルのデータベースファイル名を取得します
        /// </summary>
        /// <param name="tableNames">テーブル名</param>
        /// <returns>データベースファイル名</returns>
        public static string[] GetDbNames(params string[] tableNames)
        {
            // Base files only, without their rotated files.
            return DBAccessCore.GetDbNames(false, tableNames);
        }

        /// <summary>
        /// データベースファイル名から、ALIAS名(拡張子を除いたファイル名)を取得します。
        /// </summary>
        /// <param name="dbName">データベースファイルのフルパス名</param>
        /// <returns>データベースファイルのALIAS名</returns>
        public string GetAlias(string dbName)
        {
            // The alias is the file name without extension. It is empty when that name equals the
            // lower-cased DataSource of the open connection, which marks the main database.
            var fileName = Path.GetFileNameWithoutExtension(dbName);
            if (null != this.DatabaseConnection)
            {
                var mainDBFile = this.DatabaseConnection.DataSource.ToLowerInvariant();
                if (fileName == mainDBFile)
                    return "";
            }
            return fileName;
        }

        /// <summary>
        /// 指定した仕様で、データベースファイルの完全なパスを取得します。
        /// </summary>
        /// <param name="dbFileName">データベースファイル名またはフルパス</param>
        /// <returns>データベースパス</returns>
        public static string GetDbPath(string dbFileName)
        {
            ArgumentChecker.ThrowIfNullOrEmpty(dbFileName, "dbFileName");

            string name;
            // A name containing ':' or a backslash is treated as a path and kept as given.
            // Anything else is joined to the database directory. Either way the result is
            // lower-cased, so paths and list entries compare in lower case.
            if (Regex.IsMatch(dbFileName, @":"))
            {
                name = dbFileName;
            }
            else if (Regex.IsMatch(dbFileName, @"\\"))
            {
                name = dbFileName;
            }
            else
            {
                // A bare name such as alert_log.db becomes <database directory>\alert_log.db,
                // lower-cased.
                name = Path.Combine(GetDatabaseDirectory(), dbFileName);
            }
            return name.ToLowerInvariant();
        }

        /// <summary>
        /// データベースパスから、ローテーション前のベースのテーブル名を拡張子なしで取得します
        /// </summary>
        /// <param name="dbPath">データベースパス</param>
        /// <returns>テーブル名</returns>
        private static string GetTableName(string dbPath)
        {
            // Strips a trailing underscore plus eight digits, so alert_log_00000003.db and
            // alert_log.db both give alert_log.
            return Regex.Replace(Path.GetFileNameWithoutExtension(dbPath), @"_\d{8}$", "").ToLowerInvariant();
        }

        /// <summary>
        /// 指定テーブルのローテートファイル名を取得する
        /// </summary>
        /// <remarks>
        /// ローテーションの種類によって通常ファイル時のファイルを作る
        /// </remarks>
        /// <param name="tableName">テーブル名</param>
        /// <param name="type">ローテーションの種類</param>
        /// <returns>新しい名前のローテートファイル名</returns>
        private static string GetRotationDbPath(string tableName, DBAccessCore.RottationFileType type)
        {
            string pathName = string.Empty;

            // Date rotation names the file after today's local date in yyyyMMdd form. Index
            // rotation takes the next eight-digit number after the highest existing one.
            if (DBAccessCore.RottationFileType.DATE == type)
            {
                pathName = DBAccessCore.GetDbPath(string.Format("{0}_{1}.db", tableName, System.DateTime.Now.ToString("yyyyMMdd")));
            }
            else
            {
                pathName = GetRotationDbIndexNames(tableName);
            }
            return pathName;
        }

        /// <summary>
        /// パスから最新のファイルか見分けるのに必要なキーを取り出す
        /// </summary>
        /// <param name="path">データベースパス</param>
        /// <returns>ファイル名が_(8桁の整数)で終わればそのファイル名。それ以外(普通のファイル名)ならばファイル名_99999999</returns>
        private static string DbPathToSortKey(string path)
        {
            string fileName = Path.GetFileNameWithoutExtension(path);
            // Giving a base file the key table_99999999 places it after every rotated file of the
            // same table in ascending key order.
            if (Regex.IsMatch(fileName, @"_\d{8}$"))
            {
                // 想定どおりのファイル名
                return fileName;
            }
            // 存続用のファイル名
            return fileName + "_99999999";
        }

        /// <summary>
        /// データベースファイル名ソートします
        /// </summary>
        /// <remarks>
        /// 順序表と、日付ローテーション、インデックスローテーションファイルが一緒になったものをローテーションしているので、基準が不明になるため、
        /// ファイル名から半ばルールを作りファイル名をまとめる
        /// </remarks>
        /// <param name="fileNames">データベースファイル名一覧</param>
        /// <param name="isDesc">降順か否か</param>
        /// <returns>ソートされたファイル名一覧</returns>
        public static System.Collections.Generic.IEnumerable<string> SortDbNames(System.Collections.Generic.IEnumerable<string> fileNames, bool isDesc)
        {
            // 実際の並び順は、比較するために
            //   テーブル(普通のファイル)->テーブル名_99999999
            //   その他->ファイル名そのまま
            return fileNames.OrderOrThenBy((a) => DBAccessCore.DbPathToSortKey(a), isDesc);
        }

        /// <summary>
        /// 指定テーブルの日付ローテートファイル名のROWIDの最大値を取得する
        /// </summary>
        /// <remarks>
        /// 新規データベースにINSERTすると、その新規データベースのROWIDは1になる。
        /// ローテートファイルとROWIDが重複しないように、この処理を入れている
        /// </remarks>
        /// <param name="tableName">テーブル名</param>
        /// <returns>ローテートファイルのROWIDの最大値(ない場合0)</returns>
        private static long GeMaxRowIdFromRrotationDB(string tableName)
        {
            long lMaxRowId = 0;

            // Rotated files are visited newest name first. The loop stops at the first file whose
            // table has a non-null MAX(rowid), so empty rotated files are passed over and older
            // files are not read. With no rotated files, or only empty ones, the result is 0 and
            // ExecuteNonQuery leaves the rowid as it is.
            foreach (var dbFile in DBAccessCore.GetRotationDbNames(tableName).OrderByDescending((a) => a))
            {
                using (var dbAccess = new DBAccessCore())
                {
                    dbAccess.Open(dbFile);
                    // Uses the overload that cancels rotation on this file. The break leaves
                    // through both using blocks, so the connection is still disposed.
                    using (var reader = dbAccess.ExecuteReader(String.Format("SELECT MAX(rowid) FROM [{0}]", tableName)))
                    {
                        if(reader.HasRows)
                        {
                            reader.Read();
                            if(!reader.IsDBNull(0))
                            {
                                lMaxRowId = reader.GetInt64(0);
                                break;
                            }
                        }
                    }
                    dbAccess.Close();
                }
            }

            return lMaxRowId;
        }

        /// <summary>
        /// ローテーション用一時ファイルをロールバックする
        /// </summary>
        /// <param name="tempPath">テンポラリファイルパス</param>
        /// <param name="isSrcRollback">srcのファイルも戻す必要があるかどうか</param>
        private static void RollbackRotationTemporaryFile(string tempPath, bool isSrcRollback)
        {
            // Acts only if the .tmp file exists. When isSrcRollback is set, its rows are first
            // copied back into the base table. The .tmp file is deleted in both cases.
            if (File.Exists(tempPath))
            {
                if (isSrcRollback)
                {
                    // src.dbにrowidが0のデータを挿入する。但しキーが被ったら諦める
                    // テーブル名を取得
                    string baseTableName = GetTableName(Regex.Replace(tempPath, @"\.tmp$", ""));
                    // For example, alert_log_00000003.db.tmp gives table alert_log and base file
                    // alert_log.db in the database directory.
                    string baseDbName = GetDbPath(baseTableName + ".db");
                    var db = new DBAccessCore();
                    // The temporary file is attached to the base database so its rows can be
                    // selected through its alias. With INSERT OR FAIL, rows copied before a key
                    // conflict are kept.
                    db.Open(baseDbName, tempPath);
                    db.BeginTransaction();
                    db.ExecuteNonQuery(false,
                        $"INSERT OR FAIL INTO [{baseTableName}] SELECT * FROM [{db.GetAlias(tempPath)}].[{baseTableName}]");
                    db.Commit();
                    db.Close();
                }
                File.Delete(tempPath);
            }
        }

        /// <summary>
        /// rotationテンポラリファイルが見つかったら、対象データベースを確認し、ロールバックを試みる
        /// </summary>
        private static void NormalizeRotationTemporaryFiles()
        {
            // Called from GetDatabaseFiles under the list lock, before the list exists. It settles
            // each rotation .tmp file either by discarding it or by finishing the rename.
            DirectoryInfo di = new DirectoryInfo(DBAccessCore.GetDatabaseDirectory());
            var targetFiles = di.EnumerateFiles("*.tmp", SearchOption.TopDirectoryOnly)
                .Select(fi => fi.FullName.ToLowerInvariant())
                .Where((a) => Regex.IsMatch(a, @"\.tmp$"));
            foreach (var tempPath in targetFiles)
            {
                // A -journal file beside the .tmp means the write into it did not finish, and the
                // source was not changed. So the .tmp file and every companion named after it with
                // a "-" suffix are deleted.
                if (File.Exists(tempPath + "-journal"))
                {
                    // データベースへの書き込み中であれば消してしまう(元テーブルは未変化だから自然と復元状態になる)
                    File.Delete(tempPath);
                    // テンポラリの付随ファイル(-journalなど)も削除する
                    foreach (var path in Directory.GetFiles(DBAccessCore.GetDatabaseDirectory(), Path.GetFileName(tempPath) + "-*"))
                    {
                        File.Delete(path);
                    }
                    continue;
                }
                else
                {
                    // テンポラリファイル名から拡張子.tmpを除いたローテートファイル名
                    string tempRollPath = Regex.Replace(tempPath, @"\.tmp$", "");
                    // テーブル名を取得
                    string baseTableName = GetTableName(tempRollPath);
                    // ローテーション前の存在データベース名
                    string baseDbPath = DBAccessCore.GetDbNames(new string[] { baseTableName })[0];

                    // Rows present in the finished .tmp file are deleted from the base table by
                    // rowid, so each row ends up in only one file. Then the .tmp file is renamed
                    // to its rotated name. GetDbNames returns a bare file name, which Open
                    // resolves under the database directory.
                    try
                    {
                        using (var db = new DBAccessCore())
                        {
                            db.Open(baseDbPath, tempPath);
                            db.BeginTransaction();
                            db.ExecuteNonQuery($"DELETE FROM [{baseTableName}] WHERE rowid IN (SELECT rowid FROM [{db.GetAlias(tempPath)}].[{baseTableName}])");
                            db.Commit();
                            db.Close();
                        }
                        // 問題なく出来ていたら、テンポラリファイルをローテートファイル名にする
                        File.Move(tempPath, tempRollPath);
                    }
                    catch (SQLiteException ex)
                    {
                        // SQLite error code 1 with "no such table:" means the .tmp file lacks the
                        // table, so it holds nothing to keep and is deleted. Any other SQLite
                        // error propagates out of GetDatabaseFiles.
                        if (ex.ResultCode == SQLiteErrorCode.Error &&    // 1
                            Regex.IsMatch(ex.Message, "no such table\\:", RegexOptions.IgnoreCase))
                        {
                            // 出来てしまったテーブルは無効なので削除する
                            File.Delete(tempPath);
                            continue;
                        }
                        else
                            throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// データベースアクセスを中断します
        /// </summary>
        public void Cancel()
        {
            // Does nothing when no connection is open. Otherwise it interrupts whatever command is
            // running on this connection.
            if (null == this.DatabaseConnection)
                return;
            this.DatabaseConnection.Cancel();
        }
    }
}
