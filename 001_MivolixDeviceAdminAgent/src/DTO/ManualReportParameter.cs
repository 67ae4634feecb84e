using Mivolix.DeviceAdmin.Agent.Core;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// マニュアルレポートパラメータ情報
    /// </summary>
    [DataContract]
    public class ManualReportParameter
    {
        /// <summary>
        /// 対象レポートフォーマット
        /// </summary>
        public string FormatId { get; set; }

        /// <summary>
        /// レポート名
        /// </summary>
        [DataMember(Name = "reportName", Order = 0)]
        public string ReportName { get; set; }

        /// <summary>
        /// 購読者
        /// </summary>
        [DataMember(Name = "subscrivers", Order = 1)]
        public List<GroupIdParts> Subscrivers { get; set; }

        /// <summary>
        /// 通知タイプ
        /// </summary>
        [DataMember(Name = "notifyType", Order = 2)]
        public NotifyTypes NotifyType { get; set; }

        /// <summary>
        /// メールアドレス
        /// </summary>
        [DataMember(Name = "mailAddress", Order = 3)]
        public string MailAddress { get; set; }

        /// <summary>
        /// メール件名
        /// </summary>
        [DataMember(Name = "mailSubject", Order = 4)]
        public string MailSubject { get; set; }

        /// <summary>
        /// 対象期間
        /// </summary>
        [DataMember(Name = "reportPeriod", Order = 5)]
        public ReportPeriodKind ReportPeriod { get; set; }

        /// <summary>
        /// 時間帯指定フラグ（0：有効、1：終日）
        /// </summary>
        [DataMember(Name = "isTimeRangeWholeDay", Order = 6)]
        public bool IsTimeRangeWholeDay { get; set; }

        /// <summary>
        /// 開始時刻
        /// </summary>
        [DataMember(Name = "timeRangeFrom", Order = 7)]
        public string TimeRangeFrom { get; set; }

        /// <summary>
        /// 終了時刻
        /// </summary>
        [DataMember(Name = "timeRangeTo", Order = 8)]
        public string TimeRangeTo { get; set; }

        /// <summary>
        /// 過去期間
        /// </summary>
        [DataMember(Name = "dateRangePrevious", Order = 9)]
        public int DateRangePrevious { get; set; }

        /// <summary>
        /// 過去期間単位
        /// </summary>
        [DataMember(Name = "dateRangePreviousUnit", Order = 10)]
        public int DateRangePreviousUnit { get; set; }

        /// <summary>
        /// 開始日フラグ（0：指定する、1：しない）
        /// </summary>
        [DataMember(Name = "isDateRangeFromGenerationDay", Order = 11)]
        public bool IsDateRangeFromGenerationDay { get; set; }

        /// <summary>
        /// 開始日
        /// </summary>
        [DataMember(Name = "dateRangeFromDay", Order = 12)]
        public string DateRangeFromDay { get; set; }

        /// <summary>
        /// 範囲終了日
        /// </summary>
        [DataMember(Name = "dateRangeToDay", Order = 13)]
        public string DateRangeToDay { get; set; }
    }
}
