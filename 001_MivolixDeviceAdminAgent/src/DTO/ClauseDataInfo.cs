using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// 規約データ情報データクラス
    /// </summary>
    [Serializable]
    [DataContract]
    public class ClauseDataInfo {
        /// <summary>規約データID</summary>
        [DataMember(Name = "clauseDataId", Order = 0)]
        public string ClauseDataId { get; set; }

        /// <summary>規約データ文字列</summary>
        [DataMember(Name = "text", Order = 1)]
        public string Text { get; set; }

        /// <summary>ファイルパス</summary>
        [DataMember(Name = "filePath", Order = 2)]
        public string FilePath { get; set; }
    }
}
