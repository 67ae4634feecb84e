/*
 * Schedules a single firmware batch update at StartDateTime, or straight away when RunNow is set.
 * OnTime first asks IsEnabled, then, unless RunNow is set, waits for NextSchedule, and on success
 * stamps ExecutionDateTime. UpdateNextSchedule and IsEnabled compare that stamp with
 * StartDateTime, so a run at or after the start ends the schedule: NextSchedule becomes null and
 * IsScheduleEnd is set. StartDateTime must be set before any of these calls, because they read its
 * Value, and reading Value on null throws InvalidOperationException.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Services;
using Mivolix.DeviceAdmin.Agent.Utils;
using log4net;
using System;
using System.Reflection;
using System.ServiceModel;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Schedules
{
    /// <summary>
    /// FW一括更新処理を行うためのスケジュールを定義します。
    /// </summary>
    public class FwUpdateScheduleItem
        : IScheduleItem
    {
        static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public long FwUpdateScheduleId { get; set; }

        /// <summary>
        /// 今すぐ行うかどうかを表すフラグを取得または設定します。
        /// 0の場合：指定した時刻のスケジュールが実行される
        /// 1の場合：操作パネルから、一括FW更新を実行する（設定エディター上でのテスト用途に利用）
        /// </summary>
        public bool RunNow { get; set; }

        /// <summary>
        /// FWアップデートを開始した時刻を表す<see cref="System.DateTime"/>を取得または設定します。
        /// </summary>
        public DateTime? StartDateTime { get; set; }

        /// <summary>
        /// 印刷機台数で決まったアップデート完了時間
        /// </summary>
        public DateTime? CompleteScheduleDatetime { get; set; }

        /// <summary>
        /// 定義したスケジュールが終了したか
        /// </summary>
        public bool IsScheduleEnd { get; set; }

        /// <summary>
        /// FwUpdate開始完了日時
        /// </summary>
        public DateTime? ExecutionDateTime { get; set; }

        /// <inheritdoc />
        public DateTime? NextSchedule { get; private set; }

        public int FWScheduleMode { get; set; }
        public int FWRecurrentDay { get; set; }

        public DateTime? FWStartDateTime { get; set; }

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
            // runNowは実行日時を判定しない
            if (!RunNow)
            {
                // When NextSchedule is null this lifted comparison is false, so only IsEnabled can
                // hold the item back.
                if (now < NextSchedule)
                {
                    return false;
                }
            }
            // This stamp later makes IsEnabled return false and UpdateNextSchedule end the
            // schedule, provided it is not before StartDateTime.
            ExecutionDateTime = now;

            return true;
        }

        /// <inheritdoc />
        public void UpdateNextSchedule(DateTime now)
        {
            if (ExecutionDateTime != null)
            {
                // A run at or after the start ends the schedule. A RunNow run made before the
                // start ends it only if the start has since passed; otherwise the original start
                // stays as NextSchedule.
                if (StartDateTime.Value <= ExecutionDateTime.Value)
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
        }

        public virtual bool IsEnabled(DateTime now)
        {
            if (ExecutionDateTime != null)
            {
                // 即実行の場合では、実行を行った日時 < スケジュールの日時の場合があるため
                // EDA-6828 FWアップデートしない場合実行が間違っている
                if (StartDateTime.Value <= ExecutionDateTime.Value)
                {
                    return false;
                }
            }
            // Outside RunNow, the start must not lie after the current minute, because the seconds
            // and milliseconds of now are dropped. With a start of 10:05:30, the item stays
            // disabled through 10:05:59 and becomes enabled at 10:06:00.
            if (!RunNow)
            {
                if (StartDateTime.Value > new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0, 0))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// スケジュール情報に指定した年月日が存在しない場合にfalseを返却
        /// </summary>
        /// <param name="now">日時</param>
        /// <returns><返却値bool/returns>
        public virtual bool IsEnabled(DateTime now, long fwScheduleId)
        {
            if (ExecutionDateTime != null)
            {
                // 即実行の場合では、実行を行った日時 < スケジュールの日時の場合があるため
                // EDA-6828 FWアップデートしない場合実行が間違っている
                if (StartDateTime.Value <= ExecutionDateTime.Value)
                {
                    return false;
                }
            }

            // Unlike the one-argument overload, this ignores RunNow and tests the opposite side. A
            // start earlier than the current minute, say 10:04:59 against a now of 10:05:20
            // truncated to 10:05:00, asks the database to reschedule fwScheduleId and reports
            // false. A start within or after the current minute is enabled.
            if (StartDateTime.Value < new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0, 0))
            {
                DBAccessProcedure.UpdateFWUpdateReScheduling(fwScheduleId);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 状態の出力を行います。
        /// </summary>
        /// <returns>
        /// 状態の情報を出力した<see cref="System.String"/>。
        /// 次回値と<see cref="StartDateTime"/>の値を含みます。
        /// </returns>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append("{ ");
            builder.AppendFormat(", id:{0}", this.FwUpdateScheduleId);
            builder.Append(" }");

            builder.AppendFormat(" as {0}", this.GetType().Name);

            return builder.ToString();
        }
    }
}
