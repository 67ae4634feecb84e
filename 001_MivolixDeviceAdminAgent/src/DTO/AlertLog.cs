using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// アラートログ管理情報
    /// </summary>
    [DataContract]
    public class AlertLog {
        /// <summary>アラートログID</summary>
        [DataMember(Name = "alertLogId", Order = 0)]
        public string AlertLogId { get; set; }

        /// <summary>作成日時</summary>
        [DataMember(Name = "createDate", Order = 1)]
        public string CreateDate { get; set; }

        /// <summary>アラート名</summary>
        [DataMember(Name = "alertName", Order = 2)]
        public string AlertTemplateName { get; set; }

        /// <summary>メール情報</summary>
        [DataMember(Name = "mail", Order = 3)]
        public MailInformation Mail { get; set; }

        /// <summary>機種名</summary>
        [DataMember(Name = "modelName", Order = 4)]
        public string ModelName { get; set; }

        /// <summary>IPアドレス</summary>
        [DataMember(Name = "ip", Order = 5)]
        public string Ip { get; set; }

        /// <summary>MACアドレス</summary>
        [DataMember(Name = "mac", Order = 6)]
        public string Mac { get; set; }

        /// <summary>シリアル番号</summary>
        [DataMember(Name = "sn", Order = 7)]
        public string SN { get; set; }
    }
}
