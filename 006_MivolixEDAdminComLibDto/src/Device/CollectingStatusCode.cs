using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// 経過状態定義
    /// </summary>
    [DataContract()]
    public enum CollectingStatusCode
    {
        /// <summary>
        /// 未実行
        /// </summary>
        [EnumMember()]
        NotCollected = 0,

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
        /// 応答無
        /// </summary>
        [EnumMember()]
        NoResponse = 21,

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

        // The client's name for the same value (agent CollectStateKind.Complete).
        SUCCEEDED = Complete
    }
}
