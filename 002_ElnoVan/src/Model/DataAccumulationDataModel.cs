/*
 * Starts a server-side report data run and polls its status once a second, reporting results
 * through two events. Execute starts the run on a task and hands the returned run ID to
 * PollingCollectStatus in a continuation, so handlers run on that background task rather than on
 * the thread that called Execute. Each watched device is reported once, in the first poll where it
 * reaches a final status, and is then dropped from the watched set. Each path through
 * PollingCollectStatus raises Finished once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Mivolix.EDAdmin.ComLib.Dto.DataCollect;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using RunStatusCode = Mivolix.EDAdmin.ComLib.Dto.DataCollect.RunStatusCode;

namespace ElnoVan.Model
{
    class DataAccumulationDataModel
    {
        private const double TIMEOUT_COLLECT = 60 * 1000;

        /// <summary>
        /// Outcome sent with Finished; PollingCollectStatus raises Complete, Cancel and Error.
        /// </summary>
        public enum FinishedType
        {
            Complete = 0,
            Cancel,
            Timeout,
            Error,
        }

        /// <summary>
        /// Holds the watched devices that reached a final status in one poll; a new list is built
        /// for every poll.
        /// </summary>
        public class CollectDataEventArgs : EventArgs
        {
            public List<CollectingStatus> collectStatus;
        }

        public class FinishedAcquireDataModelEventArgs : EventArgs
        {
            public FinishedType type;
        }

        public delegate void CollectDataEventHandler(object sender, CollectDataEventArgs e);

        public event CollectDataEventHandler Collected;

        public delegate void FinishedAcquireDataModelEventHandler(object sender, FinishedAcquireDataModelEventArgs e);

        public event FinishedAcquireDataModelEventHandler Finished;

        /// <summary>
        /// Returns immediately. deviceList gives the device IDs to watch; statuses for any other
        /// device are ignored, and a duplicate ID counts once.
        /// </summary>
        public void Execute(ReportConditionCode code, List<string> deviceList)
        {
            Task.Factory.StartNew(() => StartCollection(code)).ContinueWith(
               t =>
               {
                   PollingCollectStatus(t.Result, deviceList);
               });
        }

        /// <summary>
        /// An empty run ID, returned when no client instance exists, makes PollingCollectStatus
        /// finish with Error.
        /// </summary>
        private string StartCollection(ReportConditionCode code)
        {
            string runId = string.Empty;
            var client = Common.EDAComClient.GetInstance();
            if (client != null)
            {
                runId = client.StartReportDataAccumulation(code);
            }
            return runId;
        }

        private void PollingCollectStatus(string runId, List<string> devices)
        {
            if (string.IsNullOrEmpty(runId))
            {
                RaiseFinished(FinishedType.Error);
                return;
            }
            // A copy in a set lets each device be removed once it is reported, and leaves the
            // caller's list unchanged.
            var hash = new HashSet<string>(devices);
            var client = Common.EDAComClient.GetInstance();
            if (client != null)
            {
                while (true)
                {
                    RunStatusCode runCode = default(RunStatusCode);
                    var statusList = client.GetReportDataAccumulationStatus(runId, ref runCode);
                    // A null status list or ExecuteError ends the run as Error, even after some
                    // devices were already reported.
                    if (statusList == null || runCode == RunStatusCode.ExecuteError)
                    {
                        RaiseFinished(FinishedType.Error);
                        return;
                    }
                    var list = new List<CollectingStatus>();
                    for (var i = 0; i < statusList.Length; i++)
                    {
                        if (!hash.Contains(statusList[i].DeviceId))
                        {
                            continue;
                        }
                        // Wait and Execute mean the device is still pending, so it stays watched
                        // and is checked again on the next poll; codes not listed here are treated
                        // the same way.
                        switch ((CollectingStatusCode)statusList[i].Status)
                        {
                            case CollectingStatusCode.Wait:
                            case CollectingStatusCode.Execute:
                                break;
                            case CollectingStatusCode.Success:
                            case CollectingStatusCode.NotFind:
                            case CollectingStatusCode.NotSupport:
                            case CollectingStatusCode.Error:
                                var status = new CollectingStatus
                                {
                                    DeviceId = statusList[i].DeviceId,
                                    CollectedTime = statusList[i].CollectedTime,
                                    Status = (CollectingStatusCode)statusList[i].Status,
                                };
                                list.Add(status);
                                // Removing the device keeps it from being reported again when
                                // later polls repeat its final status.
                                hash.Remove(statusList[i].DeviceId);
                                break;
                        }
                    }
                    // No Collected event is raised for a poll in which no watched device finished.
                    if (list.Count > 0)
                    {
                        RaiseCollectStatus(list);
                    }
                    // Polling goes on until the server reports an end of the run: Complete, or
                    // Canceled when the run was stopped (Failure ends above as Error).
                    if (runCode == RunStatusCode.Complete)
                    {
                        break;
                    }
                    if (runCode == RunStatusCode.Canceled)
                    {
                        RaiseFinished(FinishedType.Cancel);
                        return;
                    }
                    // Blocks the polling task for one second before the next status request.
                    Thread.Sleep(1000);
                }
            }
            RaiseFinished(FinishedType.Complete);
        }

        /// <summary>
        /// Handlers run synchronously on the polling task; with no subscriber the outcome is
        /// dropped.
        /// </summary>
        private void RaiseFinished(FinishedType finishedType)
        {
            if (Finished != null)
            {
                var args = new FinishedAcquireDataModelEventArgs
                {
                    type = finishedType
                };
                Finished(this, args);
            }
        }

        /// <summary>
        /// The poller never touches the list after this call, so handlers may keep it.
        /// </summary>
        private void RaiseCollectStatus(List<CollectingStatus> list)
        {
            if (list != null)
            {
                var args = new CollectDataEventArgs
                {
                    collectStatus = list
                };
                // Collected is called only when a subscriber is attached.
                if (Collected != null)
                {
                    Collected(this, args);
                }
            }
        }
    }
}
