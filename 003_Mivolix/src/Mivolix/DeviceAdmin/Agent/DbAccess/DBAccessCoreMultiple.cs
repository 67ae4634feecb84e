/*
 * Groups several DBAccessCore instances so they are opened, committed, rolled back, cancelled and
 * released together. Open and CreateAndOpen add a core to the list only after it opened; Commit,
 * Rollback, Close and Cancel then walk the list in opening order, with Commit optionally reversed.
 * Dispose releases every core and empties the list.
 */
using System;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.DbAccess {
    /// <summary>データベースアクセス共通</summary>
    internal sealed class DBAccessCoreMultiple : IDisposable {
        /// <summary>デストラクタ</summary>
        ~DBAccessCoreMultiple() {
            // The finalizer falls back to Dispose so owned cores are still released.
            Dispose();
        }

        /// <summary>リソースの解放</summary>
        public void Dispose() {
            // The list is left empty, so a second Dispose or a later Close does nothing.
            foreach (var core in _coreList) {
                core.Dispose();
            }
            _coreList.Clear();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// データベースファイルの新規オープン(破棄後に新規作成)
        /// </summary>
        /// <param name="dbFile">データベースファイル配列</param>
        public DBAccessCore CreateAndOpen(params string[] dbFile) {
            DBAccessCore db = null;
            try {
                db = new DBAccessCore();
                db.CreateAndOpen(dbFile);
                _coreList.Add(db);
                return db;
            }
            catch {
                // A core that failed to open is disposed here and never enters the list.
                if (db != null) { db.Dispose(); }
                throw;
            }
        }

        /// <summary>
        /// データベースファイルのオープン
        /// </summary>
        /// <param name="dbFile">データベースファイル配列</param>
        public DBAccessCore Open(params string[] dbFile) {
            DBAccessCore db = null;
            try {
                db = new DBAccessCore();
                db.Open(dbFile);
                _coreList.Add(db);
                return db;
            }
            catch {
                if (db != null) { db.Dispose(); }
                throw;
            }
        }

        /// <summary>
        /// データベースファイルのオープン後にトランザクション開始
        /// </summary>
        /// <param name="dbFile">データベースファイル配列</param>
        public DBAccessCore OpenAndBeginTransaction(params string[] dbFile) {
            var ret = Open(dbFile);
            // If BeginTransaction throws, the opened core is already in the list, so Dispose or
            // Close still releases it.
            ret.BeginTransaction();
            return ret;
        }

        /// <summary>データベースアクセスを管理するリストの個数</summary>
        public int Count {
            get { return _coreList.Count; }
        }

        /// <summary>
        /// データベースアクセス管理クラスの取得
        /// </summary>
        /// <param name="index">リストのインデックス</param>
        /// <returns>データベースアクセス管理クラス</returns>
        public DBAccessCore this[int index] {
            get { return _coreList[index]; }
        }

        /// <summary>
        /// コミット
        /// </summary>
        /// <param name="isLIFO">
        ///     リストに登録した順番の反対の順番でコミットを行うか<br/>
        ///     デフォルトはfalse
        /// </param>
        public void Commit(bool isLIFO = false) {
            if (isLIFO) {
                // Reverse order commits the most recently opened core first. A core without a
                // transaction just returns false, and an exception stops the loop, leaving the
                // remaining cores uncommitted.
                for (int i = _coreList.Count - 1; i >= 0; i--) {
                    _coreList[i].Commit();
                }
                return;
            }
            foreach (var core in _coreList) {
                core.Commit();
            }
        }

        /// <summary>
        /// ロールバック
        /// </summary>
        public void Rollback() {
            foreach (var core in _coreList) {
                core.Rollback();
            }
        }

        /// <summary>
        ///  データベース接続のクローズ
        /// </summary>
        public void Close() {
            foreach (var core in _coreList) {
                core.Close();
            }
            // Dispose empties the list after closing, so Count becomes 0 and earlier indices are
            // no longer valid.
            Dispose();
        }

        /// <summary>データベースアクセスのキャンセル</summary>
        public void Cancel() {
            foreach (var core in _coreList) {
                core.Cancel();
            }
        }

        /// <summary>
        /// Holds the owned cores in opening order; Count, the indexer and every group operation
        /// read this list.
        /// </summary>
        private List<DBAccessCore> _coreList = new List<DBAccessCore>();
    }
}
