/*
 * Base for the discovery models. Each instance owns a CancellationTokenSource and the run's
 * parameter, while the dictionaries mapping MAC addresses or USB serial numbers to device ids are
 * static, so every model instance shares them under static locks. Lookups take two steps: the
 * dictionary turns the key into an id, with -1 meaning not found, and the id is then loaded from
 * the database under a DB lock shared by all models. Nothing here fills the dictionaries, so
 * lookups return -1 until they are assigned. IsCanceled copies the job's cancel request into a
 * token source, and Cleanup releases the token source and the shared dictionaries.
 */
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using log4net;

namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// ネットワークデバイスディスカバリ処理を行うクラス
    /// </summary>
    public abstract class DiscoveryModel
    {
        #region **  Variables **

        /// <summary>Logger</summary>
        protected static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>DBアクセスロック用</summary>
        protected static object m_DBAccessLock = new object();

        /// <summary>MACアドレスDictionaryロック用</summary>
        protected static object m_MacDeviceIdDictLock = new object();

        /// <summary>USBディスカバリで使用するUSB経由で収集したSerialNumber情報保持用</summary>
        protected static object m_UsbSnDeviceIdDictLock = new object();

        /// <summary>キャンセル用</summary>
        protected CancellationTokenSource m_Cts;

        /// <summary>ディスカバリパラメータ</summary>
        protected DeviceDiscoveryParameter m_DeviceDiscoveryParameter;

        /// <summary>MACアドレスと端末IDの保持用</summary>
        protected static Dictionary<string, long> m_MacDeviceIdDict;

        /// <summary>削除対象外機器のMACアドレスと端末IDの保持用</summary>
        protected static Dictionary<string, long> m_MacDeviceIdDictDeleteDevices;

        /// <summary>USBディスカバリで使用するUSB経由で収集したSerialNumber情報保持用</summary>
        protected static Dictionary<string, long> m_UsbSnDeviceIdDict;

        /// <summary>削除対象外機器のUSBディスカバリで使用するUSB経由で収集したSerialNumber情報保持用</summary>
        protected static Dictionary<string, long> m_UsbSnDeviceIdDictDeleteDevices;

        #endregion

        #region **  Constructor **

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DiscoveryModel()
        {
            // Each model gets its own token source, so cancelling one model's token leaves the
            // others untouched.
            m_Cts = new CancellationTokenSource();
        }

        /// <summary>
        /// コンストラクタ（パラメータ付き）
        /// </summary>
        /// <param name="deviceDiscoveryParameter">デバイスディスカバリやパラメータ</param>
        public DiscoveryModel(DeviceDiscoveryParameter deviceDiscoveryParameter) : this()
        {
            m_DeviceDiscoveryParameter = deviceDiscoveryParameter;
        }

        #endregion

        #region **  Methods **

        /// <summary>
        /// MACアドレスをもとにディスカバモデル上での端末IDを取り出す
        /// </summary>
        /// <param name="macAddress">MACアドレス</param>
        /// <returns>端末ID</returns>
        protected static long GetDeviceIdFromMacAddrDict(string macAddress)
        {
            //  返却値
            long uniqueId = -1;

            // A null or empty MAC returns -1 without taking the lock.
            if (!string.IsNullOrEmpty(macAddress))
            {
                // An unknown MAC, or a dictionary already released, leaves the -1 sentinel.
                lock (m_MacDeviceIdDictLock)
                {
                    long id;
                    if (m_MacDeviceIdDict != null && m_MacDeviceIdDict.TryGetValue(macAddress, out id))
                    {
                        uniqueId = id;
                    }
                }
            }

            return uniqueId;
        }

        /// <summary>
        /// MACアドレスをもとにDBから既存デバイスの情報をとる
        /// </summary>
        /// <param name="macAddr">MACアドレス</param>
        /// <returns>デバイス情報</returns>
        protected static Device GetDeviceFromDBByMacAddr(string macAddr)
        {
            if (string.IsNullOrEmpty(macAddr))
            {
                return null;
            }

            // -1 is the only not-found value, so a device id of -1 stored in the dictionary is
            // treated as absent too.
            long deviceId = GetDeviceIdFromMacAddrDict(macAddr);

            if (deviceId == -1)
            {
                return null;
            }

            List<Device> deviceList = new List<Device>();

            // The lock is static and shared with the serial-number path, so DB reads through these
            // helpers never overlap across any model instances, network or USB.
            lock (m_DBAccessLock)
            {
                deviceList = DBAccessProcedure.GetDevice(deviceId, true);
            }

            if (deviceList.Count == 0)
            {
                return null;
            }

            // Only the first returned row is used; an empty result gives null, the same as an
            // unknown MAC.
            return deviceList[0];
        }

        /// <summary>
        /// USBディスカバリ用SerialNumberをもとにディスカバモデル上での端末IDを取り出す
        /// </summary>
        /// <param name="serialNum">シリアルナンバー</param>
        /// <returns>端末ID</returns>
        protected static long GetDeviceIdFromUsbSnDict(string serialNum)
        {
            //  返却値
            long uniqueId = -1;

            // A null or empty serial number returns -1 without taking the lock.
            if (!string.IsNullOrEmpty(serialNum))
            {
                lock (m_UsbSnDeviceIdDictLock)
                {
                    // Same as the MAC lookup: an unknown serial leaves the -1 sentinel.
                    long id;
                    if (m_UsbSnDeviceIdDict != null && m_UsbSnDeviceIdDict.TryGetValue(serialNum, out id))
                    {
                        uniqueId = id;
                    }
                }
            }

            return uniqueId;
        }

        /// <summary>
        /// シリアルナンバーをもとにDBから既存デバイスの情報をとる
        /// </summary>
        /// <param name="serialNum">SerialNumber</param>
        /// <returns>デバイス情報</returns>
        protected static Device GetDeviceFromDBByUsbSn(string serialNum)
        {
            if (string.IsNullOrEmpty(serialNum))
            {
                return null;
            }

            // Follows the same two-step path as the MAC lookup, but through the serial-number
            // dictionary and its own lock.
            long deviceId = GetDeviceIdFromUsbSnDict(serialNum);

            if (deviceId == -1)
            {
                return null;
            }

            List<Device> deviceList = new List<Device>();

            lock (m_DBAccessLock)
            {
                deviceList = DBAccessProcedure.GetDevice(deviceId, true);
            }

            if (deviceList.Count == 0)
            {
                return null;
            }

            return deviceList[0];
        }

        /// <summary>
        /// 監視アプリケーションからキャンセルされたかを確認する
        /// </summary>
        /// <param name="jobParameter">JobParameter</param>
        /// <param name="cts">CancellationTokenSource</param>
        /// <returns>キャンセルされたかどうか</returns>
        protected bool IsCanceled(JobParameter jobParameter, CancellationTokenSource cts)
        {
            // The job parameter decides the result, and the token only follows it. If the flag is
            // set and the token is live, Cancel is called and true is returned. If the flag is
            // clear but the token is already cancelled, false is returned. A null parameter counts
            // as not cancelled, and a null token is skipped.
            bool result = false;

            if (jobParameter != null)
            {
                result = jobParameter.IsCancelRequested;
            }

            if (cts != null)
            {
                // Cancel runs at most once per token, because later calls see
                // IsCancellationRequested already true.
                if (result && !cts.IsCancellationRequested)
                {
                    cts.Cancel();
                }
            }

            return result;
        }

        /// <summary>
        /// 後処理
        /// </summary>
        protected void Cleanup()
        {
            if (m_Cts != null)
            {
                // Disposing and nulling the token makes a repeated Cleanup a no-op for it, and
                // later IsCanceled calls that pass m_Cts receive null.
                this.m_Cts.Dispose();
                this.m_Cts = null;
            }

            // The dictionaries are static, so Cleanup on any one model releases them for every
            // model, and lookups then return -1. Each dictionary is cleared and set to null only
            // when it holds entries; an empty one stays assigned.
            if (m_MacDeviceIdDict != null && m_MacDeviceIdDict.Count > 0)
            {
                m_MacDeviceIdDict.Clear();
                m_MacDeviceIdDict = null;
            }

            if (m_MacDeviceIdDictDeleteDevices != null && m_MacDeviceIdDictDeleteDevices.Count > 0)
            {
                m_MacDeviceIdDictDeleteDevices.Clear();
                m_MacDeviceIdDictDeleteDevices = null;
            }

            if (m_UsbSnDeviceIdDict != null && m_UsbSnDeviceIdDict.Count > 0)
            {
                m_UsbSnDeviceIdDict.Clear();
                m_UsbSnDeviceIdDict = null;
            }

            if (m_UsbSnDeviceIdDictDeleteDevices != null && m_UsbSnDeviceIdDictDeleteDevices.Count > 0)
            {
                m_UsbSnDeviceIdDictDeleteDevices.Clear();
                m_UsbSnDeviceIdDictDeleteDevices = null;
            }
        }

        #endregion

        #region **  Abstract Methods **

        /// <summary>
        /// ディスカバリ処理
        /// </summary>
        public abstract void DiscoverDevices();

        #endregion
    }
}
