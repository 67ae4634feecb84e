/*
 * Repeats an action at a fixed period held in Span. UpdateNextSchedule places NextSchedule one
 * Span beyond the given moment after that moment has been truncated by the TruncateTimeSpan
 * extension. OnTime reports true once that moment is reached.
 */
using System;
using System.Text;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;

namespace Mivolix.DeviceAdmin.Agent.Schedules
{
    /// <summary>
    /// 定過周期のアクションを行うためのスケジュールを定義します。
    /// </summary>
    public sealed class TimerScheduleItem
        : IScheduleItem
    {
        /// <summary>
        /// 周期の時間間隔を表す<see cref="System.TimeSpan"/>を取得または設定します。
        /// </summary>
        public TimeSpan Span { get; set; }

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
            // When NextSchedule is null this lifted comparison is false, so nothing fires until
            // UpdateNextSchedule has run once.
            if(NextSchedule <= now)
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public void UpdateNextSchedule(DateTime now)
        {
            // 現在範囲を切り落とす。
            // その後、期間を足して更新。

            DateTime newNextSchedule = now.TruncateTimeSpan(this.Span);
            // The Span is added to the truncated value rather than to now itself, so the result
            // depends on where the truncation lands, not on the exact time the update is called. A
            // zero Span leaves NextSchedule equal to the truncated value.
            newNextSchedule += this.Span;

            this.NextSchedule = newNextSchedule;
        }

        /// <summary>
        /// 状態の出力を行います。
        /// </summary>
        /// <returns>
        /// 状態の情報を出力した<see cref="System.String"/>。
        /// 次回値と<see cref="Span"/>の値を含みます。
        /// </returns>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append("{ ");
            builder.AppendFormat("next:{0}", this.NextSchedule);
            builder.AppendFormat(", span:{0}", this.Span);
            builder.Append(" }");

            builder.AppendFormat(" as {0}", this.GetType().Name);

            return builder.ToString();
        }
    }
}
