/*
 * Holds the common envelope for GDPR replacement calls: request and response headers plus the run
 * ID and integer run status of a replacement run, at wire orders 0 to 3.
 * GdprSpecifiedDataContainer and GdprReplacingProcessStatusContainer derive from it and number
 * their own members from 4.
 */
using System.Runtime.Serialization;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// GDPR置き換えコンテナ
    /// </summary>
    [DataContract]
    public class GdprDataContainer : IDTOContainer {

        public GdprDataContainer() {
            this.Response = new ResponseContainer { Result = ResultCodeKind.Success };
        }

        /// <summary>リクエスト</summary>
        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; }

        /// <summary>レスポンス</summary>
        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; }

        /// <summary>実行ID</summary>
        [DataMember(Name = "runId", Order = 2)]
        public string RunId { get; set; }

        /// <summary>実行状態</summary>
        [DataMember(Name = "runStatus", Order = 3)]
        public int RunStatus { get; set; }
    }
}
