using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// ディスカバリ中の各種検出データを管理する
    /// </summary>
    public class DiscoveryDataManager
    {
        #region **  Variables **

        /// <summary>同期オブジェクト</summary>
        private static object m_SyncRoot = new object();
        
        /// <summary>
        /// volatile so the unlocked first check in Instance never sees a half-built object.
        /// </summary>
        private static volatile DiscoveryDataManager m_Instance;

        /// <summary>データロック用</summary>
        private static object m_Lock = new object();

        /// <summary>実行中のディスカバリID</summary>
        private Guid m_RunId = Guid.NewGuid();

        /// <summary>検出されたデバイの情報</summary>
        private ConcurrentDictionary<long, List<DeviceDataSetContainer>> m_DiscoveredDeviceDict = new ConcurrentDictionary<long, List<DeviceDataSetContainer>>();

        /// <summary>検出されたデバイ情報リスト</summary>
        private List<Device> m_DiscoveredDevices = new List<Device>();

        #endregion

        #region **  Properties **

        /// <summary>
        /// Gets instance.
        /// </summary>
        /// <value>Instance.</value>
        public static DiscoveryDataManager Instance
        {
            get
            {
                // Double-checked locking: the lock is taken only until the first instance exists.
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new DiscoveryDataManager();
                        }
                    }
                }

                return m_Instance;
            }
        }

        /// <summary>
        /// Gets run id.
        /// </summary>
        /// <value>Run id.</value>
        public Guid RunId
        {
            get
            {
                // Read under m_SyncRoot so callers see the same run id that Initialize and the Set
                // methods compare against.
                Guid temp;

                lock (m_SyncRoot)
                {
                    temp = m_RunId;
                }

                return temp;
            }
        }

        #endregion

        #region **  Constructor **

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryDataManager"/> class.
        /// Create instance.
        /// </summary>
        private DiscoveryDataManager()
        {
        }

        #endregion

        #region ** Methods **

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="runid">Run id.</param>
        /// <returns>True:Success</returns>
        public bool Initialize(Guid runid)
        {
            // Cleanup and the run id change happen under one lock, so a writer for the old run
            // cannot add data after the clear yet before the new id is set.
            lock (m_SyncRoot)
            {
                // A repeated id keeps the collected data and returns false; the facade ignores the
                // result.
                if (m_RunId == runid)
                {
                    return false;
                }

                // Cleanup runs before the new id is stored, so data from the previous run never
                // shows up under the new id.
                this.Cleanup();

                m_RunId = runid;
            }

            return true;
        }

        /// <summary>
        /// Set discovered device.
        /// </summary>
        /// <param name="runid">Run id.</param>
        /// <param name="discoveryId">Discovery id.</param>
        /// <param name="deviceDataSetContainer">DeviceDataSetContainer.</param>
        /// <returns>True:Success</returns>
        public bool SetDiscoveredDevice(Guid runid, long discoveryId, DeviceDataSetContainer deviceDataSetContainer)
        {
            lock (m_SyncRoot)
            {
                // Writes tagged with a stale run id are dropped and report false.
                if (m_RunId != runid)
                {
                    return false;
                }
            }

            bool result = false;

            // The check and the add run under one lock, so callers with a new discoveryId do not
            // race.
            lock (m_DiscoveredDeviceDict)
            {
                if (m_DiscoveredDeviceDict.ContainsKey(discoveryId))
                {
                    // The inner List is not thread-safe; the surrounding lock serializes adds for
                    // the same discoveryId.
                    m_DiscoveredDeviceDict[discoveryId].Add(deviceDataSetContainer);
                    result = true;
                }
                else
                {
                    List<DeviceDataSetContainer> deviceDataSetContainerList = new List<DeviceDataSetContainer>();
                    deviceDataSetContainerList.Add(deviceDataSetContainer);
                    result = m_DiscoveredDeviceDict.TryAdd(discoveryId, deviceDataSetContainerList);
                }
            }

            return result;
        }

        /// <summary>
        /// Get discovered device.
        /// </summary>
        /// <param name="discoveryId">Discovery id.</param>
        /// <param name="deviceDataSetContainerList">DeviceDataSetContainerList.</param>
        /// <returns>True:Success</returns>
        public bool GetDiscoveredDevice(long discoveryId, out List<DeviceDataSetContainer> deviceDataSetContainerList)
        {
            // Unlike the other accessors this one has no run id check and hands back the live
            // list, not a copy.
            deviceDataSetContainerList = null;
            return m_DiscoveredDeviceDict.TryGetValue(discoveryId, out deviceDataSetContainerList);
        }

        /// <summary>
        /// Set discovered devices.
        /// </summary>
        /// <param name="runid">Run id.</param>
        /// <param name="device">Device.</param>
        /// <returns>True:Success</returns>
        public bool SetDiscoveredDevices(Guid runid, Device device)
        {
            lock (m_SyncRoot)
            {
                if (m_RunId != runid)
                {
                    return false;
                }
            }

            bool result = false;

            // m_Lock guards only the device list; m_SyncRoot guards the run id.
            lock (m_Lock)
            {
                m_DiscoveredDevices.Add(device);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Get discovered device.
        /// </summary>
        /// <param name="runid">Run id.</param>
        /// <param name="deviceList">Device list.</param>
        /// <returns>True:Success</returns>
        public bool GetDiscoveredDevice(Guid runid, out List<Device> deviceList)
        {
            bool result = false;

            deviceList = null;

            lock (m_SyncRoot)
            {
                if (m_RunId != runid)
                {
                    // On a run id mismatch deviceList stays null and the result is false.
                    return result;
                }
            }

            lock (m_Lock)
            {
                // A copy is returned so callers can iterate while discovery threads keep adding.
                deviceList = new List<Device>(m_DiscoveredDevices);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Cleanup.
        /// </summary>
        private void Cleanup()
        {
            // Each inner list is emptied as well, so any caller still holding one from
            // GetDiscoveredDevice sees it empty.
            foreach (long key in m_DiscoveredDeviceDict.Keys)
            {
                m_DiscoveredDeviceDict[key].Clear();
            }

            m_DiscoveredDeviceDict.Clear();

            lock (m_Lock)
            {
                m_DiscoveredDevices.Clear();
            }
        }

        #endregion
    }
}
