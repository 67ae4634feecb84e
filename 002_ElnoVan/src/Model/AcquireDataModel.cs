using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.Common;

namespace ElnoVan.Model
{
    /// <summary>
    /// Collects device information through the agent: a collection run is started (or the agent's
    /// running one is followed), its per-device status is polled, Collected is raised with the
    /// device's stored data as each device ends, and Finished once every device has ended.
    /// </summary>
    public class AcquireDataModel
    {
        /// <summary>
        /// Interval of the status polls (milliseconds)
        /// </summary>
        private const int STATUSCHECK_INTERVAL = 1000;

        public delegate void AcquireDataModelEventHandler(object sender, AcquireDataModelEventArgs e);

        public delegate void FinishedAcquireDataModelEventHandler(object sender, FinishedAcquireDataModelEventArgs e);

        /// <summary>
        /// One device has ended its collection; device is its data as the agent stores it.
        /// </summary>
        public event AcquireDataModelEventHandler Collected;

        /// <summary>
        /// Every device of the run has ended.
        /// </summary>
        public event FinishedAcquireDataModelEventHandler Finished;

        /// <summary>
        /// Run ID of the collection being followed
        /// </summary>
        private volatile string m_RunId = string.Empty;

        private volatile bool m_IsStopped = false;

        /// <summary>
        /// Starts collecting the devices.
        /// </summary>
        public void Execute(List<string> deviceIdList)
        {
            this.ExecuteWithWait(deviceIdList, 0);
        }

        /// <summary>
        /// Starts collecting the devices after waitTime milliseconds.
        /// </summary>
        public void ExecuteWithWait(List<string> deviceIdList, int waitTime)
        {
            Task.Factory.StartNew(() => this.Collect(deviceIdList, waitTime, false));
        }

        /// <summary>
        /// Shows the collection the agent runs itself for these devices (the one its discovery
        /// queued); when it is already over, the devices' stored data is reported.
        /// </summary>
        public void ChangeToCollectScreen(List<string> deviceIdList)
        {
            Task.Factory.StartNew(() => this.Collect(deviceIdList, 0, true));
        }

        /// <summary>
        /// Stops the collection.
        /// </summary>
        public void StopAcquire()
        {
            this.m_IsStopped = true;

            EDAComClient client = EDAComClient.GetInstance();
            if (client != null && !string.IsNullOrEmpty(this.m_RunId))
            {
                client.StopDeviceCollection(this.m_RunId);
            }
        }

        private void Collect(List<string> deviceIdList, int waitTime, bool followRunning)
        {
            DateTime start = DateTime.Now;
            while (!this.m_IsStopped && (DateTime.Now - start).TotalMilliseconds < waitTime)
            {
                Thread.Sleep(100);
            }

            EDAComClient client = EDAComClient.GetInstance();
            HashSet<string> targets = new HashSet<string>(deviceIdList.Where(id => !string.IsNullOrEmpty(id)));

            if (!this.m_IsStopped && client != null && targets.Count > 0)
            {
                if (followRunning)
                {
                    DeviceService status = client.GetCollectionStatus();
                    this.m_RunId = (status == null || status.RunId == null) ? string.Empty : status.RunId;
                    if (string.IsNullOrEmpty(this.m_RunId))
                    {
                        foreach (string deviceId in targets)
                        {
                            this.RaiseCollected(client, deviceId);
                        }
                    }
                }
                else
                {
                    this.m_RunId = client.StartDeviceCollection(targets.ToList());
                }

                while (!this.m_IsStopped && !string.IsNullOrEmpty(this.m_RunId))
                {
                    CollectingStatus[] statusList = client.GetDeviceCollectionStatus(this.m_RunId);
                    if (statusList == null)
                    {
                        break;
                    }

                    foreach (CollectingStatus status in statusList)
                    {
                        // Complete, NoResponse, Canceled and Failure end a device's collection.
                        if (status.Status >= CollectingStatusCode.Complete && targets.Remove(status.DeviceId))
                        {
                            this.RaiseCollected(client, status.DeviceId);
                        }
                    }

                    // the list stays empty until the agent's job has registered its devices
                    if (targets.Count == 0 || (statusList.Length > 0 && statusList.All(status => status.Status >= CollectingStatusCode.Complete)))
                    {
                        break;
                    }
                    Thread.Sleep(STATUSCHECK_INTERVAL);
                }
            }

            if (this.Finished != null)
            {
                this.Finished(this, new FinishedAcquireDataModelEventArgs());
            }
        }

        private void RaiseCollected(EDAComClient client, string deviceId)
        {
            if (this.m_IsStopped || this.Collected == null)
            {
                return;
            }
            this.Collected(this, new AcquireDataModelEventArgs { deviceId = deviceId, device = client.GetDeviceDetail(deviceId) });
        }

        public class AcquireDataModelEventArgs : EventArgs
        {
            public string deviceId;

            public Device device;
        }

        public class FinishedAcquireDataModelEventArgs : EventArgs
        {
        }
    }
}
