using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using ElnoVan.Common;
using ElnoVan.Model;
using ElnoVan.Properties;
using ElnoVan.View;
using ElnoVan.ViewModel.BindData;
using ElnoVan.ViewModel.SubViewModel;
using log4net;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Base for view models that collect device information. Subclasses supply StartCollection;
    /// this class owns the progress bar, the wait icons, the auto-refresh pause and the summary
    /// dialogs shown when collection stops.
    /// </summary>
    public abstract class AcquireDataViewModel : ViewModelBase
    {
        /// <summary>
        /// Difine Lock
        /// </summary>
        internal static object m_LockUiUpdate = new object();

        /// <summary>
        /// The lock object is for DB device dictionary manipulation.
        /// </summary>
        internal static object m_LockTmpDBDeviceDict = new object();

        /// <summary>
        /// The lock object is for LAM warnning device list manipulation.
        /// </summary>
        internal static object m_LockLAMWarnningDevices = new object();

        // Log
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The operation state of the UI during processing.
        /// </summary>
        internal enum ProcessingForUIState
        {
            /// <summary>
            /// Set while DoBackgroundWork is refreshing the status summary, so that other
            /// background tasks skip the refresh instead of running it again at the same time.
            /// </summary>
            UpdateStatusSummary,
            None,
        }
        /// <summary>
        /// Data acquisition class
        /// </summary>
        internal AcquireDataModel m_AcquireDataModel = null;

        /// <summary>
        ///  Data binding class for control display
        /// </summary>
        internal BindDataManager m_BindDataManager = null;

        /// <summary>
        /// View object
        /// </summary>
        internal MainWindow m_View;

        /// <summary>
        /// MainViewModel object
        /// </summary>
        internal MainViewModel m_MainVM;

        /// <summary>
        /// DeviceMainView object
        /// </summary>
        internal DeviceMainView m_DeviceView;

        /// <summary>
        /// Total number of devices
        /// </summary>
        internal int m_TotalDevices = 0;

        /// <summary>
        /// Number of acquired devices
        /// </summary>
        internal int m_CollectedDevices = 0;

        /// <summary>
        /// DB device List
        /// </summary>
        internal Dictionary<string, Device> m_TmpDBDeviceDict = null;

        /// <summary>
        /// LAM warnning device List
        /// </summary>
        internal List<string> m_LAMWarnningDevices = new List<string>();

        /// <summary>
        /// The operation state of the UI during processing.
        /// </summary>
        internal ProcessingForUIState m_ProcessingForUIState = ProcessingForUIState.None;

        /// <summary>
        /// Constructor
        /// </summary>
        public AcquireDataViewModel(MainWindow view)
        {
            // Set View
            this.m_View = view;
            // The window's DataContext must already be a MainViewModel with a DeviceMainViewModel;
            // if it isn't, the next line throws NullReferenceException.
            this.m_MainVM = this.m_View.DataContext as MainViewModel;
            this.m_DeviceView = (this.m_View.DataContext as MainViewModel).DeviceMainViewModel.DeviceView;

            // Data acquisition class
            this.m_AcquireDataModel = new AcquireDataModel();
            // These handlers are detached in Cleanup. Handlers left attached would keep this
            // instance alive and let it react to a later run.
            this.m_AcquireDataModel.Collected += new AcquireDataModel.AcquireDataModelEventHandler(this.AcquireDataModel_Collected);
            this.m_AcquireDataModel.Finished += new AcquireDataModel.FinishedAcquireDataModelEventHandler(this.AcquireDataModel_Finished);

            // Data binding class for control display
            this.m_BindDataManager = BindDataManager.Instance;

            // Temporarily backups all DB devices
            this.m_TmpDBDeviceDict = new Dictionary<string, Device>(this.m_BindDataManager.DBDeviceDict);
        }

        /// <summary>
        /// Nullable so that "never started" (null) can be told apart from running (false) and
        /// stopped (true). Stop treats only true as already stopped.
        /// </summary>
        public bool? IsStopped { get; set; }

        /// <summary>
        /// Chooses the follow-up action that Stop runs after collection ends: a firmware check at
        /// startup, or a firmware comparison for the selected device.
        /// </summary>
        public AdditionalOperationsMode AdditionalMode { get; set; }

        /// <summary>
        /// When true, Stop skips the regular-discovery restart prompt. Execute resets it to false.
        /// </summary>
        public bool? IsClosed { get; set; }

        /// <summary>
        /// Processing for execution
        /// </summary>
        public virtual void Execute()
        {
            // case.1-3_44_a offline mode.(execute only searching DB)
            if (BindDataManager.Instance.CurrentNetworkState == BindDataManager.NetworkStateType.Disconnected)
            {
                // In offline mode nothing is collected and no UI state is changed, so Stop's guard
                // on Idle keeps a later Stop from doing anything.
                return;
            }

            // Cleared before the UI is touched so that a Stop fired during start-up is not
            // mistaken for one that already ran.
            IsStopped = false;
            IsClosed = false;

            // Status bar display
            this.m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.AcquireData;
            this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceAcquire, Resources.Index1414);

            // Display progress bar
            this.m_View.cancelButton.Visibility = Visibility.Visible;
            // Set to zero before showing the bar so that a value left over from an earlier run
            // never flashes.
            this.m_View.progressBar.Value = 0;
            this.m_View.progressBar.Visibility = Visibility.Visible;
            // The timer checkbox stays disabled while collection runs; Stop enables it again only
            // for users without functional limitations.
            this.m_View.UseTimer.IsEnabled = false;
            // Pumps the dispatcher so the cancel button and progress bar are drawn before
            // StartCollection blocks the UI thread.
            DoEvents();

            // Stop of automatic refreshing
            if (this.m_View.UseTimer.IsChecked.GetValueOrDefault())
            {
                // Auto-refresh is paused so the timer cannot start a second collection over this
                // one. Stop restarts it if the box is still checked.
                StopAutoRefresh();
            }

            // Start of information acquisition
            StartCollection();

            // This line runs after StartCollection has returned, so the "Start" entry may be
            // logged after some collection events.
            logger.Info(@"[Device] Acquire Device Information Start");
        }

        /// <summary>
        /// Stop processing
        /// </summary>
        public void Stop(bool isError)
        {
            // If IsStopped == true, skip Stop process.
            if (IsStopped.GetValueOrDefault() == true || this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
            {
                // Makes Stop idempotent. The cancel button, the Finished event and a failed DB
                // registration can all call it, and only the first call does any work.
                return;
            }

            // View
            this.m_View.cancelButton.Visibility = Visibility.Hidden;
            // The bar is hidden before its value is reset, so the user never sees it drop to zero.
            this.m_View.progressBar.Visibility = Visibility.Hidden;
            this.m_View.progressBar.Value = 0;
            // Users with functional limitations keep the timer checkbox disabled after collection.
            if (EDAConstants.FunctionalLimitationsForNormalUser == false)
            {
                this.m_View.UseTimer.IsEnabled = true;
            }
            // Pumps the dispatcher so the hidden controls are redrawn before the possibly slow
            // teardown calls below.
            DoEvents();

            // The model is null after a previous Cleanup. In that case the stop and the clear of
            // the DB dictionary are both skipped.
            if (null != this.m_AcquireDataModel)
            {
                // Halt of processing
                this.m_AcquireDataModel.StopAcquire();

                // Release of resources
                Cleanup();
            }

            // Apply the group in which members are registered to automatic grouping  
            isError |= AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList() == false; //#Mantis51194

            // Option settings are reloaded after collection. A non-normal result code is reported
            // through the same error dialog as the other failures.
            EDAComClient client = EDAComClient.GetInstance();
            if (client != null)
            {
                int actionCode;
                isError |= (int)client.GetOptionSettings(out actionCode) != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL;
            }

            // Status bar display
            this.m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Idle;
            // Clears wait icons for devices that never reported back, which happens when the run
            // was cancelled.
            ResetWaitState();
            this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceAcquire, String.Empty);
            this.m_DeviceView.UpdateStatusSummary();
            DoEvents();

            // set flag
            this.IsStopped = true;

            // Restart automatic refreshing
            if (this.m_View.UseTimer.IsChecked.GetValueOrDefault())
            {
                // Restarts only if the box is still checked. StartAutoRefresh retries once if a
                // timer is already present.
                StartAutoRefresh();
            }

            if (isError)
            {
                // This dialog is modal, so every step below waits until the user closes it.
                MessageBox.Show(this.m_View,
                                        Resources.Index542,
                                        BindDataManager.Instance.ApplicationTitle,
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Error);
            }

            //Show only once
            bool showLAMWarnningDevices = false;
            // The list is drained under the lock so the authentication warning appears at most
            // once per batch of changes, even if collected events are still adding to it.
            lock (m_LockLAMWarnningDevices)
            {
                if (this.m_LAMWarnningDevices.Count > 0)
                {
                    // The list is cleared even when the user has functional limitations and sees
                    // no dialog, so those entries are dropped.
                    showLAMWarnningDevices = true;
                    this.m_LAMWarnningDevices.Clear();
                }
            }

            if (showLAMWarnningDevices && (EDAConstants.FunctionalLimitationsForNormalUser == false))
            {
                string caption = string.Format(Resources.Index2353, string.Format("{0} / {1}", Resources.Index2361, Resources.PANE_AUTHFUNCSETTINGS));
                string contents = string.Format(Resources.Index2321, Resources.Index204);

                MessageWindow m = new MessageWindow(m_View, BindDataManager.Instance.ApplicationTitle, string.Format("{0}\r\n\r\n{1}", caption, string.Format(Resources.Index2354, string.Format("{0} / {1}", Resources.Index2361, Resources.Index2706), Resources.Index204)), contents);
                // A true dialog result opens the password manager page of the options.
                if (m.ShowDialog().GetValueOrDefault())
                {
                    // This opens the options on the page where the changed devices' passwords can
                    // be entered.
                    m_MainVM.ExecuteOnOption(OptionViewModel.OptionPageIndex.PASSWORD_MANAGER);
                }
            }

            if (AdditionalMode == AdditionalOperationsMode.StartUp)
            {
                //----------------------------------------------------------------
                // [Case Startup and Update Is done but Collect is not done] 
                //----------------------------------------------------------------
                // Procedure
                // 1. The software startup.    ⇒Internet access:ALLOW, Update button:Displayed.
                // 2. ”Device every the time of the starting time” : ON.
                // 3. Click the update button on the home menu.
                // 4. You have to check the latest firmware in the product list.
                OptionSettings optionSettings = OptionSettings.GetInstance();
                // The startup firmware check runs only when internet access is allowed, the update
                // button is enabled, the latest-firmware check is on and collect-at-boot is on.
                if (optionSettings.SiteAccess.AllowInternetAccess == (int)EDAComClient.SystemParameter.Permit.ALLOW
                    && optionSettings.SiteAccess.EnableUpdateButton == 1
                    && optionSettings.SiteAccess.CheckDeviceFirmwareLatest == OptionSettingPageInternetAccess.ON
                    && optionSettings.DeviceMenu.CollectAtBoot == OptionSettingPageDevice.ON)
                {
                    // Simulates the key tip of the firmware-confirmation command, so it runs the
                    // same path as a user click.
                    this.m_View.ConfFirm.OnKeyTipPressed();
                }
            }
            else if (AdditionalMode == AdditionalOperationsMode.FWUpdate)
            {
                // Both the selected row and its temp-data entry are used without a null check. The
                // FWUpdate mode expects a device to be selected and its ID to be a key in
                // DeviceTmpDataDict.
                DataGridDevice device = m_DeviceView.MainDataGrid_Extend.SelectedItem as DataGridDevice;
                DeviceTmpData tmpData = BindDataManager.Instance.DeviceTmpDataDict[device.DeviceID];
                // When either version is unknown, the "update available" style message is shown
                // and nothing is recorded.
                if (string.IsNullOrEmpty(device.FirmwareVersion) 
                    || string.IsNullOrEmpty(tmpData.LatestFirmwareVersion))
                {
                    MessageBox.Show(Resources.Index573, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                    return;
                }

                // The comparison is by substring in either direction, so one version string that
                // contains the other counts as up to date.
                if (tmpData.LatestFirmwareVersion.Contains(device.FirmwareVersion) 
                    || device.FirmwareVersion.Contains(tmpData.LatestFirmwareVersion))
                {
                    //The latest firmware version is already used.
                    BindDataManager.Instance.SetFWVersionInfo(device.DeviceID, isUpdated: false);
                    // The FWUpdate branch returns before the regular-discovery check and the "End"
                    // log entry.
                    MessageBox.Show(Resources.Index570, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                    return;
                }

                // Shown when both versions are known and neither contains the other.
                MessageBox.Show(Resources.Index573, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                return;
            }

            // Reaching this point means the collection was started while a regular discovery was
            // running.
            RegularDiscoveryViewModel regularDiscoveryViewModel = RegularDiscoveryViewModel.Instance;
            if (regularDiscoveryViewModel != null)
            {
                // If the window is closing, the restart prompt and the application restart are
                // skipped.
                if (false == IsClosed.GetValueOrDefault()
                    && regularDiscoveryViewModel.IsExecutingDiscover)
                {
	                // The flag is cleared before the modal dialog so that re-entry during the
	                // dialog does not trigger a second restart.
	                regularDiscoveryViewModel.IsExecutingDiscover = false;
	                MessageBox.Show(m_View,
	                                string.Format(Resources.Index2814, Resources.Index2805) + "\n" + Resources.Index1320,
	                                BindDataManager.Instance.ApplicationTitle,
	                                MessageBoxButton.OK, MessageBoxImage.Information);
	                // The ND setting process is ended before the application restarts.
	                NdSettingProcess.GetInstance().ExitNdSetting();
                    App.Application_Restart();
                }
            }

            logger.Info(@"[Device] Acquire Device Information End");
        }

        /// <summary>
        /// Start information acquisition
        /// </summary>
        internal virtual void StartCollection()
        {
            // implement in child classes
        }

        /// <summary>
        /// Resource release
        /// </summary>
        private void Cleanup()
        {
            // Cleanup runs only from Stop, and only while the model is non-null. It detaches the
            // same handler types that the constructor attached.
            if (null != this.m_AcquireDataModel)
            {
                this.m_AcquireDataModel.Collected -= new AcquireDataModel.AcquireDataModelEventHandler(this.AcquireDataModel_Collected);
                this.m_AcquireDataModel.Finished -= new AcquireDataModel.FinishedAcquireDataModelEventHandler(this.AcquireDataModel_Finished);
                // After this Stop cannot call StopAcquire again, and no later Collected or
                // Finished event reaches this instance.
                this.m_AcquireDataModel = null;
            }

            lock (m_LockTmpDBDeviceDict)
            {
                // This clears the constructor's backup, not BindDataManager.DBDeviceDict. Collected
                // events that arrive later find no key and return early.
                this.m_TmpDBDeviceDict.Clear();
            }
        }

        /// <summary>
        /// Update the progress bar
        /// </summary>
        /// <param name="iTotal">Total number of acquire device</param>
        /// <param name="iCollected">Number of device acquisition completed</param>
        private void UpdateProgressBar(int iTotal, int iCollected)
        {
            // The values are converted to double so the division keeps its fraction. For example,
            // 3 of 8 devices gives 37.5 rather than 0.
            double dTotal = (double)iTotal;
            double dCollected = (double)iCollected;

            Action action = () =>
                {
                    // With zero total devices, 0/0 is NaN and any other count gives Infinity; the
                    // bar receives that value.
                    this.m_View.progressBar.Value = dCollected / dTotal * 100;
                };

            // The Collected event runs on a worker thread, so the progress bar is updated through
            // the dispatcher.
            BackgroundBeginInvoke(action);
        }

        /// <summary>
        /// AcquireDataModel.Collected Event handler
        /// </summary>
        private void AcquireDataModel_Collected(object sender, AcquireDataModel.AcquireDataModelEventArgs e)
        {
            // Set DeviceInformation if DeviceID is wait or set status
            string deviceId = e.deviceId;
            Device device = e.device;

            // Events with no device ID or no device object are ignored. They do not advance the
            // progress bar either.
            if (!string.IsNullOrEmpty(deviceId) && device != null)
            {
                // Registration runs outside every lock because it is a service round trip.
                if (SetDeviceInfoToService(device) == false)
                {
                    // Unable to register in DB
                    Action action = () =>
                    {
                        // Checked again on the UI thread, because another path may have stopped
                        // collection after the action was queued.
                        if (this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
                        {
                            // Returning here also skips the wait-icon reset and the refocus below.
                            return;
                        }

                        // Processing to stop
                        Stop(true);

                        // Collected == true if ErrorCode is "0002:Time out" or "0006:Unknown protocol"
                        ArrayList itemList = new ArrayList(this.m_DeviceView.MainDataGrid_Extend.Items);
                        // The items are copied before the lock and iterated from the copy, so
                        // updating the wait state does not change the collection being enumerated.
                        lock (m_LockUiUpdate)
                        {
                            foreach (DataGridDevice data in itemList)
                            {
                                //If you've marked a device as Potential(?) and then you select Get Info again, no waiting icon is displayed for that device.
                                if (data != null) //#Mantis51167
                                {
                                    if (data.IsWaitState == true)
                                    {
                                        this.m_BindDataManager.SetWaitState(data.DeviceID, false);
                                    }
                                }
                            }
                        }

                        // Keeps keyboard focus on the current row after the grid refresh.
                        this.m_DeviceView.SelectAndFocusCurrentItemDeviceList();
                    };
                    BackgroundBeginInvoke(action);
                }
                else
                {
                    // The locks are always taken in the same order, UI then DB dictionary then
                    // warning list, as in Stop and ResetWaitState, so they cannot deadlock one
                    // another.
                    lock (m_LockUiUpdate)
                    {
                        // Events that arrive after Stop are dropped. They neither update the DB
                        // nor advance the progress.
                        if (this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
                        {
                            return;
                        }

                        lock (m_LockTmpDBDeviceDict)
                        {
                            // Devices missing from the DB backup are skipped completely, so they
                            // never clear their wait icon or advance the progress bar.
                            if (!m_TmpDBDeviceDict.ContainsKey(device.DeviceId))
                            {
                                return;
                            }

                            //Log Historical output control settings are possibly changed by any other users of the EDA. 
                            OptionSettings optionSettings = OptionSettings.GetInstance();
                            // Checked only when local authentication management is enabled and
                            // job-log collection is permitted.
                            if (optionSettings.LocalAuthenticationSettings.EnableLocalAuthenticationSettings == 1
                                && optionSettings.DeviceDataCollection.CollectJobLog == OptionSettingPageputLogAccept.PERMIT)
                            {
	                            // 40 is bits 3 and 5 (8 + 32). A change in either bit compared
	                            // with the stored DB copy is treated as a change in authentication
	                            // state.
	                            int BIT_LOCAL_AUTHENTICATION = 40;//bit3(Device) bit5(LAM-ON)
	                            // The indexer is safe here because the ContainsKey check above ran
	                            // under the same lock.
	                            if ((m_TmpDBDeviceDict[device.DeviceId].AdditionalInformation & BIT_LOCAL_AUTHENTICATION) != (device.AdditionalInformation & BIT_LOCAL_AUTHENTICATION))
	                            {
                                    // A warning is queued only if the new state has local
                                    // authentication enabled. Turning it off does not warn.
                                    if (DeviceFunctionUtility.IsLocalAuthenticationEnabledDevice(device.AdditionalInformation)
                                        || DeviceFunctionUtility.IsScannerLocalAuthenticationEnabledDevice(device.AdditionalInformation))
                                    {
                                        lock (m_LockLAMWarnningDevices)
                                        {
                                            // A device can be added twice if it reports twice;
                                            // Stop only checks the count, so duplicates do no
                                            // harm.
                                            this.m_LAMWarnningDevices.Add(device.DeviceId);
                                        }
	                                }
	                            }
                            }

                            // Update Exists DB Device
                            if (this.m_TmpDBDeviceDict[device.DeviceId].Ip == device.Ip)
                            {
                                // IP address/host name has not changed
                                this.m_BindDataManager.SetDBDevice(device, renew: false);
                            }
                            else
                            {
                                // IP address has changed
                                this.m_BindDataManager.SetDBDevice(device, renew: true);
                                // Logged only when the address changed, because that is the case
                                // that renews the DB entry.
                                logger.Info(string.Format(@"[Device] Update [MAC:{0}, IP:{1}]",
                                    device.Mac, device.Ip));
                            }
                        }

                        // Collection success or failure has caused, release of wait state
                        this.m_BindDataManager.SetWaitState(deviceId, false);

                        // Update progress bar
                        this.m_CollectedDevices++;
                        // Runs only for devices that are in the DB backup. If some devices are not
                        // in it, the bar ends below 100% and Stop hides it.
                        UpdateProgressBar(this.m_TotalDevices, this.m_CollectedDevices);
                    }

                    // The status summary and the image download run off the event thread so that
                    // collection is not held up.
                    Task.Factory.StartNew(() =>
                    {
                        // This task reads the UI state without a lock, so it may run after Stop
                        // has finished.
                        DoBackgroundWork(device);
                    });
                }
            }
        }

        /// <summary>
        /// Process after acquiring device information by background thread.
        /// </summary>
        /// <param name="device">Device information acquired from server.</param>
        private void DoBackgroundWork(Device device)
        {
            // Processing to stop
            if (this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
            {
                // Every device is dropped once collection has stopped.
                return;
            }

            // The IP is shown only while the cancel button is visible, that is while the progress
            // bar is showing. This runs on a pool thread, so the controls are read and updated
            // through the view's dispatcher.
            if (this.m_BindDataManager.ExecutingCommand != BindDataManager.ExcutingCommandType.Idle &&
                (Visibility)this.m_View.Dispatcher.Invoke(new Func<Visibility>(() => this.m_View.cancelButton.Visibility)) == Visibility.Visible &&
                device.CollectedStatus == CollectedStatusCode.DISCOVER)
            {
                UpdateStatusText(device.Ip);
            }

            // This test and the set below are not atomic. Two tasks can both see None and both
            // update the summary, which does no harm.
            if (this.m_ProcessingForUIState == ProcessingForUIState.None)
            {
                this.m_ProcessingForUIState = ProcessingForUIState.UpdateStatusSummary;
                this.m_View.Dispatcher.Invoke(new Action(() => this.m_DeviceView.UpdateStatusSummary()));
                this.m_ProcessingForUIState = ProcessingForUIState.None;
            }
            
            // Unit images are downloaded only for devices that are in the DISCOVER state.
            if (device.CollectedStatus == CollectedStatusCode.DISCOVER)
            {
                // Download images of Unit like consumable images.
                this.m_BindDataManager.DownloadDeviceUnitImage(device.DeviceId);
            }
        }

        /// <summary>
        /// AcquireDataModel.Finished Event handler
        /// </summary>
        private void AcquireDataModel_Finished(object sender, AcquireDataModel.FinishedAcquireDataModelEventArgs e)
        {
            // Wait icons are cleared under the UI lock so a Collected handler running at the same
            // time cannot set them again in between.
            lock (m_LockUiUpdate)
            {
                // The WaitState of all device data of the DataGrid
                foreach (DataGridDevice data in this.m_BindDataManager.DeviceListRefererDate)
                {
                    if (data != null)
                    {
                        this.m_BindDataManager.SetWaitState(data.DeviceID, false);
                    }
                }

                // Stop event
                Action action = () =>
                {
                    // Completion is not treated as an error; errors from the auto-sort commit or
                    // from reading option settings can still set it inside Stop.
                    bool isError = false;

                    Stop(isError);

                    this.m_DeviceView.SelectAndFocusCurrentItemDeviceList();
                };
                // This call is made while the lock is held, but the queued Stop runs later on the
                // UI thread and takes its own locks.
                BackgroundBeginInvoke(action);
            }
        }

        /// <summary>
        /// Release of wait state
        /// </summary>
        private void ResetWaitState()
        {
            // Clears every row, including rows that were never part of this run.
            lock (m_LockUiUpdate)
            {
                // The WaitState of all device data of the DataGrid
                foreach (DataGridDevice data in this.m_BindDataManager.DeviceListRefererDate)
                {
                    if (data != null)
                    {
                        this.m_BindDataManager.SetWaitState(data.DeviceID, false);
                    }
                }
            }
        }

        /// <summary>
        /// Start of automatic refreshing
        /// </summary>
        private void StartAutoRefresh()
        {
            // GetInstance creates the singleton with this window the first time; after that the
            // window argument is ignored.
            var autoRefreshViewModel = AutoRefreshDeviceListViewModel.GetInstance(this.m_View);

            // False means a timer already exists or the settings could not be read. Stopping and
            // starting again replaces any existing timer; if the settings are bad, the second
            // start also fails and nothing reports it.
            if (autoRefreshViewModel.StartAutoRefresh() == false)
            {
                // When I call the start process of the auto refresh once again, 
                // will operate it normally I again generate the object.
                autoRefreshViewModel.StopAutoRefresh();
                autoRefreshViewModel.StartAutoRefresh();
            }
        }

        /// <summary>
        /// Stop of automatic refreshing
        /// </summary>
        private void StopAutoRefresh()
        {
            // If auto-refresh was never started, this only clears the IsTriggered flag.
            var autoRefreshViewModel = AutoRefreshDeviceListViewModel.GetInstance(this.m_View);

            autoRefreshViewModel.StopAutoRefresh();
        }

        /// <summary>
        /// Register device information to service
        /// </summary>
        /// <param name="device">Device información</param>
        private bool SetDeviceInfoToService(Device device)
        {
            // Null stands for "no client". It never equals the normal result code, so registration
            // counts as failed.
            int? result = null;

            EDAComClient client = EDAComClient.GetInstance();
            if (client != null)
            {
                // The device is passed by reference, so the service may replace the local copy.
                // The caller keeps its own reference.
                result = client.SetDeviceInformation(ref device, false);
            }

            if (result == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Shows the IP currently being collected. The "NotSet" marker is replaced with a localized
        /// text.
        /// </summary>
        private void UpdateStatusText(string ip)
        {
            Action action = () =>
            {
                // This compares with the literal string "NotSet", so an empty or null IP is shown
                // as is.
                if (ip == "NotSet")
                {
                    this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceAcquire,
                        string.Format(Resources.Index116 + @":{0}", Resources.Index1037));
                }
                else
                {
                    this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceAcquire,
                        string.Format(Resources.Index116 + @":{0}", ip));
                }
            };
            BackgroundBeginInvoke(action);
        }
    }
}
