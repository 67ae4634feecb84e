using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Firmware
{
    /// <summary>
    /// ファームウェアの種類
    /// </summary>
    [DataContract()]
    public enum FirmwareTypeFlag
    {
        /// <summary>
        /// 不明
        /// </summary>
        [EnumMember()]
        Unknown = 0,

        /// <summary>
        /// 標準FW
        /// </summary>
        [EnumMember()]
        StandardFW = 1,

        /// <summary>
        /// カスタムFW
        /// </summary>
        [EnumMember()]
        CustomFW = 2,

        // The client's names for the same values.
        Standard = StandardFW,
        Url = CustomFW,
        Internet = StandardFW,      // 1: the maker's firmware from its site
        Local = CustomFW,           // 2: a firmware file the user picked
        Other = CustomFW,           // 2
        FIRMWARE_TYPE_FUTURE = Unknown // 0
    }
}
