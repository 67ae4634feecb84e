using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Alert
{
    /// <summary>
    /// アラート情報
    /// </summary>
    [DataContract()]
    public class AlertData
    {
        /// <summary>
        /// アラートID
        /// </summary>
        [DataMember(Name = "alertId")]
        public string AlertId { get; set; }

        /// <summary>
        /// アラート名称
        /// </summary>
        [DataMember(Name = "alertName")]
        public string AlertName { get; set; }

        /// <summary>
        /// アラートの種類
        /// </summary>
        [DataMember(Name = "alertType")]
        public int AlertType { get; set; }

        /// <summary>
        /// メール内容
        /// </summary>
        [DataMember(Name = "mail")]
        public AlertMail Mail { get; set; }

        /// <summary>
        /// 購読者の数
        /// リクエストパラメータ内での使用はない
        /// </summary>
        [DataMember(Name = "subscriberCount")]
        public int SubscriberCount { get; set; }

        /// <summary>
        /// 再送するアラートの最小インターバル秒
        /// </summary>
        [DataMember(Name = "sendSameAlertAgainInterval")]
        public int SendSameAlertAgainInterval { get; set; }
    }
}
