/*
 * Wraps a System.Data.SQLite connection that opens one database file and attaches others, runs
 * queries and transactions, and rotates oversized per-table files into dated copies. Files live in
 * one static directory: a base file is named [table].db, and a rotated file is [table]_ plus eight
 * digits from the current date, plus .db. A lazily filled, lock-guarded static list caches their
 * lowercase names. Before a public query, an instance cancels any rotation running on the files it
 * opened, through the shared RotationExecutionManager. A rotation runs on a background task: it
 * waits, takes an exclusive lock, copies all rows into a .tmp file, deletes them from the source,
 * commits and then renames the file. Leftover .tmp files are repaired the first time the file list
 * loads, and an insert whose rowid restarts at 1 is renumbered past the rotated rows.
 */
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Mivolix.DeviceAdmin.Agent.DbAccess {
    /// <summary>データベースアクセス共通</summary>
    internal sealed class DBAccessCore : IDisposable {
        /// <summary>ローテーション実行管理</summary>
        private static RotationExecutionManager RotationExecMgr {
            // Resolves the shared manager on every access, so all instances and the static
            // rotation code see the same rotation state.
            get { return RotationExecutionManager.GetInstance(); }
        }

        /// <summary>データベースファイル配列</summary>
        private string[] OpenDatabaseFiles {
            // Holds the files passed to the last Open, main file first; CancelRotation uses this
            // set to find a rotation working on the same files.
            get; set;
        }

        /// <summary>データベース接続管理クラスのインスタンス</summary>
        private SQLiteConnection DatabaseConnection { get; set; }

        /// <summary>データベースアクセストランザクション管理クラスのインスタンス</summary>
        private System.Data.Common.DbTransaction DatabaseTransaction { get; set; }

        /// <summary>ローテーション対象ファイルサイズ</summary>
        private const long ROTATE_SIZE = 1073741824; // [byte]1G

        /// <summary>ローテーション最大リトライ回数</summary>
        private const int ROTATE_RETRY_MAX = 2;

        /// <summary>ローテーション不達時のリトライディレイ時間</summary>
        private const int ROTATE_RETRY_DELAY_TIME = 30000; // [ms]30s

        /// <summary>ローテーション開始遅延時間</summary>
        private const long ROTATE_START_DELAY_TIME = 30000; // [ms]30s

        /// <summary>データベースディレクトリパス</summary>
        private static string databaseDirectory { get; set; }

        /// <summary>
        /// Guards _databaseFiles; every read or change of the cached name list happens inside this
        /// lock.
        /// </summary>
        private static readonly object _databaseFilesLock = new object();
        /// <summary>
        /// Caches the lowercase .db file names of the database directory. It is null until the
        /// first GetDatabaseFiles call fills it, and AddDatabaseFile and RemoveDatabaseFile
        /// dereference it, so they expect it to be filled already.
        /// </summary>
        static private List<string> _databaseFiles = null;

        /// <summary>直前のInsert文で付け替えた行ID</summary>
        private long _lastInsertLowId;

        /// <summary>コンストラクタ</summary>
        public DBAccessCore() {
            DatabaseConnection = null;
            DatabaseTransaction = null;
        }

        /// <summary>デストラクタ</summary>
        ~DBAccessCore() {
            // The finalizer falls back to Dispose so an open connection is still released; an
            // explicit Dispose suppresses this call.
            Dispose();
        }

        /// <summary>リソースの破棄（例外無し）</summary>
        /// <param name="obj">保有インタフェースのインスタンス</param>
        private static void AbortDispose(IDisposable obj) {
            // Only ObjectDisposedException is swallowed; any other exception from Dispose still
            // propagates.
            try {
                if (obj != null) { obj.Dispose(); }
            }
            catch (ObjectDisposedException) {
                // ここは例外を投げない
            }
        }

        /// <summary>リソースの解放</summary>
        public void Dispose() {
            // Close runs first so a pending transaction is rolled back and the connection is
            // closed, with every exception ignored; the disposals below release whatever Close
            // left behind.
            AbortDatabaseConnect();
            AbortDispose(DatabaseTransaction);
            DatabaseTransaction = null;
            AbortDispose(DatabaseConnection);
            DatabaseConnection = null;

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// データベースファイルのオープン
        /// </summary>
        /// <param name="isCreate">新規作成するか</param>
        /// <param name="dbFiles">データベースファイル配列</param>
        private void Open(bool isCreate, params string[] dbFiles) {
            // At least one file is required, because the first file becomes the main database of
            // the connection.
            ArgumentChecker.ThrowIfNull(dbFiles, "dbFiles");
            if (dbFiles.Count() == 0) { throw new ArgumentException("dbFiles element is none."); }

            // GetDbPath turns a bare name into a lowercase path under the database directory;
            // paths are passed through.
            DatabaseConnection = DBAccessUtility.GetConnection(GetDbPath(dbFiles.First()), isCreate);

            // Each further file is attached under its name without directory or extension, so
            // "c:\db\log.db" is reachable as [log].[table].
            foreach (var dbFile in dbFiles.Skip(1)) {
                DBAccessUtility.AttachDatabase(DatabaseConnection, GetDbPath(dbFile), GetAlias(dbFile));
            }

            // Recorded only after every attach succeeded; CancelRotation compares running
            // rotations against this set.
            OpenDatabaseFiles = dbFiles;

            // A fresh connection has no renumbered insert, so GetLastInsertRowId falls back to the
            // connection's own value.
            _lastInsertLowId = 0;


        }

        /// <summary>
        /// データベースファイルのオープン
        /// </summary>
        /// <param name="dbFiles">データベースファイル配列</param>
        public void Open(params string[] dbFiles) {
            Open(false, dbFiles);
        }

        /// <summary>
        /// データベースファイルの新規オープン(破棄後に新規作成)
        /// </summary>
        /// <param name="dbFiles">データベースファイル配列</param>
        public void CreateAndOpen(params string[] dbFiles) {
            Open(true, dbFiles);
        }

        /// <summary>
        ///  データベース接続のクローズ
        /// </summary>
        public void Close() {
            // Returns at once when nothing is open, so calling Close again is harmless.
            if (DatabaseConnection == null) { return; }

            // Any uncommitted transaction is rolled back before the connection closes, so Close
            // never commits.
            Rollback();
            if (DatabaseConnection != null) {
                DatabaseConnection.Close();
                DatabaseConnection.Dispose();
                DatabaseConnection = null;
            }
        }

        /// <summary>データベース接続のクローズ（例外無し）</summary>
        private void AbortDatabaseConnect() {
            try {
                Close();
            }
            catch {
                // pass
            }
        }

        /// <summary>
        /// 排他トランザクション開始
        /// </summary>
        public void BeginTransaction() {
            // Open must come first; only one transaction is tracked, and Commit, Rollback and
            // Close all act on this field.
            if (DatabaseConnection == null) { throw new MemberAccessException("dbConnection is null."); }

            DatabaseTransaction = DatabaseConnection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// 排他トランザクションのコミット
        /// </summary>
        public bool Commit() {
            // Returns false without touching the connection when no transaction was begun, so a
            // caller can commit a group of instances where only some began one.
            if (DatabaseTransaction == null) { return false; }

            DatabaseTransaction.Commit();
            DatabaseTransaction.Dispose();
            DatabaseTransaction = null;
            return true;
        }

        /// <summary>
        /// 排他トランザクションのロールバック
        /// </summary>
        public void Rollback() {
            if (DatabaseTransaction == null) { return; }

            DatabaseTransaction.Rollback();
            DatabaseTransaction.Dispose();
            DatabaseTransaction = null;
        }
        /// <summary>
        /// データベースアクセスのタイムアウト設定
        /// </summary>
        /// <param name="timeout">タイムアウトまでの時間（単位：ミリ秒）</param>
        public void SetTimeoutSpan(int timeout) {
            if (DatabaseConnection == null) { throw new MemberAccessException("dbConnection is null."); }

            // ExclusiveWait depends on DoRotation setting this to 1, so a probe on a locked file
            // gives up after this short timeout instead of waiting.
            DatabaseConnection.DefaultTimeout = timeout;
        }

        /// <summary>
        /// データベースの最新行ID取得
        /// </summary>
        public long GetLastInsertRowId() {
            if (DatabaseConnection == null) { throw new MemberAccessException("dbConnection is null."); }

            // A positive value means ExecuteNonQuery renumbered the last inserted row, and the
            // connection would still report the old rowid 1. The value is kept until the next
            // successful INSERT or Open.
            if (_lastInsertLowId > 0) {
                return _lastInsertLowId;
            }

            return DatabaseConnection.LastInsertRowId;
        }

        /// <summary>
        /// 動作中のローテーションスレッドをキャンセル
        /// </summary>
        private void CancelRotation() {
            // Only a rotation on this instance's files is cancelled. If the manager cannot cancel
            // it, the query is refused with an Interrupt error, which the rotation retry loop does
            // not count as a failure.
            if (RotationExecMgr.IsProcessing(OpenDatabaseFiles)) {
                if (!RotationExecMgr.Cancel(OpenDatabaseFiles)) {
                    throw new SQLiteException(SQLiteErrorCode.Interrupt, "interrupted");
                }
            }
        }

        /// <summary>
        /// データベース検索クエリ実行
        /// </summary>
        /// <param name="isRotationCancel">データベースのローテーションをキャンセルするか</param>
        /// <param name="sql">SQL文</param>
        /// <param name="args">設定値</param>
        private SQLiteDataReader ExecuteReader(bool isRotationCancel, string sql, params SQLiteParameter[] args) {
            if (DatabaseConnection == null) { throw new MemberAccessException("dbConnection is null."); }
            ArgumentChecker.ThrowIfNullOrEmpty(sql, "sql");

            // The rotation code passes false, so its own queries never cancel the rotation that is
            // running them.
            if (isRotationCancel) {
                CancelRotation();
            }

            return DBAccessUtility.ExecuteReader(DatabaseConnection, sql, args);
        }

        /// <summary>
        /// データベース登録・更新クエリ実行
        /// </summary>
        /// <param name="isRotationCancel">データベースのローテーションをキャンセルするか</param>
        /// <param name="sql">SQL文</param>
        /// <param name="args">設定値</param>
        /// <returns>操作行数</returns>
        public int ExecuteNonQuery(bool isRotationCancel, string sql, params SQLiteParameter[] args) {
            if (DatabaseConnection == null) { throw new MemberAccessException("dbConnection is null."); }
            ArgumentChecker.ThrowIfNullOrEmpty(sql, "sql");

            if (isRotationCancel) {
                CancelRotation();
            }

            int ret = DBAccessUtility.ExecuteNonQuery(DatabaseConnection, sql, args);
            // Any successful statement whose text contains "INSERT " in any case enters this
            // check, and the previously renumbered id is cleared first.
            if (ret > 0 && Regex.IsMatch(sql, "INSERT ", RegexOptions.IgnoreCase)) {
                _lastInsertLowId = 0;
                var rowId = DatabaseConnection.LastInsertRowId;
                // A rowid of 1 means the table was empty before this insert, as it is after a
                // rotation moved all rows out. The row is then moved past the highest rowid in the
                // rotated files so ids keep rising across files.
                if (rowId == 1) {
                    var match = Regex.Match(sql, "INSERT (OR [^ ]+ )?INTO ([^ \\(]+)", RegexOptions.IgnoreCase);
                    if (match.Success) {
                        // Strips a schema prefix, brackets and quotes. For example, "INSERT OR
                        // REPLACE INTO main.[log] (" gives group 2 "main.[log]", and the result is
                        // "log".
                        var tableName = Regex.Replace(match.Groups[2].Value, @"^.+\.", "").Trim(new char[] { '[', ']', '\'' });
                        var maxId = GeMaxRowIdFromRrotationDB(tableName);
                        if (maxId > 0) {
                            // For example, if the newest rotated file with rows has MAX(rowid)
                            // 5000, the new row moves from 1 to 5001 and GetLastInsertRowId
                            // returns 5001. When no rotated file has rows, maxId is 0 and the row
                            // keeps rowid 1.
                            var newRowId = maxId + 1;
                            if (DBAccessUtility.ExecuteNonQuery(DatabaseConnection,
                                    string.Format("UPDATE [{0}] SET ROWID=@newRowId WHERE ROWID=@oldRowid", tableName),
                                    DBAccessUtility.CreateParameter(DbType.Int64, "oldRowid", rowId),
                                    DBAccessUtility.CreateParameter(DbType.Int64, "newRowId", newRowId)
                                ) > 0) {
                                // Recorded only when the UPDATE actually moved a row.
                                _lastInsertLowId = newRowId;
                            }
                        }
                    }
                }
            }

            // The count comes from the caller's statement; the renumbering UPDATE is not included.
            return ret;
        }

        /// <summary>
        /// データベース検索クエリ実行
        /// </summary>
        /// <param name="sql">SQL文</param>
        /// <param name="args">設定値</param>
        public SQLiteDataReader ExecuteReader(string sql, params SQLiteParameter[] args) {
            // Public queries first cancel any rotation running on the same files.
            return ExecuteReader(true, sql, args);
        }

        /// <summary>
        /// データベース登録・更新クエリ実行
        /// </summary>
        /// <param name="sql">SQL文</param>
        /// <param name="args">設定値</param>
        /// <returns>操作行数</returns>
        public int ExecuteNonQuery(string sql, params SQLiteParameter[] args) {
            return ExecuteNonQuery(true, sql, args);
        }

        /// <summary>ローテーション実行</summary>
        public static void CheckAndRotateDbFile() {
            // Selects only base files (no eight-digit suffix) that have reached ROTATE_SIZE,
            // 1073741824 bytes. Each one gets its own background task, and this method returns
            // without waiting for them.
            var targetDbPaths = GetDatabaseFiles().
                Where(fn => !Regex.IsMatch(fn, @"_\d{8}\.db$", RegexOptions.IgnoreCase)).
                Select(fn => new FileInfo(GetDbPath(fn))).
                Where(fi => fi.Length >= ROTATE_SIZE).
                Select(fi => fi.FullName);
            foreach (var targetDbPath in targetDbPaths) {
                // ローテーションを別タスクで実行
                Task.Factory.StartNew(() => {
                    bool isRetry = false;
                    int failedCount = 0;
                    // An Interrupt error, raised when a query cancels the rotation, retries
                    // without being counted. Because failedCount is tested before it is increased,
                    // the fourth counted failure (count already 3) is rethrown and ends the task.
                    // Every retry first sleeps ROTATE_RETRY_DELAY_TIME, which is 30000 ms.
                    do {
                        // リトライ前に一定時間待機
                        if (isRetry) { Thread.Sleep(ROTATE_RETRY_DELAY_TIME); }
                        isRetry = false;
                        try {
                            DoRotation(targetDbPath);
                        }
                        catch (Exception e) {
                            isRetry = true;
                            // 中断されたときは失敗回数に数えずにリトライする
                            if ((e is SQLiteException) && ((e as SQLiteException).ResultCode == SQLiteErrorCode.Interrupt)) {
                                // continue jumps to the while test, where isRetry is already true,
                                // so the loop repeats after the delay.
                                continue;
                            }
                            // 最大回数より大きいとき
                            if (failedCount > ROTATE_RETRY_MAX) {
                                throw e;
                            }
                            failedCount++;
                        }
                    } while (isRetry);
                });
            }
        }

        private static void ThrowIfRotationCancel(RotationExecutionManager.RotationTask task) {
            // Turns a cancel request into the same Interrupt exception that CheckAndRotateDbFile
            // retries on.
            if (task.IsCancel) { throw new SQLiteException(SQLiteErrorCode.Interrupt, "interrupted"); }
        }

        private static void RotationStartDelay(RotationExecutionManager.RotationTask task) {
            // Waits about ROTATE_START_DELAY_TIME (30000 ms) in 1 ms sleeps, so a cancel request
            // can end the wait early. The stopwatch runs only around each check and sleep.
            using (var t = Task.Factory.StartNew(() => {
                Stopwatch sw = new Stopwatch();
                do {
                    sw.Start();
                    if (task.IsCancel) { break; }
                    Thread.Sleep(1);
                    sw.Stop();
                } while (sw.ElapsedMilliseconds < ROTATE_START_DELAY_TIME);
            })) {
                t.Wait();
                // Whether the wait ran out or was cut short, a pending cancel becomes an Interrupt
                // exception here.
                ThrowIfRotationCancel(task);
            }
        }

        private static bool ExclusiveWait(DBAccessCore dbAccess) {
            try {
                // Beginning an exclusive transaction and rolling it back at once shows that no
                // other connection holds the file, and nothing is written. Passing false keeps
                // this probe from cancelling the rotation that sends it.
                dbAccess.ExecuteNonQuery(false, "BEGIN EXCLUSIVE TRANSACTION; ROLLBACK");
                return true;
            }
            catch (SQLiteException e) {
                var errorCode = e.ResultCode;
                // Busy and Locked mean another connection still holds the file, so the caller
                // tries again; any other error is rethrown.
                if (errorCode == SQLiteErrorCode.Busy || errorCode == SQLiteErrorCode.Locked) {
                    return false;
                }
                throw e;
            }
        }

        private static void DoRotation(string srcPath) {
            // The manager runs this body for srcPath and supplies the cancel task and an access
            // object that owns the connections opened through it. The body returns false when
            // nothing was rotated.
            RotationExecMgr.Execute(srcPath, (task, dbAccess) => {
                // 一時ファイル名
                string tempPath = null;
                // 一時ファイルからの再開フラグ
                bool isNotSrcRollback = false;
                try {
                    // ローテーションの開始を遅らせる
                    RotationStartDelay(task);

                    // 排他ロックが取得できるまで待機する
                    using (var dbAccess1 = dbAccess.Open(srcPath)) {
                        dbAccess1.SetTimeoutSpan(1);
                        // Probes repeatedly until the lock is free and checks for cancellation
                        // between attempts.
                        while (ExclusiveWait(dbAccess1) == false) {
                            ThrowIfRotationCancel(task);
                        }
                    }

                    var fiSrc = new FileInfo(srcPath);
                    // Rechecked after waiting, because the file may be gone or smaller than when
                    // CheckAndRotateDbFile selected it.
                    if (fiSrc.Exists == false || fiSrc.Length < ROTATE_SIZE) { return false; }

                    var tableName = GetTableName(srcPath);
                    // The destination is [table]_yyyyMMdd.db for the current local date. The copy
                    // is built in a .tmp file beside it and renamed only when complete.
                    var dstPath = GetTodayRotationDbPath(tableName);
                    var tempDbPath = dstPath + ".tmp";

                    // ディストネーションファイルが存在する場合は既にローテーションが終わっているのでスキップ
                    if (File.Exists(tempDbPath) || File.Exists(dstPath)) { return false; }

                    // 一時ファイルは判定後に作成
                    tempPath = tempDbPath;

                    ThrowIfRotationCancel(task);

                    // The temp file is the main database and the source is attached under its
                    // alias, so unqualified table names write into the temp file.
                    using (var dbAccess1 = dbAccess.CreateAndOpen(tempPath, srcPath)) {
                        var srcAlias = dbAccess1.GetAlias(srcPath);
                        var dstTable = string.Format("[{0}]", tableName);
                        // For example, the source c:\db\log.db gives dstTable [log] and srcTable
                        // [log].[log].
                        var srcTable = string.Format("[{0}].[{1}]", srcAlias, tableName);

                        // AUTO_VACUUMを1(FULL)に設定(サイズ圧縮で回すと図った容量が確保できないため)
                        dbAccess1.ExecuteNonQuery(false, "PRAGMA auto_vacuum = 1");

                        // From here to Commit, the copy into the temp file and the delete from the
                        // source form one transaction, so a failure before Commit leaves the
                        // source rows in place.
                        dbAccess1.BeginTransaction();
                        // テーブル情報に紐づく全SQLを実行して移行先ファイルにスキーマ情報を作成
                        using (var reader = dbAccess1.ExecuteReader(false, string.Format("SELECT sql FROM [{0}].sqlite_master WHERE sql is not null ORDER BY rowid", srcAlias))) {
                            // Recreates every object recorded in the source's sqlite_master in the
                            // temp file, in rowid order.
                            while (reader.Read()) {
                                var sql = reader.GetString(0);
                                dbAccess1.ExecuteNonQuery(false, sql);
                            }
                        }
                        ThrowIfRotationCancel(task);

                        // ファイルサイズ確保
                        dbAccess1.ExecuteNonQuery(false, string.Format("UPDATE {0} SET rowid=rowid WHERE rowid=0", srcTable));
                        ThrowIfRotationCancel(task);

                        // データ挿入
                        dbAccess1.ExecuteNonQuery(false, string.Format("INSERT INTO {0} SELECT * FROM {1}", dstTable, srcTable));
                        ThrowIfRotationCancel(task);

                        // DELETE文はWHERE句を付けないと、AUTO_VACUUMが有効にならない
                        dbAccess1.ExecuteNonQuery(false, string.Format("DELETE FROM {0} WHERE rowid=rowid", srcTable));

                        ThrowIfRotationCancel(task);

                        dbAccess1.Commit();
                    }
                    // After the commit the rows exist only in the temp file, so from here on a
                    // failure must copy them back into the source.
                    isNotSrcRollback = true;

                    // The rename makes the rotated file visible, and its name is added to the
                    // cache so later lookups find it without rescanning the directory.
                    File.Move(tempPath, dstPath);
                    AddDatabaseFile(dstPath);
                    return true;
                }
                catch (Exception) {
                    // Releases every connection opened through the access object before the temp
                    // file is read or deleted.
                    dbAccess.Dispose();
                    // ロールバック処理
                    if (!string.IsNullOrEmpty(tempPath)) {
                        // Before the commit only the temp file is removed; after it, the temp rows
                        // are first copied back into the source.
                        RollbackRotationTemporaryFile(tempPath, isNotSrcRollback);
                    }
                    throw;
                }
            });
        }

        /// <summary>不要なローテーションDBの削除</summary>
        public static int DeleteUnnecessaryDbFile() {
            int count = 0;
            // Candidates are rotated files no larger than half of ROTATE_SIZE (536870912 bytes).
            // Only those whose table has no rows are deleted.
            var deleteTargetFiles = GetDatabaseFiles().
                Where(fn => Regex.IsMatch(fn, @"_\d{8}\.db$", RegexOptions.IgnoreCase)).
                Select(fn => new FileInfo(GetDbPath(fn))).
                Where(fi => fi.Length <= ROTATE_SIZE / 2).
                Select(fi => fi.FullName);

            List<Exception> exceptions = new List<Exception>();

            // A failure on one file does not stop the others. After all files are tried, the first
            // exception is rethrown and the deletion count is not returned.
            foreach (var path in deleteTargetFiles) {
                try {
                    if (!File.Exists(path)) { continue; }
                    var tableName = GetTableName(path);
                    var isEmpty = false;
                    using (var dbAccess = new DBAccessCore()) {
                        dbAccess.Open(path);
                        // The table inside a rotated file has the file's name without its suffix;
                        // a single row is enough to keep the file.
                        using (var reader = dbAccess.ExecuteReader(string.Format("SELECT rowid FROM [{0}] LIMIT 1", tableName))) {
                            isEmpty = !reader.HasRows;
                        }
                        dbAccess.Close();
                    }
                    if (isEmpty) {
                        // The name is removed from the cache before the file is deleted.
                        RemoveDatabaseFile(path);
                        File.Delete(path);
                        count++;
                    }
                }
                catch (Exception e) {
                    exceptions.Add(e);
                }
            }
            if (exceptions.Count > 0) {
                throw exceptions.First();
            }
            return count;
        }

        /// <summary>データベースディレクトリパス設定</summary>
        /// <param name="databaseDir">データベースディレクトリパス</param>
        public static void SetDatabaseDirectory(string databaseDir) {
            // Must be set before any path or file-list method runs, because GetDbPath,
            // SearchDatabaseFiles and NormalizeRotationTemporaryFiles all read it.
            databaseDirectory = databaseDir;
        }

        /// <summary>データベースディレクトリパス取得</summary>
        /// <returns>データベースディレクトリパス</returns>
        public static string GetDatabaseDirectory() {
            return databaseDirectory;
        }

        private static List<string> SearchDatabaseFiles() {
            var dir = new DirectoryInfo(databaseDirectory);
            // Names are lowercased, and the regex keeps only names that end exactly in .db.
            return dir.
                EnumerateFiles("*.db", SearchOption.TopDirectoryOnly).
                Select(fi => fi.Name.ToLower()).
                Where(a => Regex.IsMatch(a, @"\.db$")).
                ToList();
        }

        private static void AddDatabaseFile(string filePath) {
            lock (_databaseFilesLock) {
                // Names are stored lowercase without a directory, as SearchDatabaseFiles stores
                // them, so Contains prevents duplicates.
                var fileName = Path.GetFileName(filePath).ToLower();
                if (!_databaseFiles.Contains(fileName)) {
                    _databaseFiles.Add(fileName);
                }
            }
        }

        private static void RemoveDatabaseFile(string filePath) {
            lock (_databaseFilesLock) {
                var fileName = Path.GetFileName(filePath).ToLower();
                _databaseFiles.Remove(fileName);
            }
        }

        /// <summary>データベースディレクトリ内のデータベースファイル名取得</summary>
        /// <returns>データベースファイル名の配列</returns>
        public static string[] GetDatabaseFiles() {
            lock (_databaseFilesLock) {
                if (_databaseFiles == null) {
                    // On the first load, leftover .tmp files are repaired before the directory is
                    // scanned, so the files they are renamed to appear in the list.
                    NormalizeRotationTemporaryFiles();
                    _databaseFiles = SearchDatabaseFiles();
                }
                // A copy is returned so callers can enumerate it without holding the lock.
                return _databaseFiles.ToArray();
            }
        }

        /// <summary>[テーブル名].dbの配列を取得</summary>
        /// <param name="isAllDB">ローテーションで作成されたDBも含めて取得するか</param>
        /// <param name="tableNames">テーブル名</param>
        /// <returns>[テーブル名].dbの配列</returns>
        public static string[] GetDbNames(bool isAllDB, params string[] tableNames) {
            ArgumentChecker.ThrowIfNull(tableNames, "tableNames");

            // Cancels running rotations of the requested base files before their names are handed
            // out for opening.
            RotationExecMgr.Cancel(tableNames.Select(a => a + ".db").ToArray());
            List<string> ret = new List<string>();
            foreach (var tableName in tableNames) {
                ret.Add(string.Format("{0}.db", tableName).ToLower());
                // For example, GetDbNames(true, "Log") gives "log.db" followed by that table's
                // rotated names in ascending order.
                if (isAllDB) { ret.AddRange(GetRotationDbNames(tableName)); }
            }
            return ret.ToArray();
        }

        /// <summary>[テーブル名]_YYYYMMDD.dbの配列を取得／戻り値は[テーブル名]_YYYYMMDD.dbの配列</summary>
        /// <param name="tableName">テーブル名</param>
        /// <returns>[テーブル名]_YYYYMMDD.dbの配列</returns>
        public static string[] GetRotationDbNames(string tableName) {
            ArgumentChecker.ThrowIfNull(tableName, "tableName");

            RotationExecMgr.Cancel(new string[] { tableName + ".db" });
            // Matches only this table's rotated files; the lowercased table name is inserted
            // directly as regex text.
            string dbName = string.Format(@"^{0}_\d{{8}}\.db$", tableName.ToLower());
            return GetDatabaseFiles().
                Where(a => Regex.IsMatch(a, dbName, RegexOptions.IgnoreCase)).
                Select(a => a.ToLower()).
                OrderBy(a => a).
                ToArray();
        }

        /// <summary>[テーブル名].dbの配列を取得</summary>
        /// <param name="tableNames">テーブル名</param>
        /// <returns>[テーブル名].dbの配列</returns>
        public static string[] GetDbNames(params string[] tableNames) {
            return GetDbNames(false, tableNames);
        }

        /// <summary>データベースパスから拡張子を除いたエイリアスの取得</summary>
        /// <param name="dbName">データベース名(パスを含む)</param>
        /// <returns>データベースパスから拡張子を除いたエイリアスの取得</returns>
        public string GetAlias(string dbName) {
            // The alias is the file name without directory or extension, the same name Open
            // attaches a file under: "c:\db\log.db" gives "log".
            var ret = Path.GetFileNameWithoutExtension(dbName);

            // データソースが一致する場合はエイリアスを付けずにアクセスする
            if (DatabaseConnection != null && ret == DatabaseConnection.DataSource.ToLower()) {
                return "";
            }
            return ret;
        }

        /// <summary>データベースファイルパスを取得</summary>
        /// <param name="dbFileName">データベースファイル名(パスを含む)</param>
        /// <returns>データベースファイルパス</returns>
        public static string GetDbPath(string dbFileName) {
            ArgumentChecker.ThrowIfNullOrEmpty(dbFileName, "dbFileName");

            string dbPath;
            // A colon or a backslash means a path was passed, and it is used as is; only a bare
            // name is placed under the database directory. The result is always lowercase, so
            // "Log.db" becomes the lowercased directory path plus "\log.db".
            if (Regex.IsMatch(dbFileName, ":")) {
                dbPath = dbFileName;
            }
            else if (Regex.IsMatch(dbFileName, @"\\")) {
                dbPath = dbFileName;
            }
            else {
                dbPath = Path.Combine(databaseDirectory, dbFileName);
            }
            return dbPath.ToLower();
        }

        /// <summary>DBファイルパスからテーブル名を取得</summary>
        /// <param name="dbPath">DBファイルパス</param>
        /// <returns>テーブル名</returns>
        private static string GetTableName(string dbPath) {
            // Drops the extension and any eight-digit suffix, so "Log.db" and "log_" plus eight
            // digits plus ".db" both give "log".
            return Regex.Replace(Path.GetFileNameWithoutExtension(dbPath), "_\\d{8}$", "").ToLower();
        }

        /// <summary>本日分のローテーションDBファイルパスを取得</summary>
        /// <param name="tableName">テーブル名</param>
        /// <returns>本日分のローテーションDBファイルパス</returns>
        private static string GetTodayRotationDbPath(string tableName) {
            return GetDbPath(string.Format("{0}_{1}.db", tableName, DateTime.Now.ToString("yyyyMMdd")));
        }

        private static string DbPathToSortKey(string path) {
            var baseName = Path.GetFileNameWithoutExtension(path);
            // A base file gets the key suffix 99999999, which sorts after every eight-digit
            // suffix. In ascending order, "log" (key "log_99999999") therefore follows all of
            // log's rotated files.
            if (Regex.IsMatch(baseName, @"_\d{8}$")) {
                return baseName;
            }
            else {
                return baseName + "_99999999";
            }
        }

        /// <summary>DBファイルを新規、ローテーションの順番にソート</summary>
        /// <param name="fileNames">ソート対象DBファイル</param>
        /// <param name="isDesc">真のとき新規から降順</param>
        /// <returns>ソート済みDBファイル</returns>
        public static IEnumerable<string> SortDbNames(IEnumerable<string> fileNames, bool isDesc) {
            return fileNames.OrderOrThenBy(a => DbPathToSortKey(a), isDesc);
        }

        private static long GeMaxRowIdFromRrotationDB(string tableName) {
            long ret = 0;
            // Rotated files are read newest name first. The first file with a non-NULL MAX(rowid)
            // wins, and files without rows are skipped.
            foreach (var dbPath in GetRotationDbNames(tableName).OrderByDescending(a => a)) {
                using (var da = new DBAccessCore()) {
                    da.Open(dbPath);
                    using (var reader = da.ExecuteReader(string.Format("SELECT MAX(rowid) FROM [{0}]", tableName))) {
                        if (reader.HasRows) {
                            reader.Read();
                            if (!reader.IsDBNull(0)) {
                                ret = reader.GetInt64(0);
                                break;
                            }
                        }
                    }
                    da.Close();
                }
            }

            return ret;
        }

        /// <summary>ローテーション処理が途中で死んでいた場合などにロールバック処理を行い一時ファイルを破棄</summary>
        /// <param name="tempPath">一時ファイル名</param>
        /// <param name="isSrcRollback">一時ファイルから元ファイルにロールバックを行うか</param>
        private static void RollbackRotationTemporaryFile(string tempPath, bool isSrcRollback) {
            // 一時ファイルが生成されていたらロールバックを行う
            if (File.Exists(tempPath)) {
                // ローテーション元のファイルへのロールバック処理を行う
                if (isSrcRollback) {
                    // ローテーション元ファイルへのロールバックを実施
                    var tableName = GetTableName(Regex.Replace(tempPath, @"\.tmp$", ""));
                    // The source is the base file derived from the temp name: "log_" plus eight
                    // digits plus ".db.tmp" gives "log.db".
                    var srcPath = GetDbPath(tableName + ".db");
                    var dbAccess = new DBAccessCore();
                    // The source is the main database and the temp file is attached. INSERT OR
                    // FAIL raises an error when a copied row conflicts with a key already in the
                    // source.
                    dbAccess.Open(srcPath, tempPath);
                    dbAccess.BeginTransaction();
                    dbAccess.ExecuteNonQuery(false, string.Format(
                        "INSERT OR FAIL INTO [{0}] SELECT * FROM [{1}].[{0}]",
                        tableName, dbAccess.GetAlias(tempPath)));
                    dbAccess.Commit();
                    dbAccess.Close();
                }
                // The temp file is deleted after the copy back, or at once when it held no
                // committed rows.
                File.Delete(tempPath);
            }
        }

        private static void NormalizeRotationTemporaryFiles() {
            var tempFiles = new DirectoryInfo(databaseDirectory).
                EnumerateFiles("*.tmp", SearchOption.TopDirectoryOnly).
                Select(fi => fi.FullName.ToLower()).
                Where(a => Regex.IsMatch(a, @"\.tmp$"));

            foreach (var tempFile in tempFiles) {
                // A journal beside the temp file means its copy transaction did not finish, so the
                // source still holds the rows. The temp file and every file named like it plus a
                // "-" suffix are deleted.
                if (File.Exists(tempFile + "-journal")) {
                    File.Delete(tempFile);
                    foreach (var dbFile in Directory.GetFiles(databaseDirectory, Path.GetFileName(tempFile) + "-*")) {
                        File.Delete(dbFile);
                    }
                    continue;
                }
                // Otherwise the copy was committed, so rows whose rowid appears in the temp file
                // are deleted from the base file. The temp file is then renamed to the rotated
                // name, for example "log_NNNNNNNN.db.tmp" to "log_NNNNNNNN.db".
                var oldPath = Regex.Replace(tempFile, @"\.tmp$", "");
                var tableName = GetTableName(oldPath);
                // GetDbNames also cancels any rotation running on that base file.
                var database = GetDbNames(new string[] { tableName })[0];

                try {
                    using (var dbAccess = new DBAccessCore()) {
                        dbAccess.Open(database, tempFile);
                        dbAccess.BeginTransaction();
                        dbAccess.ExecuteNonQuery(
                            string.Format(
                                "DELETE FROM [{0}] WHERE rowid IN (SELECT rowid FROM [{1}].[{0}])",
                                tableName,
                                dbAccess.GetAlias(tempFile)));
                        dbAccess.Commit();
                        dbAccess.Close();
                    }

                    // 一時ファイルをローテーションDBとして確定する
                    File.Move(tempFile, oldPath);
                }
                catch (SQLiteException e) {
                    // "no such table" means the table is missing from the files, and the temp file
                    // is simply deleted; any other SQLite error stops the scan.
                    if (e.ResultCode == SQLiteErrorCode.Error && Regex.IsMatch(e.Message, "no such table:", RegexOptions.IgnoreCase)) {
                        File.Delete(tempFile);
                    }
                    else {
                        throw e;
                    }
                }
            }
        }

        /// <summary>データベースアクセスのキャンセル</summary>
        public void Cancel() {
            if (DatabaseConnection == null) { return; }
            // Asks the open connection to abort the command running on it; nothing happens when no
            // connection is open.
            DatabaseConnection.Cancel();
        }
    }

}
