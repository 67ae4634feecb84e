using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.DataCollect
{
    /// <summary>
    /// 実行状態定義
    /// </summary>
    [DataContract()]
    public enum RunStatusCode
    {
        /// <summary>
        /// Zero is the default, so a member that was never set reads as UnDefined. The other
        /// numbers go on the wire and must stay stable.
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
        ExecuteError = Failure
    }
}
