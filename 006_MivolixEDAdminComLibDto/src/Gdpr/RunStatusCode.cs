using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Gdpr
{
    /// <summary>
    /// 実行状態定義
    /// </summary>
    [DataContract()]
    public enum RunStatusCode
    {
        /// <summary>
        /// Zero is the default for an unset status. Keep the numbers stable, because they are
        /// exchanged on the wire.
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

        // The client's names for the same values (the agent's RunStateKind Waiting, Running,
        // Failure and NoState).
        CreatingSearchList = Waiting, SearchingJobLog = Running, Error = Failure, Unset = UnDefined
    }
}
