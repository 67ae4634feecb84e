/*
 * Carries remote polling results in one serializable envelope: request and response headers and a
 * list of per-device polling info, each entry holding a device ID, a detail-list status and its
 * detail items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// リモートポーリングデータコンテナ
    /// </summary>
    [DataContract]
    public class PollingDataContainer : IDTOContainer {
        /// <summary>
        /// Starts with a success response; DevicePollingInfoList stays null until assigned.
        /// </summary>
        public PollingDataContainer() {
            this.Response = new ResponseContainer { Result = ResultCodeKind.Success };
        }

        /// <summary>リクエスト</summary>
        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; }

        /// <summary>レスポンス</summary>
        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; }

        /// <summary>装置ポーリング情報リスト</summary>
        [DataMember(Name = "devicePollingInfoList", Order = 2)]
        public List<DevicePollingInfo> DevicePollingInfoList { get; set; }
    }
}
