using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// 不揮発性メモリ領域使用フラグ
    /// </summary>
    [DataContract()]
    public enum DeviceParamUseFlag
    {
        /// <summary>
        /// 使用しない
        /// </summary>
        [EnumMember()]
        NotUse = 0,
        /// <summary>
        /// 使用する
        /// </summary>
        [EnumMember()]
        Use = 1,
        // Names the admin client (002) uses.
        OFF = NotUse, ON = Use
    }
}
