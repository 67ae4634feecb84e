/*
 * Carries out one discovery run for a DeviceDiscoveryParameter. The constructor binds
 * DiscoveryDataManager to the parameter's RunId and initializes AutoSortingManager. Start then
 * confirms regular discovery is enabled, runs network discovery and, if enabled, USB discovery,
 * and calls Stop, which turns the recorded devices into a device data collection job. Cancellation
 * is read from the parameter after network discovery and again in Stop, and each return past the
 * enabled check writes the end message to DiscoveryLogger. Construction must come before Start,
 * because the data manager only hands back devices for the RunId it was initialized with.
 */
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using log4net;

namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// デバイスディスカバリ実行ファサードクラス
    /// </summary>
    public sealed class DiscoveryFacade
    {
        #region **  Variables **

        /// <summary>Logger</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>ディスカバー機能の有効無効をDBから取得する試行回数</summary>
        private const int IS_ENABLE_CHECKCOUNT = 9;

        /// <summary>ディスカバー機能の有効無効をDBから取得する前の待機時間</summary>
        private const int IS_ENABLE_WAITTIME = 100;

        /// <summary>DiscoveryParamenter</summary>
        private DeviceDiscoveryParameter m_DeviceDiscoveryParameter;

        /// <summary>NwDiscoveryModel</summary>
        private NwDiscoveryModel m_NwDiscoveryModel;

        /// <summary>UsbDiscoveryModel</summary>
        private UsbDiscoveryModel m_UsbDiscoveryModel;

        /// <summary>Usbディスカバリの実行の可否</summary>
        private bool m_UsbDiscovery = true;


        #endregion

        #region **  Constructor **

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryFacade"/> class.
        /// Create instance
        /// </summary>
        /// <param name="parameter">DeviceDiscoveryParameter</param>
        public DiscoveryFacade(DeviceDiscoveryParameter parameter)
        {
            m_DeviceDiscoveryParameter = parameter;
            // USB discovery is on only when the setting equals exactly 1; any other value,
            // including 0, leaves it off for this run.
            this.m_UsbDiscovery = AppSettingAccessor.GetInstance().OptionSettings.DiscoverSetting.UsbDiscovery == 1;
            // Initialize clears the previous run's devices and adopts this RunId only when it
            // differs from the manager's current one. For a repeated RunId it returns false and
            // keeps the existing data, and that result is ignored here.
            DiscoveryDataManager.Instance.Initialize(m_DeviceDiscoveryParameter.RunId);
            AutoSortingManager.GetInstance().Initialize();
        }

        #endregion

        #region **  Methods **

        /// <summary>
        /// ディスカバリを開始する
        /// </summary>
        public void Start()
        {
            // The flag is read up to nine times, with a 100 ms sleep after each read. A disabled
            // value on any read aborts the run, while an enabled setting delays the start by about
            // 900 ms (9 × 100).
            for (int checkCount = 0; checkCount < IS_ENABLE_CHECKCOUNT; checkCount++) {
                if (AppSettingAccessor.GetInstance().OptionSettings.RegularDiscovery.IsEnableRegularDiscovery != 1)
                {
                    // This return comes before the start message, so a skipped run leaves no entry
                    // in the discovery log.
                    logger.Debug("Regular discovery is disabled.");
                    return;
                }
                System.Threading.Thread.Sleep(IS_ENABLE_WAITTIME);
            }


            DiscoveryLogger.GetInstance().Info(DiscoveryLogger.LOGMSG_DISCOVERY_START);
            logger.DebugFormat("Start device discovery. {0}.", m_DeviceDiscoveryParameter.ToString());
            logger.DebugFormat("USB discovery is {0}.", m_UsbDiscovery.ToString());

            // ネットワークはモデル内でスレッドが設定されているので、待ち合わせを行う
            m_NwDiscoveryModel = new NwDiscoveryModel(m_DeviceDiscoveryParameter);
            // Cancellation is checked only after this call returns, so a cancel requested during
            // network discovery still skips USB discovery and the collection request.
            m_NwDiscoveryModel.DiscoverDevices();

            // キャンセルされてたらログ出して終わり
            if (m_DeviceDiscoveryParameter.IsCancelRequested)
            {
                logger.DebugFormat("Canceled device discovery.");
                DiscoveryLogger.GetInstance().Info(DiscoveryLogger.LOGMSG_DISCOVERY_CANCELED);
                DiscoveryLogger.GetInstance().Info(DiscoveryLogger.LOGMSG_DISCOVERY_END);
                return;
            }
            // キャンセルされてなかったら、USBディスカバリの実行
            if (this.m_UsbDiscovery)
            {
                // No cancel check runs between USB discovery and Stop; Stop makes the next check
                // itself.
                m_UsbDiscoveryModel = new UsbDiscoveryModel(m_DeviceDiscoveryParameter);
                m_UsbDiscoveryModel.DiscoverDevices();
            }

            // ディスカバリ終了
            Stop();
         }

        /// <summary>
        /// ディスカバリ終了時にサジェスチョン情報収集を実行する
        /// </summary>
        public void Stop()
        {
            // キャンセルされてたらログ出して終わり
            if (m_DeviceDiscoveryParameter.IsCancelRequested)
            {
                logger.DebugFormat("Canceled device discovery.");
                DiscoveryLogger.GetInstance().Info(DiscoveryLogger.LOGMSG_DISCOVERY_CANCELED);
                DiscoveryLogger.GetInstance().Info(DiscoveryLogger.LOGMSG_DISCOVERY_END);
                return;
            }

            List<Device> discoveredDeviceList = new List<Device>();
            // The manager returns a new list copied under its lock, so devices added later do not
            // change this list. It returns devices only while this RunId still matches the
            // manager's current one.
            DiscoveryDataManager.Instance.GetDiscoveredDevice(m_DeviceDiscoveryParameter.RunId, out discoveredDeviceList);

            if (discoveredDeviceList.Count > 0)
            {
                var selectedDeviceList = new List<DeviceParameter>();
                // Each list element becomes one DeviceParameter carrying only the device Id, so a
                // device recorded twice is also selected twice.
                foreach (Device device in discoveredDeviceList)
                {
                    selectedDeviceList.Add(new DeviceParameter()
                    {
                        DeviceId = device.Id
                    });
                }
                var parameter = DeviceDataCollectParameter.GetParameter(JobTypes.DeviceDataCollectingBySelectionDevices);
                parameter.SelectedDevices = selectedDeviceList;


                // A null request result is only logged. Nothing is retried, and the run still ends
                // with the end message.
                JobParameter jobParameter = JobController.GetInstance().ExecuteRequest(parameter);
                if (jobParameter != null)
                {
                    logger.DebugFormat("Start discoverd device collect. {0}.", jobParameter.ToString());
                }
                else
                {
                    logger.DebugFormat("Failed discoverd device collect.");
                }
            }
            else
            {
                // No collection job is requested when nothing was discovered.
                DiscoveryLogger.GetInstance().Info(DiscoveryLogger.LOGMSG_DISCOVERY_NOTFOUND);
                logger.DebugFormat("Device is not found in device discovery.");
            }

            // ディスカバリ終了
            DiscoveryLogger.GetInstance().Info(DiscoveryLogger.LOGMSG_DISCOVERY_END);
        }

        #endregion
    }
}
