using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Polling
{
    /// <summary>
    /// デバイス詳細情報マップ状態コード
    /// </summary>
    public enum DeviceDetailListStatus
    {
        /// <summary>
        /// 不明
        /// </summary>
        [EnumMember()]
        Unknown = 0,

        /// <summary>
        /// 取得対象のデバイス詳細データが全て収集されている
        /// </summary>
        [EnumMember()]
        HasAllDeviceDetail = 30,

        /// <summary>
        /// 取得対象のデバイス詳細データの部分だけ収集されている
        /// </summary>
        [EnumMember()]
        HasPartsDeviceDetail = 31,

        /// <summary>
        /// 取得対象のデバイス詳細データが無い
        /// </summary>
        [EnumMember()]
        HasNoDeviceDetail = 50,

        /// <summary>
        /// 0件デバイスID
        /// </summary>
        [EnumMember()]
        NoDeviceID = 51,

        /// <summary>
        /// 失敗
        /// </summary>
        [EnumMember()]
        Failure = 90,
        // Names the admin client (002) uses: all / part of the details collected.
        Polling_Success = HasAllDeviceDetail, Polling_Timeout = HasPartsDeviceDetail
    }
}
