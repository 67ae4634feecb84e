/*
 * Groups database writes from many threads into shared SQLite transactions so that several actions
 * are committed together. DBAccessDelayManager keeps one DBAccessDelay per set of database file
 * names, created on first request. Each DBAccessDelay.Execute call runs its action inside the
 * currently open transaction. It then waits up to DelayTimeMs for another caller to commit, or
 * commits itself once the delay passes or SameCommitMax actions have joined. Every caller in a
 * batch subscribes to OnCommit and OnException, so whichever thread commits or fails reports the
 * outcome to all of them.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.SQLite;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using log4net;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// Process-wide registry of DBAccessDelay instances, reachable only through the static Get
    /// because the constructor is private.
    /// </summary>
    internal class DBAccessDelayManager
    {
        private DBAccessDelayManager()
        {
        }

        private Dictionary<string, DBAccessDelay> _dbAccessDict = new Dictionary<string, DBAccessDelay>();

        /// <summary>
        /// Returns the cached instance for keyName or, if absent, builds one with the factory and
        /// caches it. Lookup and insertion share one lock, so concurrent first requests for a key
        /// create a single instance. A null factory, or a factory returning null, gives null and
        /// caches nothing.
        /// </summary>
        private DBAccessDelay Get(string keyName, Func<DBAccessDelay> funcDBAccessCreate)
        {
            lock (_dbAccessDict)
            {
                DBAccessDelay ret = null;
                if (!_dbAccessDict.TryGetValue(keyName, out ret))
                {
                    if (funcDBAccessCreate != null)
                    {
                        ret = funcDBAccessCreate();
                        if (ret != null)
                        {
                            _dbAccessDict.Add(keyName, ret);
                        }
                    }
                }
                return ret;
            }
        }

        private static DBAccessDelayManager _singleton = new DBAccessDelayManager();
        private static DBAccessDelayManager GetInstance() { return _singleton; }
        /// <summary>
        /// The key is the file names alone, sorted and joined by ";". For example, {"C:\\d\\b.db",
        /// "a.db"} and {"a.db", "E:\\b.db"} both give "a.db;b.db", so files with equal names in
        /// different folders share one instance.
        /// </summary>
        private static string DbNamesToKeyName(string[] dbNames)
        {
            return string.Join(";", dbNames.Select(a => Path.GetFileName(a)).OrderBy(a => a));
        }
        /// <summary>
        /// delayTimeMs and sameCommitMax take effect only for the call that creates the instance;
        /// later calls for the same key get the existing one with its original settings.
        /// </summary>
        public static DBAccessDelay Get(string[] dbNames, int delayTimeMs = 500, int sameCommitMax = 100)
        {
            return GetInstance().Get(DbNamesToKeyName(dbNames), () =>
            {
                return new DBAccessDelay(dbNames, delayTimeMs, sameCommitMax);
            }
            );
        }
    }

    internal class DBAccessDelay
    {
        private DBAccessCore _dbAccessCore;
        private int _commitTargetCount;
        private int _sameCommitMax;
        /// <summary>
        /// Limits concurrent Execute calls to SameCommitMax. It is created by the SameCommitMax
        /// setter, so the constructor must set that property before Execute can work.
        /// </summary>
        private SemaphoreSlim _semaphore;
        public string[] DatabaseNames { get; private set; }
        public int DelayTimeMs { get; private set; }
        /// <summary>
        /// Number of actions run in the open transaction since the last commit or failure; it is
        /// reset to 0 whenever that transaction is dropped.
        /// </summary>
        public int CommitTargetCount
        {
            get
            {
                lock (_commitTargetCountLock)
                {
                    return _commitTargetCount;
                }
            }
            private set
            {
                lock (_commitTargetCountLock)
                {
                    _commitTargetCount = value;
                }
            }
        }
        private void IncrementCommitTargetCount()
        {
            lock (_commitTargetCountLock)
            {
                _commitTargetCount++;
            }
        }
        private int SameCommitMax
        {
            get
            {
                lock (_commitTargetCountLock)
                {
                    return _sameCommitMax;
                }
            }
            // Swaps the semaphore for a new one with value slots, all under the counter lock; the
            // old one is released by its old count and disposed first.
            set
            {
                lock (_commitTargetCountLock)
                {
                    if (_semaphore != null)
                    {
                        _semaphore.Release(_sameCommitMax);
                        _semaphore.Dispose();
                        _semaphore = null;
                    }
                    _sameCommitMax = value;
                    _semaphore = new SemaphoreSlim(_sameCommitMax, _sameCommitMax);
                }
            }
        }
        /// <summary>
        /// The getter lazily opens the databases and begins a transaction on the first read after a
        /// reset, so every action in a batch sees the same transaction. Assigning any value, null
        /// included, disposes the previous core first, which is how a batch is closed.
        /// </summary>
        private DBAccessCore DBAccessCore
        {
            get
            {
                lock (_dbAccessLock)
                {
                    if (_dbAccessCore == null)
                    {
                        _dbAccessCore = new DBAccessCore();
                        _dbAccessCore.Open(DatabaseNames);
                        _dbAccessCore.BeginTransaction();
                    }
                    return _dbAccessCore;
                }
            }
            set
            {
                lock (_dbAccessLock)
                {
                    if (_dbAccessCore != null)
                    {
                        _dbAccessCore.Dispose();
                    }
                    _dbAccessCore = value;
                }
            }
        }
        /// <summary>
        /// Identity hash of the current core, or 0 when none is open; DoAction uses it to tell
        /// whether the transaction it joined is still the open one.
        /// </summary>
        private int DBAccessCoreHash
        {
            get
            {
                lock (_dbAccessLock)
                {
                    if (_dbAccessCore == null)
                    {
                        return 0;
                    }
                    return RuntimeHelpers.GetHashCode(_dbAccessCore);
                }
            }
        }
        /// <summary>
        /// _actionLock serializes actions, event subscription and commit; the other two guard the
        /// core and the counter so those properties can be read outside _actionLock.
        /// </summary>
        private readonly object _actionLock = new object();
        private readonly object _dbAccessLock = new object();
        private readonly object _commitTargetCountLock = new object();

        private DBAccessDelay()
        {
        }
        public DBAccessDelay(string[] dbNames, int delayTimeMs = 500, int sameCommitMax = 100)
        {
            DatabaseNames = dbNames;
            DelayTimeMs = delayTimeMs;
            SameCommitMax = sameCommitMax;
        }
        /// <summary>
        /// At most SameCommitMax callers are inside DoAction at once; the slot is returned even if
        /// DoAction throws.
        /// </summary>
        public void Execute(Action<DBAccessCore> action)
        {
            _semaphore.Wait();
            try
            {
                DoAction(action);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Returns only after the shared transaction holding this action is committed, and throws
        /// otherwise. With the defaults 500 and 100: the first caller's action makes the count 1,
        /// and since 100 &gt; 1 it polls until 500 ms after its own start. Callers who join in the
        /// meantime are told of that commit and stop waiting. A caller whose action brings the
        /// count to 100 skips the wait and commits at once.
        /// </summary>
        private void DoAction(Action<DBAccessCore> action)
        {
            var result = new TransactionResult();
            // These record the outcome in this call's result whenever any thread raises the
            // events.
            Action<Exception> oe = (Exception ex) => { result.NotifiedException = ex; };
            Action<bool> oc = (bool res) => { result.Committed = res; };
            try
            {
                int hash = 0;
                // Timing starts before waiting for _actionLock, so time spent queued for the lock
                // counts toward DelayTimeMs.
                var sw = new Stopwatch();
                sw.Start();
                // Subscribing before the action, under the same lock as the commit, means the
                // commit of this action's transaction is always seen by this call's handlers.
                lock (_actionLock)
                {
                    OnException += oe;
                    OnCommit += oc;
                    action(DBAccessCore);
                    IncrementCommitTargetCount();
                    hash = DBAccessCoreHash;
                }
                if (SameCommitMax > CommitTargetCount)
                {
                    using (var task = Task.Factory.StartNew(() =>
                     {
                         // 待機
                         while (DelayTimeMs > sw.ElapsedMilliseconds)
                         {
                             if (result.Finished)
                             {
                                 break;
                             }
                             Thread.Sleep(1);
                         }
                     }
                     ))
                    {
                        task.Wait();
                    }
                }
                if (!result.Finished)
                {
                    lock (_actionLock)
                    {
                        // Re-checked under the lock because another thread may have committed
                        // meanwhile. The hash test stops this caller from committing a newer
                        // transaction opened after its own batch closed.
                        if (!result.Finished && hash == DBAccessCoreHash)
                        {
                            var committed = DBAccessCore.Commit();
                            // The counter and core (disposing it) are cleared before notifying, so
                            // the next action starts a fresh transaction.
                            CommitTargetCount = 0;
                            DBAccessCore = null;
                            OnCommit(committed);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the open transaction is dropped without Commit and the exception goes
                // to every subscribed caller, so the whole batch fails together; this caller then
                // rethrows its own exception.
                lock (_actionLock)
                {
                    DBAccessCore = null;
                    CommitTargetCount = 0;
                    if (OnException != null)
                    {
                        OnException(ex);
                    }
                }
                throw;
            }
            finally
            {
                OnException -= oe;
                OnCommit -= oc;
            }
            // Reached when another caller's failure was reported, or when no successful commit was
            // recorded, in which case a generic SQLiteException is thrown.
            if (!result.Committed)
            {
                if (result.NotifiedException != null)
                {
                    throw result.NotifiedException;
                }
                else
                {
                    throw new SQLiteException(SQLiteErrorCode.Unknown, "illegal error.");
                }
            }
        }

        private class TransactionResult
        {
            public bool Committed { get; set; }
            public Exception NotifiedException { get; set; }
            /// <summary>
            /// A commit reported as false leaves Finished false.
            /// </summary>
            public bool Finished { get { return Committed || NotifiedException != null; } }
        }

        private event Action<Exception> OnException;
        private event Action<bool> OnCommit;
    }
}
