/*
 * Holds outgoing-mail settings for two modes: a directly entered SMTP server, or a mail service
 * whose values live in the Svc-prefixed properties. The constructor seeds every property. The
 * authentication properties and their credentials are XmlIgnore, so after reading from XML they
 * are back at the constructor defaults. The enums give the int values stored in the matching int
 * properties.
 */
using System.Xml.Serialization;
using ElnoVan.Common;

namespace ElnoVan
{
    public class SMTPServerSetting
    {
        #region Public Constructors
        /// <summary>
        /// MailAccountSetting stores these explicit values: 0 for a directly chosen server, 1 for a
        /// service.
        /// </summary>
        public enum MailAccountType
        {
            MAIL_SERVER = 0,    // "select the mail account directly"
            MAIL_SERVICE = 1    // "select the mail service and determine account"
        }

        /// <summary>
        /// STARTTLS = 0 and SSLTLS = 1, stored in SecSMTPMethod.
        /// </summary>
        public enum SecureSmtpType
        {
            STARTTLS,
            SSLTLS
        }

        /// <summary>
        /// SMTP_AUTH = 0 and POP_BEFORE_SMTP = 1, stored in AuthMethod.
        /// </summary>
        public enum SmtpAuthType
        {
            SMTP_AUTH,
            POP_BEFORE_SMTP
        }

        /// <summary>
        /// 587 is the standard mail submission port, used only for the service mode.
        /// </summary>
        const int SUBMISSION_PORT = 587;

        public SMTPServerSetting()
        {
            MailAccountSetting = (int)MailAccountType.MAIL_SERVER;
            SMTPHostName = "";
            // 25 is the standard SMTP port, used for the direct-server mode.
            SMTPPortNumber = 25;
            SourceMailAddress = "";
            // 1024 × 1024 × 2 = 2,097,152, the attachment limit in bytes.
            AttachedMaxSize = (1024 * 1024 * 2); // 2 MByte;
            SecureSMTP = (int)ONOFF.OFF;
            SecSMTPMethod = (int)SecureSmtpType.STARTTLS;
            Authentification = (int)ONOFF.OFF;
            AuthMethod = (int)SmtpAuthType.SMTP_AUTH;
            UseSMTPHost = (int)ONOFF.ON;
            PopHostName = "";
            LoginID = "";
            Password = "";
            Service = (int)ONOFF.OFF;
            // The default service host comes from the resource table rather than a literal.
            SvcSMTPHostName = ElnoVan.Properties.Resources.Index2915;
            SvcSMTPPortNumber = SUBMISSION_PORT;
            SvcSrcMailAddr = "";
            SvcLogInExpiration = "";
            TokenStatus = 0;
        }
        #endregion

        #region Public Properties
        [XmlElement("mailAccountSetting")]
        public int MailAccountSetting { get; set; }

        [XmlElement("smtpHostName")]
        public string SMTPHostName { get; set; }

        [XmlElement("smtpPortNumber")]
        public int SMTPPortNumber { get; set; }

        [XmlElement("sourceMailAddress")]
        public string SourceMailAddress { get; set; }

        [XmlElement("attachedMaxSize")]
        public int AttachedMaxSize { get; set; }

        [XmlElement("secureSMTP")]
        public int SecureSMTP { get; set; }

        [XmlElement("secSMTPMethod")]
        public int SecSMTPMethod { get; set; }

        /// <summary>
        /// SMTP実行時に認証するか否か
        /// </summary>
        [XmlIgnore]
        public int Authentification { get; set; }

        /// <summary>
        /// 認証方法についての設定
        /// </summary>
        [XmlIgnore]
        public int AuthMethod { get; set; }

        /// <summary>
        /// AuthMethod="SMTP-AUTH"の場合、
        /// "MAIL-AUTH以下のアドレスを使用する"、"POPサーバーのアドレスを使用する"
        /// のどちらをとるかのフラグ
        /// UseSMTPHost = 0
        ///     SMTP設定を使わず、POPサーバーの設定を使用する
        /// UseSMTPHost = 1
        ///     SMTP設定を使うため、POPサーバーの設定には使わない
        /// </summary>
        [XmlIgnore]
        public int UseSMTPHost { get; set; }

        /// <summary>
        /// AuthMethod="POP-before_SMTP"の場合、
        /// POPサーバーの接続情報
        /// </summary>
        [XmlIgnore]
        public string PopHostName { get; set; }

        /// <summary>
        /// LoginID and Password are XmlIgnore like the auth settings above, so a round trip through
        /// XML clears them back to empty strings.
        /// </summary>
        [XmlIgnore]
        public string LoginID { get; set; }

        [XmlIgnore]
        public string Password { get; set; }

        /// <summary>
        /// The service-mode properties below are stored in XML, unlike the direct-mode credentials
        /// above.
        /// </summary>
        [XmlElement("service")]
        public int Service { get; set; }

        [XmlElement("svcSMTPHostName")]
        public string SvcSMTPHostName { get; set; }

        [XmlElement("svcSMTPPortNumber")]
        public int SvcSMTPPortNumber { get; set; }

        [XmlElement("svcSrcMailAddr")]
        public string SvcSrcMailAddr { get; set; }

        [XmlElement("svcLogInExpiration")]
        public string SvcLogInExpiration { get; set; }

        [XmlElement("tokenStatus")]
        public int TokenStatus { get; set; }
        #endregion
    }
}
