/*
 * Runs the Edit User action on the devices selected in the device grid and drives the screen
 * through it. Execute marks the selection as waiting, has the setting model build its inputs and
 * apply them, points the modified-device group at the selection, logs each result and starts a
 * background task that asks the model to update setting results. The model's Complete event
 * arrives per device in CallSettingModel_Complete, which updates the held device record, stores it
 * through EDAComClient and then queues Stop. Stop cancels the polling and the model only on its
 * first effective call, and SetDefaultWindow returns the screen to idle, clears waits, detaches
 * from the event and may restart the application.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using ElnoVan.Common;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.Model;
using ElnoVan.View;
using ElnoVan.ViewModel.BindData;
using System.Threading;
using System.Threading.Tasks;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Device⇒Device Settings⇒Edit User受付処理のControl_Model
    /// </summary>
    public class CallEditDeviceUserViewModel : ViewModelBase
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 設定値取得用ロックオブジェクト
        /// </summary>
        private static Object m_LockTmpDBDeviceDict = new Object();

        /// <summary>
        /// 設定値取得用ロックオブジェクト
        /// </summary>
        private static Object m_LockEDAComClient = new Object();

        /// <summary>
        /// BindDataManager
        /// </summary>
        private BindDataManager m_BindDataManager;

        /// <summary>
        /// MainWindow
        /// </summary>
        private MainWindow m_View;

        /// <summary>
        /// DeviceView
        /// </summary>
        private DeviceMainView m_DeviceView;

        /// <summary>
        /// m_CallSettingModel
        /// </summary>
        private CallSettingModel m_CallSettingModel;

        /// <summary>
        /// m_IsCalledStop
        /// </summary>
        private volatile Boolean m_IsCalledStop = false;
 
        /// <summary>
        /// キャンセルトークン
        /// </summary>
        private CancellationTokenSource m_Cts;

        /// <summary>
        /// Tmp DB Device Dictionary
        /// </summary>
        private Dictionary<string, Device> m_TmpDBDeviceDict;

        /// <summary>
        /// ユーザ設定(EditUser)後にウィンドウ再表示をスキップするために使用
        /// </summary>
        public bool? IsClosed { get; set; }
 
        /// <summary>
        /// Constructor
        /// </summary>
        public CallEditDeviceUserViewModel(MainWindow view, int deviceAdditionalInformation)
        {
            this.m_View = view;
            // The device view is reached through MainWindow's DataContext, so the window must
            // already carry a MainViewModel whose DeviceMainViewModel holds the view.
            this.m_DeviceView = (view.DataContext as MainViewModel).DeviceMainViewModel.DeviceView;
            this.m_CallSettingModel = new CallEditDeviceUserModel(deviceAdditionalInformation);
            // This subscription is removed again in SetDefaultWindow, so completions raised after
            // that no longer reach this instance.
            this.m_CallSettingModel.Complete += new CallSettingModel.AfterSettingStateArgsEventHandler(CallSettingModel_Complete);
            this.m_BindDataManager = BindDataManager.Instance;
            this.m_Cts = new CancellationTokenSource();
            // The Complete handler reads and writes device records through this dictionary under
            // the static m_LockTmpDBDeviceDict, which every instance shares.
            this.m_TmpDBDeviceDict = this.m_BindDataManager.DBDeviceDict;
        }

        /// <summary>
        /// EditUser 処理実行
        /// </summary>
        public void Execute()
        {
            //BindDataManagerへの情報バインド
            this.m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.EditDeviceUser;
            this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceEditUser, string.Empty);
            this.m_View.cancelButton.Visibility = Visibility.Visible;
            this.m_BindDataManager.SetVisibilityIndeterminateProgressBar(
                BindDataManager.TaskType.DeviceEditUser, true);
            this.DoEvents();

			// Stays false unless set elsewhere; SetDefaultWindow takes its discovery-restart
			// branch only while IsClosed is not true.
			this.IsClosed = false; //ウィンドウをクローズしない

            //EditUser.で選択したデバイスのリストを作成
            ArrayList lstDataGridDevice = new ArrayList(this.m_DeviceView.MainDataGrid_Extend.SelectedItems);

            //選択したデバイスのWait属性設定
            foreach (DataGridDevice item in lstDataGridDevice)
            {
                // Null entries in the snapshot are skipped here, but SetInputItemDict still
                // receives the full list.
                if (item != null)
                {
                    // Each wait mark set here is cleared by the Complete handler or, at the end,
                    // by ResetWaitState.
                    this.m_BindDataManager.SetWaitState(item.DeviceID, true);
                }
            }

            //設定対象の入力項目を作成
            if (!this.m_CallSettingModel.SetInputItemDict(lstDataGridDevice))
            {
                // Failure to build the inputs aborts before any setting is applied;
                // SetDefaultWindow undoes the UI changes and the wait marks made above.
                MessageBox.Show(this.m_View, Properties.Resources.Index218,
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }
            //ユーザ設定
			if (!this.m_CallSettingModel.DoSetting())
            {
                // A failed DoSetting ends the run the same way, with its own error message.
                MessageBox.Show(this.m_View, Properties.Resources.Index1331,
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }

            // 選択したデバイスをグループメンバーとして設定する
            m_BindDataManager.ConfigurationModifiedDeviceGroup.GroupMemberList.Clear();
            // SelectedItems is read again rather than the snapshot, so the group mirrors the
            // grid's selection at this point, and DeviceCount below uses the same count.
            foreach (DataGridDevice cDevice in this.m_DeviceView.MainDataGrid_Extend.SelectedItems)
            {
                m_BindDataManager.ConfigurationModifiedDeviceGroup.GroupMemberList.Add(cDevice.DeviceID);
            }

            //デバイス数を更新
            m_BindDataManager.ConfigurationModifiedDeviceGroup.DeviceCount = this.m_DeviceView.MainDataGrid_Extend.SelectedItems.Count;

            //選択グループメンバーの表示に切り替える
            this.m_View.ChangeSelectedGroupMemberView();

            // 取得して表示
			this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceEditUser, Properties.Resources.Index119);

            //設定完了時のログ出力
			foreach (Common.NdSettingItem item in this.m_CallSettingModel.GetItemsResult())
            {
                logger.Info("[Device] Device User [MAC:" + item.MacAddr + " IP:" + item.IPAddr + "]");
                // All Complete… values and Reset log success, Cancel logs cancellation, and every
                // other result value is logged as failed.
                switch (item.Result)
                {
                    case Common.NdSettingItem.NdSettingResult.CompleteSendIpAuto:
                    case Common.NdSettingItem.NdSettingResult.CompleteConfirmIpAuto:
                        logger.Info("[Device] Device User Succeeded");
                        break;
                    case Common.NdSettingItem.NdSettingResult.CompleteSendIpManual:
                    case Common.NdSettingItem.NdSettingResult.CompleteConfirmIpManual:
                        logger.Info("[Device] Device User Succeeded");
                        break;
                    case Common.NdSettingItem.NdSettingResult.Reset:
                        logger.Info("[Device] Device User Succeeded");
                        break;
                    case Common.NdSettingItem.NdSettingResult.Cancel:
                        logger.Info("[Device] Device User Cancelled");
                        break;
                    default:
                        logger.Info("[Device] Device User Failed");
                        break;
                }
            }

            //ステータス確認タスク
            Task.Factory.StartNew(() =>
            {
                // Runs on a task; Stop cancels m_Cts, which only keeps this task from starting if
                // it has not begun yet.
                this.DoWork();
            }, m_Cts.Token);
        }

        /// <summary>
        /// Stop処理
        /// </summary>
        public void Stop(bool isConfirm, bool isError)
        {
            // キャンセル済みの場合は処理しない
            if (this.m_IsCalledStop)
            {
                // m_IsCalledStop is volatile and set once, so repeated calls return here without
                // repeating any step.
                return;
            }

            // キャンセル確認
            if (isConfirm)
            {
                // With isConfirm the user is asked first; Cancel is the default button, and
                // choosing it leaves the run going.
                if (MessageBox.Show(this.m_View, Properties.Resources.Index574,
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question,
                    MessageBoxResult.Cancel)
                        == MessageBoxResult.Cancel)
                {
                    return;
                }

                // 別スレッド（例：ステータス確認用スレッドなど）でキャンセル終了している場合はこれ以上処理しない
                if (this.m_IsCalledStop)
                {
                    // Checked again because Stop may have completed while the modal dialog was
                    // open, for example from a queued Complete callback.
                    return;
                }
            }

            // Set before the cancellation steps so that any Stop arriving during them returns at
            // the top.
            this.m_IsCalledStop = true;

            // ステータス確認用スレッドに対してアボートを要求
            this.m_Cts.Cancel();

            // 設定処理のキャンセルメソッドを呼び出し
            this.m_CallSettingModel.StopSettig();

            // A failed commit of the auto-sorting group member list turns a normal stop into an
            // error stop, so the error message appears even when isError was passed as false.
            isError |= !AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();
            // 通知
            if (isError)
            {
                MessageBox.Show(this.m_View, Properties.Resources.Index542,
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // 初期画面に戻す
            SetDefaultWindow();
        }

        /// <summary>
        /// 画面をデフォルト設定に戻すメソッド。
        /// </summary>
		private void SetDefaultWindow()
        {
			// Undoes what Execute set up: idle command, empty status text, hidden cancel button
			// and stopped progress bar.
			this.m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Idle;
			this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceEditUser, string.Empty);
			this.m_View.cancelButton.Visibility = Visibility.Collapsed;
			this.m_BindDataManager.SetVisibilityIndeterminateProgressBar(
				BindDataManager.TaskType.DeviceEditUser, false);

            //ステータスビューを更新
			this.m_DeviceView.UpdateStatusSummary();

            //画面に通知
            this.DoEvents();

            //処理完了後にWait状態を解除する
            ResetWaitState();

            // 本 ViewModel はイベント駆動で処理しているので、Controller へイベントに対する処理を戻したら Delegate 登録を解除する。
			this.m_CallSettingModel.Complete -= CallSettingModel_Complete;

            //Discoverの実行中だった場合は再起動する
            RegularDiscoveryViewModel regularDiscoveryViewModel = RegularDiscoveryViewModel.Instance;
            if (regularDiscoveryViewModel != null)
            {
                // IsClosed null or false both take this branch; only true skips it. The discovery
                // flag is cleared before the message, then NdSetting is exited and the application
                // restarted.
                if (!(IsClosed == true)
                    && regularDiscoveryViewModel.IsExecutingDiscover)
                {
                    //フラグを初期化する
                    regularDiscoveryViewModel.IsExecutingDiscover = false;

                    MessageBox.Show(
                        this.m_View,
                        String.Format(Properties.Resources.Index2814, Properties.Resources.Index2805) + "\n" + Properties.Resources.Index1320,
                        BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    NdSettingProcess.GetInstance().ExitNdSetting();

                    App.Application_Restart();
                }
            }
        }

        /// <summary>
        /// 全てのデバイス設定が完了したタイミングで呼ばれる
        /// </summary>
		private void CallSettingModel_Complete(object sender, CallSettingModel.AfterSettingStateArgs e)
        {
            //DBに存在しないデバイスは処理しない
            lock (m_LockTmpDBDeviceDict)
            {
                // Devices absent from the held dictionary are ignored entirely, including their
                // wait state and the total count update at the end.
                if (m_TmpDBDeviceDict.ContainsKey(e.deviceID) == false) return;
            }

            // Both bits of mask 6 must be set: addedDevInfo 7 or 6 gives true, while 2 or 4 gives
            // false.
            Boolean isIpv6DeviceOnly = ((e.addedDevInfo & 6) == 6);

            //失敗かつIPv6デバイスのみ格納でなければ赤色にする
            if (e.IsSuccess == false && isIpv6DeviceOnly == false)
            {
                // Only a failure on a device that is not isIpv6DeviceOnly sets the flag; successes
                // and isIpv6DeviceOnly devices clear it.
                this.m_BindDataManager.SetSettingState(e.deviceID, true);
            }
            else
            {
                this.m_BindDataManager.SetSettingState(e.deviceID, false);
            }

            // Nothing configured, an unknown outcome or an isIpv6DeviceOnly device ends the run
            // without an error and without touching the held record.
            if(e.IsConfigured == CallSettingModel.ConfiguredFlag.NotConfigured
                || e.IsConfigured == CallSettingModel.ConfiguredFlag.Unknown
                || isIpv6DeviceOnly == true)
            {
                this.m_BindDataManager.SetWaitState(e.deviceID, false);
                Action backgroundActionObj;
                backgroundActionObj = () =>
                {
                    this.Stop(false, false);
                };
                // Stop is queued through BackgroundBeginInvoke rather than called here, and the
                // return skips the total count update.
                this.BackgroundBeginInvoke(backgroundActionObj);
                return;
            }

            // 保持しているデバイス情報のIPアドレスを更新
            Device tmpDBDeviceItem;
            lock (m_LockTmpDBDeviceDict)
            {
                // The record is fetched under the lock, but the Ip and Dhcp changes below are made
                // outside it on the same Device object.
                tmpDBDeviceItem = this.m_TmpDBDeviceDict[e.deviceID];
            }
            tmpDBDeviceItem.Ip = e.ipAddress;
            // e.dhcp is cast straight to DHCPFlag, so its numeric value must match that enum.
            tmpDBDeviceItem.Dhcp = (DHCPFlag)e.dhcp;

            //設定後のデバイス情報を登録する
            this.m_BindDataManager.SetWaitState(e.deviceID, false);
            int? processResult = null;
            // Static lock shared by all instances, so only one handler at a time uses EDAComClient
            // here.
            lock (m_LockEDAComClient)
            {
                EDAComClient edaComClient = EDAComClient.GetInstance();
                // With no client instance, the record keeps its new Ip and Dhcp, but nothing is
                // stored and no Stop is queued from this handler.
                if (edaComClient != null)
                {
                    // DeviceDetailList is saved before the ref call and put back afterwards, so
                    // the stored record keeps its details whatever object SetDeviceInformation
                    // hands back through the ref parameter.
                    DeviceDetail[] deviceDetailList = tmpDBDeviceItem.DeviceDetailList;
                    // ユーザ設定変更はSetDeviceInformation()を利用しているためデバイスIDが指定されていない可能性があるが、
                    // ユーザ設定変更は既に登録されているデバイスしか対象にできないため、
                    // 編集機能でIPアドレスも変更可能になったが重複チェックは対象外とした。
                    processResult = edaComClient.SetDeviceInformation(ref tmpDBDeviceItem, false);
                    tmpDBDeviceItem.DeviceDetailList = deviceDetailList;

                    //正常終了・重複以外の場合はエラーとする
                    if (processResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL &&
                        processResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                    {
                        // Any result other than NORMAL or DUPLICATE ends the run through Stop with
                        // isError true, and the record is not stored.
                        Action backgroundActionObj;
                        backgroundActionObj = () =>
                        {
                            this.Stop(false, true);
                        };
                        this.BackgroundBeginInvoke(backgroundActionObj);
                    }
                    else
                    {
                        // NORMAL and DUPLICATE both count as success: the record is stored through
                        // BindDataManager and in the held dictionary, then the device is selected
                        // and focused before Stop ends the run.
                        m_BindDataManager.SetDBDevice(tmpDBDeviceItem, true);

                        // 保持しているデバイス情報を更新
                        lock (m_LockTmpDBDeviceDict)
                        {
                            this.m_TmpDBDeviceDict[e.deviceID] = tmpDBDeviceItem;
                        }

                        Action backgroundAction;
                        backgroundAction = () =>
                        {
                            this.m_DeviceView.SelectAndFocusDeviceList(e.deviceID);
                            this.Stop(false, false);
                        };
                        this.BackgroundBeginInvoke(backgroundAction);
                    }
                }
            }
            // 総数表示を更新する
            this.m_DeviceView.UpdateStatusSummaryOnlyTotalCount();
        }

        /// <summary>
        /// 処理完了後にWait状態を解除する
        /// </summary>
		private void ResetWaitState()
        {
            // Works on a copy of DeviceListRefererDate so that SetWaitState calls cannot change
            // the collection being walked; any device still waiting, such as one whose Complete
            // never arrived, is released.
            ObservableCollection<DataGridDevice> deviceList =
				new ObservableCollection<DataGridDevice>(this.m_BindDataManager.DeviceListRefererDate);

            for (int i = 0; i < deviceList.Count; i++)
            {
                if (deviceList[i].IsWaitState == true)
                {
					this.m_BindDataManager.SetWaitState(deviceList[i].DeviceID, false);
                }
            }
        }

        #region private method

        /// <summary>
        /// ステータス確認処理実行メソッド
        /// </summary>
        private void DoWork()
        {
            // Called from the task started at the end of Execute.
            this.m_CallSettingModel.UpdateSettingResult();
        }

        #endregion
    }
}
