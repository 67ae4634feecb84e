/*
 * Holds one detail entry of a config apply log, tied to its parent ApplyLog by LogId and naming
 * the target device by MAC and serial number.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Config
{
    /// <summary>
    /// DataSaveFormat is a plain int, so any number deserializes, while the formats defined in
    /// XmlDataSaveFormatType run from 0 to 3.
    /// </summary>
    [DataContract()]
    public class ApplyDetailLog
    {
        /// <summary>
        /// 適用ログ詳細ID(システムで割り振る)
        /// </summary>
        [DataMember(Name = "detailLogId")]
        public string DetailLogId { get; set; }

        /// <summary>
        /// 適用ログID(ログと詳細を紐づける)
        /// </summary>
        [DataMember(Name = "logId")]
        public string LogId { get; set; }

        /// <summary>
        /// 対象機器Mac
        /// </summary>
        [DataMember(Name = "mac")]
        public string Mac { get; set; }

        /// <summary>
        /// 詳細ログData
        /// </summary>
        [DataMember(Name = "detailLogData")]
        public string DetailLogData { get; set; }
        
        /// <summary>
        /// XML保存(データ)形式
        /// </summary>
        [DataMember(Name = "dataSaveFormat")]
        public int DataSaveFormat { get; set; }
        
        /// <summary>
        /// 対象機器Sn
        /// </summary>
        [DataMember(Name = "sn")]
        public string Sn { get; set; }
    }
}
