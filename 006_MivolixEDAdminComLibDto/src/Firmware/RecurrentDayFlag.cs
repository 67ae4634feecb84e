using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Firmware
{
    /// <summary>
    /// FW更新スケジュールの定期曜日フラグ
    /// </summary>
    [DataContract()]
    public enum RecurrentDayFlag
    {
        /// <summary>
        /// 曜日フラグ：日曜
        /// </summary>
        [EnumMember()]
        Sun = 0x1,

        /// <summary>
        /// 曜日フラグ：月曜
        /// </summary>
        [EnumMember()]
        Mon = 0x2,

        /// <summary>
        /// 曜日フラグ：火曜
        /// </summary>
        [EnumMember()]
        Tue = 0x4,
        
        /// <summary>
        /// 曜日フラグ：水曜
        /// </summary>
        [EnumMember()]
        Wed = 0x8,

        /// <summary>
        /// 曜日フラグ：木曜
        /// </summary>
        [EnumMember()]
        Thu = 0x10,

        /// <summary>
        /// 曜日フラグ：金曜
        /// </summary>
        [EnumMember()]
        Fri = 0x20,

        /// <summary>
        /// 曜日フラグ：土曜
        /// </summary>
        [EnumMember()]
        Sat = 0x40,
    };

}
