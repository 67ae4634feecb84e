using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Firmware
{
    /// <summary>
    /// FW更新実行状態
    /// </summary>
    [DataContract()]
    public enum ScheduleStatusCode
    {
        // The client's names for the same values (agent FwUpdateScheduleStatuses Waiting,
        // WaitForEdit, PreDownloading, UpdatingCanceled, PerformingNow).
        WAITING = Scheduled, SETTING = Rescheduling, RETRY_WAITING = RunNow, CANCELING = RunStopping, EXECUTING = Running,

        /// <summary>
        /// 実行待ち
        /// </summary>
        [EnumMember()]
        Scheduled = 10,
        /// <summary>
        /// スケジュール変更待ち
        /// </summary>
        [EnumMember()]
        Rescheduling = 11,
        /// <summary>
        /// 実行要求待ち
        /// </summary>
        [EnumMember()]
        RunNow = 12,
        /// <summary>
        /// 停止要求中
        /// </summary>
        [EnumMember()]
        RunStopping = 13,
        /// <summary>
        /// 実行中
        /// </summary>
        [EnumMember()]
        Running = 21,
        /// <summary>
        /// 完了
        /// </summary>
        [EnumMember()]
        Complete = 30,
        /// <summary>
        /// 部分的に完了
        /// </summary>
        [EnumMember()]
        PartComplete = 31,
        /// <summary>
        /// 失敗
        /// </summary>
        [EnumMember()]
        Failure = 90,

        // The client's names for the agent's values. Its list window and detail window switch on
        // them, so the names each switch uses take distinct values.
        SCS_RESERVED = Scheduled, Executable = Scheduled, WaitScheduleDate = Scheduled, // 10: waits for its start
        EditComplete = Scheduled,                                                       // 10: a saved schedule waits for its start
        SCS_INPROGRESS_EDIT = Rescheduling,                                             // 11: locked for edit (SetFirmwareScheduleEditState)
        Canceled = Rescheduling,                                                        // 11: the agent's ScheduleCancel, a start passed without a run
        SCS_NOT_EXECUTED = RunNow, Waiting = RunNow, OnGoingRecurring = RunNow,         // 12: a run is requested, no printer started yet
        SCS_INPROGRESS_STOP = RunStopping, Stopping = RunStopping,                      // 13: stop requested
        Suspending = RunStopping, PausedRecurring = RunStopping,                        // 13: the agent's SchedulePause
        SCS_UPDATING = Running, InProgress = Running,                                   // 21
        SCS_STOP = Complete, Completed = Complete,                                      // 30: the agent ends a stopped run as complete too
        SCS_FINISHED_WITH_ERROR = PartComplete, CompletedRecurring = PartComplete,      // 31: ended with some printers not updated
        DISCARD = Failure, Error = Failure                                              // 90: ended with no printer updated
    }
}
