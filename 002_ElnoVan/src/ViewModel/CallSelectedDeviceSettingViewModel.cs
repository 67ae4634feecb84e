/*
 * Re-applies settings to the devices selected in the device grid, logs the model's outcome for
 * each item, and returns the main window to idle as soon as a result comes back. Execute marks the
 * selection as waiting and prepares and starts the setting through a
 * CallSelectedDeviceSettingModel. It then logs each NdSettingItem and calls the model's
 * UpdateSettingResult on a background task. CallSettingModel_Complete records the result, pushes
 * changed IP and DHCP values to the EDA server when needed, and queues Stop without checking
 * whether other devices are still waiting. Stop and SetDefaultWindow cancel the task, stop the
 * model, clear wait states and detach the handler.
 */
using ElnoVan.Model;
using ElnoVan.Common;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.View;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Collections;
using ElnoVan.Properties;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Xceed.Wpf.DataGrid.Views;
using log4net;
using System.Reflection;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// 選択デバイスへの再設定用ViewModel．
    /// </summary>
    public class CallSelectedDeviceSettingViewModel : ElnoVan.Common.ViewModelBase
    {
        #region Field

        /// <summary>
        /// A log4net logger named after this class; only the per-item result lines in Execute use
        /// it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private CallSettingModel m_CallSettingModel;
        private BindDataManager m_BindDataManager;
        private ElnoVan.View.MainWindow m_View;
        private DeviceMainView m_DeviceView;
        /// <summary>
        /// Becomes true on the first Stop that gets through its checks and is never cleared in this
        /// class, so every later Stop, including queued ones, returns at once.
        /// </summary>
        private volatile bool m_IsCalledStop = false;
        private CancellationTokenSource m_Cts;

        //設定結果更新用のキャッシュデバイス情報．
        private readonly static object m_LockEDAComClient = new object();
        /// <summary>
        /// This lock and the one above are static and shared by all instances of this class. This
        /// one guards each access to m_TmpDBDeviceDict; the one above lets only one handler at a
        /// time use EDAComClient.
        /// </summary>
        private readonly static object m_LockTmpDBDeviceDict = new object();
        /// <summary>
        /// Taken from BindDataManager.DBDeviceDict in the constructor. A result for an ID that is
        /// not a key here is ignored, and the device returned by the server is stored back under
        /// its ID.
        /// </summary>
        private Dictionary<string, Device> m_TmpDBDeviceDict;

        #endregion

        #region Properties
        /// <summary>
        /// Execute sets this to false; SetDefaultWindow restarts the application after a pending
        /// discovery only while it is not true.
        /// </summary>
        public bool? IsClosed { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the CallSelectedDeviceSettingViewModel class.
        /// </summary>
        public CallSelectedDeviceSettingViewModel(MainWindow view)
        {
            m_View = view;
            // Expects the window's DataContext to be a MainViewModel; with any other type the as
            // cast gives null and this line throws.
            m_DeviceView = ((view.DataContext as MainViewModel).DeviceMainViewModel).DeviceView;
            m_CallSettingModel = new CallSelectedDeviceSettingModel();
            m_CallSettingModel.Complete += new CallSettingModel.AfterSettingStateArgsEventHandler(CallSettingModel_Complete);
            m_BindDataManager = BindDataManager.Instance;
            m_Cts = new CancellationTokenSource();
            m_TmpDBDeviceDict = m_BindDataManager.DBDeviceDict;
        }

        #endregion

        #region Method

        /// <summary>
        /// Runs on the UI thread because it sets controls and shows message boxes. The selection is
        /// kept only in a local list, and no later step checks whether every selected device has
        /// finished.
        /// </summary>
        public void Execute()
        {
            m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Setting;
            m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceSetting, string.Empty);
            m_View.cancelButton.Visibility = System.Windows.Visibility.Visible;
            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.DeviceSetting, true);
            DoEvents();
            this.IsClosed = false;

            // The copy stays fixed while the grid selection can change, and it is what the model
            // receives as input.
            ArrayList selectedItems = new ArrayList(m_DeviceView.MainDataGrid_Extend.SelectedItems);

            // Devices are marked waiting before the model is prepared; null rows are skipped.
            foreach (DataGridDevice d in selectedItems)
            {
                if (d != null)
                    m_BindDataManager.SetWaitState(d.DeviceID, true);
            }

            // input items
            if (!m_CallSettingModel.SetInputItemDict(selectedItems))
            {
                // Each failure path shows its own message and then restores the window; no
                // background task is started.
                MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index218, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }

            // Initialization
            if (!m_CallSettingModel.DoSetting())
            {
                MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index1331, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }

            //config client temp data
            m_BindDataManager.ConfigurationModifiedDeviceGroup.GroupMemberList.Clear();
            // This reads the live SelectedItems, not the local copy, to rebuild the modified
            // group's member list and DeviceCount before the group member view is refreshed.
            foreach (DataGridDevice d in m_DeviceView.MainDataGrid_Extend.SelectedItems)
            {
                m_BindDataManager.ConfigurationModifiedDeviceGroup.GroupMemberList.Add(d.DeviceID);
            }
            m_BindDataManager.ConfigurationModifiedDeviceGroup.DeviceCount = m_DeviceView.MainDataGrid_Extend.SelectedItems.Count;
            m_View.ChangeSelectedGroupMemberView();
            m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceSetting, ElnoVan.Properties.Resources.Index119);

            // Each item is logged with its MAC and IP, then with one outcome line. Send and
            // confirm results share the auto or manual message, Reset and Cancel have their own
            // lines, and any other result is logged as failed, all at Info level.
            foreach (NdSettingItem item in m_CallSettingModel.GetItemsResult())
            {
                logger.Info("[Device] " + @"Device Configuration [MAC:" + item.MacAddr + " IP:" + item.IPAddr + "]");
                switch (item.Result)
                {
                    case NdSettingItem.NdSettingResult.CompleteSendIpAuto:
                    case NdSettingItem.NdSettingResult.CompleteConfirmIpAuto:
                        logger.Info("[Device] " + @"Device Configuration Succeeded [IP Auto]");
                        break;
                    case NdSettingItem.NdSettingResult.CompleteSendIpManual:
                    case NdSettingItem.NdSettingResult.CompleteConfirmIpManual:
                        logger.Info("[Device] " + @"Device Configuration Succeeded [IP Manual]");
                        break;
                    case NdSettingItem.NdSettingResult.Reset:
                        logger.Info("[Device] " + @"Device Configuration Succeeded");
                        break;
                    case NdSettingItem.NdSettingResult.Cancel:
                        logger.Info("[Device] " + @"Device Configuration Cancelled");
                        break;
                    default:
                        logger.Info("[Device] " + @"Device Configuration Failed");
                        break;
                }
            }

            // primary setting
            Task.Factory.StartNew((Action)(() =>
            {
                // Runs on a thread-pool task. The token only prevents the start if Stop has
                // already cancelled it; DoWork does not check it.
                DoWork();
            }), m_Cts.Token);
        }

        /// <summary>
        /// Calls the net setting model stop.
        /// </summary>
        /// <param name="isError">If true, is error.</param>
        public void Stop(bool isConfirm, bool isError)
        {
            // With isConfirm the user is asked first, with Cancel as the default. The flag is
            // checked again after the dialog because a Stop queued by the Complete handler may
            // have run while the dialog was open.
            if (m_IsCalledStop) return;
            if (isConfirm)
            {
                //confirm
                if (System.Windows.MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index574, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel) == System.Windows.MessageBoxResult.Cancel)
                    return;

                //resput
                if (m_IsCalledStop) return;
            }
            // Set before teardown so the Stop that a later queued action calls returns at once.
            m_IsCalledStop = true;
            //closed model          
            m_Cts.Cancel();
            m_CallSettingModel.StopSettig();

            // Retry commit sorting session after rollback delete
            isError |= !BindData.AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();

            // True when the caller passed isError or when the auto-sorting commit above returned
            // false.
            if (isError)
            {
                //開放時にエラーが発生した場合
                MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            SetDefaultWindow();
        }
        /// <summary>
        /// Sets the default window.
        /// </summary>
        private void SetDefaultWindow()
        {
            // Used by the failure paths of Execute and by Stop. It restores the idle state, clears
            // wait flags and detaches the Complete handler, so the model's later events are not
            // handled here.
            m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Idle;
            m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceSetting, string.Empty);
            m_View.cancelButton.Visibility = Visibility.Hidden;
            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.DeviceSetting, false);
            m_DeviceView.UpdateStatusSummary();
            DoEvents();
            this.ResetWaitState();
            m_CallSettingModel.Complete -= new CallSettingModel.AfterSettingStateArgsEventHandler(CallSettingModel_Complete);

            //Cancel suspended Discover
            RegularDiscoveryViewModel rdvm = RegularDiscoveryViewModel.Instance;
            if (rdvm != null)
            {
                // Only when the window is not marked closed and a discovery is flagged as
                // executing, the flag is cleared, the user is informed, ND setting is exited and
                // the application restarts.
                if (this.IsClosed != true && rdvm.IsExecutingDiscover == true)
                {
                    rdvm.IsExecutingDiscover = false;
                    MessageBox.Show(m_View, string.Format(ElnoVan.Properties.Resources.Index2814, ElnoVan.Properties.Resources.Index2805) +
                            "\n" + ElnoVan.Properties.Resources.Index1320
                            , BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                    NdSettingProcess.GetInstance().ExitNdSetting();
                    App.Application_Restart();
                }
            }
        }

        /// <summary>
        /// Calls the net setting model complete.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Setting result.</param>
        void CallSettingModel_Complete(object sender, CallSettingModel.AfterSettingStateArgs e)
        {
            // A result for a device ID that has left the dictionary is dropped before any state
            // changes.
            lock (m_LockTmpDBDeviceDict)
            {
                if (!m_TmpDBDeviceDict.ContainsKey(e.deviceID))
                    return; //非同時にグループ解除、デバイスの削除等が発生した場合を想定する
            }

            // True only when both the 2 and 4 bits of addedDevInfo are set: for example, 6 or 7
            // give true, while 2, 4 or 5 give false.
            bool isCompleteSendIp = ((e.addedDevInfo & 6) == 6);
            // When those bits are set, a false IsSuccess is not recorded as a setting failure.
            if (e.IsSuccess == false && !isCompleteSendIp)
            {
                m_BindDataManager.SetSettingState(e.deviceID, true);
            }
            else
            {
                m_BindDataManager.SetSettingState(e.deviceID, false);
            }

            // Results with isCompleteSendIp also take this branch, so they skip the server update
            // even if they were configured. Stop is queued at once, without a check for other
            // waiting devices.
            if (e.IsConfigured == CallSettingModel.ConfiguredFlag.NotConfigured || e.IsConfigured == CallSettingModel.ConfiguredFlag.Unknown || isCompleteSendIp)
            {
                m_BindDataManager.SetWaitState(e.deviceID, false);
                Action setWaitStateZeroAction = () => { this.Stop(false, false); };
                this.BackgroundBeginInvoke(setWaitStateZeroAction);
            }
            else
            {
                Device d;
                lock (m_LockTmpDBDeviceDict)
                {
                    d = m_TmpDBDeviceDict[e.deviceID];
                }
                // Only the IP address and DHCP flag from the result are copied onto the cached
                // device before it is sent.
                d.Ip = e.ipAddress;
                d.Dhcp = (DHCPFlag)e.dhcp;
                m_BindDataManager.SetWaitState(e.deviceID, false);
                //EDAサーバに反映する
                int? returnCode = null;
                // If GetInstance returns null, nothing is sent and this result queues no Stop.
                lock (m_LockEDAComClient)
                {
                    ElnoVan.Common.EDAComClient edaCom = ElnoVan.Common.EDAComClient.GetInstance();
                    if (edaCom != null)
                    {
                        // SetDeviceInformation takes d by ref and may replace it; the detail list
                        // read beforehand is put back on the object d refers to afterwards.
                        DeviceDetail[] backupDeviceDetail = d.DeviceDetailList;
                        returnCode = edaCom.SetDeviceInformation(ref d, false);
                        d.DeviceDetailList = backupDeviceDetail;
                        // Any code other than NORMAL or DUPLICATE ends the run with an error
                        // message; DUPLICATE is handled like success.
                        if (returnCode != ElnoVan.Common.EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL &&
                            returnCode != ElnoVan.Common.EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                        {
                            //再表示は諦める
                            Action connectErrorAction = () => { this.Stop(false, true); };
                            this.BackgroundBeginInvoke(connectErrorAction);
                        }
                        else
                        {
                            //一覧上のポート設定情報を強制更新
                            m_BindDataManager.SetDBDevice(d, true);
                            lock (m_LockTmpDBDeviceDict)
                            {
                                m_TmpDBDeviceDict[e.deviceID] = d;
                            }
                            // On success, the queued action first selects and focuses the device
                            // in the list and then calls Stop, both in the same action.
                            Action setWaitStateZeroAction = () =>
                            {
                                m_DeviceView.SelectAndFocusDeviceList(e.deviceID);
                                this.Stop(false, false);
                            };
                            this.BackgroundBeginInvoke(setWaitStateZeroAction);
                        }
                    }
                }
            }
            //状況欄のみ更新: 「合計:XX」のみ
            m_DeviceView.UpdateStatusSummaryOnlyTotalCount();
        }

        /// <summary>
        /// 全てのWaitStateをfalseにする
        /// </summary>
        private void ResetWaitState()
        {
            // The loop walks a new collection copied from DeviceListRefererDate and clears the
            // flag on every listed device that is waiting, not only the selected ones.
            ObservableCollection<DataGridDevice> devices = new ObservableCollection<DataGridDevice>(m_BindDataManager.DeviceListRefererDate);
            for (int index = 0; index < devices.Count; index++)
            {
                if (devices[index].IsWaitState == true)
                {
                    m_BindDataManager.SetWaitState(devices[index].DeviceID, false);
                }
            }
        }
 
        /// <summary>
        /// do work
        /// </summary>
        private void DoWork()
        {
            // Runs on the task started by Execute.
            m_CallSettingModel.UpdateSettingResult();
        }
        #endregion
    }
}
