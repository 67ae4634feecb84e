using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Firmware
{
    /// <summary>
    /// FW更新スケジュール実行モード
    /// </summary>
    [DataContract()]
    public enum SucheduleMode
    {
        /// <summary>
        /// 通常スケジュール
        /// </summary>
        [EnumMember()]
        Normal = 0,
        /// <summary>
        /// 定期スケジュール
        /// </summary>
        [EnumMember()]
        Recurrent = 1,
        /// <summary>
        /// 即時実行
        /// </summary>
        [EnumMember()]
        RunNow = 2
    }
}
