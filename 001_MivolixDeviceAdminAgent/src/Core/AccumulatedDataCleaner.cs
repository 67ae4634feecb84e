/*
 * Deletes stored records older than a configured retention period, then rotates the database file,
 * with one worker per cleanup type. GetWorker returns one shared instance per CleanupTypes value
 * from a static table, so each worker's last-cleanup date carries over between jobs. DoWork takes
 * the date of the job's entry time. If that worker already finished on that date, it skips;
 * otherwise it runs the subclass's Clean, then RotateDatabase, and records the date only when both
 * succeed.
 */
using System;
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Utils;
using System.Diagnostics;
namespace Mivolix.DeviceAdmin.Agent.Core
{
    public abstract class AccumulatedDataCleaner : IJobWorkable
    {
        # region クリーンアップワーカー保持内包クラス
        /// <summary>
        /// 蓄積データのクリンアップワーカー保持クラス。
        /// </summary>
        private class CollectedReportDeviceDataCleaner : AccumulatedDataCleaner
        {
            protected override void Clean(DateTime today)
            {
                // KeepDataStore is counted in years, so with 3 the cutoff passed to
                // DeleteDataCollect is three years before the job-entry date.
                int term = DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.KeepDataStore;
                
                DbAccess.DBAccessProcedure.DeleteDataCollect(today.AddYears(term * -1));
            }
        }

        private class ArchiveReportCleaner : AccumulatedDataCleaner
        {
            protected override void Clean(DateTime today)
            {
                int term = DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.KeepReport;
                DbAccess.DBAccessProcedure.DeleteArchiveReport(today.AddYears(term * -1));
            }
        }

        private class AlartLogCleaner : AccumulatedDataCleaner
        {
            protected override void Clean(DateTime today)
            {
                // KeepLog is counted in days, both here and in ConfigurationSendLogCleaner, so
                // both logs share one retention; with 30 the cutoff is 30 days before the
                // job-entry date.
                int term = DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.KeepLog;

                DbAccess.DBAccessProcedure.DeleteAlertLog(today.AddDays(term * -1));
            }
        }

        private class ConfigurationSendLogCleaner : AccumulatedDataCleaner
        {
            protected override void Clean(DateTime today)
            {
                int term = DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.KeepLog;

                DbAccess.DBAccessProcedure.DeleteConfigSendLog(today.AddDays(term * -1));
            }
        }
        private class CollectedJogLogCleaner : AccumulatedDataCleaner
        {
            protected override void Clean(DateTime today)
            {
                // The job log has its own retention setting, KeepDataStoreJobLog, counted in
                // years.
                int term = DbAccess.AppSettingAccessor.GetInstance().OptionSettings.DeviceDataCollection.KeepDataStoreJobLog;

                DbAccess.DBAccessProcedure.DeleteJobLogCollect(today.AddYears(term * -1));
            }
        }
        #endregion
        /// <summary>
        /// Each cleanup type gets one instance, created once per process. Every GetWorker call
        /// returns that same object, so its lastCleanupDate persists from run to run.
        /// </summary>
        private static readonly IDictionary<CleanupTypes, AccumulatedDataCleaner> workers = new Dictionary<CleanupTypes, AccumulatedDataCleaner>()
        {
            { CleanupTypes.CleanupCollectedReportData, new CollectedReportDeviceDataCleaner() },
            { CleanupTypes.CleanupArchiveReports, new ArchiveReportCleaner() },
            { CleanupTypes.CleanupAlartLogs, new AlartLogCleaner() },
            { CleanupTypes.CleanupConfigurationSendLogs, new ConfigurationSendLogCleaner() },
            { CleanupTypes.CleanupJoblog, new CollectedJogLogCleaner() }
        };

        /// <summary>
        /// Starts at default(DateTime), so a first DoWork with a current entry date is not skipped.
        /// </summary>
        private SynchronizedObject<DateTime> lastCleanupDate = new SynchronizedObject<DateTime>();

        public AccumulatedDataCleaner()
        {
            // This is the default rotation step; because the setter is public, another action can
            // replace it.
            this.RotateDatabase = () =>
            {
                Mivolix.DeviceAdmin.Agent.DbAccess.DBAccessProcedure.CheckAndRotateDbFile();
            };
        }

        public static AccumulatedDataCleaner GetWorker(CleanupTypes type)
        {
            // A type missing from the table throws NotImplementedException instead of returning
            // null.
            if (!workers.ContainsKey(type)) throw new NotImplementedException();

            return workers[type];
        }
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public DateTime LastCleanupDate
        {
            get
            {
                return this.lastCleanupDate.Value;
            }
            private set
            {
                this.lastCleanupDate.Value = value;
            }
        }

        #region IJobWorkable メンバ

        public void DoWork(JobParameter parameter)
        {
            ArgumentChecker.ThrowIfNull(parameter, "parameter");

            // Only the date part is compared, so several jobs entered on the same day share one
            // cleanup.
            var today = parameter.JobEntryTime.Date;

            if (this.LastCleanupDate == today)
            {
                logger.DebugFormat("{0} Skip.", this.GetType().Name);
                return;
            }

            try
            {
                logger.DebugFormat("{0} Start Clean.", this.GetType().Name);
                this.Clean(today);
                logger.DebugFormat("{0} End   Clean.", this.GetType().Name);
                

                logger.DebugFormat("{0} Start Rotate Database.", this.GetType().Name);
                this.RotateDatabase.Invoke();
                logger.DebugFormat("{0} End   Rotate Database.", this.GetType().Name);

                // The date is set only after both Clean and rotation return; if either throws, it
                // is not recorded and the next job that day tries again.
                this.LastCleanupDate = today;
            }
            catch (Exception e)
            {
                // Failures are written to the error log and swallowed, so DoWork itself does not
                // throw for them.
                ErrorLogHelper.GetInstance().WriteEntry(e.ToString(), EventLogEntryType.Error);
            }
        }

        protected abstract void Clean(DateTime today);

        #endregion

        
        public Action RotateDatabase { get; set; }
    }
}
