/*
 * Describes a report schedule: the format it runs, how results are sent, its start and optional
 * end date, recurrence settings, the period and time range the report covers, and execution
 * timestamps. All dates and times are strings and all kinds and flags are ints, so their formats
 * and allowed values are set wherever these are produced and read, not in this class.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class ReportSchedule
    {
        [DataMember(Name = "scheduleId", Order = 0)]
        public string ScheduleId { get; set; } // スケジュールID

        [DataMember(Name = "formatId", Order = 1)]
        public string FormatId { get; set; } // レポートフォーマットID

        [DataMember(Name = "reportName", Order = 2)]
        public string ReportName { get; set; } // レポート名

        [DataMember(Name = "notifyType", Order = 3)]
        public int NotifyType { get; set; } // 通知ルールタイプ

        [DataMember(Name = "mail", Order = 4)]
        public MailInformation Mail { get; set; } // メール送信時情報

        [DataMember(Name = "startDate", Order = 5)]
        public string StartDate { get; set; } // 開始日

        /// <summary>
        /// EndDateFlag travels next to EndDate; this class does not tie the two together, so
        /// EndDate may hold a value whatever the flag says.
        /// </summary>
        [DataMember(Name = "endDateFlag", Order = 6)]
        public int EndDateFlag { get; set; } // 終了日フラグ

        [DataMember(Name = "endDate", Order = 7)]
        public string EndDate { get; set; } // 終了日

        [DataMember(Name = "lastExecStartDate", Order = 8)]
        public string LastExecStartDate { get; set; } // 最終実行開始日時

        [DataMember(Name = "lastExecDate", Order = 9)]
        public string LastExecDate { get; set; } // 最終実行日時

        /// <summary>
        /// Target groups as GroupIdParts, null unless set.
        /// </summary>
        [DataMember(Name = "groupIdList", Order = 10)]
        public List<GroupIdParts> GroupIdList { get; set; } // グループ

        /// <summary>
        /// The recurrence type and the three day fields are separate ints, and each one is
        /// serialized whatever RecurrenceType holds; this class does not clear any of them.
        /// </summary>
        [DataMember(Name = "recurrenceType", Order = 11)]
        public int RecurrenceType { get; set; } // 繰り返しの種類

        [DataMember(Name = "recurrenceDayOfWeek", Order = 12)]
        public int RecurrenceDayOfWeek { get; set; } // 繰り返し曜日

        [DataMember(Name = "recurrenceDayOfMonth", Order = 13)]
        public int RecurrenceDayOfMonth { get; set; } // 繰り返し日

        [DataMember(Name = "recurrenceDayOfYear", Order = 14)]
        public int RecurrenceDayOfYear { get; set; } // 繰り返し月日

        [DataMember(Name = "reportPeriod", Order = 15)]
        public int ReportPeriod { get; set; } // レポート対象期間

        /// <summary>
        /// TimeRangeFlag and DateRangeFromFlag are ints sent alongside their paired values, which
        /// are serialized whether or not the flag is set.
        /// </summary>
        [DataMember(Name = "timeRangeFlag", Order = 16)]
        public int TimeRangeFlag { get; set; } // 時刻指定フラグ

        [DataMember(Name = "timeRangeFrom", Order = 17)]
        public string TimeRangeFrom { get; set; } // 対象時刻Fromの時刻

        [DataMember(Name = "timeRangeTo", Order = 18)]
        public string TimeRangeTo { get; set; } // 対象時刻Toの時刻

        [DataMember(Name = "dateRangePrevious", Order = 19)]
        public int DateRangePrevious { get; set; } // 過去期間

        [DataMember(Name = "dateRangeSpan", Order = 20)]
        public int DateRangeSpan { get; set; } // 過去期間単位

        [DataMember(Name = "dateRangeFromFlag", Order = 21)]
        public int DateRangeFromFlag { get; set; } // 開始日フラグ

        [DataMember(Name = "dateRangeFrom", Order = 22)]
        public string DateRangeFrom { get; set; } // 開始日

        [DataMember(Name = "nextSchedule", Order = 23)]
        public string NextSchedule { get; set; } // 次回スケジュール
    }
}
