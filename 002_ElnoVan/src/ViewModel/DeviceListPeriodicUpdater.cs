/*
 * Polls devices for their MAC, IP and firmware versions on a timer and hands the results to a
 * single subscriber through the UpdateDeviceHandler event. Each one-shot timer tick either serves
 * a queue of top-priority device ids or takes the next batch from a round-robin list of ids, calls
 * EDAComClient.GetDevicesAnyInfo, and raises the event with the devices that answered. Ticks are
 * skipped while another command is busy or while two raised events have not yet been answered with
 * Finished_UpdateCallback. A start call must come first, since it creates the timer that later
 * calls rely on, and three separate locks guard the normal list, the priority list and the
 * callback counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq;
using System.Timers;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.IF;
using Mivolix.EDAdmin.ComLib.Dto.Polling;
using ElnoVan.Common;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Single process-wide instance reached through Instance; the private constructor blocks other
    /// construction.
    /// </summary>
    public sealed class DeviceListPeriodicUpdater: ViewModelBase
    {
        /// <summary>
        /// Values read from one device in a poll; a field stays null when its item is missing from
        /// the reply.
        /// </summary>
        public class DeviceUpdateInfo
        {
            public string devId;
            public string Mac;
            public string Ip;
            public string displayFwVersion;
            public string fullFwVersion;
            public string optFWV;
        }

        /// <summary>
        /// Carries every device that answered in one tick, delivered as a single event.
        /// </summary>
        public class UpdateDeviceEventArgs : System.EventArgs
        {
            public List<DeviceUpdateInfo> newDevice;
        }
        public delegate void UpdateDeviceEventHandler(object sender, UpdateDeviceEventArgs e);
        /// <summary>
        /// Assigned with = rather than +=, so each StartUpdateProcess(handler) call replaces any
        /// earlier subscriber.
        /// </summary>
        public event UpdateDeviceEventHandler UpdateDeviceHandler;

        /// <summary>
        /// Ids polled in turn by the normal path, guarded by m_lockUpdateDeviceList.
        /// </summary>
        private List<string> m_updateDeviceIdList = new List<string>();
        /// <summary>
        /// Ids waiting for the next fast tick; emptied each time the timer handler takes a snapshot
        /// of it.
        /// </summary>
        private List<string> m_topPriorityUpdateDeviceIdList = new List<string>();
        private static object m_SyncRoot = new Object();
        private static volatile DeviceListPeriodicUpdater m_Instance;
        /// <summary>
        /// Position in m_updateDeviceIdList where the next normal batch starts; it may equal Count
        /// after removals, and the handler wraps that to 0.
        /// </summary>
        private int m_updateListIndex = 0;
        private Timer m_deviceListUpdateTimer = null;
        /// <summary>
        /// Upper bound on raised events whose subscriber has not yet called
        /// Finished_UpdateCallback; normal ticks are skipped at this count.
        /// </summary>
        private const int EXECUTE_MAX_THREAD_SAME_TIME = 2;
        private int m_callbackExecCounter = 0;

        private object m_lockUpdateDeviceList = new object();
        private object m_lockCallbackExecCounter = new object();
        private object m_lockTopPriorityUpdateDeviceList = new object();

        private DeviceListPeriodicUpdater()
        {
        }

        /// <summary>
        /// Double-checked locking: the volatile field lets the unlocked null check see a fully
        /// built instance, and the second check under the lock stops two threads from each creating
        /// one.
        /// </summary>
        public static DeviceListPeriodicUpdater Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new DeviceListPeriodicUpdater();
                        }
                    }
                }

                return m_Instance;
            }
        }
        /// <summary>
        /// The timer is stopped before the null check, so passing null returns false and leaves
        /// polling stopped.
        /// </summary>
        public bool StartUpdateProcess(UpdateDeviceEventHandler handler)
        {
            if (m_deviceListUpdateTimer != null)
            {
                m_deviceListUpdateTimer.Stop();
            }
            if (handler == null)
            {
                return false;
            }
            //connect event
            UpdateDeviceHandler = handler;
            //start timer
            StartTimerWithCreateDeviceList();
            return true;
        }

        /// <summary>
        /// Restarts with the handler from an earlier call; returns false without touching the timer
        /// when none was ever set.
        /// </summary>
        public bool StartUpdateProcess()
        {
            if (UpdateDeviceHandler == null)
            {
                return false;
            }

            if (m_deviceListUpdateTimer != null)
            {
                m_deviceListUpdateTimer.Stop();
            }
            //start timer
            StartTimerWithCreateDeviceList();
            return true;
        }

        /// <summary>
        /// Builds the timer only once, so a timer that already exists keeps whatever Interval it
        /// last had, which may still be the top-priority interval.
        /// </summary>
        private void StartTimerWithCreateDeviceList()
        {
            if (m_deviceListUpdateTimer == null)
            {
                m_deviceListUpdateTimer = new Timer();
                // The constant is in minutes and Timer.Interval is in milliseconds; for example a
                // value of 5 gives 5 * 60 * 1000 = 300000 ms.
                m_deviceListUpdateTimer.Interval = EDAConstants.DeviceUpdateInterval * 60 * 1000;
                // One-shot timer: every path through DeviceListTimer_Elapsed that should keep
                // polling must call Start again.
                m_deviceListUpdateTimer.AutoReset = false;
                // With no SynchronizingObject set, Elapsed runs on a thread-pool thread, so the
                // event is raised off the UI thread.
                m_deviceListUpdateTimer.Elapsed += new ElapsedEventHandler(DeviceListTimer_Elapsed);
            }
            lock (m_lockUpdateDeviceList)
            {
                // Rebuilds the round-robin list from every device in DBDeviceDict and restarts it
                // at the first id.
                m_updateDeviceIdList = BindDataManager.Instance.DBDeviceDict.Values.Select(x => x.DeviceId).ToList();
                m_updateListIndex = 0;
            }
            m_deviceListUpdateTimer.Start();
        }

        /// <summary>
        /// An Elapsed handler that is already running still calls Start when it finishes.
        /// </summary>
        public void StopUpdateProcess()
        {
            if (m_deviceListUpdateTimer == null)
            {
                return;
            }
            m_deviceListUpdateTimer.Stop();
        }

        /// <summary>
        /// Rejects null, empty and duplicate ids; a new id goes to the end, so it is reached after
        /// those still ahead in the current round.
        /// </summary>
        public bool AddDeviceToList(string addedId)
        {
            if (string.IsNullOrEmpty(addedId))
            {
                return false;
            }
            lock (m_lockUpdateDeviceList)
            {
                if (m_updateDeviceIdList.Contains(addedId))
                {
                    return false;
                }
                m_updateDeviceIdList.Add(addedId);
            }
            return true;
        }

        /// <summary>
        /// Keeps the next batch starting at the same device; with [a,b,c,d] and index 2 (c),
        /// removing a gives [b,c,d] and index 1, still c.
        /// </summary>
        public bool RemoveDeviceFromList(string removedId)
        {
            if (string.IsNullOrEmpty(removedId))
            {
                return false;
            }
            lock (m_lockUpdateDeviceList)
            {
                if (!m_updateDeviceIdList.Contains(removedId))
                {
                    return false;
                }
                int updateit = m_updateDeviceIdList.IndexOf(removedId);
                m_updateDeviceIdList.RemoveAt(updateit);
                // When the removed id sat exactly at the index, the index is left alone and now
                // points at the id that followed it.
                if (m_updateListIndex > updateit)
                {
                    m_updateListIndex--;
                }
            }
            return true;
        }

        /// <summary>
        /// The index is not reset here; with an empty list the handler takes no ids and leaves the
        /// index as it is.
        /// </summary>
        public void ClearDeviceIdList()
        {
            lock (m_lockUpdateDeviceList)
            {
                m_updateDeviceIdList.Clear();
            }
        }

        /// <summary>
        /// Determine which type of command is executing on Device.
        /// </summary>
        /// <returns>execuing LCM -> false, Can not execute LCM->true</returns>
        private bool IsEnableUpdateDeviceList()
        {
            switch (BindDataManager.Instance.ExecutingCommand)
            {
                case BindDataManager.ExcutingCommandType.Discover:
                case BindDataManager.ExcutingCommandType.AcquireData:
                case BindDataManager.ExcutingCommandType.Setting:
                case BindDataManager.ExcutingCommandType.BatchSetting:
                case BindDataManager.ExcutingCommandType.OpenFile:
                case BindDataManager.ExcutingCommandType.ApplyTemplate:
                case BindDataManager.ExcutingCommandType.EditDeviceUser:
                    return false;
                default:
                    break;
            }
            if (ReportDataManager.Instance.ExecutingCommand == ReportDataManager.ExcutingCommandType.AccumulateData)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs a timer created by an earlier start call, otherwise it returns false and queues
        /// nothing.
        /// </summary>
        public bool ExecuteTopPriorityDeviceToList(List<string> ids)
        {
            if (ids == null || ids.Count == 0 || m_deviceListUpdateTimer == null)
            {
                return false;
            }
            lock (m_lockTopPriorityUpdateDeviceList)
            {
                // Stops a running timer that is still on the normal interval, so the faster
                // interval takes effect from now rather than after the long wait.
                if (m_deviceListUpdateTimer.Enabled && m_deviceListUpdateTimer.Interval != EDAConstants.TopPriorityUpdateInterval)
                {
                    m_deviceListUpdateTimer.Stop();
                }
                if (m_deviceListUpdateTimer.Interval != EDAConstants.TopPriorityUpdateInterval)
                {
                    m_deviceListUpdateTimer.Interval = EDAConstants.TopPriorityUpdateInterval;
                }
                // Union drops duplicates; for a list [a,b] and ids [b,c] the queue becomes
                // [a,b,c].
                if (m_topPriorityUpdateDeviceIdList.Count > 0)
                {
                    m_topPriorityUpdateDeviceIdList = m_topPriorityUpdateDeviceIdList.Union(ids).ToList();
                }
                else
                {
                    // The caller's list object itself is stored, so the Clear in the timer handler
                    // later empties that same object.
                    m_topPriorityUpdateDeviceIdList = ids;
                }
                m_deviceListUpdateTimer.Start();
            }
            return true;
        }

        /// <summary>
        /// Handles one tick: a queued top-priority batch takes precedence, otherwise the next
        /// normal batch is polled, and the timer is restarted at the end.
        /// </summary>
        private void DeviceListTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // DeviceList is filled with devices, start update
            // timer and callback to create devices.
            if (m_deviceListUpdateTimer == null)
            {
                // Returns without restarting the timer, as does the null client check below.
                return;
            }

            EDAComClient ec = EDAComClient.GetInstance();
            if (ec == null)
            {
                return;
            }

            List<DeviceUpdateInfo> newDevice = new List<DeviceUpdateInfo>();
            int maxConnectionSize = 0;
            ResultCode resultCode = ResultCode.SUCCESS;

            //topPriorityUpdate
            List<string> topPriorityUpdateIds = new List<string>();
            // Copy and clear under the lock, so ids queued while the poll is running are kept for
            // the next tick instead of being lost or read mid-change.
            lock (m_lockTopPriorityUpdateDeviceList)
            {
                topPriorityUpdateIds = new List<string>(m_topPriorityUpdateDeviceIdList);
                m_topPriorityUpdateDeviceIdList.Clear();
            }
            if (topPriorityUpdateIds.Count > 0)
            {
                //In order to update the devices at a faster intervals than normal, 
                //we return the timer to its previous value after processing once.
                m_deviceListUpdateTimer.Interval = EDAConstants.DeviceUpdateInterval * 60 * 1000;

                // The snapshot taken above is not put back, so those ids are not polled when
                // another command is busy.
                if (!IsEnableUpdateDeviceList())
                {
                    lock (m_lockTopPriorityUpdateDeviceList)
                    {
                        // Requests queued since the snapshot switch the timer back to the fast
                        // interval.
                        if (m_topPriorityUpdateDeviceIdList.Count > 0)
                        {
                            m_deviceListUpdateTimer.Interval = EDAConstants.TopPriorityUpdateInterval;
                        }
                        m_deviceListUpdateTimer.Start();//restart after update
                    }
                    return;
                }
                List<DevicePollingInfo> topDeviceInfoList = new List<DevicePollingInfo>();
                foreach (string id in topPriorityUpdateIds)
                {
                    DevicePollingInfo deviceInfo = new DevicePollingInfo()
                    {
                        DeviceId = id,
                        DeviceDetailList = new DeviceDetail[]
                    {
                        new DeviceDetail{ ItemName = "MAC"},
                        new DeviceDetail{ ItemName = "IP"},
                        new DeviceDetail{ ItemName = "SWV"},
                        new DeviceDetail{ ItemName = "PACKAGEV"},
                        new DeviceDetail{ ItemName = "OPTFWV"}
                    }
                    };
                    topDeviceInfoList.Add(deviceInfo);
                }
                // Polls only the listed devices, asking for the five named items.
                DevicePollingInfo[] topDeviceInformationList = ec.GetDevicesAnyInfo(topDeviceInfoList, ref resultCode, ref maxConnectionSize);
                if (topDeviceInformationList != null)
                {
                    foreach (DevicePollingInfo deviceInfo in topDeviceInformationList)
                    {
                        // Timed-out devices are still reported with whatever values they returned;
                        // other statuses produce no entry.
                        if (deviceInfo.DeviceDetailListStatus == DeviceDetailListStatus.Polling_Success
                            || deviceInfo.DeviceDetailListStatus == DeviceDetailListStatus.Polling_Timeout)
                        {
                            DeviceUpdateInfo devInfo = new DeviceUpdateInfo() { devId = deviceInfo.DeviceId };

                            foreach (DeviceDetail ddetail in deviceInfo.DeviceDetailList)
                            {
                                switch (ddetail.ItemName)
                                {
                                    case "MAC":
                                        devInfo.Mac = ddetail.ItemValue;
                                        break;
                                    case "IP":
                                        devInfo.Ip = ddetail.ItemValue;
                                        break;
                                    case "SWV":
                                        devInfo.displayFwVersion = ddetail.ItemValue;
                                        break;
                                    case "PACKAGEV":
                                        devInfo.fullFwVersion = ddetail.ItemValue;
                                        break;
                                    case "OPTFWV":
                                        devInfo.optFWV = ddetail.ItemValue;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            newDevice.Add(devInfo);
                        }
                    }
                }

                // Checked again after the poll because a command may have started during the
                // network call; if one did, the results are dropped.
                if (IsEnableUpdateDeviceList()//execute not LCM 
                    && UpdateDeviceHandler != null //exist delegate
                    && newDevice.Count > 0)//one or more new devices were created
                {
                    UpdateDeviceEventArgs dupdateDeviceEventArgs = new UpdateDeviceEventArgs() { newDevice = newDevice };
                    // Counted before the handler runs, so the subscriber's Finished_UpdateCallback
                    // call can never bring the count below zero.
                    Start_UpdateCallback();//count up
                    UpdateDeviceHandler(this, dupdateDeviceEventArgs);
                }
                lock (m_lockTopPriorityUpdateDeviceList)
                {
                    if (m_topPriorityUpdateDeviceIdList.Count > 0)
                    {
                        m_deviceListUpdateTimer.Interval = EDAConstants.TopPriorityUpdateInterval;
                    }
                    m_deviceListUpdateTimer.Start();//restart after update
                }
                return;
            }

            //update
            List<string> searchIdList = new List<string>();
            int ind = 0;
            int ind2 = 0;
            // The priority path above does not check this counter; only normal batches wait for
            // outstanding callbacks.
            lock (m_lockCallbackExecCounter)
            {
                if (m_callbackExecCounter >= EXECUTE_MAX_THREAD_SAME_TIME || !IsEnableUpdateDeviceList())
                {
                    m_deviceListUpdateTimer.Start();//restart after update
                    return;
                }
            }
            lock (m_lockUpdateDeviceList)
            {
                ind2 = m_updateListIndex;
                // Takes up to DeviceUpdateNumber ids, wrapping past the end; with 5 ids, a start
                // at 3 and a number of 4 it takes ids 3, 4, 0 and 1 and leaves ind2 at 2.
                for (; ind < EDAConstants.DeviceUpdateNumber; ind++)
                {
                    // Stops once every id has been taken once; with 3 ids and a number of 4 it
                    // takes only 3, so no id appears twice in one batch.
                    if (ind >= m_updateDeviceIdList.Count)
                    {
                        break;
                    }
                    if (ind2 >= m_updateDeviceIdList.Count)
                    {
                        ind2 = 0;
                    }
                    searchIdList.Add(m_updateDeviceIdList[ind2]);
                    ind2++;
                }
            }

            if (searchIdList.Count > 0)
            {
                List<DevicePollingInfo> deviceInfoList = new List<DevicePollingInfo>();
                foreach (string id in searchIdList)
                {
                    DevicePollingInfo deviceInfo = new DevicePollingInfo()
                    {
                        DeviceId = id,
                        DeviceDetailList = new DeviceDetail[]
                    {
                        new DeviceDetail{ ItemName = "MAC"},
                        new DeviceDetail{ ItemName = "IP"},
                        new DeviceDetail{ ItemName = "SWV"},
                        new DeviceDetail{ ItemName = "PACKAGEV"},
                        new DeviceDetail{ ItemName = "OPTFWV"},
                    }
                    };
                    deviceInfoList.Add(deviceInfo);
                }

                DevicePollingInfo[] deviceInformationList = ec.GetDevicesAnyInfo(deviceInfoList, ref resultCode, ref maxConnectionSize);
                if (deviceInformationList != null)
                {
                    foreach (DevicePollingInfo deviceInfo in deviceInformationList)
                    {
                        if (deviceInfo.DeviceDetailListStatus == DeviceDetailListStatus.Polling_Success
                            || deviceInfo.DeviceDetailListStatus == DeviceDetailListStatus.Polling_Timeout)
                        {
                            DeviceUpdateInfo devInfo = new DeviceUpdateInfo() { devId = deviceInfo.DeviceId };

                            foreach (DeviceDetail ddetail in deviceInfo.DeviceDetailList)
                            {
                                switch (ddetail.ItemName)
                                {
                                    case "MAC":
                                        devInfo.Mac = ddetail.ItemValue;
                                        break;
                                    case "IP":
                                        devInfo.Ip = ddetail.ItemValue;
                                        break;
                                    case "SWV":
                                        devInfo.displayFwVersion = ddetail.ItemValue;
                                        break;
                                    case "PACKAGEV":
                                        devInfo.fullFwVersion = ddetail.ItemValue;
                                        break;
                                    case "OPTFWV":
                                        devInfo.optFWV = ddetail.ItemValue;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            newDevice.Add(devInfo);
                        }
                    }
                }

                // The saved position moves on only when no command was busy, so a batch whose
                // results were dropped is polled again on the next tick.
                if (IsEnableUpdateDeviceList())//execute not LCM 
                {
                    if (UpdateDeviceHandler != null //exist delegate
                        && newDevice.Count > 0)//one or more new devices were created
                    {
                        UpdateDeviceEventArgs dupdateDeviceEventArgs = new UpdateDeviceEventArgs() { newDevice = newDevice };
                        Start_UpdateCallback();//count up
                        UpdateDeviceHandler(this, dupdateDeviceEventArgs);
                    }

                    lock (m_lockUpdateDeviceList)
                    {
                        // The list may have shrunk while polling ran without the lock, so an ind2
                        // past the current end is wrapped to 0.
                        if (ind2 >= m_updateDeviceIdList.Count)
                        {
                            ind2 = 0;
                        }
                        m_updateListIndex = ind2;
                    }
                }
            }
            m_deviceListUpdateTimer.Start();//restart after update
        }

        /// <summary>
        /// Called just before each event is raised; paired with Finished_UpdateCallback.
        /// </summary>
        private void Start_UpdateCallback()
        {
            lock (m_lockCallbackExecCounter)
            {
                m_callbackExecCounter++;
            }
        }

        /// <summary>
        /// The subscriber must call this once per event it handles; without it, two unanswered
        /// events block all normal ticks.
        /// </summary>
        public void Finished_UpdateCallback()
        {
            lock (m_lockCallbackExecCounter)
            {
                m_callbackExecCounter--;
            }
        }

    }
    
}
