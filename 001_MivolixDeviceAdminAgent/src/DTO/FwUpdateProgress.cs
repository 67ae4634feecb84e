using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// ファームウェア更新進捗状態データクラス
    /// </summary>
    [DataContract]
    public class FwUpdateProgress {
        /// <summary>装置ID</summary>
        [DataMember(Name = "deviceId", Order = 0)]
        public long DeviceId { get; set; }

        /// <summary>ステータスコード</summary>
        [DataMember(Name = "statusCode", Order = 1)]
        public int StatusCode { get; set; }

        /// <summary>エラーコード</summary>
        [DataMember(Name = "errorCode", Order = 2)]
        public int ErrorCode { get; set; }

        /// <summary>進捗率</summary>
        [DataMember(Name = "progress", Order = 3)]
        public int Progress { get; set; }

        /// <summary>タイムアウト残り時間</summary>
        [DataMember(Name = "timeOut", Order = 4)]
        public int TimeOut { get; set; }

        /// <summary>実行ID</summary>
        [DataMember(Name = "runId", Order = 5)]
        public string RunId { get; set; }
    }
}
