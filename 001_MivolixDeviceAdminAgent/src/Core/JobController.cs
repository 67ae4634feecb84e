/*
 * Runs agent jobs through one shared controller: a request passes the parameter's own admission
 * checks, is recorded in a JobRecorder, is put on a waiting queue, and is taken by background
 * worker tasks, at most MaxWorkerCount of them. Each worker task loops, dequeuing a job and
 * running the IJobWorkable array that JobWorkerRepository returns for its type, and exits once the
 * queue is empty or Disabled is set. controllerLocked keeps admission, recording, dequeuing and
 * worker-count changes from interleaving. Lookups by RunId or type, cancellation and firmware
 * update progress all go through the recorded history.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;
using log4net;
using Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    public sealed class JobController
    {
        /// <summary>
        /// Built once during type initialisation; the private constructor leaves GetInstance as the
        /// only way to reach it, so every caller shares one queue, history and worker count.
        /// </summary>
        private static readonly JobController singleton = new JobController();

        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Held across admission checks, history recording, dequeuing and worker-count changes, so
        /// these steps cannot interleave between threads.
        /// </summary>
        private readonly object controllerLocked = new object();

        /// <summary>
        /// Backs Disabled; when true, worker loops stop taking jobs at their next check.
        /// </summary>
        private SynchronizedObject<bool> enabled = new SynchronizedObject<bool>();

        private SynchronizedObject<int> maxWorkerCount = new SynchronizedObject<int>();

        private readonly TimeSpan intarnalWaitTimeout = TimeSpan.FromMilliseconds(100.0);

        /// <summary>
        /// Number of worker tasks started and not yet exited; changed only through Interlocked and
        /// read through CurretWorkerCount.
        /// </summary>
        private int currntThreadCount;

        private JobController()
        {
            this.Disabled = false;
            this.MaxWorkerCount = 1;
            this.Waiting = new SynchronizedQueue<JobParameter>();
            this.History = new JobRecorder()
            {
                TimeSpanForShrink = TimeSpan.FromMinutes(10)
            };
        }

        public static JobController GetInstance()
        {
            return JobController.singleton;
        }

        public bool Disabled
        {
            get { return this.enabled.Value; }
            set { this.enabled.Value = value; }
        }

        public int MaxWorkerCount
        {
            get { return this.maxWorkerCount.Value; }
            set { this.maxWorkerCount.Value = value; }
        }

        public TimeSpan TimeSpanForHistoryOfShrink
        {
            get { return this.History.TimeSpanForShrink; }
            set { this.History.TimeSpanForShrink = value; }
        }

        public int CurretWorkerCount
        {
            // CompareExchange with equal values never changes the field, so it serves as an atomic
            // read.
            get { return Interlocked.CompareExchange(ref this.currntThreadCount, 0, 0); }
        }

        private TimeSpan IntarnalWaitTimeout
        {
            get { return this.intarnalWaitTimeout; }
        }

        private JobRecorder History { get; set; }

        private SynchronizedQueue<JobParameter> Waiting { get; set; }

        /// <summary>
        /// Returns a clone of the accepted parameter, a clone of the last parameter of the same
        /// type when the parameter's own check refuses it, or null when other jobs block it.
        /// </summary>
        public JobParameter ExecuteRequest(JobParameter parameter)
        {
            ArgumentChecker.ThrowIfNull(parameter, nameof(parameter));
            lock (this.controllerLocked)
            {
                // Both admission checks and History.Add share one lock block, so two requests of
                // the same type cannot both pass before either is recorded.
                if (!parameter.CanExecute(this))
                {
                    JobParameter instance = this.GetLastParameter(parameter.JobType);
                    logger.DebugFormat("Job Cann't Execute is {0} by {1}", parameter.ToString(), instance.RunId);
                    return instance;
                }

                if (!parameter.CanExecuteIfOtherJobsExist(this))
                {
                    logger.DebugFormat("Job Cann't Execute is {0} by other jobs.", parameter.ToString());
                    return null;
                }

                // Once recorded, this parameter becomes its type's last parameter, which later
                // admission checks look up.
                this.History.Add(parameter);
            }

            this.Waiting.Enqueue(parameter);
            logger.DebugFormat("Job Entry is {0}", parameter.ToString());

            lock (this.controllerLocked)
            {
                // At the limit no task is started and the job waits for a running worker loop. A
                // worker's empty-queue check and its decrement run under this same lock, so a job
                // enqueued above is either seen by a live worker or counted as needing a new one.
                if (this.CurretWorkerCount >= this.MaxWorkerCount)
                {
                    return parameter.Clone() as JobParameter;
                }

                Interlocked.Increment(ref this.currntThreadCount);
            }
            Task.Factory.StartNew(() =>
            {
                // The count was raised under the lock before the task started, so requests that
                // arrive close together see it in the limit check.
                logger.DebugFormat("Job Worker Current Count is {0}", CurretWorkerCount);

                while (true)
                {
                    JobParameter job = null;

                    lock (this.controllerLocked)
                    {
                        // The decrement happens together with the check, so the count does not
                        // include a worker that will take no more jobs.
                        if (this.Disabled || this.Waiting.Count == 0)
                        {
                            Interlocked.Decrement(ref this.currntThreadCount);
                            break;
                        }

                        job = this.Waiting.Dequeue();
                    }

                    try
                    {
                        job.SetRunningState();
                        logger.DebugFormat("Job Start is {0}", job.ToString());

                        // Workers run in array order; an exception from one skips the remaining
                        // workers and the completion state for this job.
                        IJobWorkable[] workers = JobWorkerRepository.GetInstance().GetWorkers(job.JobType);
                        foreach (var worker in workers)
                        {
                            worker.DoWork(job);
                        }

                        job.SetCompleteState();

                        logger.DebugFormat("Job End   is {0}", job.ToString());
                    }
                    catch (MailSendFailedException ex)
                    {
                        // Mail delivery failures get their own state, MailSendError, instead of
                        // Failure; either way the loop moves on to the next queued job.
                        job.SetException(ex, RunStateKind.MailSendError);
                        logger.DebugFormat("Job Failure(Mail Send) is {0}", job.ToString());
                        ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                    }
                    catch (Exception ex)
                    {
                        job.SetException(ex, RunStateKind.Failure);
                        logger.DebugFormat("Job Failure is {0}", job.ToString());
                        ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                    }
                }

                logger.DebugFormat("Job Worker Current Count is {0}", CurretWorkerCount);


                // A full collection, then finalizers, then another full collection, so objects
                // released by finalizers are also reclaimed before the task ends.
                GC.Collect(2);
                GC.WaitForPendingFinalizers();
                GC.Collect(2);
            });
            return parameter.Clone() as JobParameter;
        }

        public void StopAll()
        {
            // Set before cancelling so worker loops exit at their next check rather than take new
            // jobs; it is not reset here, so later requests are still queued but their workers
            // exit at once.
            this.Disabled = true;
            lock (this.controllerLocked)
            {
                foreach (var instance in this.History.GetRunningParameters())
                {
                    // Only jobs recorded as Running are cancelled, with reschedule false; queued
                    // jobs stay in the queue.
                    instance.Cancel(false);
                }
            }
            this.WaitForAllStopped();
        }

        public void WaitForAllStopped()
        {
            // Polls every 100 ms with no timeout, so it blocks as long as any worker task is
            // alive.
            while (this.CurretWorkerCount > 0)
            {
                Thread.Sleep(this.IntarnalWaitTimeout);
            }
        }

        public JobParameter GetParameter(Guid runId)
        {
            lock (this.controllerLocked)
            {
                var instance = this.History.GetParameter(runId);
                return instance == null ? null : instance.Clone() as JobParameter;
            }
        }

        public JobParameter GetLastParameter(JobTypes type)
        {
            lock (this.controllerLocked)
            {
                var instance = this.History.GetLastParameter(type);
                return instance == null ? null : instance.Clone() as JobParameter;
            }
        }

        public JobParameter Cancel(Guid runId)
        {
            // Unlike the getters, this works on the recorded instance itself and returns a clone
            // afterwards; null means the RunId is unknown, for example after the history shrank.
            JobParameter parameter = this.History.GetParameter(runId);
            if (parameter == null)
            {
                return null;
            }
            parameter.Cancel(false);
            return parameter.Clone() as JobParameter;
        }

        public JobParameter CancelFWSchedule(long fwScheduleID, bool bReschedule)
        {
            // Finds only a Running firmware schedule job with this ScheduleId; bReschedule is
            // passed through to the job's Cancel.
            JobParameter parameter = this.GetFWScheduleJob(fwScheduleID);
            if (parameter == null)
            {
                return null;
            }
            parameter.Cancel(bReschedule);
            return parameter.Clone() as JobParameter;
        }

        public JobParameter GetFWScheduleJob(long fwScheduleID)
        {
            return this.History.GetRunningFWScheduleParameter(fwScheduleID);
        }

        public void SetFwUpdateProgress(FwUpdateProgress setProgress, Guid runId)
        {
            // An unknown RunId is ignored without error, as it is in CheckFwUpdateSending.
            JobParameter parameter = this.History.GetParameter(runId);
            if (parameter == null)
            {
                return;
            }
            parameter.SetFwUpdateProgress(setProgress);
        }

        public void CheckFwUpdateSending(Guid runId)
        {
            JobParameter parameter = this.History.GetParameter(runId);
            if (parameter == null)
            {
                return;
            }
            parameter.WaitSending();
        }

        public JobParameter GetRunningParameter(JobTypes type)
        {
            lock (this.controllerLocked)
            {
                // History keeps insertion order, so this returns the earliest recorded Running job
                // of the type.
                foreach (var instance in this.History.GetRunningParameters())
                {
                    if (instance.JobType == type)
                    {
                        return instance.Clone() as JobParameter;
                    }
                }
                return null;
            }
        }
    }
}
