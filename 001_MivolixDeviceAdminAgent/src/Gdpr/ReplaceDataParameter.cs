/*
 * Carries the settings and running totals for a job that replaces personal data in the collected
 * job log, and decides when that job may start. GetParameter builds the only supported type,
 * SetSettings must be called before the worker runs so each setting has a matching counter, and
 * the worker then updates the counts in place. The job runs alone: it waits while another of its
 * own type, or any of six collection or reporting jobs, is waiting or running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Gdpr
{
    [Serializable]
    public class ReplaceDataParameter : JobParameter
    {
        /// <summary>
        /// Applied in list order; the setting at index i is given replacement number i + 1 by the
        /// worker.
        /// </summary>
        public List<GdprReplaceData> ReplaceSettings { get; private set; }
        /// <summary>
        /// Parallel to ReplaceSettings: entry i totals the job log records that setting i changed,
        /// one per record however many fields matched.
        /// </summary>
        public int[] ReplacedCountList { get; set; }
        /// <summary>
        /// Record count read when the run starts; BeforeProcessJobLogRecordCount starts at the same
        /// value and drops by one per record processed, so the pair gives progress.
        /// </summary>
        public int TargetJobLogRecordCount { get; set; }
        public int BeforeProcessJobLogRecordCount { get; set; }

        /// <summary>
        /// Set only through GetParameter and returned by JobType.
        /// </summary>
        private JobTypes JobTypeBuffer { get; set; }

        /// <summary>
        /// JobParameterをJobTypeから作成する
        /// </summary>
        /// <param name="type">生成するパラメータタイプ</param>
        public static ReplaceDataParameter GetParameter(JobTypes type)
        {
            ReplaceDataParameter param = null;
            // Only GdprReplacingJobLog is accepted; any other type throws NotSupportedException
            // instead of returning null.
            switch (type)
            {
                case JobTypes.GdprReplacingJobLog:
                    param = new ReplaceDataParameter() { JobTypeBuffer = type };
                    break;
                default:
                    {
                        throw new NotSupportedException();
                    }
            }
            return param;
        }

        public void SetSettings(List<GdprReplaceData> replaceSettings)
        {
            ReplaceSettings = replaceSettings;
            // The counter array is sized from the list, so an empty list gives a run that changes
            // nothing.
            ReplacedCountList = new int[replaceSettings.Count()];
        }
        /// <summary>
        /// このパラメータタイプを取得します
        /// </summary>
        public override JobTypes JobType
        {
            get { return JobTypeBuffer; }
        }

        /// <summary>
        /// ジョブが並列実行可能かどうか。
        /// </summary>
        public override bool CanParallelExecution
        {
            get { return false; }
        }

        protected override bool CanExecuteInternal(JobController controller)
        {
            // Blocks a second run while the most recent one of the same type is still waiting or
            // running; with no earlier run, or one in any other state, it may start.
            var parameter = controller.GetLastParameter(JobType);

            if (parameter == null || (parameter.RunState != RunStateKind.Waiting && parameter.RunState != RunStateKind.Running))
            {
                return true;
            }
            return false;
        }
        protected override bool CanExecuteIfOtherJobsExistInternal(JobController controller)
        {
            // True for every parameter built by GetParameter. Each check below looks at the most
            // recent job of one type and refuses to start while it is waiting or running, so
            // replacement does not overlap job log collection, report data collection or
            // reporting.
            if (JobType == JobTypes.GdprReplacingJobLog)
            {
                var parameter = controller.GetLastParameter(JobTypes.JogLogCollecting);
                if (parameter != null)
                {
                    if (parameter.RunState == RunStateKind.Waiting || parameter.RunState == RunStateKind.Running)
                    {
                        return false;
                    }
                }
                var parameter2 = controller.GetLastParameter(JobTypes.ReportDataCollectingForDeviceUsage);
                if (parameter2 != null)
                {
                    if (parameter2.RunState == RunStateKind.Waiting || parameter2.RunState == RunStateKind.Running)
                    {
                        return false;
                    }
                }

                var parameter3 = controller.GetLastParameter(JobTypes.ReportDataCollectingForHourlyPeakUsage);
                if (parameter3 != null)
                {
                    if (parameter3.RunState == RunStateKind.Waiting || parameter3.RunState == RunStateKind.Running)
                    {
                        return false;
                    }
                }

                var parameter4 = controller.GetLastParameter(JobTypes.ReportDataCollectingForSupplyUsage);
                if (parameter4 != null)
                {
                    if (parameter4.RunState == RunStateKind.Waiting || parameter4.RunState == RunStateKind.Running)
                    {
                        return false;
                    }
                }

                var parameter5 = controller.GetLastParameter(JobTypes.ReportDataCollectingForAccessaryInventory);
                if (parameter5 != null)
                {
                    if (parameter5.RunState == RunStateKind.Waiting || parameter5.RunState == RunStateKind.Running)
                    {
                        return false;
                    }
                }

                var parameter6 = controller.GetLastParameter(JobTypes.Reporting);
                if (parameter6 != null)
                {
                    if (parameter6.RunState == RunStateKind.Waiting || parameter6.RunState == RunStateKind.Running)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
