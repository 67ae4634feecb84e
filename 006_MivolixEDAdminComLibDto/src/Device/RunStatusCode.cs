using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// 実行状態定義
    /// </summary>
    [DataContract()]
    public enum RunStatusCode
    {
        /// <summary>
        /// Zero is the default, so an unset status reads as UnDefined. The numeric values are sent
        /// on the wire and must not be renumbered.
        /// </summary>
        [EnumMember()]
        UnDefined = 0,

        /// <summary>
        /// 待機中
        /// </summary>
        [EnumMember()]
        Waiting = 10,

        /// <summary>
        /// 実行中
        /// </summary>
        [EnumMember()]
        Running = 11,

        /// <summary>
        /// 成功
        /// </summary>
        [EnumMember()]
        Complete = 20,

        /// <summary>
        /// 中断
        /// </summary>
        [EnumMember()]
        Canceled = 22,

        /// <summary>
        /// 失敗
        /// </summary>
        [EnumMember()]
        Failure = 90,

        // The client's names for the same values.
        INIT = UnDefined,
        DB_ACCESS = Waiting,
        RUNNING = Running,
        NORMAL_TERMINATION = Complete,
        ABNORMAL_TERMINATION = Failure,
        // agent RunStateKind.Waiting, Complete, Canceled
        Starting = Waiting, Completed = Complete, Stopped = Canceled,
        // No agent code: the agent ends a failed run as Failure (ABNORMAL_TERMINATION).
        FAIL = -1
    }
}
