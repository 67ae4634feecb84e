/*
 * Runs a batch device setting on every device selected in the device grid, then returns the main
 * window to idle once all of those devices have reported back. Execute takes a snapshot of the
 * selection and marks each device as waiting. It then prepares and starts the setting through a
 * CallBatchSettingModel and calls the model's UpdateSettingResult on a background task. The
 * model's Complete event lands in CallSettingModel_Complete, which records success or failure,
 * clears that device's wait state, writes changed IP and DHCP values to the EDA server and, once
 * no selected device is still waiting, queues Stop. Stop and SetDefaultWindow then cancel the
 * task, stop the model, reset wait states and detach the event handler.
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

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// One instance drives one run: the Complete handler is attached in the constructor and
    /// detached in SetDefaultWindow, and m_IsCalledStop is never cleared in this class, so each run
    /// needs a new instance.
    /// </summary>
    public class CallBatchSettingViewModel : ElnoVan.Common.ViewModelBase
    {
        #region Field

        private CallSettingModel m_CallSettingModel;
        private BindDataManager m_BindDataManager;
        private ElnoVan.View.MainWindow m_View;
        private DeviceMainView m_DeviceView;
        /// <summary>
        /// Set by the first Stop that gets past its checks; every later Stop, including the ones
        /// queued by several Complete events, returns at once. It is volatile so a write on one
        /// thread is seen by reads on another.
        /// </summary>
        private volatile bool m_IsCalledStop = false;
        private CancellationTokenSource m_Cts;
        /// <summary>
        /// Selection snapshot taken in Execute; IsAllWaitStateFalse walks this list, so changing
        /// the grid selection during a run does not change which devices the run waits for.
        /// </summary>
        private ArrayList m_SselectedDatas;

        //設定結果更新用のキャッシュデバイス情報．
        private readonly static object m_LockEDAComClient = new object();
        /// <summary>
        /// This lock and the one above are static, so all instances of this class share them; this
        /// one guards each access to m_TmpDBDeviceDict, and the one above lets only one handler at
        /// a time use EDAComClient.
        /// </summary>
        private readonly static object m_LockTmpDBDeviceDict = new object();
        /// <summary>
        /// Taken from BindDataManager.DBDeviceDict in the constructor; the Complete handler drops
        /// results whose device ID is not a key here and stores the device returned by the server
        /// back under its ID.
        /// </summary>
        private Dictionary<string, Device> m_TmpDBDeviceDict;

        #endregion

        #region Properties
        /// <summary>
        /// Execute sets this to false; SetDefaultWindow cancels a pending discovery and restarts
        /// the application only while it is not true.
        /// </summary>
        public bool? IsClosed { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the CallBatchSettingViewModel class.
        /// </summary>
        public CallBatchSettingViewModel(MainWindow view)
        {
            m_View = view;
            // Expects the window's DataContext to be a MainViewModel; with any other type the as
            // cast gives null and this line throws a NullReferenceException.
            m_DeviceView = ((view.DataContext as MainViewModel).DeviceMainViewModel).DeviceView;
            m_CallSettingModel = new CallBatchSettingModel();
            m_CallSettingModel.Complete += new CallSettingModel.AfterSettingStateArgsEventHandler(CallSettingModel_Complete);
            m_BindDataManager = BindDataManager.Instance;
            m_Cts = new CancellationTokenSource();
            m_TmpDBDeviceDict = m_BindDataManager.DBDeviceDict;
        }
        #endregion

        #region Method

        /// <summary>
        /// Runs on the UI thread because it sets window controls and shows message boxes. If
        /// preparing the input items or starting the setting fails, it shows an error, restores the
        /// window and never starts the background task.
        /// </summary>
        public void Execute()
        {
            m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.BatchSetting;
            m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceSetting, string.Empty);
            m_View.cancelButton.Visibility = System.Windows.Visibility.Visible;
            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.DeviceSetting, true);
            DoEvents();
            this.IsClosed = false;

            m_SselectedDatas = new ArrayList(m_DeviceView.MainDataGrid_Extend.SelectedItems);
            // Every selected device is marked waiting before any setting starts; null rows are
            // skipped here and also in IsAllWaitStateFalse.
            foreach (DataGridDevice d in m_SselectedDatas)
            {
                if (d != null)
                    m_BindDataManager.SetWaitState(d.DeviceID, true);
            }

            // input items
            if (!m_CallSettingModel.SetInputItemDict(m_SselectedDatas))
            {
                MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index224, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }

            // execute setting
            if (!m_CallSettingModel.DoSetting())
            {
                MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index1331, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }
            //config client temp data
            m_BindDataManager.ConfigurationModifiedDeviceGroup.GroupMemberList.Clear();
            // This reads the live SelectedItems, not m_SselectedDatas. The modified group's member
            // list and DeviceCount are rebuilt from it before the group member view is refreshed.
            foreach (DataGridDevice d in m_DeviceView.MainDataGrid_Extend.SelectedItems)
            {
                m_BindDataManager.ConfigurationModifiedDeviceGroup.GroupMemberList.Add(d.DeviceID);
            }
            m_BindDataManager.ConfigurationModifiedDeviceGroup.DeviceCount = m_DeviceView.MainDataGrid_Extend.SelectedItems.Count;
            m_View.ChangeSelectedGroupMemberView();           
            m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceSetting, ElnoVan.Properties.Resources.Index119);
            // primary setting
            Task.Factory.StartNew((Action)(() =>
            {
                // Runs on a thread-pool task. The token only stops the task from starting if Stop
                // has already cancelled it; DoWork itself never checks it.
                DoWork();
            }), m_Cts.Token);
        }
        /// <summary>
        /// Calls the net setting model stop.
        /// </summary>
        /// <param name="isError">If true, is error.</param>
        public void Stop(bool isConfirm,bool isError)
        {
            // isConfirm asks the user first, with Cancel as the default button. The flag is
            // checked again after the modal dialog because a Stop queued by a Complete event may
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
            // The flag is set before any teardown, so a Stop queued by a later Complete event
            // returns at once.
            m_IsCalledStop = true;
            //closed model          
            m_Cts.Cancel();
            m_CallSettingModel.StopSettig();

            // Retry commit sorting session after rollback delete
            isError |= !BindData.AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();

            // This is true when the caller passed isError or when the auto-sorting commit above
            // returned false. Both cases show the same error message.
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
            // Shared by the failure paths of Execute and by Stop. It restores the idle state,
            // clears wait flags and detaches the Complete handler, so the model's later events are
            // no longer handled here.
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
                // executing, the flag is cleared, the user is told, ND setting is exited and the
                // application restarts.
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
            // A result for a device ID that is no longer in the dictionary is dropped before any
            // state or wait flag changes.
            lock (m_LockTmpDBDeviceDict)
            {
                if (!m_TmpDBDeviceDict.ContainsKey(e.deviceID))
                    return; //非同時にグループ解除、デバイスの削除等が発生した場合を想定する
            }
            // SetSettingState receives true for a failed result and false for a successful one.
            if (e.IsSuccess == false)
            {
                m_BindDataManager.SetSettingState(e.deviceID, true);
            }
            else
            {
                m_BindDataManager.SetSettingState(e.deviceID, false);
            }

            // NotConfigured and Unknown results need no server update: the handler only clears the
            // wait flag and stops the run once no selected device is still waiting.
            if (e.IsConfigured == CallSettingModel.ConfiguredFlag.NotConfigured || e.IsConfigured == CallSettingModel.ConfiguredFlag.Unknown)
            {
                //設定なし。
                m_BindDataManager.SetWaitState(e.deviceID, false);
                // Example with three selected devices: the first two results find the third still
                // waiting and return false here; the third result clears the last flag, so
                // Stop(false, false) is queued.
                if (IsAllWaitStateFalse())
                {
                    Action setWaitStateZeroAction = () => { this.Stop(false, false); };
                    BackgroundBeginInvoke(setWaitStateZeroAction);
                }
            }
            else
            {
                //NDリセット以外は、IPアドレスとDHCPフラグを更新する。
                Device d;
                lock (m_LockTmpDBDeviceDict)
                {
                    d = m_TmpDBDeviceDict[e.deviceID];
                }
                d.Ip = e.ipAddress;
                // Only the IP address and DHCP flag from the result are copied onto the cached
                // device before it is sent to the server.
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
                        // SetDeviceInformation takes d by ref and may replace it, so the detail
                        // list is read first and put back on whatever object d refers to
                        // afterwards.
                        DeviceDetail[] backupDeviceDetail = d.DeviceDetailList;
                        returnCode = edaCom.SetDeviceInformation(ref d, false);
                        d.DeviceDetailList = backupDeviceDetail;
                        // Any return code other than NORMAL or DUPLICATE stops the run with an
                        // error message; DUPLICATE is treated as success.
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
                            if (IsAllWaitStateFalse())
                            {
                                Action setWaitStateZeroAction = () => { this.Stop(false, false); };
                                this.BackgroundBeginInvoke(setWaitStateZeroAction);
                            }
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
        /// 全て処理されたかチェック
        /// </summary>
        /// <returns></returns>
        private bool IsAllWaitStateFalse()
        {
            // Null entries and devices missing from DeviceTmpDataDict count as finished; with an
            // empty selection the method returns true.
            foreach (DataGridDevice d in m_SselectedDatas)
            {
                if (d != null)
                {
                    if (m_BindDataManager.DeviceTmpDataDict.ContainsKey(d.DeviceID))
                    {
                        if (m_BindDataManager.DeviceTmpDataDict[d.DeviceID].IsWaitState == true)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// do work for primary setting
        /// </summary>
        private void DoWork()
        {
            // Runs on the task started by Execute.
            m_CallSettingModel.UpdateSettingResult();
        }
        #endregion
    }
}
