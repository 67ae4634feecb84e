/*
 * Defines the job parameters for report data collection and its retries: seven private sealed
 * subclasses each fix one JobTypes value and one DataCollectKind, and two GetParameter overloads
 * turn a job type or a collect kind into a new instance. Every instance reports
 * CanParallelExecution as false, and its admission check refuses while the last job of its own
 * type is Waiting or Running. Each also waits out a pending GdprReplacingJobLog job, and the two
 * retry types are further held back while the scheduled jobs they would repeat are pending, except
 * that a RetryDataCollect job goes ahead when the CollectHourlyPeak app setting equals 1.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using log4net;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    [Serializable]
    public abstract class ReportDataCollectParameter : JobParameter
    {
        /// <summary>
        /// Used only for the duplicate-retry debug messages.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [Serializable]
        private sealed class ReportDataCollectForDeviceUsageParameter : ReportDataCollectParameter
        {
            /// <summary>
            /// Each nested class stores the schedule flag and fixes its JobType and
            /// CollectCondition, so one instance always maps to one job type and one collect kind.
            /// </summary>
            public ReportDataCollectForDeviceUsageParameter(bool isSchedule)
            {
                this.IsScheduleCollect = isSchedule;
            }

            public override DataCollectKind CollectCondition
            {
                get { return DataCollectKind.DeviceUsage; }
            }

            public override JobTypes JobType
            {
                get { return JobTypes.ReportDataCollectingForDeviceUsage; }
            }
        }

        [Serializable]
        private sealed class ReportDataCollectForHourlyPeakUsageParameter : ReportDataCollectParameter
        {
            public ReportDataCollectForHourlyPeakUsageParameter(bool isSchedule)
            {
                this.IsScheduleCollect = isSchedule;
            }

            public override DataCollectKind CollectCondition
            {
                get { return DataCollectKind.HourlyPeakUsage; }
            }

            public override JobTypes JobType
            {
                get { return JobTypes.ReportDataCollectingForHourlyPeakUsage; }
            }
        }

        [Serializable]
        private sealed class ReportDataCollectForSupplyUsageParameter : ReportDataCollectParameter
        {
            public ReportDataCollectForSupplyUsageParameter(bool isSchedule)
            {
                this.IsScheduleCollect = isSchedule;
            }

            public override DataCollectKind CollectCondition
            {
                get { return DataCollectKind.SupplyUsage; }
            }

            public override JobTypes JobType
            {
                get { return JobTypes.ReportDataCollectingForSupplyUsage; }
            }
        }

        [Serializable]
        private sealed class ReportDataCollectForAccessaryInventoryParameter : ReportDataCollectParameter
        {
            public ReportDataCollectForAccessaryInventoryParameter(bool isSchedule)
            {
                this.IsScheduleCollect = isSchedule;
            }

            public override DataCollectKind CollectCondition
            {
                get { return DataCollectKind.AccessaryInventory; }
            }

            public override JobTypes JobType
            {
                get { return JobTypes.ReportDataCollectingForAccessaryInventory; }
            }
        }

        /// <summary>
        /// JobTypes.JogLogCollecting pairs with DataCollectKind.JobLog here.
        /// </summary>
        [Serializable]
        private sealed class JobLogCollectParameter : ReportDataCollectParameter
        {
            public JobLogCollectParameter(bool isSchedule)
            {
                this.IsScheduleCollect = isSchedule;
            }

            public override DataCollectKind CollectCondition
            {
                get { return DataCollectKind.JobLog; }
            }

            public override JobTypes JobType
            {
                get { return JobTypes.JogLogCollecting; }
            }
        }

        /// <summary>
        /// The two retry classes are reachable only through the JobTypes overload of GetParameter,
        /// since the DataCollectKind overload has no retry case.
        /// </summary>
        [Serializable]
        private sealed class RetryDataCollectParameter : ReportDataCollectParameter
        {
            public RetryDataCollectParameter(bool isSchedule)
            {
                this.IsScheduleCollect = isSchedule;
            }

            public override DataCollectKind CollectCondition
            {
                get { return DataCollectKind.RetryDataCollect; }
            }

            public override JobTypes JobType
            {
                get { return JobTypes.RetryDataCollect; }
            }
        }

        [Serializable]
        private sealed class RetryJobLogCollectParameter : ReportDataCollectParameter
        {
            public RetryJobLogCollectParameter(bool isSchedule)
            {
                this.IsScheduleCollect = isSchedule;
            }

            public override DataCollectKind CollectCondition
            {
                get { return DataCollectKind.RetryJobLog; }
            }

            public override JobTypes JobType
            {
                get { return JobTypes.RetryJobLogCollect; }
            }

        }


        /// <summary>
        /// Defaults isSchedule to true, so GetParameter(JobTypes.RetryDataCollect) gives a
        /// RetryDataCollect job with IsScheduleCollect true; any type not listed throws
        /// NotSupportedException.
        /// </summary>
        public static ReportDataCollectParameter GetParameter(JobTypes type, bool isSchedule = true)
        {
            switch (type)
            {
                case JobTypes.ReportDataCollectingForDeviceUsage:
                    return new ReportDataCollectForDeviceUsageParameter(isSchedule);

                case JobTypes.ReportDataCollectingForHourlyPeakUsage:
                    return new ReportDataCollectForHourlyPeakUsageParameter(isSchedule);

                case JobTypes.ReportDataCollectingForSupplyUsage:
                    return new ReportDataCollectForSupplyUsageParameter(isSchedule);

                case JobTypes.ReportDataCollectingForAccessaryInventory:
                    return new ReportDataCollectForAccessaryInventoryParameter(isSchedule);

                case JobTypes.JogLogCollecting:
                    return new JobLogCollectParameter(isSchedule);

                case JobTypes.RetryDataCollect:
                    return new RetryDataCollectParameter(isSchedule);

                case JobTypes.RetryJobLogCollect:
                    return new RetryJobLogCollectParameter(isSchedule);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Defaults isSchedule to false, unlike the JobTypes overload:
        /// GetParameter(DataCollectKind.SupplyUsage) gives a supply usage job with
        /// IsScheduleCollect false, while GetParameter(JobTypes.ReportDataCollectingForSupplyUsage)
        /// gives true. The retry kinds throw NotSupportedException.
        /// </summary>
        public static ReportDataCollectParameter GetParameter(DataCollectKind kind, bool isSchedule = false)
        {
            switch (kind)
            {
                case DataCollectKind.DeviceUsage:
                    return GetParameter(JobTypes.ReportDataCollectingForDeviceUsage,isSchedule);

                case DataCollectKind.HourlyPeakUsage:
                    return GetParameter(JobTypes.ReportDataCollectingForHourlyPeakUsage, isSchedule);

                case DataCollectKind.SupplyUsage:
                    return GetParameter(JobTypes.ReportDataCollectingForSupplyUsage, isSchedule);

                case DataCollectKind.AccessaryInventory:
                    return GetParameter(JobTypes.ReportDataCollectingForAccessaryInventory, isSchedule);

                case DataCollectKind.JobLog:
                    return GetParameter(JobTypes.JogLogCollecting, isSchedule);
            }
            throw new NotSupportedException();
        }

        public abstract DataCollectKind CollectCondition { get; }

        /// <summary>
        /// Schedule Collect flag
        /// </summary>
        public bool IsScheduleCollect { get; set; }

        /// <summary>
        /// Not set anywhere in this class, so it stays null until a caller assigns a list.
        /// </summary>
        public List<Entity.DataCollectDate> RetryDataCollectDateList { get; set; }

        /// <summary>
        /// Fixed to false for every collect job.
        /// </summary>
        public override Boolean CanParallelExecution { get { return false; } }

        /// <summary>
        /// Looks at the last recorded job of the same type: none recorded gives true, one that
        /// ended in Failure gives true, one still Waiting or Running gives false.
        /// </summary>
        protected override Boolean CanExecuteInternal(JobController controller)
        {
            JobParameter parameter = controller.GetLastParameter(this.JobType);

            if (parameter == null)
            {
                return true;
            }

            if (parameter.RunState != RunStateKind.Waiting && parameter.RunState != RunStateKind.Running)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check if can execute,if other jobs is exists
        /// Because report job is depend to collect job.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        protected override bool CanExecuteIfOtherJobsExistInternal(JobController controller)
        {
            //When collect data check Joblog data replacing job 
            switch (JobType)
            {
                // All seven job types defined here fall in this group, so every collection and
                // retry job first waits out a pending GdprReplacingJobLog job.
                case JobTypes.ReportDataCollectingForDeviceUsage:
                case JobTypes.ReportDataCollectingForHourlyPeakUsage:
                case JobTypes.ReportDataCollectingForSupplyUsage:
                case JobTypes.ReportDataCollectingForAccessaryInventory:
                case JobTypes.JogLogCollecting:
                case JobTypes.RetryDataCollect:
                case JobTypes.RetryJobLogCollect:
                    // If that job is pending, the method returns false before any retry-specific
                    // check.
                    if (!IsAvailable(controller, JobTypes.GdprReplacingJobLog))
                    {
                        return false;
                    }
                    break;

                default:
                    break;
            }

            // Second pass, for retry jobs only: they are held back while a scheduled job they
            // would duplicate is still pending.
            switch (JobType)
            {
                //When Retry collect data check sheduled data collect job
                case JobTypes.RetryDataCollect:
                    // Example: a DeviceUsage job is Running and CollectHourlyPeak is 0, so the
                    // retry is refused; with CollectHourlyPeak at 1 the retry goes ahead despite
                    // the running job.
                    if (!IsAvailable(controller, JobTypes.ReportDataCollectingForDeviceUsage) ||
                        !IsAvailable(controller, JobTypes.ReportDataCollectingForHourlyPeakUsage) ||
                        !IsAvailable(controller, JobTypes.ReportDataCollectingForSupplyUsage) ||
                        !IsAvailable(controller, JobTypes.ReportDataCollectingForAccessaryInventory))
                    {
                        // The app setting is read only when one of the four scheduled collections
                        // is pending, so the usual path does no settings lookup.
                        Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings appSetting = DBAccessProcedure.GetAppSetting();

                        // Only the exact value 1 lets the retry through; any other value, such as
                        // 0 or 2, refuses it.
                        if (appSetting.DeviceDataCollection.CollectHourlyPeak != 1) 
                        {
                            logger.Debug("Detect duplicate report data recollrect");
                            return false;
                        }
                    }
                    break;

                //When Retry collect data check sheduled joblog collect job
                case JobTypes.RetryJobLogCollect:
                    // A RetryJobLogCollect job waits only on JogLogCollecting and has no setting
                    // that overrides it.
                    if (!IsAvailable(controller, JobTypes.JogLogCollecting))
                    {
                        logger.Debug("Detect duplicate joblog data recollect");
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// A type with no recorded job counts as available, as does one whose last job is in any
        /// state other than Waiting or Running.
        /// </summary>
        private bool IsAvailable(JobController controller, JobTypes type)
        {
            JobParameter parameter = controller.GetLastParameter(type);
            if (parameter != null)
            {
                if (parameter.RunState == RunStateKind.Waiting ||
                    parameter.RunState == RunStateKind.Running)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
