using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// DHCPステータス
    /// </summary>
    [DataContract()]
    public enum DHCPFlag
    {
        /// <summary>
        /// DHCP無効状態
        /// </summary>
        [EnumMember()]
        DHCPDisable = 0,

        /// <summary>
        /// DHCP有効状態
        /// </summary>
        [EnumMember()]
        DHCPEnable = 1,

        /// <summary>
        /// 状態不明
        /// </summary>
        [EnumMember()]
        DHCPUnknown = 2,

        // The client's names for the same values (agent Dhcp.False, TrueValue, Unknown): a static
        // address is DHCP off, an automatic one DHCP on.
        Disable = DHCPDisable, Manual = DHCPDisable,
        Enable = DHCPEnable, Auto = DHCPEnable,
        NotSpecified = DHCPUnknown, NotSet = DHCPUnknown
    }
}
