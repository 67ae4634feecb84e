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
        Failure = 90
    }
}
