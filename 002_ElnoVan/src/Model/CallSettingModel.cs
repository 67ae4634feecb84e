/*
 * Drives an external setting tool for a batch of network devices and turns each device's result
 * into a Complete event. SetInputItemDict fills a concurrent map from grid rows, using keys that
 * the subclass's Perform object computes. SetTemplateItem fills the template fields. DoSetting
 * checks the tool process, then runs Perform.Call on a worker task while the UI dispatcher keeps
 * pumping. Afterwards, UpdateSettingResult gives each returned item its own task, where
 * RaiseSettingResult picks a handler by result code, may wait the configured delay and probe the
 * device's address by MAC, and raises Complete. StopSettig trips one CancellationTokenSource that
 * all these steps share; nothing replaces it, so a cancelled instance stays cancelled.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ElnoVan.Common;
using ElnoVan.ViewModel;

namespace ElnoVan.Model
{
    public abstract class CallSettingModel
    {
        #region 定数
        /// <summary>
        /// Retry count copied into the probe option that MakeProbeOption builds for the MAC-to-IP
        /// lookups.
        /// </summary>
        private const int GET_IP_FROM_MAC_MAXRETRY = 2;
        /// <summary>
        /// Seconds; GetCurrentIP multiplies it by 1000, so each lookup is given 5000 ms.
        /// </summary>
        private const uint GET_IP_FROM_MAC_TIMEOUT = 5;
        #endregion

        #region フィールド
        /// <summary>
        /// Shared client taken from BoronCustomClient.GetInstance and used only for the MAC-to-IP
        /// lookups in GetCurrentIP.
        /// </summary>
        private BoronCustomClient m_Client;
        private NdSettingPerform m_NdSettingPerform = new NdSettingPerformChangeSetting();
        /// <summary>
        /// Input order and grid snapshot per device, keyed by Perform.GetUniqueInputItemDictKey;
        /// RaiseSettingResult looks entries up again by recomputing the key from the tool's
        /// returned item.
        /// </summary>
        private ConcurrentDictionary<string, KeyValuePair<InputDeviceInfo, NdSettingItem>> m_InputItemDict = new ConcurrentDictionary<string, KeyValuePair<InputDeviceInfo, NdSettingItem>>();
        private BoronCustomClientOptionForProbe m_Option;
        /// <summary>
        /// Created once in the constructor and never replaced, so after StopSettig every later run
        /// on this instance sees cancellation.
        /// </summary>
        private CancellationTokenSource m_Cts;

        /// <summary>
        /// Filled by UpdateSettingTemplateResult and handed out as the same instance by
        /// GetSettingTemplateResult.
        /// </summary>
        private ResultTemplateInfo m_ResultTemplateInfo = new ResultTemplateInfo();
        #endregion

        /// <summary>
        /// Supplied by the subclass; it computes the map keys, holds the template info and the
        /// ItemsDict passed to the tool, and performs the blocking Call.
        /// </summary>
        abstract protected NdSettingPerform Perform { get; }
        #region 公開
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CallSettingModel()
        {
            m_Client = BoronCustomClient.GetInstance();
            // The probe option is built once here, so option settings changed after construction
            // do not reach later IP lookups.
            m_Option = MakeProbeOption();
            m_Cts = new CancellationTokenSource();
        }

        /// <summary>
        /// Only signals the token: item tasks not yet started end as cancelled, RaiseSettingResult
        /// skips its work, and WaitAfterSetting reports a failure. The task already running
        /// Perform.Call is not given the token.
        /// </summary>
        public void StopSettig() {
            m_Cts.Cancel();
        }

        /// <summary>
        /// 入力item作成
        /// </summary>
        /// <param name="list"></param>
        public bool SetInputItemDict(ArrayList list)
        {
            // Order is i + 1, so the tool receives devices in the list's one-based order; rows
            // that are not DataGridDevice are dropped by SetInputItem's null check.
            for (int i = 0; i < list.Count; i++)
            {
                DataGridDevice device = list[i] as DataGridDevice;
                string ipAddress = string.Empty;
                string macAddress = string.Empty;
                if ((device != null))
                {
                    ipAddress = device.IPAddress;
                    macAddress = device.MACAddress;
                }
                // A "NotSet" address becomes empty, which SetInputItem turns into Unicast "false";
                // the grid snapshot still keeps "NotSet".
                if (ipAddress == "NotSet") { ipAddress = string.Empty; }

                SetInputItem(ipAddress, device, i + 1);
            }
            return true;
        }

        /// <summary>
        /// 現在のIPを入手する
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="macAddress"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        private string GetCurrentIP(string ipAddress, string macAddress, BoronCustomClientOptionForProbe option)
        {
            uint timeout = GET_IP_FROM_MAC_TIMEOUT;

            // A malformed address is replaced by empty so the client searches by MAC alone.
            if (IPHelper.IsIPAddress(ipAddress) == false)
            {
                ipAddress = string.Empty;
            }
            string retIP = m_Client.GetIPAddressFromMAC(ipAddress, macAddress, option, timeout * 1000);
            // Null from the client is normalized to empty, so callers only need to test for empty.
            if (string.IsNullOrEmpty(retIP))
            {
                retIP = string.Empty;
            }

            return retIP;
        }

        /// <summary>
        /// 入力値の設定
        /// </summary>
        /// <param name="currentIP"></param>
        /// <param name="device"></param>
        private void SetInputItem(string currentIP, DataGridDevice device, int inputOrder)
        {
            // Device null is the case that actually occurs here, for rows that are not
            // DataGridDevice; the row is skipped and its order number is left unused.
            if (currentIP == null || device == null)
            {
                return;
            }

            // Snapshot of the grid row as given; the result handlers report these values back when
            // a setting fails or cannot be confirmed.
            InputDeviceInfo deviceInfo = new InputDeviceInfo
            {
                Order = inputOrder,
                DeviceID = device.DeviceID,
                IPAddress = device.IPAddress,
                MACAddress = device.MACAddress,
                DHCP = device.DHCP,
                AddedDevInfo = device.AdditionalInformation,
            };

            // Item handed to the external tool; IPAddr is the cleaned address, so for a "NotSet"
            // row it is empty while the snapshot keeps "NotSet".
            NdSettingItem item = new NdSettingItem();
            item.IPAddr = currentIP;
            item.MacAddr = device.MACAddress;
            item.ModelName = device.ModelName;
            item.AddedDevInfo = device.AdditionalInformation;
            item.SerialNum = device.SerialNumber;
            // Unicast is "true" unless the address is empty or the row is flagged with an IP
            // conflict; a null conflict flag leaves it "true".
            item.Unicast = "true";
            if (currentIP == string.Empty)
            {
                item.Unicast = "false";
            }
            else if (device.IsIpConflict != null)
            {
                if (device.IsIpConflict == true)
                {
                    item.Unicast = "false";
                }
            }

            KeyValuePair<InputDeviceInfo, NdSettingItem> inputInfo = new KeyValuePair<InputDeviceInfo, NdSettingItem>(deviceInfo, item);
            string key = Perform.GetUniqueInputItemDictKey(item);
            // GetOrAdd keeps the first entry for a key, so a later row yielding the same key is
            // silently ignored.
            m_InputItemDict.GetOrAdd(key, inputInfo);
        }

        /// <summary>
        /// 設定ツールに渡すテンプレート指定項目の指定
        /// </summary>
        /// <param name="mode">モード(0：通知、1：設定)</param>
        /// <param name="tempId">テンプレート内部ID</param>
        /// <param name="logId"></param>
        public void SetTemplateItem(int mode, string tempId, string logId)
        {
            // Mode 0 means notify and 1 means set, per the parameter doc; the values are only
            // stored on Perform for the tool call.
            Perform.SettingTemplateInfo.Mode = mode;
            Perform.SettingTemplateInfo.TemplateId = tempId;
            Perform.SettingTemplateInfo.LogId = logId;
        }

        /// <summary>
        /// 設定ツール起動
        /// </summary>
        /// <returns></returns>
        public bool DoSetting()
        {
            // Stops before any dialog if the tool process is not ready, without waiting for it to
            // become ready.
            if (!WaitAndCheckReadySettingTool()) { return false; }

            if (!ShowSettingWindow()) { return false; }

            return true;
        }

        /// <summary>
        /// 設定準備完了しているか確認する
        /// </summary>
        /// <returns>true:準備完了、false:準備中</returns>
        public bool WaitAndCheckReadySettingTool()
        {
            // Reads the shared process wrapper once: refreshes which process it tracks, then
            // requires it alive, responding and reporting ready; there is no retry loop here.
            NdSettingProcess process = NdSettingProcess.GetInstance();
            //設定ツールの終了を示すプロセスステータスを確認する
            process.UpdateCorrespondingProcess();
            if (!process.HasExited && process.Responding && process.IsReady())
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// 設定ツールウィンドウ表示
        /// </summary>
        /// <returns></returns>
        public bool ShowSettingWindow()
        {
            OrderedDictionary AddedDict = new OrderedDictionary();
            // ConcurrentDictionary enumeration order is unspecified, so entries are re-sorted by
            // their input order; orders are unique within one SetInputItemDict pass, and
            // SortedList.Add rejects a repeated order.
            SortedList<int, NdSettingItem> inputItemSortDict = new SortedList<int, NdSettingItem>();
            foreach (string keyValue in m_InputItemDict.Keys)
            {
                InputDeviceInfo info = m_InputItemDict[keyValue].Key;
                inputItemSortDict.Add(info.Order, m_InputItemDict[keyValue].Value);
            }
            // Rebuilds the same keys in input order; OrderedDictionary keeps that order for the
            // tool and for GetItemsResult.
            foreach (NdSettingItem item in inputItemSortDict.Values)
            {
                string key = Perform.GetUniqueInputItemDictKey(item);
                AddedDict.Add(key, item);
            }

            // Assigning ItemsDict is what UpdateSettingResult and GetItemsResult later read, so
            // this method must run before them.
            Perform.ItemsDict = AddedDict;

            int nCallResult = 0;
            // The call blocks, so it runs off the UI thread; nCallResult is written by the task
            // and read only after WaitWithPumping has waited for it.
            WaitWithPumping(Task.Factory.StartNew(() =>
            {
                // 別スレッドで
                nCallResult = Perform.Call();
            }), m_Cts);

            // A call result of 2 is reported as false; any other value counts as success.
            if (nCallResult == 2)
            {
                return false;
            }

            return true;
        }

        public void UpdateSettingResult()
        {
            // Requires ShowSettingWindow to have set ItemsDict; an empty dictionary gives an empty
            // array and nothing is raised.
            Task[] tasks = new Task[Perform.ItemsDict.Count];
            int i = 0;

            foreach (string key in Perform.ItemsDict.Keys)
            {
                // Declared inside the loop body, so each task's lambda captures its own item
                // rather than the last one.
                NdSettingItem output = (NdSettingItem)Perform.ItemsDict[key];
                // Each item's handler may sleep for the configured wait, so running them in
                // parallel keeps the total wait near one delay instead of one per device.
                tasks[i] = Task.Factory.StartNew(() =>
                {
                    RaiseSettingResult(output);
                }, m_Cts.Token);
                i += 1;
            }

            WaitWithPumping(tasks, m_Cts);
        }

        /// <summary>
        /// The cts argument is not read; cancellation does not end the frame, only task completion
        /// does.
        /// </summary>
        static void WaitWithPumping(Task task, CancellationTokenSource cts)
        {
            if (task == null) throw new ArgumentNullException("task");
            var nestedFrame = new DispatcherFrame();
            task.ContinueWith(_ => nestedFrame.Continue = false);
            // PushFrame runs a nested dispatcher loop so the UI keeps painting while the tool
            // runs; the continuation ends the frame when the task finishes, even if the token is
            // cancelled first.
            Dispatcher.PushFrame(nestedFrame);
            // After the frame ends, Wait rethrows a fault from the task as an AggregateException.
            task.Wait();
        }

        static void WaitWithPumping(Task[] tasks, CancellationTokenSource cts)
        {
            // Frames are pushed one task at a time, so the loop ends only after every task has
            // completed, with the UI still pumping.
            for (int i = 0; i < tasks.Length; i++)
            {
                if (tasks[i] == null) throw new ArgumentNullException("tasks");
                var nestedFrame = new DispatcherFrame();
                tasks[i].ContinueWith(_ => nestedFrame.Continue = false);
                Dispatcher.PushFrame(nestedFrame);
            }
            // WaitAll rethrows any task fault as an AggregateException. Tasks that StopSettig kept
            // from starting end as cancelled, which is not a fault: the callers run this in an
            // unobserved task, so a rethrow would reach App's UnobservedTaskException handler.
            try
            {
                Task.WaitAll(tasks);
            }
            catch (AggregateException ex)
            {
                // Rethrows if any inner exception is a real fault; a batch where every failure is
                // a cancellation is swallowed.
                if (!ex.InnerExceptions.All(inner => inner is TaskCanceledException))
                {
                    throw;
                }
            }
        }

        //設定完了の事象発火
        public void RaiseSettingResult(NdSettingItem output)
        {

            // Once StopSettig has run, no event is raised for this item, not even a failure.
            if (m_Cts.IsCancellationRequested)
            {
                return;
            }


            //カルチャ取得（メインスレッドから引き継いでいない）
            if (EDAConstants.Language != "auto")
            {
                // Worker threads do not inherit the UI culture, so the configured language is
                // applied to each one unless it is "auto".
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(EDAConstants.Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(EDAConstants.Language);
            }

            //ディクショナリの探索
            string compareKeyValue = Perform.GetUniqueInputItemDictKey(output);

            // The lookups below assume the key computed from the returned item matches the one
            // computed in SetInputItem; the indexer throws if it does not.
            switch (output.Result)
            {
                // Accept raises no event at all for the device.
                case NdSettingItem.NdSettingResult.Accept:
                    //正常受信なのでNop
                    break;
                // User cancellation and communication errors are both reported as success with
                // NotConfigured, keeping the original grid values.
                case NdSettingItem.NdSettingResult.Cancel:
                    // ユーザキャンセル
                    RaiseNotConfigured(m_InputItemDict[compareKeyValue].Key);
                    break;
                case NdSettingItem.NdSettingResult.CommunicationError:
                    // 通信エラー
                    RaiseNotConfigured(m_InputItemDict[compareKeyValue].Key);
                    break;
                // Send and confirm outcomes share a handler because both are checked the same way
                // after the wait.
                case NdSettingItem.NdSettingResult.CompleteSendIpManual:
                case NdSettingItem.NdSettingResult.CompleteConfirmIpManual:
                    // IP固定設定成功
                    RaiseIpManualSettingResult(m_InputItemDict[compareKeyValue].Key, output);
                    break;
                case NdSettingItem.NdSettingResult.CompleteSendIpAuto:
                case NdSettingItem.NdSettingResult.CompleteConfirmIpAuto:
                    // DHCP設定成功
                    RaiseIpAutoSettingResult(m_InputItemDict[compareKeyValue].Key, output);
                    break;
                // All three failure codes raise an immediate failure with Unknown, with no wait
                // and no probe.
                case NdSettingItem.NdSettingResult.SendFailure:
                case NdSettingItem.NdSettingResult.SettingFailureIpAuto:
                case NdSettingItem.NdSettingResult.SettingFailureIpManual:
                    // 設定失敗
                    RaiseSettingFailure(m_InputItemDict[compareKeyValue].Key, output);
                    break;
                // Reset goes to the polling handler, which reads the device's DHCP mode over ENPC.
                case NdSettingItem.NdSettingResult.Reset:
                    // ポーリング成功
                    RaiseRemotePollingResult(m_InputItemDict[compareKeyValue].Key, output);
                    break;
                default:
                    // 番外
                    break;
            }
        }

        /// <summary>
        /// Reports the grid snapshot unchanged, with IsSuccess true and NotConfigured, so the row
        /// keeps its previous address.
        /// </summary>
        private void RaiseNotConfigured(InputDeviceInfo input)
        {
            AfterSettingStateArgs args = new AfterSettingStateArgs
            {
                deviceID = input.DeviceID,
                ipAddress = input.IPAddress,
                macAddress = input.MACAddress,
                dhcp = input.DHCP,
                addedDevInfo = input.AddedDevInfo,
                IsSuccess = true,
                IsConfigured = ConfiguredFlag.NotConfigured,
            };

            if (Complete != null) { Complete(this, args); }
        }

        /// <summary>
        /// IP固定設定結果の事象発火
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        private void RaiseIpManualSettingResult(InputDeviceInfo input, NdSettingItem output)
        {
            // False means cancellation occurred during the wait; WaitAfterSetting has already
            // raised the failure event, so nothing more is sent.
            if (WaitAfterSetting(input, output) == false)
            {
                return;
            }

            AfterSettingStateArgs args;

            // With the RemotePolling bit set in AddedDevInfo, success is reported from the
            // snapshot without probing the device.
            if ((input.AddedDevInfo & (int)PollingState.RemotePolling) == (int)PollingState.RemotePolling)
            {
                //ポーリングによるパスワード認証成功(認証なしも含む)
                args = new AfterSettingStateArgs
                {
                    deviceID = input.DeviceID,
                    ipAddress = input.IPAddress,
                    macAddress = input.MACAddress,
                    dhcp = input.DHCP,
                    addedDevInfo = input.AddedDevInfo,
                    IsSuccess = true,
                    IsConfigured = ConfiguredFlag.Configured,
                };
            }
            else
            {
                //現在のIPをMACから取る
                string currentIP = GetCurrentIP(output.IPAddr, output.MacAddr, m_Option);
                // 入力した IP と同じか
                if (output.IPAddr == currentIP)
                {
                    //現在のIPと出力値が等しいなら
                    args = new AfterSettingStateArgs
                    {
                        deviceID = input.DeviceID,
                        ipAddress = currentIP,
                        macAddress = input.MACAddress,
                        dhcp = (int)DhcpModeID.Off,
                        addedDevInfo = input.AddedDevInfo,
                        IsSuccess = true,
                        IsConfigured = ConfiguredFlag.Configured,
                    };
                }
                else
                {
                    //現在のIPと出力値がことなるなら
                    args = new AfterSettingStateArgs
                    {
                        deviceID = input.DeviceID,
                        ipAddress = input.IPAddress,
                        macAddress = input.MACAddress,
                        dhcp = input.DHCP,
                        addedDevInfo = input.AddedDevInfo,
                        IsSuccess = false,
                        IsConfigured = ConfiguredFlag.Configured,
                    };
                }

            }

            // Complete runs on the worker thread of this item's task, not on the UI thread.
            if (Complete != null) { Complete(this, args); }
        }

        /// <summary>
        /// IP自動設定結果の事象発火
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        private void RaiseIpAutoSettingResult(InputDeviceInfo input, NdSettingItem output)
        {
            if (WaitAfterSetting(input, output) == false)
            {
                return;
            }

            AfterSettingStateArgs args;

            // Same RemotePolling shortcut as the manual handler: no probe, snapshot values
            // reported as success.
            if ((input.AddedDevInfo & (int)PollingState.RemotePolling) == (int)PollingState.RemotePolling)
            {
                //ポーリングによるパスワード認証成功(認証なしも含む)
                args = new AfterSettingStateArgs
                {
                    deviceID = input.DeviceID,
                    ipAddress = input.IPAddress,
                    macAddress = input.MACAddress,
                    dhcp = input.DHCP,
                    addedDevInfo = input.AddedDevInfo,
                    IsSuccess = true,
                    IsConfigured = ConfiguredFlag.Configured,
                };
            }
            else
            {
                //IPが取れれば取る
                string currentIP = GetCurrentIP(input.IPAddress, output.MacAddr, m_Option);

                // Probes using the address from the grid snapshot, since under DHCP the device may
                // have a new address; any non-empty answer becomes the reported address with DHCP
                // On.
                if (!string.IsNullOrEmpty(currentIP))
                {
                    args = new AfterSettingStateArgs
                    {
                        deviceID = input.DeviceID,
                        ipAddress = currentIP,
                        macAddress = input.MACAddress,
                        dhcp = (int)DhcpModeID.On,
                        addedDevInfo = input.AddedDevInfo,
                        IsSuccess = true,
                        IsConfigured = ConfiguredFlag.Configured,
                    };
                }
                else
                {
                    //とれなければNotSetを入れる。仮設定とする
                    args = new AfterSettingStateArgs
                    {
                        deviceID = input.DeviceID,
                        ipAddress = "NotSet",
                        macAddress = input.MACAddress,
                        dhcp = (int)DhcpModeID.On,
                        addedDevInfo = input.AddedDevInfo,
                        IsSuccess = true,
                        IsConfigured = ConfiguredFlag.Configured,
                    };
                }

            }

            if (Complete != null) { Complete(this, args); }
        }

        /// <summary>
        /// 設定失敗結果の事象発火
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        private void RaiseSettingFailure(InputDeviceInfo input, NdSettingItem output)
        {
            // The returned item is not used; the snapshot is reported with IsSuccess false and
            // Unknown right away.
            AfterSettingStateArgs args = new AfterSettingStateArgs
            {
                deviceID = input.DeviceID,
                ipAddress = input.IPAddress,
                macAddress = input.MACAddress,
                dhcp = input.DHCP,
                addedDevInfo = input.AddedDevInfo,
                IsSuccess = false,
                IsConfigured = ConfiguredFlag.Unknown,
            };

            if (Complete != null) { Complete(this, args); }
        }

        private void RaiseRemotePollingResult(InputDeviceInfo input, NdSettingItem output)
        {
            // Waits like the other success paths so the device has time to apply the change before
            // it is probed.
            if (WaitAfterSetting(input, output) == false)
            {
                return;
            }

            AfterSettingStateArgs args;

            if ((input.AddedDevInfo & (int)PollingState.RemotePolling) == (int)PollingState.RemotePolling)
            {
                //ポーリングによるパスワード認証成功(認証なしも含む)
                args = new AfterSettingStateArgs
                {
                    deviceID = input.DeviceID,
                    ipAddress = input.IPAddress,
                    macAddress = input.MACAddress,
                    dhcp = input.DHCP,
                    addedDevInfo = input.AddedDevInfo,
                    IsSuccess = true,
                    IsConfigured = ConfiguredFlag.Configured,
                };
            }
            else
            {
                //現在のIPをMACから取る
                string currentIP = GetCurrentIP(output.IPAddr, output.MacAddr, m_Option);
                // Starts as Unknown; the switch below replaces it from the ENPC reply, with
                // unexpected values also mapped to Unknown.
                int? dhcpMode = (int)DhcpModeID.Unknown;

                // The packet option is built from the probed address, which may be empty when the
                // MAC lookup found nothing.
                EnpcCommunicationModel model = new EnpcCommunicationModel();
                BoronCustomClientOptionForPacket option = null;
                option = model.MakePacketOption(currentIP, output.MacAddr);
                IPSettingTypeForENPC enpcSettingMode;
                enpcSettingMode = model.GetIPSettingTypeForENPC(option);

                switch (enpcSettingMode)
                {
                    case IPSettingTypeForENPC.Auto:
                        // DHCP有効
                        dhcpMode = (int)DhcpModeID.On;
                        break;
                    case IPSettingTypeForENPC.Manual:
                        // DHCP無効
                        dhcpMode = (int)DhcpModeID.Off;
                        break;
                    case IPSettingTypeForENPC.Unknown:
                        dhcpMode = (int)DhcpModeID.Unknown;
                        break;
                    default:
                        // なし
                        dhcpMode = (int)DhcpModeID.Unknown;
                        break;
                }
                // ""で返ってくる機種は「NotSet」がセットされているはず。
                if (string.IsNullOrEmpty(currentIP))
                {
                    // Empty becomes "NotSet", the value the grid uses for a device with no known
                    // address.
                    currentIP = "NotSet";
                }
                // 不測の事態だが通信エラーを拾えていない場合は失敗扱いにする
                if ((currentIP == "NotSet") && (dhcpMode == (int)DhcpModeID.Unknown))
                {
                    // Neither an address nor a DHCP mode could be learned, so the device is
                    // reported as failed while still marked Configured.
                    args = new AfterSettingStateArgs
                    {
                        deviceID = input.DeviceID,
                        ipAddress = currentIP,
                        macAddress = input.MACAddress,
                        dhcp = dhcpMode,
                        addedDevInfo = input.AddedDevInfo,
                        IsSuccess = false,
                        IsConfigured = ConfiguredFlag.Configured,
                    };

                    if (Complete != null) { Complete(this, args); }
                    return;
                }

                // Reaching here means at least an address or a DHCP mode is known; for example,
                // "NotSet" with DHCP On is still reported as success.
                args = new AfterSettingStateArgs
                {
                    deviceID = input.DeviceID,
                    ipAddress = currentIP,
                    macAddress = input.MACAddress,
                    dhcp = dhcpMode,
                    addedDevInfo = input.AddedDevInfo,
                    IsSuccess = true,
                    IsConfigured = ConfiguredFlag.Configured,
                };
            }

            if (Complete != null) { Complete(this, args); }
        }

        /// <summary>
        /// 設定後の待ち
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        private bool WaitAfterSetting(InputDeviceInfo input, NdSettingItem output)
        {
            // 設定で指定された待ち時間(秒)
            long waitTime = OptionSettings.GetInstance().DeviceMenu.WaitTime;

            // 処理時間計測
            Stopwatch sw = new Stopwatch();
            // Measures real elapsed time, so the total wait covers the sleeps plus the loop's
            // checks.
            sw.Start();
            // Do-while checks cancellation before each 500 ms sleep, so a stop is seen within
            // about half a second; a WaitTime of 3 gives about six sleeps, and 0 still gives one.
            do
            {
                // On cancellation, this method raises the failure event itself and returns false
                // so its caller sends nothing else.
                if (m_Cts.IsCancellationRequested)
                {
                    sw.Stop();
                    AfterSettingStateArgs args = new AfterSettingStateArgs
                    {
                        deviceID = input.DeviceID,
                        ipAddress = input.IPAddress,
                        macAddress = input.MACAddress,
                        dhcp = input.DHCP,
                        addedDevInfo = input.AddedDevInfo,
                        IsSuccess = false,
                        IsConfigured = ConfiguredFlag.Unknown,
                    };

                    if (Complete != null) { Complete(this, args); }
                    return false;
                }

                // Blocks the item's worker thread, which is one reason each item runs on its own
                // task.
                Thread.Sleep(500);

            } while (sw.ElapsedMilliseconds < waitTime * 1000);

            return true;
        }

        /// <summary>
        /// Carried in AfterSettingStateArgs: NotConfigured when the tool reported cancel or a
        /// communication error, Unknown for failures and stops, and Configured otherwise.
        /// </summary>
        public enum ConfiguredFlag
        {
            Configured = 0,
            NotConfigured = 1,
            Unknown = 2,
        }

        /// <summary>
        /// 設定完了の事象
        /// </summary>
        public event AfterSettingStateArgsEventHandler Complete;

        public delegate void AfterSettingStateArgsEventHandler(object sender, AfterSettingStateArgs e);
        /// <summary>
        /// Public fields consumed by Complete handlers; dhcp holds a DhcpModeID value or the grid's
        /// own value, which can be null.
        /// </summary>
        public class AfterSettingStateArgs : EventArgs
        {
            public string deviceID;
            public string ipAddress;
            public string macAddress;
            public int addedDevInfo;
            public int? dhcp;
            public bool IsSuccess;
            public ConfiguredFlag IsConfigured;
        }
        #endregion

        #region プライベート
        /// <summary>
        /// 探索オプション作成
        /// </summary>
        /// <returns></returns>
        private BoronCustomClientOptionForProbe MakeProbeOption()
        {
            // Built once per instance; each discovery source adds addresses only when its flag
            // equals 1 and each address passes IPHelper.IsIPAddress.
            BoronCustomClientOptionForProbe option =
                new BoronCustomClientOptionForProbe();
            OptionSettings optSet = OptionSettings.GetInstance();
            // WaitTime is in seconds; for example, 10 becomes a 10000 ms timeout.
            option.TimeOut = (uint)optSet.DeviceMenu.WaitTime * 1000;
            option.MaxRetry = GET_IP_FROM_MAC_MAXRETRY;
            // ユニキャストにチェックがあるとき
            if (optSet.DiscoverSetting.DiscoverByIPAddress == 1)
            {
                //ユニキャスト(一つのIPアドレスを入力)
                foreach (string unicastAddress
                    in optSet.DiscoverSetting.UnicastAddresses)
                {
                    //正規表現でチェックしてOKなら追加する
                    if (IPHelper.IsIPAddress(unicastAddress))
                    {
                        // Entries that fail validation are skipped without any error.
                        option.AddUnicastIPAddress(unicastAddress);
                    }
                }
            }
            // レンジ指定にチェックがあるとき
            if (optSet.DiscoverSetting.DiscoverByIPAddressRange == 1)
            {
                //範囲指定(二つのIPアドレスを入力)
                foreach (IPAddressSet rangeAddress
                    in optSet.DiscoverSetting.GetEnablIPRangeList())
                {
                    // 正規表現でチェックしてOKなら追加する
                    if ((IPHelper.IsIPAddress(rangeAddress.IPAddress1))
                        && (IPHelper.IsIPAddress(rangeAddress.IPAddress2)))
                    {
                        // A range is added only when both of its ends are valid addresses.
                        option.AddIPAddressRange(rangeAddress.IPAddress1, rangeAddress.IPAddress2);
                    }
                }
            }
            // ネットワークアドレス指定にチェックがあるとき
            if (optSet.DiscoverSetting.DiscoverByNetworkAddress == 1)
            {
                //ネットワークアドレス(二つのIPアドレスを入力)
                foreach (IPAddressSet networkAddress
                    in optSet.DiscoverSetting.NetworkAddresses)
                {
                    // 正規表現でチェックしてOKのみ
                    if ((IPHelper.IsIPAddress(networkAddress.IPAddress1))
                        && (IPHelper.IsIPAddress(networkAddress.IPAddress2)))
                    {
                        // Both addresses of a network set must be valid, or the set is skipped.
                        option.AddIPv4AddressSet(networkAddress.IPAddress1, networkAddress.IPAddress2);
                    }
                }
            }
            // マルチキャストTTLオプション設定
            if (optSet.DiscoverSetting.DiscoverByMulticastPacket == 1)
            {
                option.SLPmultiCastTTL = (uint)optSet.DiscoverSetting.MulticastTTL;
            }
            else
            {
                // With multicast discovery off, the TTL is set to 0.
                option.SLPmultiCastTTL = 0;
            }
            // SNMPv1 を無効にする オプション設定
            option.DisableV1 = (optSet.SNMPv1Settings.UseSNMPv1 == 0);

            return option;
        }
        #endregion

        #region テンプレート通知
        public void UpdateSettingTemplateResult()
        {
            // Copies the tool's template outcome into the field returned by
            // GetSettingTemplateResult; call it after the tool has run.
            m_ResultTemplateInfo.Result = (int)Perform.SettingTemplateInfo.Result;
            m_ResultTemplateInfo.Mode = Perform.SettingTemplateInfo.Mode;
            m_ResultTemplateInfo.TemplateId = Perform.SettingTemplateInfo.TemplateId;
            m_ResultTemplateInfo.LogId = Perform.SettingTemplateInfo.LogId;
        }

        /// <summary>
        /// Mode, template ID and log ID echo the SetTemplateItem input; Result is the tool's
        /// outcome cast to int.
        /// </summary>
        public class ResultTemplateInfo
        {
            public int Mode { get; set; }
            public string TemplateId { get; set; }
            public string LogId { get; set; }
            public int Result { get; set; }
        }

        /// <summary>
        /// テンプレート指定の場合に、結果を取得するためのメソッド
        /// </summary>
        /// <returns></returns>
        public ResultTemplateInfo GetSettingTemplateResult()
        {
            // Returns the field itself rather than a copy, so a later UpdateSettingTemplateResult
            // changes the object a caller already holds.
            return m_ResultTemplateInfo;
        }

        public List<NdSettingItem> GetItemsResult()
        {
            // Lists the ItemsDict values in input order; they are the same item objects the tool
            // updated, not copies.
            List<NdSettingItem> ret = new List<NdSettingItem>();

            foreach (NdSettingItem item in Perform.ItemsDict.Values)
            {
                ret.Add(item);
            }


            return ret;
        }
        #endregion

        /// <summary>
        /// Snapshot of one grid row plus its one-based input order, the value ShowSettingWindow
        /// sorts by.
        /// </summary>
        private class InputDeviceInfo
        {
            public string DeviceID { get; set; }
            public string IPAddress { get; set; }
            public string MACAddress { get; set; }
            public int? DHCP { get; set; }
            public int AddedDevInfo { get; set; }
            public int Order { get; set; }
        }
    }
}
