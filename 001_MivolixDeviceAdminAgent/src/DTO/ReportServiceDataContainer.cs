/*
 * Carries report service data: the request and response records, the report's device status lists,
 * per-device collection states, and a run ID with its status.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class ReportServiceDataContainer : IDTOContainer
    {
        public ReportServiceDataContainer()
        {
            // Starts newly built containers with a success result; payloads read by
            // DataContractSerializer skip this constructor.
            Response = new ResponseContainer{Result = ResultCodeKind.Success};
        }

        /// <summary>
        /// 要求情報
        /// </summary>
        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; }
        /// <summary>
        /// 取得結果
        /// </summary>
        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; }
        /// <summary>
        /// レポート対象機器情報
        /// </summary>
        [DataMember(Name = "reportDevice", Order = 2)]
        public ReportDeviceInformation ReportDevice { get; set; }
        [DataMember(Name = "collectingStatusList", Order = 3)]
        public List<DeviceDataCollectState> CollectingStatusList { get; set; }

        [DataMember(Name = "runId", Order = 4)]
        public string RunId { get; set; }
        /// <summary>
        /// RunStatus is a plain int, so an absent runStatus reads as 0.
        /// </summary>
        [DataMember(Name = "runStatus", Order = 5)]
        public int RunStatus { get; set; }
    }
}
