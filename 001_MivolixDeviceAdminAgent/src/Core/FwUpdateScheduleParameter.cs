/*
 * Defines the parameter for running or cleaning up a firmware-update schedule, identified by
 * ScheduleId. GetParameter returns the FwUpdating or FwUpdateScheduleCleaning subclass, which
 * differ only in the JobType they report. ToString formats the run ID, run state, job type and
 * schedule ID for logging.
 */
using System;
using System.Text;


using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace  Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// ファームウェアアップデートスケジュールワーカに渡すパラメータの抽象クラスです。
    /// </summary>
    [Serializable]
    public abstract class FwUpdateScheduleParameter : JobParameter
    {
        #region constructor

        /// <summary>
        /// 指定したJobTypeに応じて
        /// FwUpdateScheduleParameterのインスタンスを生成します。
        /// </summary>
        /// <param name="type">任意のJobType</param>
        /// <returns>FwUpdateScheduleParameter</returns>
        public static FwUpdateScheduleParameter GetParameter(JobTypes type)
        {
            // Any other job type throws NotSupportedException.
            switch (type)
            {
                case JobTypes.FwUpdating:
                    return new ConcreteFwUpdateScheduleParameter();
                case JobTypes.FwUpdateScheduleCleaning:
                    return new CleanFwUpdateScheduleParameter();
                default:
                    throw new NotSupportedException();
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// スケジュールID
        /// </summary>
        public long ScheduleId { get; set; }

        #endregion

        #region メソッド
        /// <summary>
        /// 文字列形式の情報に変換する。
        /// </summary>
        /// <returns>情報を含む文字列<br />
        /// 含む情報は ジョブの「実行ID、状態、種類、ID」</returns>
        public override string ToString()
        {
            // With ScheduleId 12 and job type FwUpdating, the text ends ", type:FwUpdating,
            // id:12}"; RunId and RunState come from the base JobParameter.
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.AppendFormat("runId:{0}", RunId);
            builder.AppendFormat(", status:{0}", RunState);
            builder.AppendFormat(", type:{0}", JobType);
            builder.AppendFormat(", id:{0}", ScheduleId);
            builder.Append("}");
            return builder.ToString();
        }
        #endregion

        #region class

        /// <summary>
        /// 任意のスケジュールIDを持つ
        /// ジョブワーカクラスに渡すためのパラメータです。
        /// </summary>
        [Serializable]
        private class ConcreteFwUpdateScheduleParameter : FwUpdateScheduleParameter
        {
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                // Neither subclass overrides CanParallelExecution or CanExecuteInternal, so both
                // rely on the JobParameter base for scheduling checks.
                get { return JobTypes.FwUpdating; }
            }
        }

        /// <summary>
        /// ファームウェアアップデートスケジュール削除を
        /// 実行するジョブワーカクラスに渡すためのパラメータです。
        /// </summary>
        [Serializable]
        private class CleanFwUpdateScheduleParameter : FwUpdateScheduleParameter
        {
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                get { return JobTypes.FwUpdateScheduleCleaning; }
            }
        }
        #endregion
    }
}
