using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.DataCollect
{
    /// <summary>
    /// デバイス状態詳細 景況状態定義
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
        /// 応答無し
        /// </summary>
        [EnumMember()]
        NoResponse = 21,

        /// <summary>
        /// 中断
        /// </summary>
        [EnumMember()]
        Canceled = 22,

        /// <summary>
        /// Open APIアクセス認証エラー
        /// </summary>
        [EnumMember()]
        FailedAuthenticationOpenAPI = 51,

        /// <summary>
        /// ローカル認証アクセス拒否エラー
        /// </summary>
        [EnumMember()]
        DisabledLocalAuthentication = 52,

        /// <summary>
        /// 失敗
        /// </summary>
        [EnumMember()]
        Failure = 90,

        // The client's names for the same values.
        Wait = Waiting, Execute = Running, Success = Complete, Completed = Complete,
        NotFind = NoResponse, Error = Failure, Fail = Failure,
        // No agent code: the agent folds a protocol-support error into NoResponse (001 CollectStateKind).
        NotSupport = -1
    }
}
