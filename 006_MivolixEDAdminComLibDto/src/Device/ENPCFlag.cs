using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// ENPC有効化ステータス
    /// </summary>
    [DataContract()]
    public enum ENPCFlag
    {
        /// <summary>
        /// ENPC無効状態
        /// </summary>
        [EnumMember()]
        ENPCDisable = 0,

        /// <summary>
        /// ENPC有効状態
        /// </summary>
        [EnumMember()]
        ENPCEnable = 1,

        // The client's names for the same values (agent Enpc.Disable, Enable).
        Disable = ENPCDisable, Enable = ENPCEnable
    }
}
