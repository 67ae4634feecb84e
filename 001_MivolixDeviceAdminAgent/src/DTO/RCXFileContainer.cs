using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// RCXファイルコンテナ
    /// </summary>
    [DataContract]
    public class RCXFileContainer {
        /// <summary>回数</summary>
        [DataMember(Name = "count", Order = 0)]
        public int count { get; set; }

        /// <summary>EOFフラグ</summary>
        [DataMember(Name = "eofFlag", Order = 1)]
        public bool eofFlag { get; set; }

        /// <summary>rcxファイルデータ</summary>
        [DataMember(Name = "rcxData", Order = 2)]
        public byte[] rcxData { get; set; }
    }
}
