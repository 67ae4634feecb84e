/*
 * Defines the job parameter for report creation, whose factory yields only the JobTypes.Reporting
 * kind and whose admission rule holds a report back while the last GdprReplacingJobLog job is
 * Waiting or Running.
 */
using System;
using System.Text;
using Mivolix.DeviceAdmin.Agent.DbAccess;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    [Serializable]
    public abstract class ReportCreateParameter : JobParameter
    {
        public static ReportCreateParameter GetParameter(JobTypes type)
        {
            // Any type other than Reporting throws NotSupportedException.
            if (type == JobTypes.Reporting)
            {
                return new ConcreteReportCreateParameter();
            }
            throw new NotSupportedException();
        }

        public long ScheduleId { get; set; }

        public ManualReportParameter Manual { get; set; }


        public override System.String ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.AppendFormat("runId:{0}", this.RunId);
            builder.AppendFormat(", status:{0}", this.RunState);
            builder.AppendFormat(", type:{0}", this.JobType);
            builder.AppendFormat(", id:{0}", this.ScheduleId);
            builder.Append("}");
            return builder.ToString();
        }

        protected override bool CanExecuteIfOtherJobsExistInternal(JobController controller)
        {
            // The nested concrete type always reports Reporting, so for parameters made by
            // GetParameter this check always applies.
            if (this.JobType == JobTypes.Reporting)
            {
                // Only the most recent GdprReplacingJobLog job counts; if none has been recorded,
                // or it ended in any other state, the report may run.
                JobParameter parameter = controller.GetLastParameter(JobTypes.GdprReplacingJobLog);
                if (parameter != null)
                {
                    if (parameter.RunState == RunStateKind.Waiting ||
                        parameter.RunState == RunStateKind.Running)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Private, so outside this class GetParameter is the way to obtain a Reporting parameter.
        /// </summary>
        [Serializable]
        private class ConcreteReportCreateParameter : ReportCreateParameter
        {
            public override JobTypes JobType { get { return JobTypes.Reporting; } }
        }
    }
}
