/*
 * Carries one alert request and its reply in a serializable envelope: request and response
 * headers, then lists of alerts, subscriber groups, alert log IDs and alert logs, each under a
 * fixed wire name at orders 0 to 5. Each list stays null until a caller assigns it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// アラートデータコンテナ
    /// </summary>
    [DataContract]
    public class AlertDataContainer : IDTOContainer {
        /// <summary>
        /// Presets Response to success, so a container built with new reports success unless
        /// something replaces it. A serializer that skips constructors, as DataContractSerializer
        /// does, leaves Response as the payload sent it.
        /// </summary>
        public AlertDataContainer() {
            this.Response = new ResponseContainer { Result = ResultCodeKind.Success };
        }

        /// <summary>リクエスト</summary>
        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; }

        /// <summary>レスポンス</summary>
        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; }

        /// <summary>アラートリスト</summary>
        [DataMember(Name = "alertList", Order = 2)]
        public List<AlertData> AlertList { get; set; }

        /// <summary>購読グループ管理リスト</summary>
        [DataMember(Name = "subscriberGroupList", Order = 3)]
        public List<AlertSubscriptionGroup> SubscriberGroupList { get; set; }

        /// <summary>アラートログID</summary>
        [DataMember(Name = "alertLogIdList", Order = 4)]
        public List<AlertLogIdParts> AlertLogIdList { get; set; }

        /// <summary>アラートログ</summary>
        [DataMember(Name = "alertLogList", Order = 5)]
        public List<AlertLog> AlertLogList { get; set; }
    }
}
