using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Report
{
    /// <summary>
    /// 実行状態定義
    /// </summary>
    [DataContract()]
    public enum RunStatusCode
    {
        /// <summary>
        /// Zero is the default for an unset status. MailSendError (80) exists only in this report
        /// variant, and all the numbers are sent on the wire.
        /// </summary>
        [EnumMember()]
        UnDefined = 0,

        /// <summary>
        /// 待機中
        /// </summary>
        [EnumMember()]
        Waiting = 10,

        /// <summary>
        /// 実行中
        /// </summary>
        [EnumMember()]
        Running = 11,

        /// <summary>
        /// 成功
        /// </summary>
        [EnumMember()]
        Complete = 20,

        /// <summary>
        /// 中断
        /// </summary>
        [EnumMember()]
        Canceled = 22,

        /// <summary>
        /// メール送付失敗
        /// </summary>
        [EnumMember()]
        MailSendError = 80,

        /// <summary>
        /// 失敗
        /// </summary>
        [EnumMember()]
        Failure = 90,

        // The client's names for the same values.
        Completed = Complete, SMProcessError = Failure,
        // No agent code.
        ReportRecordNotFound = -1
    }
}
