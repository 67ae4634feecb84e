/*
 * Maps job types to the worker instances that run them and leaves construction to an
 * IJobWorkerFactory. The repository is a single eagerly created instance. Its factory defaults to
 * JobWorkerFactory and can be swapped through the Factory property, after which every Get method
 * uses the new factory. GetWorkers groups related job types onto one factory call, and separate
 * methods return the alert, cleanup and DB-file-clean workers.
 */
using System;

using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// ジョブワーカのオブジェクトを管理するシングルトンのクラスです。
    /// </summary>
    public sealed class JobWorkerRepository
    {
        #region member var(static readonly)

        /// <summary>シングルトンのインスタンス</summary>
        private static readonly JobWorkerRepository singleton = new JobWorkerRepository();
        #endregion
        #region member var

        /// <summary>ワーカの生成を担うFactory</summary>
        private IJobWorkerFactory factory = new JobWorkerFactory();
        #endregion

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        private JobWorkerRepository ()
        {}

        /// <summary>
        /// シングルトンのインスタンスを返す。
        /// </summary>
        /// <returns>シングルトンのインスタンス</returns>
        public static JobWorkerRepository GetInstance()
        {
            // The instance is built by the static readonly initializer, so no locking is needed
            // here.
            return singleton;
        }

        /// <summary>
        /// 任意のJobTypesに対応したワーカを生成する<br />
        /// Factoryクラスを取得または設定する。
        /// </summary>
        /// <value>ワーカの生成を担うFactoryを指定</value>
        /// <exception cref="System.ArgumentNullException">引数がnullの場合</exception>
        public IJobWorkerFactory Factory
        {
            get { return factory; }
            set
            {
                // Null is rejected with ArgumentNullException, and the field starts non-null, so
                // the factory used by the Get methods is never null.
                ArgumentChecker.ThrowIfNull(value, "Factory");
                factory = value;
            }
        }

        /// <summary>
        /// ジョブワーカのインスタンスを返します。
        /// </summary>
        /// <param name="type">ジョブのタイプ</param>
        /// <returns>数のあるインスタンス</returns>
        /// <exception cref="System.NotImplementedException">
        /// 指定したジョブのタイプの処理が実装されていない場合
        /// </exception>
        public IJobWorkable[] GetWorkers(JobTypes type)
        {
            // Several job types share one worker set; e.g. the three schedule types all go to one
            // worker, which FwUpdateJobWorker then tells apart by the parameter's JobType. Any
            // unmapped type, including Cleanup and DBFileClean, throws NotImplementedException,
            // unlike the NotSupportedException used by the parameter factories.
            switch (type)
            {
                case JobTypes.DeviceDataCollectingByAllDevices:
                case JobTypes.DeviceDataCollectingBySelectionDevices:
                case JobTypes.DeviceDataCollectingByFWUpdateSchedule:
                    return Factory.GetDeviceDataCollectingWorkers();
                case JobTypes.ReportDataCollectingForDeviceUsage:
                case JobTypes.ReportDataCollectingForHourlyPeakUsage:
                case JobTypes.ReportDataCollectingForSupplyUsage:
                case JobTypes.ReportDataCollectingForAccessaryInventory:
                case JobTypes.RetryDataCollect:
                    return Factory.GetReportDataCollectingWorkers();
                case JobTypes.JogLogCollecting:
                case JobTypes.RetryJobLogCollect:
                    return Factory.GetJoblogCollectingWarkers();
                case JobTypes.Reporting:
                    return Factory.GetReportCreatingWorkers();
                case JobTypes.SetDeviceInputColumn:
                case JobTypes.UpdateDeviceDeleted:
                    return Factory.GetDeviceJobWorker();
                case JobTypes.UsbDeviceDiscovery:
                    return Factory.GetUsbDeviceDiscoveringWorkers();
                case JobTypes.AllDeviceDiscovery:
                    return Factory.GetDeviceDiscoveringWorkers();
                case JobTypes.FwScheduleAdding:
                case JobTypes.FwScheduleUpdating:
                case JobTypes.FwScheduleDeleting:
                    // The lowercase factory field is the same object the Factory property returns,
                    // so mixing the two forms in this switch makes no difference.
                    return factory.GetFwUpdateScheduleJobWoker();
                case JobTypes.FwUpdating:
                    return factory.GetFwUpdateScheduleWorkers();
                case JobTypes.FwUpdateScheduleCleaning:
                    return factory.GetFwUpdateCleanJobWorkers();
                case JobTypes.GdprReplacingJobLog:
                    return factory.GetReplacingJobLogWakers();
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// イベント監視用ワーカのインスタンスを返します。
        /// </summary>
        /// <returns>IDC_EVENT_MGR_SVC用のインスタンス</returns>
        public IJobWorkable[] GetAlertWorkers()
        {
            return Factory.GetAlertWatcherWorkers();
        }

        /// <summary>
        /// 後始末用ワーカのインスタンスを返します。
        /// </summary>
        /// <param name="type">後始末のタイプ</param>
        /// <returns>任意のCleanup用のワーカインスタンス</returns>
        public IJobWorkable[] GetCleanupWorkers(CleanupTypes type)
        {
            // The cleanup type is passed straight to the factory, which decides the workers for
            // it.
            return Factory.GetCleanupWorkers(type);
        }

        /// <summary>
        /// DBファイルの整理用ワーカのインスタンスを返します。
        /// </summary>
        /// <returns>DBのファイル整理専用のインスタンス</returns>
        public IJobWorkable GetDBFileCleanWorker()
        {
            return Factory.GetDBFileCleanWorker();
        }

    }
}
