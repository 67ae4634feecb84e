/*
 * Runs database rotation work so that at most one rotation per database file name is in progress
 * in the process at a time. Execute registers a RotationTask under the lowercased file name in a
 * shared dictionary. It then runs the caller's action on the current thread with a new
 * DBAccessCoreMultiple and removes the entry in a finally block. Other threads use Cancel and
 * IsProcessing to look up the same keys. Cancel flags the task, cancels its DB access and blocks
 * until the action returns. Every dictionary access happens under a lock on the dictionary itself.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <remarks>
    /// <para>ローテーションタスクを実行するプロセスワイド・シングルトンクラスです。</para>
    /// <para>同じDBに対してローテーションを実行中のときは、新しいローテーションタスクは実行されません。</para>
    /// </remarks>
    internal sealed class RotationExecutionManager
    {
        /// <summary>
        /// Holds the state of one rotation run. Each flag has its own lock, so a cancelling thread
        /// can read or set one while the executing thread holds another.
        /// </summary>
        internal sealed class RotationTask
        {
            private readonly object _EnableCancelLock = new object();

            private readonly object _dbAccessLock = new object();
            private DBAccessCoreMultiple _dbAccess;

            private readonly object _isCancelLock = new object();
            private bool _isCancel;

            private readonly object _isRotatedLock = new object();
            private bool _isRotated;

            /// <summary>
            /// The event starts signaled, so Join returns at once if it is called before Execute.
            /// Execute resets it, signals it again when the action ends, and then disposes it.
            /// </summary>
            private System.Threading.ManualResetEventSlim _event = new System.Threading.ManualResetEventSlim(true);

            /// <summary>
            /// ローテーションの実行に使われるDBAccess
            /// </summary>
            private DBAccessCoreMultiple DBAccess
            {
                get { lock (_dbAccessLock)  return _dbAccess; }
                set { lock (_dbAccessLock)  _dbAccess = value; }
            }

            /// <summary>
            /// ローテーションタスクのキャンセルが要求されたかどうか
            /// </summary>
            public bool IsCancel
            {
                get { lock (_isCancelLock) return _isCancel; }
                set { lock (_isCancelLock) _isCancel = value; }
            }

            /// <summary>
            /// ローテーションが実行されたかどうか
            /// </summary>
            public bool IsRotated
            {
                get { lock (_isRotatedLock) return _isRotated; }
                set { lock (_isRotatedLock) _isRotated = value; }
            }

            /// <summary>
            /// このタスクを中断し、現在のインスタンスのローテーションを中断して、ローテーションタスクのキャンセルを要求します。
            /// </summary>
            /// <remarks>ローテーションの実行が完了するまで待機します。</remarks>
            public void Cancel()
            {
                this.IsCancel = true;    // 最初の一手はローテーション中断要求

                // The field is read under the same lock the DBAccess setter uses. Before Execute
                // assigns an instance, the field is null and nothing is cancelled.
                lock (_dbAccessLock)
                {
                    if (_dbAccess != null)
                        _dbAccess.Cancel();
                }

                // Join blocks until Execute signals the event. Once the event has been disposed,
                // Join returns through the caught ObjectDisposedException.
                this.Join();
            }

            /// <summary>
            /// 現在のスレッドで呼び出しローテーションタスクを実行し、完了するまで現在のスレッドを一時中断します。
            /// </summary>
            /// <param name="rotationAction"></param>
            public void Execute(Func<RotationTask, DBAccessCoreMultiple, bool> rotationAction)
            {
                _event.Reset();

                try
                {
                    // The new instance is published through DBAccess before the action runs, so a
                    // concurrent Cancel can reach it. The using block disposes it whether the
                    // action returns or throws.
                    using (var da = this.DBAccess = new DBAccessCoreMultiple())
                    {
                        // If the action throws, IsRotated keeps its previous value, which is false
                        // for a new task.
                        this.IsRotated = rotationAction(this, da);
                    }
                }
                finally
                {
                    // Set runs before Dispose so that threads already waiting in Join are released
                    // first.
                    _event.Set();
                    _event.Dispose();
                }
            }

            /// <summary>
            /// このローテーションの実行、キャンセルが完了するまでwaitします。
            /// </summary>
            public void Join()
            {
                try
                {
                    _event.Wait();
                }
                catch (ObjectDisposedException)
                {
                    // OK
                }
            }
        }

        private static readonly RotationExecutionManager _singleton = new RotationExecutionManager();

        /// <summary>
        /// Maps a lowercased DB file name to its running task. An entry exists only from
        /// registration until the finally block of Execute.
        /// </summary>
        private Dictionary<string, RotationTask> _rotationTaskList = new Dictionary<string, RotationTask>();

        private RotationExecutionManager()
        {
        }
        /// <summary>
        /// このプロセスで利用可能なRotationExecutionManagerオブジェクトを返します。
        /// </summary>
        public static RotationExecutionManager GetInstance()
        {
            return _singleton;
        }
        /// <summary>
        /// action パラメータで指定されたメソッドをローテーションタスクとして実行します。
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="rotationAction">ローテーションタスクとして実行するアクション。パラメータにそのパスへ対する現在のローテーションタスク、DBAccessを得ます。</param>
        /// <remarks>
        /// 既に dbName が示すDBに対してローテーションを行っている場合、指定メソッドは実行されません。
        /// ここで指定したメソッドの戻り値は、 IsRotated プロパティに格納されます。
        /// </remarks>
        public void Execute(string dbName, Func<RotationTask, DBAccessCoreMultiple, bool> rotationAction)
        {
            // For example, paths in different folders ending in Log.db and log.db both give the
            // key "log.db", so their rotations exclude each other.
            var key = Path.GetFileName(dbName).ToLower();    // ローテーションタスクの衝突検査には、DBの絶対パスではなくDBのファイル名を使用する（FirmwareDbAccesser環境対策）
            RotationTask task = null;

            lock (_rotationTaskList)
            {
                // The lookup and the Add happen under one lock, so two threads cannot both
                // register the same key.
                if (_rotationTaskList.TryGetValue(key, out task))
                    return;    // 別のスレッドでローテーションを実行しているので、実行しない

                _rotationTaskList.Add(key, task = new RotationTask());
            }

            try
            {
                task.Execute(rotationAction);
            }
            finally
            {
                // The entry is removed even when the action throws, so a failed rotation does not
                // block later ones for the same file name.
                lock (_rotationTaskList)
                    _rotationTaskList.Remove(key);
            }
        }

        /// <summary>
        /// 指定したDBに対して実行されているローテーションタスクをキャンセルしようとします。
        /// </summary>
        /// <remarks>
        /// すでにローテーションタスクを行っていないか、間に合わなかった場合はキャンセルされませんが、true が返ります。
        /// ローテーションタスクは今すぐ中断しますが、現在実行しているトランザクションなどが終わるまでブロックします。
        /// </remarks>
        public bool Cancel(params string[] dbNames)
        {
            RotationTask task = null;

            lock (_rotationTaskList)
            {
                if (_rotationTaskList.Count > 0)
                {
                    // TryGetValue sets task to null on a miss. After the loop, task holds the
                    // first matching name's task, or null if no name matched. For example, with
                    // a.db and b.db both running, only the a.db task is cancelled.
                    foreach (var dbName in dbNames)
                    {
                        var key = Path.GetFileName(dbName).ToLower();
                        if (_rotationTaskList.TryGetValue(key, out task))
                            break;
                    }
                }
            }

            if (task == null)
                return true;    // ローテーションを実行していないか、取得中に間に合わなかったとして true を返します。

            // This call is made outside the dictionary lock, so other Execute, Cancel and
            // IsProcessing calls are not held up while it blocks.
            task.Cancel();

            // Returns false only when the action finished and returned true. If the action
            // returned false or threw, the result is true.
            return !task.IsRotated;
        }

        /// <summary>
        /// 指定したDBに対して実行されているローテーションタスクがあるかどうかの状態を返します。
        /// </summary>
        public bool IsProcessing(params string[] dbNames)
        {
            lock (_rotationTaskList)
            {
                if (_rotationTaskList.Count > 0)
                {
                    foreach (var dbName in dbNames)
                    {
                        var key = Path.GetFileName(dbName).ToLower();
                        if (_rotationTaskList.ContainsKey(key))
                            return true;    // 別スレッドでローテーション中なら true を返す
                    }
                }

                return false;    // してない
            }
        }
    }
}
