/*
 * Keeps the job history the controller queries: every added parameter goes into a list, and a
 * per-type map remembers the most recently added one. Each Add also drops finished entries older
 * than TimeSpanForShrink, so lookups by RunId find only recent or unfinished jobs, while the
 * per-type map keeps its entry regardless. All reads and writes of the two collections take
 * lockedObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    internal sealed class JobRecorder
    {
        private readonly object lockedObject = new object();
        /// <summary>
        /// Entries are replaced but never removed, so GetLastParameter can still return a job that
        /// Shrink has dropped from histories.
        /// </summary>
        private readonly IDictionary<JobTypes, JobParameter> lastHistories = new Dictionary<JobTypes, JobParameter>();
        private readonly IList<JobParameter> histories = new List<JobParameter>();

        private SynchronizedObject<TimeSpan> timeSpanForShrink = new SynchronizedObject<TimeSpan>();

        public TimeSpan TimeSpanForShrink
        {
            get { return this.timeSpanForShrink.Value; }
            set { this.timeSpanForShrink.Value = value; }
        }

        public int Count
        {
            get { lock (this.lockedObject) { return this.histories.Count; } }
        }

        public void Add(JobParameter parameter)
        {
            ArgumentChecker.ThrowIfNull(parameter, nameof(parameter));
            lock (this.lockedObject)
            {
                this.AddInternal(parameter);
                this.Shrink();
            }
        }
        private void AddInternal(JobParameter parameter)
        {
            if (!this.lastHistories.ContainsKey(parameter.JobType))
            {
                this.lastHistories.Add(parameter.JobType, null);
            }
            this.lastHistories[parameter.JobType] = null;
            this.lastHistories[parameter.JobType] = parameter;
            this.histories.Add(parameter);
            GC.Collect(2);
            GC.WaitForPendingFinalizers();
            GC.Collect(2);
        }
        private void Shrink()
        {
            // With the ten-minute span that JobController sets, a finished job that ended eleven
            // minutes ago is removed, while one that ended nine minutes ago, or any unfinished
            // job, stays.
            DateTime baseTime = DateTime.Now - this.TimeSpanForShrink;
            // Materialised with ToList first, because removing from histories while the Where
            // query still enumerates it would throw.
            List<JobParameter> removed = this.histories.Where(x => x.IsFinished && x.JobEndTime < baseTime).ToList();
            foreach (JobParameter instance in removed)
            {
                this.histories.Remove(instance);
            }
            if (removed.Count > 0)
            {
                removed.Clear();
                removed = null;
                // A full collection, finalizers, and a second full collection run only when
                // something was removed.
                GC.Collect(2);
                GC.WaitForPendingFinalizers();
                GC.Collect(2);
            }
        }

        public JobParameter GetParameter(Guid runId)
        {
            lock (this.lockedObject)
            {
                // Returns null when no entry has this RunId.
                return this.histories.Where(x => x.RunId == runId).FirstOrDefault();
            }
        }

        public JobParameter GetRunningFWScheduleParameter(long id)
        {
            lock (this.lockedObject)
            {
                return this.histories.Where(
                    x => x is FwUpdateScheduleParameter &&
                    x.RunState == RunStateKind.Running &&
                    (x as FwUpdateScheduleParameter).ScheduleId == id).FirstOrDefault();
            }
        }

        public JobParameter GetLastParameter(JobTypes type)
        {
            lock (this.lockedObject)
            {
                if (!this.lastHistories.ContainsKey(type))
                {
                    return null;
                }
                return this.lastHistories[type];
            }
        }

        /// <summary>
        /// A snapshot array, so callers can iterate it after the lock is released.
        /// </summary>
        public JobParameter[] GetRunningParameters()
        {
            lock (this.lockedObject)
            {
                return this.histories.Where(x => x.RunState == RunStateKind.Running).ToArray();
            }
        }
    }
}
