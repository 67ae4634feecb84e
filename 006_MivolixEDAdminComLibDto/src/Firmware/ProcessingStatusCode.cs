using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Firmware
{
    /// <summary>
    /// ファームウェア更新機器の処理状態
    /// </summary>
    [DataContract()]
    public enum ProcessingStatusCode
    {
        /// <summary>
        /// 待ち
        /// </summary>
        [EnumMember()]
        Waiting = 10,

        /// <summary>
        /// 実行中
        /// </summary>
        [EnumMember()]
        Running = 11,

        /// <summary>
        /// ファームウェア追加中
        /// </summary>
        [EnumMember()]
        Adding = 12,

        /// <summary>
        /// ファームウェア更新中
        /// </summary>
        [EnumMember()]
        Updating = 13,

        /// <summary>
        /// ファームウェア削除中
        /// </summary>
        [EnumMember()]
        Deleting = 14,

        /// <summary>
        /// 完了
        /// </summary>
        [EnumMember()]
        Complete = 20,

        /// <summary>
        /// 応答無
        /// </summary>
        [EnumMember()]
        NoResponse = 21,

        /// <summary>
        /// 中止
        /// </summary>
        [EnumMember()]
        Canceled = 22,

        /// <summary>
        /// 失敗
        /// </summary>
        [EnumMember()]
        Failure = 90
    }
}
