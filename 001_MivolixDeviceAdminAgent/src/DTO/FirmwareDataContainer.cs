/*
 * Carries firmware update traffic in one serializable envelope: request and response headers, a
 * list of schedule summaries, a list of per-item processing states, and the run ID and run status
 * of an execution. RunStatus is a plain int whose codes are not defined here, and RunId stays null
 * until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// ファームウェア更新コンテナ
    /// </summary>
    [DataContract]
    public class FirmwareDataContainer : IDTOContainer {

        /// <summary>
        /// Sets Response to success at construction, so success is the result unless something
        /// replaces it.
        /// </summary>
        public FirmwareDataContainer() {
            this.Response = new ResponseContainer { Result = ResultCodeKind.Success };
        }

        /// <summary>リクエスト</summary>
        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; }

        /// <summary>レスポンス</summary>
        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; }

        /// <summary>スケジュールリスト</summary>
        [DataMember(Name = "scheduleList", Order = 2)]
        public List<ScheduleSummary> ScheduleList { get; set; }

        /// <summary>処理状態リスト</summary>
        [DataMember(Name = "processingStatusList", Order = 3)]
        public List<ProcessState> ProcessingStatusList { get; set; }

        /// <summary>Run ID</summary>
        [DataMember(Name = "runId", Order = 4)]
        public string RunId { get; set; }

        /// <summary>実行状態</summary>
        [DataMember(Name = "runStatus", Order = 5)]
        public int RunStatus { get; set; }
    }
}
