/*
 * Defines report schedules for one-time, daily, weekly, every-two-weeks, monthly, quarterly and
 * yearly recurrence behind one abstract base. GetItem maps a ReportRecurrenceTypes value to a
 * private subclass, and any other value throws NotSupportedException. The base holds the shared
 * fields and the OnTime check, which asks IsEnabled, waits for NextSchedule and stamps
 * LastExecStartDateTime. Each subclass's UpdateNextSchedule derives NextSchedule from
 * StartDateTime and its own recurrence fields, marks IsScheduleEnd when the next time falls after
 * EndDate, and stores the result through DBAccessProcedure.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Utils;
using System;
using System.Reflection;
using System.Text;
using System.Data.SQLite;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;
using Mivolix.DeviceAdmin.Agent.Services;
using log4net;

namespace Mivolix.DeviceAdmin.Agent.Schedules
{
    /// <summary>
    /// レポート作成のアクションを行うための
    /// スケジュールを定義する基底抽象クラスです。
    /// </summary>
    public abstract class ReportScheduleItem
        : IScheduleItem
    {
        static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 月の最終日を示す値。
        /// Recurrence_Day_Of_Monthに用いる。
        /// </summary>
        public const int LastofMonth = 99;

        /// <summary>
        /// レポートの作成間隔条件の種別を取得します。
        /// </summary>
        /// <value>
        /// <see cref="Core.ReportRecurrenceTypes"/>値。
        /// </value>
        public abstract ReportRecurrenceTypes RecurrenceType { get; }

        /// <summary>
        /// 実行時間を更新した後の新しい日時を設定します。
        /// 再構築後にDBに保管します。
        /// </summary>
        /// <param name="now">
        /// 現在日時を表す<see cref="System.DateTime"/>。
        /// </param>
        public abstract void UpdateNextSchedule(DateTime now);

        /// <summary>
        /// 指定された<see cref="ReportRecurrenceTypes"/>に対応する
        /// <see cref="ReportScheduleItem"/>のインスタンスを取得します。
        /// </summary>
        /// <param name="type">
        /// 分の条件の種別を表す<see cref="ReportRecurrenceTypes"/>値。
        /// </param>
        /// <returns>
        /// 分に対応する<see cref="ReportScheduleItem"/>のインスタンス。
        /// 引数<paramref name="type"/>が未定義の場合は<paramref name="type"/>のインスタンスを取得できません。
        /// 引数<paramref name="type"/>が未実装の場合は<paramref name="type"/>のインスタンスを取得できません。
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// <para>
        /// 引数<paramref name="type"/>が未定義の場合にスローされます。
        /// </para>
        /// <para>
        /// 引数<paramref name="type"/>が未実装の場合にスローされます。
        /// </para>
        /// </exception>
        /// <seealso cref="ReportRecurrenceTypes"/>
        public static ReportScheduleItem GetItem(ReportRecurrenceTypes type)
        {
            // Each call returns a fresh instance with default fields, so the caller must fill
            // StartDateTime and the recurrence fields before asking for a next schedule.
            switch (type)
            {
                case ReportRecurrenceTypes.OneTime:
                    return new OneTimeReportScheduleItem();

                case ReportRecurrenceTypes.Daily:
                    return new DailyReportScheduleItem();

                case ReportRecurrenceTypes.Weekly:
                    return new WeeklyReportScheduleItem();

                case ReportRecurrenceTypes.Every2Weekly:
                    return new Every2WeeklyReportScheduleItem();

                case ReportRecurrenceTypes.Monthly:
                    return new MonthlyReportScheduleItem();

                case ReportRecurrenceTypes.Quarterly:
                    return new QuarterlyReportScheduleItem();

                case ReportRecurrenceTypes.Yearly:
                    return new YearlyReportScheduleItem();

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>スケジュールを識別するIDを取得または設定する。</summary>
        public long ScheduleId { get; set; }

        /// <summary>
        /// 作成期間の開始年月日を示す日付を取得または設定します。
        /// </summary>
        public DateTime? StartDateTime { get; set; }

        /// <summary>
        /// 終了日なしかを示すフラグを取得または設定します。
        /// </summary>
        public bool NoEndDate { get; set; }

        /// <summary>
        /// 作成期間の終了年月日を示す日付を取得または設定します。
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// 定義したスケジュールが終了したか
        /// </summary>
        public bool IsScheduleEnd { get; set; }

        /// <summary>
        /// 毎週の作成で使用します。
        /// 毎週の作成時間の曜日を示す<see cref="System.DayOfWeek"/>値を取得または設定します。
        /// </summary>
        public DayOfWeek RecurrenceDayOfWeek { get; set; }

        /// <summary>
        /// 毎月の作成で使用します。
        /// 期間の開始年月の指定日付を示す日を取得または設定します。
        /// </summary>
        public int RecurrenceDayOfMonth { get; set; }

        /// <summary>
        /// 毎年の作成で使用します。
        /// 年の作成月日を示す下4桁をMMddで取得または設定します。
        /// </summary>
        public int RecurrenceDayOfYear { get; set; }

        /// <summary>
        /// 前回の実行開始日時を取得または設定します。
        /// 開始日付が前回の実行開始日時より過去の場合については、
        /// 開始日時をnullとして処理を実施します。
        /// </summary>
        public DateTime? LastExecStartDateTime { get; set; }

        /// <summary>
        /// 前回の実行完了日時を取得または設定します。
        /// </summary>
        public DateTime? LastExecDateTime { get; set; }

        /// <inheritdoc />
        public DateTime? NextSchedule { get; private set; }

        /// <summary>
        /// Starts as an empty delegate, so DoAction can be invoked before anything is assigned.
        /// </summary>
        Action doAction = new Action(() => { });
        /// <inheritdoc />
        public Action DoAction
        {
            get { return this.doAction; }
            set
            {
                ArgumentChecker.ThrowIfNull(value, "DoAction");
                this.doAction = value;
            }
        }

        /// <inheritdoc />
        public bool OnTime(DateTime now)
        {
            if (!IsEnabled(now))
            {
                return false;
            }

            // When NextSchedule is null this lifted comparison is false, so only IsEnabled can
            // hold the item back before UpdateNextSchedule has set a time.
            if (now < NextSchedule)
            {
                return false;
            }

            // Records when this run started; the one-time subclass compares it with StartDateTime
            // so that a run at or after the start is not repeated.
            LastExecStartDateTime = now;

            return true;
        }

        /// <inheritdoc />
        public virtual bool IsEnabled(DateTime now)
        {
            if (!NoEndDate)
            {
                if (this.EndDate != null)
                {
                    // EndDate counts through its whole day. With EndDate on day D, whatever its
                    // time of day, the item stays enabled until 00:00 of day D+1. A null EndDate,
                    // or NoEndDate set, never disables the item here.
                    if (EndDate.Value.Date.AddDays(1) <= now)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 状態の出力を行います。
        /// </summary>
        /// <returns>
        /// 状態の情報を出力した<see cref="System.String"/>。
        /// 次回値と<see cref="RecurrenceType"/>の値を含みます。
        /// </returns>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append("{ ");
            builder.AppendFormat("next:{0}", this.NextSchedule);
            builder.AppendFormat(", id:{0}", this.ScheduleId);
            builder.AppendFormat(", type:{0}", this.RecurrenceType);
            builder.Append(" }");

            builder.AppendFormat(" as {0}", this.GetType().Name);

            return builder.ToString();
        }

        /// <summary>
        /// This is the only subclass whose IsEnabled ignores IsScheduleEnd; it relies on
        /// LastExecStartDateTime and StartDateTime instead.
        /// </summary>
        private sealed class OneTimeReportScheduleItem
            : ReportScheduleItem
        {
            public override ReportRecurrenceTypes RecurrenceType
            {
                get
                {
                    return ReportRecurrenceTypes.OneTime;
                }
            }

            /// <summary>
            /// Unlike the recurring subclasses, this does not check IsEnabled first. It writes
            /// NextSchedule to the database on every path, including null once the schedule has
            /// ended.
            /// </summary>
            public override void UpdateNextSchedule(DateTime now)
            {
                if (this.LastExecStartDateTime != null)
                {
                    // A run already started at or after StartDateTime ends the schedule. Otherwise
                    // a start that has already passed also ends it, and only a future start is
                    // kept as NextSchedule.
                    if (StartDateTime.Value <= LastExecStartDateTime.Value)
                    {
                        this.NextSchedule = null;
                        IsScheduleEnd = true;
                    }
                    else if (StartDateTime.Value < now)
                    {
                        this.NextSchedule = null;
                        IsScheduleEnd = true;
                    }
                    else
                    {
                        this.NextSchedule = StartDateTime.Value;
                    }
                }
                else if (StartDateTime.Value < now)
                {
                    this.NextSchedule = null;
                    IsScheduleEnd = true;
                }
                else
                {
                    this.NextSchedule = StartDateTime.Value;
                }
                DBAccessProcedure.UpdateReportScheduleNextSchedule(ScheduleId, NextSchedule);
            }

            public override bool IsEnabled(DateTime now)
            {
                // Once a run has started at or after StartDateTime this reports false, before the
                // base end-date rule is consulted.
                if (this.LastExecStartDateTime != null)
                {
                    if (StartDateTime.Value <= LastExecStartDateTime.Value)
                    {
                        return false;
                    }
                }

                return base.IsEnabled(now);
            }
        }

        private sealed class DailyReportScheduleItem
            : ReportScheduleItem
        {
            public override ReportRecurrenceTypes RecurrenceType
            {
                get
                {
                    return ReportRecurrenceTypes.Daily;
                }
            }

            public override void UpdateNextSchedule(DateTime now)
            {
                // When the item is disabled, this returns without changing NextSchedule or writing
                // to the database. The weekly, every-two-weeks, monthly, quarterly and yearly
                // subclasses follow the same pattern.
                if (!IsEnabled(now))
                {
                    return;
                }

                // StartDateTime must be set; reading Value on null throws
                // InvalidOperationException.
                var start = this.StartDateTime.Value;

                // StartDateTime, including its time of day, is the anchor, and 1 day is the step
                // passed to CalculateNextDateByDays together with now.
                var newNextSchedule = DateTimeExtention.CalculateNextDateByDays(
                    start, now, 1);

                if (!NoEndDate)
                {
                    // EndDate is compared with the date part of the new time only. A null EndDate
                    // makes the lifted comparison false, so the new time is kept. Past EndDate,
                    // NextSchedule becomes null and IsScheduleEnd is set, which makes every later
                    // IsEnabled call on this subclass return false.
                    if (this.EndDate < newNextSchedule.Date)
                    {
                        this.NextSchedule = null;
                        IsScheduleEnd = true;
                    }
                    else
                    {
                        this.NextSchedule = newNextSchedule;
                    }
                }
                else
                {
                    this.NextSchedule = newNextSchedule;
                }
                DBAccessProcedure.UpdateReportScheduleNextSchedule(ScheduleId, NextSchedule);
            }

            public override bool IsEnabled(DateTime now)
            {
                // IsScheduleEnd is checked before the base end-date rule, so a schedule already
                // marked as ended stays disabled whatever EndDate and NoEndDate hold.
                if (IsScheduleEnd)
                {
                    return false;
                }

                return base.IsEnabled(now);
            }
        }

        private sealed class WeeklyReportScheduleItem
            : ReportScheduleItem
        {
            public override ReportRecurrenceTypes RecurrenceType
            {
                get
                {
                    return ReportRecurrenceTypes.Weekly;
                }
            }

            public override void UpdateNextSchedule(DateTime now)
            {
                if (!IsEnabled(now))
                {
                    return;
                }

                var start = this.StartDateTime.Value;
                // Moves StartDateTime to the chosen weekday within its own Sunday-to-Saturday
                // week, which may lie before the start. A Wednesday start (3) with Monday (1)
                // gives diffDays 2 and the Monday two days earlier; with Friday (5) it gives -2
                // and the Friday two days later.
                var diffDays = (int)start.DayOfWeek - (int)this.RecurrenceDayOfWeek;

                // The anchor keeps the start's time of day and steps by 7 days.
                var newNextSchedule = DateTimeExtention
                    .CalculateNextDateByDays(
                        start.AddDays(-1 * diffDays),
                        now, 7
                    );

                if (!NoEndDate)
                {
                    if (this.EndDate < newNextSchedule.Date)
                    {
                        this.NextSchedule = null;
                        IsScheduleEnd = true;
                    }
                    else
                    {
                        this.NextSchedule = newNextSchedule;
                    }
                }
                else
                {
                    this.NextSchedule = newNextSchedule;
                }
                DBAccessProcedure.UpdateReportScheduleNextSchedule(ScheduleId, NextSchedule);
            }

            public override bool IsEnabled(DateTime now)
            {
                if (IsScheduleEnd)
                {
                    return false;
                }

                return base.IsEnabled(now);
            }
        }

        private sealed class Every2WeeklyReportScheduleItem
            : ReportScheduleItem
        {
            public override ReportRecurrenceTypes RecurrenceType
            {
                get
                {
                    return ReportRecurrenceTypes.Every2Weekly;
                }
            }

            public override void UpdateNextSchedule(DateTime now)
            {
                if (!IsEnabled(now))
                {
                    return;
                }

                var start = this.StartDateTime.Value;
                // Unlike the weekly case, the anchor never falls before the start. A positive
                // difference adds 7 minus diffDays days, so a Wednesday start with Monday chosen
                // moves 5 days on to the following Monday. A zero or negative difference behaves
                // as in the weekly case, and the step is 14 days.
                var diffDays = (int)start.DayOfWeek - (int)this.RecurrenceDayOfWeek;
                
                var newNextSchedule = DateTimeExtention
                    .CalculateNextDateByDays(
                        diffDays > 0 ? start.AddDays(-1 * (diffDays - 7)) 
                                     : start.AddDays(-1 * diffDays),
                        now, 14
                    );

                if (!NoEndDate)
                {
                    if (this.EndDate < newNextSchedule.Date)
                    {
                        this.NextSchedule = null;
                        IsScheduleEnd = true;
                    }
                    else
                    {
                        this.NextSchedule = newNextSchedule;
                    }
                }
                else
                {
                    this.NextSchedule = newNextSchedule;
                }
                DBAccessProcedure.UpdateReportScheduleNextSchedule(ScheduleId, NextSchedule);
            }

            public override bool IsEnabled(DateTime now)
            {
                if (IsScheduleEnd)
                {
                    return false;
                }

                return base.IsEnabled(now);
            }
        }

        private sealed class MonthlyReportScheduleItem
            : ReportScheduleItem
        {
            public override ReportRecurrenceTypes RecurrenceType
            {
                get
                {
                    return ReportRecurrenceTypes.Monthly;
                }
            }

            public override void UpdateNextSchedule(DateTime now)
            {
                if (!IsEnabled(now))
                {
                    return;
                }
                var start = this.StartDateTime.Value;
                // The anchor is the chosen day in the start's own month, clamped to that month's
                // length. RecurrenceDayOfMonth 31 with a 30-day start month gives day 30, and
                // LastofMonth (99) gives the last day. A value below 1 makes the DateTime
                // constructor throw ArgumentOutOfRangeException.
                var maxDayOfMonth = System.DateTime.DaysInMonth(start.Year, start.Month);

                var newNextSchedule = DateTimeExtention
                    .CalculateNextDateByMonths(
                        new DateTime(start.Year, start.Month,
                            maxDayOfMonth < this.RecurrenceDayOfMonth ? maxDayOfMonth
                                                        : this.RecurrenceDayOfMonth) + start.TimeOfDay,
                        now, 1
                    );

                // For LastofMonth, the computed time is moved to the last day of its own month,
                // keeping its time of day. So an anchor clamped to the 30th still lands on the
                // 31st when the computed month has 31 days.
                if (this.RecurrenceDayOfMonth == 99)
                {
                    maxDayOfMonth = System.DateTime.DaysInMonth(newNextSchedule.Year, newNextSchedule.Month);
                    newNextSchedule = new DateTime(newNextSchedule.Year, newNextSchedule.Month, maxDayOfMonth) + newNextSchedule.TimeOfDay;
                }

                if (!NoEndDate)
                {
                    if (this.EndDate < newNextSchedule.Date)
                    {
                        this.NextSchedule = null;
                        IsScheduleEnd = true;
                    }
                    else
                    {
                        this.NextSchedule = newNextSchedule;
                    }
                }
                else
                {
                    this.NextSchedule = newNextSchedule;
                }
                DBAccessProcedure.UpdateReportScheduleNextSchedule(ScheduleId, NextSchedule);
            }

            public override bool IsEnabled(DateTime now)
            {
                if (IsScheduleEnd)
                {
                    return false;
                }

                return base.IsEnabled(now);
            }
        }

        private sealed class QuarterlyReportScheduleItem
            : ReportScheduleItem
        {
            public override ReportRecurrenceTypes RecurrenceType
            {
                get
                {
                    return ReportRecurrenceTypes.Quarterly;
                }
            }

            public override void UpdateNextSchedule(DateTime now)
            {
                if (!IsEnabled(now))
                {
                    return;
                }

                var start = this.StartDateTime.Value;
                // Rounds the start month up to the closing month of its quarter: 1, 2 and 3 give
                // 3, 4 and 5 give 6, and 12 stays 12. The anchor is the last day of that month
                // with the start's time of day, so a start in May anchors on June 30.
                var startMonth = start.Month % 3 == 0 ? start.Month : start.Month + (3 - start.Month % 3);
                var maxDayOfMonth = System.DateTime.DaysInMonth(start.Year, startMonth);

                var newNextSchedule = DateTimeExtention
                    .CalculateNextDateByQuarter(
                        new DateTime(start.Year, startMonth, maxDayOfMonth) + start.TimeOfDay, now, 3
                    );
                // Whatever day CalculateNextDateByQuarter returns, the result is moved to the last
                // day of its month, keeping the time of day, so quarterly runs always fall on a
                // month end.
                maxDayOfMonth = System.DateTime.DaysInMonth(newNextSchedule.Year, newNextSchedule.Month);
                newNextSchedule = new DateTime(newNextSchedule.Year, newNextSchedule.Month, maxDayOfMonth) + newNextSchedule.TimeOfDay;

                if (!NoEndDate)
                {
                    if (this.EndDate < newNextSchedule.Date)
                    {
                        this.NextSchedule = null;
                        IsScheduleEnd = true;
                    }
                    else
                    {
                        this.NextSchedule = newNextSchedule;
                    }
                }
                else
                {
                    this.NextSchedule = newNextSchedule;
                }
                DBAccessProcedure.UpdateReportScheduleNextSchedule(ScheduleId, NextSchedule);
            }

            public override bool IsEnabled(DateTime now)
            {
                if (IsScheduleEnd)
                {
                    return false;
                }

                return base.IsEnabled(now);
            }
        }

        private sealed class YearlyReportScheduleItem
            : ReportScheduleItem
        {
            public override ReportRecurrenceTypes RecurrenceType
            {
                get
                {
                    return ReportRecurrenceTypes.Yearly;
                }
            }

            public override void UpdateNextSchedule(DateTime now)
            {
                if (!IsEnabled(now))
                {
                    return;
                }

                var start = this.StartDateTime.Value;
                // RecurrenceDayOfYear is read as MMdd. 1231 gives month 12, day 31; 229 gives
                // month 2, day 29, clamped to 28 when the start year is not a leap year. A month
                // part outside 1 to 12 makes DaysInMonth throw ArgumentOutOfRangeException.
                var maxDayOfMonth = System.DateTime.DaysInMonth(start.Year, RecurrenceDayOfYear / 100);

                // The anchor sits in the start's year with the start's time of day. It is stepped
                // by 12 months through the same quarter helper the quarterly subclass uses, but
                // without the month-end adjustment.
                var newNextSchedule = DateTimeExtention
                    .CalculateNextDateByQuarter(
                        new DateTime(start.Year, RecurrenceDayOfYear / 100,
                            maxDayOfMonth < (RecurrenceDayOfYear % 100) ? maxDayOfMonth
                                                    : (RecurrenceDayOfYear % 100)) + start.TimeOfDay,
                        now, 12
                    );

                if (!NoEndDate)
                {
                    if (this.EndDate < newNextSchedule.Date)
                    {
                        this.NextSchedule = null;
                        IsScheduleEnd = true;
                    }
                    else
                    {
                        this.NextSchedule = newNextSchedule;
                    }
                }
                else
                {
                    this.NextSchedule = newNextSchedule;
                }
                // This runs even when NextSchedule is null, so a null is stored once the schedule
                // ends.
                DBAccessProcedure.UpdateReportScheduleNextSchedule(ScheduleId, NextSchedule);
            }

            public override bool IsEnabled(DateTime now)
            {
                if (IsScheduleEnd)
                {
                    return false;
                }

                return base.IsEnabled(now);
            }
        }
    }
}
