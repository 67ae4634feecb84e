/*
 * Holds the shared, lock-guarded state of one job run: run state, times, last exception, cancel
 * and reschedule requests, and per-device progress for data collection and firmware update. Three
 * lock objects split this state. parameterLocked guards the run state, times and exception;
 * deviceStatusLocked guards the collection status; deviceProgressLocked guards the firmware data.
 * Device entries are kept both in a list and in a dictionary keyed by device id, and both hold the
 * same objects, so a change made through one is seen through the other. The registering Set
 * methods must run before the per-device begin, end and update calls, whose dictionary lookups
 * throw for unknown ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    [Serializable]
    public abstract class JobParameter : ICloneable
    {
        private readonly Object parameterLocked = new Object();
        private readonly Object deviceStatusLocked = new Object();
        private readonly Object deviceProgressLocked = new Object();

        /// <summary>
        /// Fixed for each instance; ToString prints it to tell runs apart.
        /// </summary>
        private readonly Guid runId = Guid.NewGuid();

        private readonly IList<DeviceDataCollectState> collectDeviceStatus = new List<DeviceDataCollectState>();
        private readonly IDictionary<long, DeviceDataCollectState> collectDeviceDictionary = new Dictionary<long, DeviceDataCollectState>();
        private RunStateKind runState = RunStateKind.Waiting;
        /// <summary>
        /// Set once at construction; AccumulatedDataCleaner uses its date to decide whether a
        /// cleanup already ran that day.
        /// </summary>
        private readonly DateTime jobEntryTime = DateTime.Now;
        private DateTime jobStartTime;
        private DateTime jobEndTime;
        private Exception lastException;
        private SynchronizedObject<Boolean> isCancelRequested = new SynchronizedObject<Boolean>();
        private SynchronizedObject<Boolean> isRescheduleRequested = new SynchronizedObject<Boolean>();

        /// <summary>
        /// The firmware process list and dictionary share the same ProcessState objects, as do the
        /// progress list and dictionary below.
        /// </summary>
        private readonly IList<DTO.ProcessState> fwUpdateProcessStateList = new List<DTO.ProcessState>();
        private readonly IDictionary<Int64, DTO.ProcessState> fwUpdateProcessStateDictionary = new Dictionary<Int64, DTO.ProcessState>();

        private readonly IList<FwUpdateProgressParameter> fwUpdateDeviceStatus = new List<FwUpdateProgressParameter>();
        private readonly System.Collections.Concurrent.ConcurrentDictionary<Int64, FwUpdateProgressParameter> fwUpdateDeviceDictionary = new System.Collections.Concurrent.ConcurrentDictionary<long, FwUpdateProgressParameter>();
        
        /// <summary>
        /// Each subclass states its job type, which ToString prints.
        /// </summary>
        public abstract JobTypes JobType { get; }

        public Guid RunId
        {
            get { return this.runId; }
        }

        public virtual bool CanParallelExecution
        {
            get
            {
                return true;
            }
        }

        public RunStateKind RunState
        {
            get
            {
                lock (this.parameterLocked)
                {
                    return this.runState;
                }
            }
            // The private setters take no lock; every caller in this class sets them while holding
            // parameterLocked.
            private set
            {
                this.runState = value;
            }
        }

        public DateTime JobEntryTime
        {
            get
            {
                lock (this.parameterLocked)
                {
                    return this.jobEntryTime;
                }
            }
        }

        public DateTime JobStartTime
        {
            get
            {
                lock (this.parameterLocked)
                {
                    return this.jobStartTime;
                }
            }
            private set
            {
                this.jobStartTime = value;
            }
        }

        public DateTime JobEndTime
        {
            get
            {
                lock (this.parameterLocked)
                {
                    return this.jobEndTime;
                }
            }
            private set
            {
                this.jobEndTime = value;
            }
        }

        public Exception LastException
        {
            get
            {
                lock (this.parameterLocked)
                {
                    return this.lastException;
                }
            }
            private set
            {
                this.lastException = value;
            }
        }

        public Boolean IsFinished
        {
            get
            {
                // Complete, Canceled and Failure count as finished; Waiting, Running and any other
                // state do not.
                switch (this.RunState)
                {
                    case RunStateKind.Complete:
                    case RunStateKind.Canceled:
                    case RunStateKind.Failure:
                        return true;
                }

                return false;
            }
        }

        public Boolean CanExecute(JobController controller)
        {
            lock (this.parameterLocked)
            {
                // Subclasses override CanExecuteInternal, which runs while parameterLocked is
                // held, so the fields that lock guards cannot change during the check.
                return CanExecuteInternal(controller);
            }
        }

        protected virtual Boolean CanExecuteInternal(JobController controller)
        {
            return true;
        }

        /// <summary>
        /// 他にジョブが存在していた場合に実行可能か問い合わせるメソッドです。
        /// </summary>
        /// <param name="controller">ジョブコントローラ</param>
        /// <returns></returns>
        public Boolean CanExecuteIfOtherJobsExist(JobController controller)
        {
            lock (this.parameterLocked)
            {
                return CanExecuteIfOtherJobsExistInternal(controller);
            }
        }

        /// <summary>
        /// 他にジョブが存在していた場合に実行可能か問い合わせるメソッドの実装です。
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        protected virtual Boolean CanExecuteIfOtherJobsExistInternal(JobController controller)
        { 
            return true; 
        }

        public void SetCollectDeviceStatus(IEnumerable<Device> devices)
        {
            ArgumentChecker.ThrowIfNull(devices, "devices");

            lock (this.deviceStatusLocked)
            {
                // Order is one-based and follows enumeration order, so the first device gets 1.
                var i = 0;
                foreach (var device in devices)
                {
                    var state = new DeviceDataCollectState()
                    {
                        DeviceId = device.Id,
                        Order = ++i,
                        CollectedTime = null,
                        State = CollectStateKind.Waiting
                    };

                    this.collectDeviceStatus.Add(state);
                    // A device id that is already present makes Add throw ArgumentException. By
                    // then this state is already in the list, and any earlier devices stay
                    // registered.
                    this.collectDeviceDictionary.Add(state.DeviceId, state);
                }
            }
        }

        public DeviceDataCollectState[] GetCollectDeviceStatus()
        {
            lock (this.deviceStatusLocked)
            {
                // Returns the result of DeepCopy as an array instead of the live state objects.
                return this.collectDeviceStatus.DeepCopy().ToArray();
            }
        }

        public void BeginDevice(Int64 deviceId)
        {
            lock (this.deviceStatusLocked)
            {
                // Throws KeyNotFoundException if SetCollectDeviceStatus did not register the
                // device.
                var state = this.collectDeviceDictionary[deviceId];
                state.State = CollectStateKind.Running;
            }
        }

        public void EndDevice(Int64 deviceId, DateTime collectedTime, CollectStateKind state)
        {
            lock (this.deviceStatusLocked)
            {
                var status = this.collectDeviceDictionary[deviceId];
                status.State = state;
                // The final state and collectedTime come from the caller; the dictionary entry is
                // the same object as the list entry, so GetCollectDeviceStatus shows the change.
                status.CollectedTime = collectedTime;
            }
        }

        /// <summary>
        /// SetCompleteState and SetException both stamp the end time; neither checks that
        /// SetRunningState was called first.
        /// </summary>
        public void SetRunningState()
        {
            lock (this.parameterLocked)
            {
                this.RunState = RunStateKind.Running;
                this.JobStartTime = DateTime.Now;
            }
        }

        public void SetCompleteState()
        {
            lock (this.parameterLocked)
            {
                // A cancel requested earlier turns normal completion into Canceled.
                this.RunState = this.IsCancelRequested ? RunStateKind.Canceled : RunStateKind.Complete;
                this.JobEndTime = DateTime.Now;
            }
        }

        /// <summary>
        /// state defaults to Failure; callers may record a different final state along with the
        /// exception.
        /// </summary>
        public void SetException(Exception exception, RunStateKind state = RunStateKind.Failure)
        {
            ArgumentChecker.ThrowIfNull(exception, "exception");

            lock (this.parameterLocked)
            {
                this.LastException = exception;
                this.RunState = state;
                this.JobEndTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Backed by SynchronizedObject&lt;bool&gt;, whose getter reads without taking its lock.
        /// </summary>
        public Boolean IsCancelRequested
        {
            get { return this.isCancelRequested.Value; }
            private set { this.isCancelRequested.Value = value; }
        }

        public Boolean IsRescheduleRequested
        {

            get { return this.isRescheduleRequested.Value; }
            private set { this.isRescheduleRequested.Value = value; }
        }
        

        public void Cancel(bool bReschedule = false)
        {
            // CancelDevieListを実装
            // ジョブの状態をキャンセルにするのは、
            // 予約キャンセルでこのメソッドを呼び出したときに、
            // デバイスのジョブの状態だけでなく、ジョブの状態もキャンセルにして、
            // ジョブコントローラーでジョブを終了させるため
            CancelDevieList();
            this.IsCancelRequested = true;
            // A plain cancel sets the reschedule flag to false, since bReschedule defaults to
            // false.
            this.IsRescheduleRequested = bReschedule;
        }

        private void CancelDevieList()
        {
            lock (this.deviceStatusLocked)
            {
                // Only devices still Waiting are canceled; Running, finished and already canceled
                // entries keep their state.
                foreach (var state in this.collectDeviceStatus.Where(x => x.State == CollectStateKind.Waiting))
                {
                    state.State = CollectStateKind.Canceled;
                }
            }
        }

        public object Clone()
        {
            lock (this.parameterLocked)
            {
                lock (this.deviceStatusLocked)
                {
                    // Both locks are held, parameterLocked first, so neither the run fields nor
                    // the collection status can change while DeepCopy runs.
                    return ((ICloneable)this).DeepCopy();
                }
            }
        }

        #region ファームウェア更新処理状況管理
        public void SetFirmwareUpdateProcessStatus(IEnumerable<Device> devices)
        {
            ArgumentChecker.ThrowIfNull(devices, "devices");

            lock (this.deviceProgressLocked)
            {
                foreach (var device in devices)
                {
                    // Each device starts as UpdateWaiting with the current time, and Id holds the
                    // device id as a string. A duplicate id makes the dictionary Add throw after
                    // the list Add has already run.
                    var state =  new DTO.ProcessState()
                    {
                        Id = device.Id.ToString(),
                        ProcessingStatus = (int)ProcessStateCode.UpdateWaiting,
                        ProcessedTime = DTOConverter.FromDateTime(DateTime.Now)
                    };

                    this.fwUpdateProcessStateList.Add(state);
                    this.fwUpdateProcessStateDictionary.Add(device.Id, state);
                }
            }
        }

        public void SetFwUpdateProcess(Int64 deviceId, ProcessStateCode state)
        {
            lock (this.deviceProgressLocked)
            {
                // Throws KeyNotFoundException for a device that SetFirmwareUpdateProcessStatus did
                // not register.
                var processState = this.fwUpdateProcessStateDictionary[deviceId];
                processState.ProcessingStatus = (int)state;
                processState.ProcessedTime = DTOConverter.FromDateTime(DateTime.Now);
            }
        }

        public IDictionary<Int64, DTO.ProcessState> GetFwUpdateProcessStatus()
        {
            lock (this.deviceProgressLocked)
            {
                // Returns DeepCopy of the dictionary, keyed by numeric device id, while each
                // ProcessState's Id holds the same id as a string.
                return this.fwUpdateProcessStateDictionary.DeepCopy();
            }
        }
        #endregion

        #region ファームウェア更新処理
        /// <summary>
        /// フォームから渡された進捗情報をセットします。
        /// </summary>
        /// <param name="setProgress"></param>

        public void SetFwUpdateProgress(DTO.FwUpdateProgress setProgress)
        {
            lock (this.deviceProgressLocked)
            {
                // Finds the entry in the list by device id, so SetFwUpdateDeviceStatus must have
                // registered the device first.
                var result = this.fwUpdateDeviceStatus.Where(x => x.FwUpdateDeviceId == setProgress.DeviceId).FirstOrDefault();
                result.FwUpdateStatus = setProgress.StatusCode;
                // FwUpdateExecuteStatus follows every status except MachineReady, so it keeps the
                // last status that was not MachineReady; WaitSending watches this field.
                if(result.FwUpdateStatus != Convert.ToInt32(DBDefinitionConst.FwUpStatType.MachineReady))
                {
                    result.FwUpdateExecuteStatus = setProgress.StatusCode;
                }
                result.FwUpdateErrorCode = setProgress.ErrorCode;
                result.FwUpdateProgress = setProgress.Progress;
                result.TimeOut = setProgress.TimeOut;
                result.LastUpdateTime = DateTime.Now;

                // Stores the same object back under its id, so the list and the dictionary keep
                // pointing at one instance.
                this.fwUpdateDeviceDictionary[result.FwUpdateDeviceId] = result;
            }
        }

        /// <summary>
        /// 全機種の送信が終了するまで待機します。
        /// </summary>
        public void WaitSending()
        {
            while(true)
            {
                // The lock is taken for each check and released before sleeping, so other threads
                // can update progress in between.
                lock (this.deviceProgressLocked)
                {
                    var result = this.fwUpdateDeviceStatus
                        .Where(x => x.FwUpdateExecuteStatus ==Convert.ToInt32(DBDefinitionConst.FwUpStatType.SendingWaiting));
                    // Returns once no device's execute status is SendingWaiting, and at once if no
                    // devices were registered. There is no timeout; until then it polls every
                    // second.
                    if(result.Count() == 0)
                    {
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// ファームウェア更新の処理状況をセットします。
        /// </summary>
        /// <param name="devices"></param>
        public void SetFwUpdateDeviceStatus(IEnumerable<Entity.Device> devices, FwUpdateProgressParameter entry)
        {
            ArgumentChecker.ThrowIfNull(devices, "devices");

            lock (this.deviceProgressLocked)
            {
                foreach(var device in devices)
                {
                    // Writes each device id into the caller's entry, so after the loop entry holds
                    // the last device's id.
                    entry.FwUpdateDeviceId = device.Id;
                    // For a new device, the copy made from entry is what gets stored; entry itself
                    // is never stored.
                    var item = entry.DeepCopy();
                    if (this.fwUpdateDeviceDictionary.ContainsKey(device.Id))
                    {
                        var result = this.fwUpdateDeviceStatus
                            .Where(x => x.FwUpdateDeviceId == device.Id).FirstOrDefault();

                        // An existing device keeps its own object and its FwUpdateExecuteStatus.
                        // Only the status, error code, progress, update time and timeout are taken
                        // from entry.
                        result.FwUpdateStatus = entry.FwUpdateStatus;
                        result.FwUpdateErrorCode = entry.FwUpdateErrorCode;
                        result.FwUpdateProgress = entry.FwUpdateProgress;
                        result.LastUpdateTime = entry.LastUpdateTime;
                        result.TimeOut = entry.TimeOut;

                        this.fwUpdateDeviceDictionary[device.Id] = result;
                    }
                    else
                    {
                        this.fwUpdateDeviceStatus.Add(item);

                        // Stores item under the id whether or not the key already exists.
                        this.fwUpdateDeviceDictionary.AddOrUpdate(device.Id, item, (id, value) => value = item);
                    }
                }
            }
        }

        public void UpdateFwUpdateDeviceStatus(FwUpdateProgressParameter entry)
        {
            lock (this.deviceProgressLocked)
            {
                var result = this.fwUpdateDeviceStatus
                    .Where(x => x.FwUpdateDeviceId == entry.FwUpdateDeviceId).FirstOrDefault();

                result.FwUpdateStatus = entry.FwUpdateStatus;
                result.FwUpdateErrorCode = entry.FwUpdateErrorCode;
                result.FwUpdateProgress = entry.FwUpdateProgress;
                result.TimeOut = entry.TimeOut;
                // Unlike SetFwUpdateDeviceStatus, this uses the current time as the update time,
                // not the time carried in entry.
                result.LastUpdateTime = DateTime.Now;

                this.fwUpdateDeviceDictionary[entry.FwUpdateDeviceId] = result;
            }
        }

        /// <summary>
        /// ファームウェア更新の進捗情報を取得します。
        /// </summary>
        /// <returns></returns>
        public IDictionary<long, FwUpdateProgressParameter> GetFwUpdateDeviceStatus()
        {
            lock (this.deviceStatusLocked)
            {
                return this.fwUpdateDeviceDictionary.DeepCopy();
            }
        }

        /// <summary>
        /// 指定したステータスのデバイスIDを返します
        /// </summary>
        /// <param name="status">ステータス番号</param>
        /// <returns></returns>
        public IEnumerable<Int64> GetSpecifiedDeviceIDList(int status)
        {
            lock (this.deviceStatusLocked)
            {
                // The Where and Select run lazily when the caller enumerates, but over the copy
                // made here rather than the live dictionary.
                return this.fwUpdateDeviceDictionary.DeepCopy().Where(
                    x => x.Value.FwUpdateStatus == status).Select(x => x.Key);
            }
        }

        /// <summary>
        /// デバイスのファームウェア更新を開始します。
        /// </summary>
        /// <param name="deviceId">ファームウェア更新デバイス</param>
        public void BeginFwUpdateDevice(Int64 deviceId)
        {
            lock (this.deviceProgressLocked)
            {
                var updateDevice = this.fwUpdateDeviceDictionary[deviceId];
                // Throws KeyNotFoundException for a device that SetFwUpdateDeviceStatus did not
                // register.
                updateDevice.FwUpdateStatus = (int)DBDefinitionConst.FwUpStatType.NowProgress;
                updateDevice.LastUpdateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// デバイスのファームウェア更新を終了します。
        /// </summary>
        /// <param name="deviceId"></param>
        public void EndFwUpdateDevice(Int64 deviceId, DateTime updatedTime, int state)
        {
            lock (this.deviceProgressLocked)
            {
                var updateDevice = this.fwUpdateDeviceDictionary[deviceId];
                // state is stored as given, with the caller's time, and nothing checks that it is
                // a known status.
                updateDevice.FwUpdateStatus = state;
                updateDevice.LastUpdateTime = updatedTime;
            }
        }
        #endregion

        public override String ToString()
        {
            var sb = new StringBuilder();

            sb.Append("{");
            // The result looks like {runId:<guid>, status:Running, type:<JobTypes value>}.
            sb.AppendFormat("runId:{0}", this.runId);
            sb.AppendFormat(", status:{0}", this.RunState);
            sb.AppendFormat(", type:{0}", this.JobType);
            sb.Append("}");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Wraps a Queue&lt;T&gt; with every operation under one lock; Dequeue on an empty queue throws
    /// InvalidOperationException from Queue&lt;T&gt;.
    /// </summary>
    [Serializable]
    internal sealed class SynchronizedQueue<T> where T : class
    {
        private Queue<T> baseQueue = new Queue<T>();
        private Object lockedObject = new Object();

        public Int32 Count
        {
            get
            {
                lock (this.lockedObject)
                {
                    return this.baseQueue.Count;
                }
            }
        }

        public void Enqueue(T item)
        {
            lock (this.lockedObject)
            {
                this.baseQueue.Enqueue(item);
            }
        }

        public T Dequeue()
        {
            lock (this.lockedObject)
            {
                return this.baseQueue.Dequeue();
            }
        }
    }

    /// <summary>
    /// Holds one value behind a lock; writes always lock, but reads skip the lock when the stored
    /// value is a boxed bool.
    /// </summary>
    [Serializable]
    internal sealed class SynchronizedObject<T>
    {
        private Object lockedObject = new Object();

        private T baseValue;

        public T Value
        {
            // For T bool the test always succeeds, so bool reads never lock; a null reference
            // value fails the test and takes the locked path.
            get
            {
                /* ロック性能改善: Bool型の場合は、ロックしない */
                if ((object)this.baseValue is bool)
                {
                    return this.baseValue;
                }

                lock (this.lockedObject)
                {
                    return this.baseValue;
                }
            }
            set
            {
                lock (this.lockedObject)
                {
                    this.baseValue = value;
                }
            }
        }
    }
}
