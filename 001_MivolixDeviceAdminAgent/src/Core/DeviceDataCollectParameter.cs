/*
 * Defines the parameter objects handed to device-data-collection job workers, one private sealed
 * subclass per collection job type. Callers obtain an instance only through GetParameter, which
 * maps a JobTypes value to the matching subclass, then fill SelectedDevices before the job runs.
 * Each subclass fixes its JobType and IsAllDevices. The all-devices and firmware-update-schedule
 * variants also refuse parallel execution and refuse to run while the previous parameter of the
 * same job type is waiting or running. The selection variant overrides neither
 * CanParallelExecution nor CanExecuteInternal, so it keeps whatever the JobParameter base
 * provides.
 */
using System;
using System.Collections.Generic;

namespace  Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// デバイス情報取得のワーカに渡すパラメータの抽象クラスです。
    /// </summary>
    /// <remarks>
    /// Wrapperクラスに値をセットすることで
    /// ファクトリ経由でワーカクラスに任意の値を渡します。
    /// </remarks>
    [Serializable]
    public abstract class DeviceDataCollectParameter : JobParameter
    {
        #region constructor

        /// <summary>
        /// 指定したジョブのタイプに対応する
        /// DeviceDataCollectのインスタンスを生成します。
        /// </summary>
        /// <param name="type">ジョブのタイプ</param>
        /// <returns>DeviceDataCollectのインスタンス</returns>
        /// <exception cref="System.NotSupportedException">対応していないジョブのタイプの場合。</exception>
        public static DeviceDataCollectParameter GetParameter(JobTypes type)
        {
            // Only the three collection job types are mapped; any other value, including job types
            // handled by the other parameter factories, throws NotSupportedException, so adding a
            // collection type needs both a new case here and a new nested class.
            switch (type)
            {
                case JobTypes.DeviceDataCollectingByAllDevices:
                    return new DeviceDataCollectAllDevicesParameter();
                case JobTypes.DeviceDataCollectingBySelectionDevices:
                    return new DeviceDataCollectSelectionDevicesParameter();
                case JobTypes.DeviceDataCollectingByFWUpdateSchedule:
                    return new DeviceDataCollectFWUpdateDevicesParameter();
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public DeviceDataCollectParameter()
        {
            // Starts with an empty list rather than null so workers can enumerate SelectedDevices
            // without a null check; the public setter can still replace it with null.
            SelectedDevices = new List<DeviceParameter>();
        }
        #endregion

        #region abstract properties

        /// <summary>
        /// 全Device用であることを示すbool値
        /// </summary>
        public abstract bool IsAllDevices { get; }
        #endregion
        #region properties

        /// <summary>
        /// JobWoekrに渡されるSelectedDeviceに対応する
        /// デバイス情報のリストを取得または設定します。
        /// </summary>
        public IList<DeviceParameter> SelectedDevices { get; set; }

        #endregion

        #region class
        /// <summary>
        /// 全デバイス情報取得のジョブワーカクラスに渡すためのパラメータです。
        /// </summary>
        [Serializable]
        private sealed class DeviceDataCollectAllDevicesParameter : DeviceDataCollectParameter
        {
            #region member property
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                // Fixed per subclass; it is the key that CanExecuteInternal passes to the
                // controller, and it must match the case that created this instance in
                // GetParameter.
                get { return JobTypes.DeviceDataCollectingByAllDevices; }
            }

            /// <summary>
            /// ジョブを並列に実行する場合は、trueを返します。
            /// </summary>
            public override bool CanParallelExecution
            {
                get { return false; }
            }

            /// <summary>
            /// 現在のインスタンスが実行可能な状態にあるかを判定します。
            /// </summary>
            /// <param name="controller">ジョブコントローラ</param>
            /// <returns>実行可能なときはtrue</returns>
            protected override bool CanExecuteInternal(JobController controller)
            {

                // Asks the controller for the last parameter registered under the same job type,
                // so the check compares against an earlier run of this kind of job, not against
                // this instance.
                JobParameter last = controller.GetLastParameter(this.JobType);
                if (last == null)
                {
                    // No earlier job of this type means nothing can block, so execution is
                    // allowed.
                    return true;
                }
                // A previous run still Waiting or Running blocks a new one; any other RunState
                // lets this one proceed. For example, if the last all-devices collection is
                // Running, a second request returns false here.
                if ((last.RunState == RunStateKind.Waiting)
                    || (last.RunState == RunStateKind.Running))
                {
                    return false;
                }

                return true;
            }
            /// <summary>
            /// 現在のジョブに全デバイスを指定する場合はtrueを返します
            /// </summary>
            public override bool IsAllDevices
            {
                // Tells the worker to collect from every device, so SelectedDevices is not needed
                // for this variant.
                get { return true; }
            }
            #endregion
        }

        /// <summary>
        /// 選択デバイス情報取得のジョブワーカクラスに渡すためのパラメータです。
        /// </summary>
        [Serializable]
        private sealed class DeviceDataCollectSelectionDevicesParameter : DeviceDataCollectParameter
        {
            #region member property
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                get { return JobTypes.DeviceDataCollectingBySelectionDevices; }
            }

            /// <summary>
            /// 現在のジョブに全デバイスを指定する場合はtrueを返します
            /// </summary>
            public override bool IsAllDevices
            {
                // False means the worker is expected to use SelectedDevices; this class inherits
                // the base parallel and execute checks unchanged.
                get { return false; }
            }
            #endregion
        }

        /// <summary>
        /// ファームウェアアップデートスケジュール情報の
        /// デバイス情報収集JOBを実行するために
        ///  ジョブワーカクラスに渡すためのパラメータです。
        /// </summary>
        [Serializable]
        private sealed class DeviceDataCollectFWUpdateDevicesParameter : DeviceDataCollectParameter
        {
            #region member property
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                get { return JobTypes.DeviceDataCollectingByFWUpdateSchedule; }
            }

            /// <summary>
            /// ジョブを並列に実行する場合は、trueを返します。
            /// </summary>
            public override bool CanParallelExecution
            {
                get { return false; }
            }

            /// <summary>
            /// 現在のインスタンスが実行可能な状態にあるかを判定します。
            /// </summary>
            /// <param name="controller">ジョブコントローラ</param>
            /// <returns>実行可能なときはtrue</returns>
            protected override bool CanExecuteInternal(JobController controller)
            {

                // Same gating as the all-devices variant: a new firmware-update-schedule
                // collection is refused while the last one of that type is waiting or running.
                JobParameter last = controller.GetLastParameter(this.JobType);
                if (last == null)
                {
                    return true;
                }
                if ((last.RunState == RunStateKind.Waiting)
                    || (last.RunState == RunStateKind.Running))
                {
                    return false;
                }

                return true;
            }
            /// <summary>
            /// 現在のジョブに全デバイスを指定する場合はtrueを返します
            /// </summary>
            public override bool IsAllDevices
            {
                get { return false; }
            }
            #endregion
        }
        #endregion
    }
}
