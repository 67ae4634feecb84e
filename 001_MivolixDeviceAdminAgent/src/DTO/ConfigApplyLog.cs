using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// 適用ログ
    /// </summary>
    [DataContract]
    public class ConfigApplyLog {
        /// <summary>ログID</summary>
        [DataMember(Name = "logId", Order = 0)]
        public string LogId { get; set; }

        /// <summary>ログ名</summary>
        [DataMember(Name = "logName", Order = 1)]
        public string LogName { get; set; }

        /// <summary>ログ日時</summary>
        [DataMember(Name = "logDate", Order = 2)]
        public string LogDate { get; set; }

        /// <summary>使用テンプレートデータ</summary>
        [DataMember(Name = "templateData", Order = 3)]
        public string TemplateXml { get; set; }

        /// <summary>適用装置データ</summary>
        [DataMember(Name = "applyDeviceData", Order = 4)]
        public string ApplyDeviceXml { get; set; }

        /// <summary>XML保存形式（テンプレート）</summary>
        [DataMember(Name = "dataSaveFormatTemplate", Order = 5)]
        public int XmlSaveFormatTemplate { get; set; }

        /// <summary>XML保存形式（適用装置）</summary>
        [DataMember(Name = "dataSaveFormatApplyDevice", Order = 6)]
        public int XmlSaveFormatApplyDevice { get; set; }
    }
}
