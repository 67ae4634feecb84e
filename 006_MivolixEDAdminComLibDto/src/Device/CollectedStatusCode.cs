using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// デバイスの詳細情報を取得した結果(接続状態)
    /// </summary>
    [DataContract()]
    public enum CollectedStatusCode
    {
        /// <summary>
        /// 情報未収集
        /// </summary>
        [EnumMember()]
        NotCollectd = 0,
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
        // The client's name for a device that answered its collection (agent CollectStateKind.Complete).
        DISCOVER = Complete
    }
}
