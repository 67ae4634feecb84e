/*
 * Carries one alert log entry for the data contract serializer: the log id, alert name, mail
 * content and the device's model, IP, MAC and serial number. The creation time is held twice, as
 * the string sent on the wire and as a DateTime for code. Each setter converts through
 * ServiceConvert and then writes both fields, so neither is changed without the other.
 */
using System.Runtime.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.Alert
{
    /// <summary>
    /// アラートログ
    /// </summary>
    [DataContract()]
    public class AlertLog
    {
        /// <summary>
        /// アラートログID
        /// </summary>
        [DataMember(Name = "alertLogId")]
        public string AlertLogId { get; set; }

        /// <summary>
        /// 作成日時
        /// </summary>
        private string CreateDateStrField;
        /// <summary>
        /// Only this private string is a data member, so the serializer reads and writes the time
        /// in its string form, and CreateDate itself is not serialized.
        /// </summary>
        [DataMember(Name = "createDate")]
        private string CreateDateStrProp
        {
            get
            {
                return this.CreateDateStrField;
            }
            set
            {
                try
                {
                    // Converts before storing anything, so if the conversion throws, both fields
                    // keep their earlier values.
                    this.CreateDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    this.CreateDateStrField = value;
                }
                catch
                {
                }
            }
        }
        private System.DateTime CreateDateField;

        public System.DateTime CreateDate
        {
            get { return this.CreateDateField; }
            set
            {
                try
                {
                    // Mirror of the string setter; until either setter succeeds, CreateDate reads
                    // as default(DateTime) and the string is null.
                    this.CreateDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    this.CreateDateField = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// アラート名称
        /// </summary>
        [DataMember(Name = "alertName")]
        public string AlertName { get; set; }

        /// <summary>
        /// メール内容
        /// </summary>
        [DataMember(Name = "mail")]
        public AlertMail Mail { get; set; }

        /// <summary>
        /// 機器モデル名
        /// </summary>
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }
        
        /// <summary>
        /// 機器のIPアドレス
        /// </summary>
        [DataMember(Name = "ip")]
        public string Ip { get; set; }

        /// <summary>
        /// 機器のMACアドレス
        /// </summary>
        [DataMember(Name = "mac")]
        public string Mac { get; set; }

        /// <summary>
        /// 機器のシリアル番号
        /// </summary>
        [DataMember(Name = "sn")]
        public string Sn { get; set; }
    }
}
