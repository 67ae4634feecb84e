/*
 * Applies a stored template to the selected devices and keeps the main window in a busy state
 * until every target has reported back. Execute marks each target as waiting and hands the device
 * list, template ID and log ID to the model. It runs the setting synchronously, stores the results
 * and then starts a background task that keeps collecting per-device results. The model's Complete
 * event calls CallSettingModel_Complete for each device, which clears that device's wait flag,
 * refreshes its record through EDAComClient and writes it back to the shared device dictionary.
 * Once no target is waiting, the handler queues Stop, which cancels the task, halts the model,
 * commits auto-sorting groups, reports any error and restores the window through SetDefaultWindow.
 * SetDefaultWindow also unsubscribes from the model event.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Model;
using ElnoVan.Properties;
using ElnoVan.ViewModel.BindData;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using SMessageBox = System.Windows.MessageBox;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// テンプレート適用ViewModelクラスです。
    /// </summary>
    public class CallApplyTemplateViewModel : ViewModelBase
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// コミット用オブジェクト（m_TmpDeviceListにロックをかける場合は、必ず機器の識別IDを取得後、このオブジェクトにロックをかけること）
        /// </summary>
        private static object m_LockTmpDBDeviceDict = new object();

        /// <summary>
        /// コミット用オブジェクト
        /// </summary>
        private static object m_LockEDAComClient = new object();

        /// <summary>
        /// 閉じられたかフラグ
        /// </summary>
        public bool? IsClosed { get; set; }

        /// <summary>
        /// 設定対象の機器リスト
        /// </summary>
        private ArrayList m_targetDeviceList = new ArrayList();

        /// <summary>
        /// 設定対象の機器情報リスト
        /// </summary>
        private ObservableCollection<ApplyDeviceInfo> m_targetDeviceInfoList = new ObservableCollection<ApplyDeviceInfo>();

        /// <summary>
        /// コンフィギュレーション共通データ管理クラスを取得する
        /// </summary>
        private ConfigDataManager DataManager
        {
            get { return ConfigDataManager.Instance; }
        }
        /// <summary>
        /// モデルクラス
        /// </summary>
        private CallSettingModel m_CallSettingModel;

        /// <summary>
        /// 共有データ操作クラス
        /// </summary>
        private BindDataManager m_BindDataManager;

        /// <summary>
        /// View
        /// </summary>
        private View.MainWindow m_MainView;

        /// <summary>
        /// コンフィギュレーションのMainViewModel
        /// </summary>
        private ConfigMainViewModel m_configViewModel;

        /// <summary>
        /// 機器一覧のView
        /// </summary>
        private View.DeviceMainView m_DeviceView;

        /// <summary>
        /// Total device count set by the caller through TargetDeviceTotalCount.
        /// </summary>
        private int m_targetDeviceTotalCount;

        /// <summary>
        /// ログID
        /// </summary>
        private string m_logId;

        /// <summary>
        /// Template ID
        /// </summary>
        private string m_templateId;

        /// <summary>
        /// Nd結果のList
        /// </summary>
        private List<NdSettingItem> m_deviceItem = new List<NdSettingItem>();

        /// <summary>
        /// 適用結果の詳細を表示するフラグ
        /// </summary>
        private bool m_dispDetailResult;

        /// <summary>
        /// Set when Stop begins so that any later Stop returns at once. It is volatile because Stop
        /// can be reached both from the UI thread and from actions queued by the Complete handler,
        /// which may run on another thread.
        /// </summary>
        private volatile bool m_IsCalledStop;

        /// <summary>
        /// Cancelled by Stop. Its token is passed to the task started in Execute, but DoWork does
        /// not observe it, so a running update is halted through StopSettig instead.
        /// </summary>
        private CancellationTokenSource m_Cts;

        /// <summary>
        /// Holds the dictionary returned by BindDataManager.DBDeviceDict at construction. Every
        /// read and write here is wrapped in a lock on m_LockTmpDBDeviceDict.
        /// </summary>
        private Dictionary<string, Device> m_TmpDBDeviceDict;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="mView"></param>
        /// <param name="cViewModel"></param>
        public CallApplyTemplateViewModel(View.MainWindow mView, ConfigMainViewModel cViewModel = null) : base()
        {
            m_MainView = mView;
            // Assumes the main window's DataContext is a MainViewModel; otherwise the as cast
            // yields null and this line throws.
            m_DeviceView = (m_MainView.DataContext as MainViewModel).DeviceMainViewModel.DeviceView;
            m_configViewModel = cViewModel;

            // The model is built as CallApplyTemplateModel. Subscribing here routes per-device
            // results to CallSettingModel_Complete until SetDefaultWindow removes the handler.
            m_CallSettingModel = new CallApplyTemplateModel();
            m_CallSettingModel.Complete += CallSettingModel_Complete;

            m_BindDataManager = BindDataManager.Instance;

            // Created once per instance and never recreated. After Stop cancels it, and
            // SetDefaultWindow drops the event handler, the instance is spent for further runs.
            m_Cts = new CancellationTokenSource();

            m_TmpDBDeviceDict = m_BindDataManager.DBDeviceDict;
        }


        /// <summary>
        /// 設定対象の機器リスト
        /// </summary>
        public ArrayList TargetDeviceList
        {
            get { return m_targetDeviceList; }
            set { m_targetDeviceList = value; }
        }

        /// <summary>
        /// 設定対象の機器リスト
        /// </summary>
        public ObservableCollection<ApplyDeviceInfo> TargetDeviceInfoList
        {
            get { return m_targetDeviceInfoList; }
            set { m_targetDeviceInfoList = value; }
        }

        /// <summary>
        /// テンプレートID
        /// </summary>
        public string TemplateId
        {
            get { return m_templateId; }
            set { m_templateId = value; }
        }

        /// <summary>
        /// 設定対象のデバイス合計数
        /// </summary>
        public int TargetDeviceTotalCount
        {
            get { return m_targetDeviceTotalCount; }
            set { m_targetDeviceTotalCount = value; }
        }

        /// <summary>
        /// ログID
        /// </summary>
        public string LogId
        {
            get { return m_logId; }
            set { m_logId = value; }
        }

        /// <summary>
        /// 適用結果
        /// </summary>
        public List<NdSettingItem> ApplyDeviceResult
        {
            get { return m_deviceItem; }
        }

        /// <summary>
        /// 適用結果結果の詳細を表示するフラグ
        /// </summary>
        public bool DisplayDetailResult
        {
            get { return m_dispDetailResult; }
            set { m_dispDetailResult = value; }
        }

        /// <summary>
        /// デバイス設定を実行する
        /// </summary>
        /// <returns></returns>
        public void Execute()
        {
            // 対象にデータがなければ、すぐに終了(ここにはこないはずだが念のため)
            if (m_targetDeviceList.Count <= 0)
            {
                // Clearing the list leaves ApplyDeviceResult empty for a caller that reads it
                // after a run with no targets.
                m_deviceItem.Clear();
                return;
            }

            // The failure returns below set this back to Idle through SetDefaultWindow, and the
            // success path relies on Stop to do the same.
            m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.ApplyTemplate;

            if (m_configViewModel != null)
            {
                m_configViewModel.ConfigExecutingCommand = ConfigCommand.Apply;
            }

            m_BindDataManager.SetStatusText(BindDataManager.TaskType.ConfigApply, string.Empty);

            m_MainView.cancelButton.Visibility = Visibility.Visible;

            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.ConfigApply, true);
            m_MainView.UseTimer.IsEnabled = false;

            // Gives the window a chance to show the cancel button and progress bar before the
            // blocking model calls below.
            DoEvents();

            // 設定キャンセルによるキャンセルを行わない
            IsClosed = false;

            // 機器の待機状態をONにする
            foreach (DataGridDevice item in m_targetDeviceList)
            {
                if (item != null)
                {
                    // Every target starts out waiting. IsAllWaitStateFalse reports completion only
                    // after the Complete handler has cleared each of these flags.
                    m_BindDataManager.SetWaitState(item.DeviceID, true);
                }
            }

            // Both failure branches show the same error message and call SetDefaultWindow, which
            // puts ExecutingCommand back to Idle and clears the wait flags set above.
            if (m_CallSettingModel.SetInputItemDict(m_targetDeviceList) == false)
            {
                SMessageBox.Show(m_MainView, Resources.Index507, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }

            // CallCreateTemplateViewModel and CallEditTemplateViewModel make this same call with 1
            // and 2 instead of 3.
            m_CallSettingModel.SetTemplateItem(3, m_templateId, m_logId);
            if (m_CallSettingModel.DoSetting() == false)
            {
                SMessageBox.Show(m_MainView, Resources.Index507, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }

            // 結果取得
            m_CallSettingModel.UpdateSettingTemplateResult();

            // 結果抽出
            m_deviceItem = m_CallSettingModel.GetItemsResult();

            // 元に戻す
            m_MainView.cancelButton.Visibility = Visibility.Visible;

            // 設定した機器をグループメンバー表示は最新情報表示のためグループメンバーをリセット(ブラウザービュー側に送信してはいけない、表示だけに切り替える)
            m_BindDataManager.ConfigurationModifiedDeviceGroup.GroupMemberList.Clear();
            // Rebuilds the modified-device group from the target IDs.
            foreach (DataGridDevice item in m_targetDeviceList)
            {
                m_BindDataManager.ConfigurationModifiedDeviceGroup.GroupMemberList.Add(item.DeviceID);
            }
            // DeviceCount comes from the same list, so it equals the number of IDs just added.
            m_BindDataManager.ConfigurationModifiedDeviceGroup.DeviceCount = m_targetDeviceList.Count;

            // 機器一覧ビューのグループ強制制御
            m_MainView.ChangeSelectedGroupMemberView();

            // This status text stays up while the background task runs, and SetDefaultWindow
            // clears it.
            m_BindDataManager.SetStatusText(BindDataManager.TaskType.ConfigApply, Resources.Index119);

            // テンプレート設定時の動作-開始 //
            Task.Factory.StartNew(() =>
            {
                // The work runs on a thread-pool task, so Complete events raised during it may
                // arrive off the UI thread. For that reason the handler takes locks and sends Stop
                // through BackgroundBeginInvoke.
                DoWork();
            }, m_Cts.Token);
            // **************************** //
            // テンプレート設定時の動作-完了 //
        }

        /// <summary>
        /// テンプレート設定を中止する
        /// </summary>
        /// <param name="isConfirm">中止の確認を行うかどうか</param>
        /// <param name="isError">エラーが発生しているかどうか</param>
        public void Stop(bool isConfirm, bool isError)
        {
            // Makes Stop run once per instance, for example when the handler queues Stop after
            // another Stop has already completed.
            if (m_IsCalledStop)
            {
                return;
            }

            if (isConfirm)
            {
                // Cancel is the default button, so dismissing the question keeps the run going.
                var messageBoxResult = SMessageBox.Show(m_MainView, Resources.Index574,
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel);

                if (messageBoxResult == MessageBoxResult.Cancel)
                {
                    return;
                }

                // Checked again after the modal dialog, because a Stop queued by the Complete
                // handler may have run while the dialog was open.
                if (m_IsCalledStop)
                {
                    return;
                }
            }

            // 中止開始
            m_IsCalledStop = true;
            m_Cts.Cancel();

            // 動作中のプロセスは一旦Stop
            m_CallSettingModel.StopSettig();

            // A failed commit of the auto-sorting group members turns the stop into an error stop.
            // The error message then shows even when the caller passed isError as false.
            isError |= !AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();

            if (isError)
            {
                SMessageBox.Show(m_MainView, Resources.Index542,
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Restores the window on every path that gets past the guards above, including
            // confirmed user stops and error stops.
            SetDefaultWindow();
        }

        /// <summary>
        /// 画面の状態を前の状態にもどす
        /// </summary>
        private void SetDefaultWindow()
        {
            m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Idle;

            if (m_configViewModel != null)
            {
                m_configViewModel.ConfigExecutingCommand = ConfigCommand.Idle;
            }

            m_BindDataManager.SetStatusText(BindDataManager.TaskType.ConfigApply, string.Empty);

            m_MainView.cancelButton.Visibility = Visibility.Hidden;

            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.ConfigApply, false);

            // The status summary is recomputed after the wait flags change and before
            // ResetWaitState clears any that remain.
            m_DeviceView.UpdateStatusSummary();
            m_MainView.UseTimer.IsEnabled = true;

            // Releases every device in the shared list that is still waiting, not only the
            // targets, so devices whose result never arrived stop showing as waiting.
            ResetWaitState();

            DoEvents();

            // Later Complete events no longer reach this instance. Because SetDefaultWindow also
            // runs on Execute's failure returns, a failed start ends event handling too.
            m_CallSettingModel.Complete -= CallSettingModel_Complete;
        }

        /// <summary>
        /// モデルクラスのイベントハンドラ
        /// </summary>
        /// <param name="sender">呼出元</param>
        /// <param name="e">イベント引数</param>
        private void CallSettingModel_Complete(object sender, CallSettingModel.AfterSettingStateArgs e)
        {
            // Events for devices missing from the shared dictionary are ignored entirely,
            // including their wait flag.
            lock (m_LockTmpDBDeviceDict)
            {
                if (m_TmpDBDeviceDict.ContainsKey(e.deviceID) == false)
                {
                    return;
                }
            }

            // addedDevInfo is treated as bits. A device counts as added only when both bits of
            // mask 6 are set: values 6 and 7 qualify, 2 and 4 do not.
            bool isAddedDevice = (e.addedDevInfo & 6) == 6;

            // A failure on a device that is not marked as added leaves its setting-state check on.
            // Success, or any added device, clears the check.
            if (e.IsSuccess == false && isAddedDevice == false)
            {
                // 開始時と比べて設定値が変わっていればにチェック
                m_BindDataManager.SetSettingState(e.deviceID, true);
            }
            else
            {
                // チェックを外す
                m_BindDataManager.SetSettingState(e.deviceID, false);
            }
            // Devices reported as not configured or unknown, and added devices, only have their
            // wait flag cleared and get no database refresh.
            if (e.IsConfigured == CallSettingModel.ConfiguredFlag.NotConfigured ||
                e.IsConfigured == CallSettingModel.ConfiguredFlag.Unknown ||
                isAddedDevice == true)
            {
                // 待機状態を解除
                m_BindDataManager.SetWaitState(e.deviceID, false);

                // If this was the last waiting target, Stop is queued without confirmation and
                // without error.
                if (IsAllWaitStateFalse())
                {
                    Action a = () =>
                        {
                            Stop(false, false);
                        };

                    BackgroundBeginInvoke(a);
                }
                return;
            }

            // デバイス情報とIPとDHCP取得
            Device tDevice;

            lock (m_LockTmpDBDeviceDict)
            {
                // The key was found at the top of the handler, and nothing in this class removes
                // entries.
                tDevice = m_TmpDBDeviceDict[e.deviceID];
            }

            // The IP address and DHCP flag reported by the model overwrite the stored values
            // before the record is written through EDAComClient.
            tDevice.Ip = e.ipAddress;
            tDevice.Dhcp = (DHCPFlag)e.dhcp;

            // 待機状態を解除
            m_BindDataManager.SetWaitState(e.deviceID, false);

            int? tResultSet = null;

            // 再取得により遅延読込み情報が消えないよう、退避しておく
            DeviceDetail[] deviceDetailList;

            // Serialises use of the EDAComClient instance across concurrent Complete events. The
            // dictionary lock is taken inside this lock, always in that order.
            lock (m_LockEDAComClient)
            {
                var eDaCoreApi = Common.EDAComClient.GetInstance();
                if (eDaCoreApi != null)
                {
                    // SetDeviceInformation takes the device by ref and may hand back another
                    // object. The lazily loaded detail list is therefore saved first and
                    // reattached to whatever comes back.
                    deviceDetailList = tDevice.DeviceDetailList;

                    tResultSet = eDaCoreApi.SetDeviceInformation(ref tDevice, false);

                    tDevice.DeviceDetailList = deviceDetailList;

                    // Normal and duplicate results both count as success. Any other code queues an
                    // error Stop and skips the store and completion check below.
                    if (tResultSet != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL &&
                        tResultSet != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                    {
                        Action a = () =>
                            {
                                Stop(false, true);
                            };

                        BackgroundBeginInvoke(a);

                        return;
                    }
                    m_BindDataManager.SetDBDevice(tDevice, true);

                    lock (m_LockTmpDBDeviceDict)
                    {
                        // Writes back the object returned by the ref call, since it may be a
                        // different instance from the one read earlier.
                        m_TmpDBDeviceDict[e.deviceID] = tDevice;
                    }

                    if (IsAllWaitStateFalse())
                    {
                        Action a = () =>
                            {
                                Stop(false, false);
                            };

                        BackgroundBeginInvoke(a);
                    }
                }
            }

            // Reached after a successful refresh and also when GetInstance returned no client;
            // only the error path returns before it.
            m_DeviceView.UpdateStatusSummaryOnlyTotalCount();
        }

        /// <summary>
        /// 処置中クラス以外の待機フラグをOFF状態にする
        /// </summary>
        private void ResetWaitState()
        {
            // DBクラステンポラリから追加されているすべてのグループを取得する。
            ObservableCollection<DataGridDevice> tmpDB = new ObservableCollection<DataGridDevice>(m_BindDataManager.DeviceListRefererDate);

            // Iterates a copy of the shared list so that SetWaitState cannot change the collection
            // being looped over.
            for (int i = 0; i < tmpDB.Count; i++)
            {
                if (tmpDB[i].IsWaitState == true)
                {
                    m_BindDataManager.SetWaitState(tmpDB[i].DeviceID, false);
                }
            }
        }

        /// <summary>
        /// 対象デバイスの待機状態がすべてOFFになっているかを確認するメソッド
        /// </summary>
        /// <returns></returns>
        private bool IsAllWaitStateFalse()
        {
            // Null targets and targets missing from DeviceTmpDataDict do not hold up completion,
            // and an empty target list yields true.
            foreach (DataGridDevice item in m_targetDeviceList)
            {
                if (item != null)
                {
                    if (m_BindDataManager.DeviceTmpDataDict.ContainsKey(item.DeviceID))
                    {
                        if (m_BindDataManager.DeviceTmpDataDict[item.DeviceID].IsWaitState == true)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 設定処理を開始する
        /// </summary>
        private void DoWork()
        {
            // 情報取得
            m_CallSettingModel.UpdateSettingResult();
            return;
        }

    }
}
