using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Alert
{
    /// <summary>
    /// アラートのメール情報
    /// </summary>
    [DataContract()]
    public class AlertMail
    {
        /// <summary>
        /// アラートメールの送信先（カンマ区切り）
        /// </summary>
        [DataMember(Name = "address")]
        public string Address { get; set; }

        /// <summary>
        /// アラートメールの件名
        /// </summary>
        [DataMember(Name = "subject")]
        public string Subject { get; set; }

        /// <summary>
        /// アラートメールの本文
        /// </summary>
        [DataMember(Name = "body")]
        public string Body { get; set; }
    }
}
