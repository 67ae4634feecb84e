using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// アラート情報
    /// </summary>
    [DataContract]
    public class AlertData {
        /// <summary>アラートID</summary>
        [DataMember(Name = "alertId", Order = 0)]
        public string AlertId { get; set; }

        /// <summary>アラート名</summary>
        [DataMember(Name = "alertName", Order = 1)]
        public string AlertName { get; set; }

        /// <summary>アラート種別</summary>
        [DataMember(Name = "alertType", Order = 2)]
        public int AlertType { get; set; }

        /// <summary>メール情報</summary>
        [DataMember(Name = "mail", Order = 3)]
        public MailInformation Mail { get; set; }

        /// <summary>購読グループ数</summary>
        [DataMember(Name = "subscriberCount", Order = 4)]
        public int SubscriberCount { get; set; }

        /// <summary>アラート再送信間隔</summary>
        [DataMember(Name = "sendSameAlertAgainInterval", Order = 5)]
        public int SendSameAlertAgainInterval { get; set; }
    }
}
