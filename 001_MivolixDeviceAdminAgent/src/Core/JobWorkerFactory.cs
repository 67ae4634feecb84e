/*
 * Builds the worker arrays for each kind of job, creating new worker instances on every call. Four
 * of the arrays put an AccumulatedDataCleaner worker after the main worker, with the cleanup type
 * matching that job's data, and the other array methods return one worker each. A loop that runs
 * an array in order, as JobController's worker loop does, runs the cleaner only after the main
 * worker returns without throwing.
 */
using System.Reflection;
using log4net;
using Mivolix.DeviceAdmin.Agent.Discovery;
using Mivolix.DeviceAdmin.Agent.Report;
using Mivolix.DeviceAdmin.Agent.DataCollection;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.FwUpdate;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Gdpr;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    internal sealed class JobWorkerFactory : IJobWorkerFactory
    {
        /// <summary>
        /// Used only by DBFileCleanWorker below.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        public IJobWorkable[] GetDeviceDataCollectingWorkers()
        {
            return new IJobWorkable[]
            {
                new DataCollectionForDevice()
            };
        }

        public IJobWorkable[] GetReportDataCollectingWorkers()
        {
            // Collection runs first, then cleanup of collected report data.
            return new IJobWorkable[]
            {
                new DataCollectionForReport(),
                AccumulatedDataCleaner.GetWorker(CleanupTypes.CleanupCollectedReportData)
            };
        }

        public IJobWorkable[] GetAlertWatcherWorkers()
        {
            // Alert collection is followed by cleanup of alert logs.
            return new IJobWorkable[]
            {
                new DataCollectionForAlert(),
                AccumulatedDataCleaner.GetWorker(CleanupTypes.CleanupAlartLogs)
            };
        }

        public IJobWorkable[] GetReportCreatingWorkers()
        {
            // The report is created before old archived reports are cleaned.
            return new IJobWorkable[]
            {
                new CreateReport(),
                AccumulatedDataCleaner.GetWorker(CleanupTypes.CleanupArchiveReports)
            };
        }

        public IJobWorkable[] GetJoblogCollectingWarkers()
        {
            return new IJobWorkable[]
            {
                new JobLogCollection(),
                AccumulatedDataCleaner.GetWorker(CleanupTypes.CleanupJoblog)
            };
        }

        /// <param name="type">save data delete job</param>
        public IJobWorkable[] GetCleanupWorkers(CleanupTypes type)
        {
            // The cleanup type comes from the caller, so one method serves every
            // AccumulatedDataCleaner kind.
            return new IJobWorkable[]
            {
                AccumulatedDataCleaner.GetWorker(type)
            };
        }

        /// <summary>
        /// Returns a single worker rather than an array, unlike the other methods here.
        /// </summary>
        public IJobWorkable GetDBFileCleanWorker()
        {
            return new DBFileCleanWorker();
        }

        public IJobWorkable[] GetDeviceJobWorker()
        {
            return new IJobWorkable[] { new DeviceJobWorker() };
        }

        public IJobWorkable[] GetUsbDeviceDiscoveringWorkers()
        {
            return new IJobWorkable[]
           {
                new USBDeviceDiscovery()
           };
        }


        public IJobWorkable[] GetDeviceDiscoveringWorkers()
        {
            return new IJobWorkable[]
            {
                new DeviceDiscoveryJobWorker()
            };
        }

        public IJobWorkable[] GetFwUpdateScheduleJobWoker()
        {
            // GetFwUpdateScheduleJobWoker and GetFwUpdateScheduleWorkers differ only in the worker
            // class: FwUpdateJobWorker here, FwUpdateSchedule below.
            return new IJobWorkable[]
            {
                new FwUpdateJobWorker()
            };
        }

        public IJobWorkable[] GetFwUpdateScheduleWorkers()
        {
            return new IJobWorkable[]
            {
                new FwUpdateSchedule()
            };
        }

        public IJobWorkable[] GetFwUpdateCleanJobWorkers()
        {
            return new IJobWorkable[]
            {
                new FwUpdateScheduleCleaner()
            };
        }

        public IJobWorkable[] GetReplacingJobLogWakers()
        {
            return new IJobWorkable[]
            {
                new ReplacingJobLog()
            };
        }

        /// <summary>
        /// Ignores the parameter; it logs its own type name and then calls
        /// DBAccessProcedure.DeleteUnnecessaryDbFile.
        /// </summary>
        private class DBFileCleanWorker : IJobWorkable
        {
            public void DoWork(JobParameter parameter)
            {
                logger.DebugFormat("{0} is Called", GetType().Name);
                DBAccessProcedure.DeleteUnnecessaryDbFile();
            }
        }

    }

}
