using System;

namespace Mivolix.DeviceAdmin.Agent.Entity {
    /// <summary>
    /// レポートスケジュール データクラス
    /// </summary>
    public class ReportSchedule : IDatabaseEntity {
        #region プロパティ
        /// <summary>ID</summary>
        public Int64 Id { get; set; }
        /// <summary>レポートフォーマットID</summary>
        public Int64 ReportFormatId { get; set; }
        /// <summary>レポート名</summary>
        public String ReportName { get; set; }
        /// <summary>通知種別</summary>
        public Int32 NotifyType { get; set; }
        /// <summary>宛先アドレス</summary>
        public String MailAddress { get; set; }
        /// <summary>メールタイトル</summary>
        public String MailSubject { get; set; }
        /// <summary>開始日時</summary>
        public Nullable<DateTime> StartDatetime { get; set; }
        /// <summary>終了日指定フラグ</summary>
        public Int32 EndDateFlag { get; set; }
        /// <summary>終了日</summary>
        public Nullable<DateTime> EndDate { get; set; }
        /// <summary>最終実行開始日時</summary>
        public Nullable<DateTime> LastExecStartDatetime { get; set; }
        /// <summary>最終実行終了日時</summary>
        public Nullable<DateTime> LastExecDatetime { get; set; }
        /// <summary>繰返し種別</summary>
        public Int32 RecurrenceType { get; set; }
        /// <summary>繰り返し実行曜日</summary>
        public Int32 RecurrenceDayOfWeek { get; set; }
        /// <summary>繰り返し実行日</summary>
        public Int32 RecurrenceDayOfMonth { get; set; }
        /// <summary>繰り返し実行月日</summary>
        public Int32 RecurrenceDayOfYear { get; set; }
        /// <summary>集計期間</summary>
        public Int32 ReportPeriod { get; set; }
        /// <summary>時刻範囲指定フラグ</summary>
        public Int32 TimeRangeFlag { get; set; }
        /// <summary>時刻範囲From</summary>
        public Nullable<DateTime> TimeRangeFrom { get; set; }
        /// <summary>時刻範囲To</summary>
        public Nullable<DateTime> TimeRangeTo { get; set; }
        /// <summary>基準日からの過去日数</summary>
        public Int32 DateRangePrevious { get; set; }
        /// <summary>集計日数</summary>
        public Int32 DateRangeSpan { get; set; }
        /// <summary>日付範囲指定フラグ</summary>
        public Int32 DateRangeFromFlag { get; set; }
        /// <summary>日付範囲From</summary>
        public Nullable<DateTime> DateRangeFrom { get; set; }
        /// <summary>次回実行日時</summary>
        public Nullable<DateTime> NextScheduleDatetime { get; set; }

        #endregion
    }
}
