using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// One per-device row of a configuration apply log.
    /// </summary>
    [DataContract]
    public class ConfigApplyDetailLog
    {
        [DataMember(Name = "detailLogId", Order = 0)]
        public string DetailLogId { get; set; } // 適用ログ詳細ID

        [DataMember(Name = "logId", Order = 1)]
        public string LogId { get; set; } // 適用ログID

        [DataMember(Name = "mac", Order = 2)]
        public string Mac { get; set; } // 対象機器Mac

        [DataMember(Name = "detailLogData", Order = 3)]
        public string DetailLogXml { get; set; } // 詳細ログData

        [DataMember(Name = "dataSaveFormat", Order = 4)]
        public int XmlSaveFormat { get; set; } // XML保存形式

        [DataMember(Name = "sn", Order = 5)]
        public string Sn { get; set; } // 対象機器Sn
    }
}
