using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// 処理状態データクラス
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProcessState {

        /// <summary>詳細項目ID</summary>
        [DataMember(Name = "id", Order = 0)]
        public string Id { get; set; }

        /// <summary>処理状態</summary>
        [DataMember(Name = "processingStatus", Order = 1)]
        public int ProcessingStatus { get; set; }

        /// <summary>取得日時</summary>
        [DataMember(Name = "processedTime", Order = 2)]
        public string ProcessedTime { get; set; }
    }
}
