/*
 * Runs an action once a day at the time of day held in SpecifiedTime; the date part of that value
 * is not used. UpdateNextSchedule sets NextSchedule to the next such moment strictly after the
 * time it is given. OnTime then reports true once that moment is reached.
 */
using System;
using System.Text;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.Schedules
{
    /// <summary>
    /// 毎日の指定されたアクションを行うためのスケジュールを定義します。
    /// </summary>
    public sealed class DailyScheduleItem
        : IScheduleItem
    {
        /// <summary>
        /// 指定時刻を表す<see cref="System.DateTime"/>を取得または設定します。
        /// </summary>
        /// <remarks>
        /// 年月日の項目は利用しません。
        /// 時分秒の項目のみ利用します。
        /// </remarks>
        /// <value>
        /// 毎日よる時刻の指定を表す<see cref="System.DateTime"/>。
        /// 規定値は<see cref="System.DateTime.MinValue"/>です。
        /// </value>
        public DateTime SpecifiedTime { get; set; }

        /// <inheritdoc />
        public DateTime? NextSchedule { get; private set; }

        /// <summary>
        /// Starts as an empty delegate, so DoAction can be invoked before anything is assigned.
        /// </summary>
        Action doAction = new Action(() => {});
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
            // When NextSchedule is null this lifted comparison is false, so the item never becomes
            // due before UpdateNextSchedule has been called once.
            if(NextSchedule <= now)
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public void UpdateNextSchedule(DateTime now)
        {
            DateTime newNextSchedule = now.Date + SpecifiedTime.TimeOfDay;
            // An equal time counts as passed. With SpecifiedTime 03:00, a now of 02:59 gives today
            // at 03:00, but a now of exactly 03:00 gives tomorrow at 03:00. So calling this right
            // after a run cannot return the same moment again.
            if (newNextSchedule <= now)
            {
                newNextSchedule = newNextSchedule.AddDays(1);
            }
            this.NextSchedule = newNextSchedule;
        }

        /// <summary>
        /// 状態の出力を行います。
        /// </summary>
        /// <returns>
        /// 状態の情報を出力した<see cref="System.String"/>。
        /// 次回値と<see cref="SpecifiedTime"/>の値を含みます。
        /// </returns>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append("{ ");
            builder.AppendFormat("next:{0}", this.NextSchedule);
            // ToLongTimeString formats the time with the current culture, so this text differs
            // between machines.
            builder.AppendFormat(", specified:{0}", this.SpecifiedTime.ToLongTimeString());
            builder.Append(" }");

            builder.AppendFormat(" as {0}", this.GetType().Name);

            return builder.ToString();
        }
    }
}
