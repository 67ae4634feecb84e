/*
 * Carries one apply log header: the log id and user-given name, and the template data and
 * applied-device data, each a string with its own save-format int. The log time is held both as
 * the wire string and as a DateTime. Each setter converts the incoming value first and writes both
 * fields only if that succeeds, so one is never changed without the other.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.Config
{
    [DataContract()]
    public class ApplyLog
    {
        /// <summary>
        /// 適用ログID(システムで割り振る)
        /// </summary>
        [DataMember(Name = "logId")]
        public string LogId { get; set; }

        /// <summary>
        /// 適用ログ名(ユーザーが入力する)
        /// </summary>
        [DataMember(Name = "logName")]
        public string LogName { get; set; }

        /// <summary>
        /// 適用ログ作成日時(システムで割り振る)
        /// </summary>
        private string LogDateStrField;
        /// <summary>
        /// The serializer handles this private string member, not LogDate, so the wire carries the
        /// time as text.
        /// </summary>
        [DataMember(Name = "logDate")]
        private string LogDateStrProp
        {
            get
            {
                return this.LogDateStrField;
            }
            set
            {
                try
                {
                    // Conversion runs before either assignment, so a string that fails to convert
                    // is dropped and the earlier time stays.
                    this.LogDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    this.LogDateStrField = value;
                }
                catch
                {
                }
            }
        }
        private System.DateTime LogDateField;

        public System.DateTime LogDate
        {
            get { return this.LogDateField; }
            set
            {
                try
                {
                    // Without a successful set, LogDate reads as default(DateTime) and the wire
                    // string is null.
                    LogDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    this.LogDateField = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// テンプレート情報
        /// </summary>
        [DataMember(Name = "templateData")]
        public string TemplateData { get; set; }

        /// <summary>
        /// 適用情報
        /// </summary>
        [DataMember(Name = "applyDeviceData")]
        public string ApplyDeviceData { get; set; }

        /// <summary>
        /// テンプレートXML保存形式
        /// </summary>
        [DataMember(Name = "dataSaveFormatTemplate")]
        public int DataSaveFormatTemplate { get; set; }

        /// <summary>
        /// 適用データXML保存形式
        /// </summary>
        [DataMember(Name = "dataSaveFormatApplyDevice")]
        public int DataSaveFormatApplyDevice { get; set; }
    }
}
