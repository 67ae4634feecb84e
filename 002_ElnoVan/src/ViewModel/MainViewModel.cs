using ElnoVan.Common;
using ElnoVan.View;
using System.Windows;
using System.Windows.Input;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// View model of the main window: the commands of its menu and the view models of its views.
    /// Each area's commands and view models stand in a block of their own below.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {

        public MainViewModel(MainWindow view)
        {
            View = view;
            DeviceMainViewModel = new DeviceMainViewModel(this);

            RefreshCommand = new RelayCommand(obj => View.LoadFromAgent(), obj => BindDataManager.IsIdle);
            ExitCommand = new RelayCommand(obj => View.Close());

            // device jobs
            EditDeviceDataCommand = new RelayCommand(obj => new EditDeviceDataWindow(View, new System.Collections.ArrayList(DeviceView.MainDataGrid_Extend.SelectedItems)).ShowDialog(), obj => BindDataManager.IsIdle && HasSelectedDevices);
            DeleteDeviceCommand = new RelayCommand(obj => new DeleteDeviceViewModel(View).Execute(), obj => BindDataManager.IsIdle && HasSelectedDevices);
            UndoCommand = new RelayCommand(obj => UndoRedoViewModel.GetInstance(View).Undo(), obj => BindDataManager.IsIdle && UndoRedoViewModel.GetInstance(View).CanUndo);
            RedoCommand = new RelayCommand(obj => UndoRedoViewModel.GetInstance(View).Redo(), obj => BindDataManager.IsIdle && UndoRedoViewModel.GetInstance(View).CanRedo);
            View.UseTimer.Checked += (sender, e) => AutoRefreshDeviceListViewModel.GetInstance(View).StartAutoRefresh();
            View.UseTimer.Unchecked += (sender, e) => AutoRefreshDeviceListViewModel.GetInstance(View).StopAutoRefresh();
            DiscoverCommand = new RelayCommand(obj => ExecuteDiscover(), obj => BindDataManager.IsIdle);
            AddDeviceCommand = new RelayCommand(obj => new AddDeviceViewModel(View).Execute(), obj => BindDataManager.IsIdle);
            NewDeviceCommand = new RelayCommand(obj => new NewDeviceViewModel(View).Execute(true), obj => BindDataManager.IsIdle);
            OpenFileAddCommand = new RelayCommand(obj => ExecuteOpenFile(OpenFileViewModel.InputMode.Add), obj => BindDataManager.IsIdle);
            OpenFileReplaceCommand = new RelayCommand(obj => ExecuteOpenFile(OpenFileViewModel.InputMode.Replace), obj => BindDataManager.IsIdle);
            AcquireDataAllCommand = new RelayCommand(obj => ExecuteAcquireDataAll(), obj => BindDataManager.IsIdle);
            AcquireDataGroupCommand = new RelayCommand(obj => ExecuteAcquireData(new AcquireDataForGroupViewModel(View)), obj => BindDataManager.IsIdle);
            AcquireDataSelectedCommand = new RelayCommand(obj => ExecuteAcquireData(new AcquireDataForSelectedDevicesViewModel(View)), obj => BindDataManager.IsIdle && HasSelectedDevices);
            View.cancelButton.Command = new RelayCommand(obj => ExecuteCancel());
            View.Loaded += (sender, e) => StartDeviceJobs();

            // groups/presets
            CreateGroupCommand = new RelayCommand(obj => ShowGroupCreationWindow(DeviceGroupCommand.Add),
                obj => BindDataManager.IsIdle && new GroupCreationViewModel().IsNotMaxGroupCount);
            EditGroupCommand = new RelayCommand(obj => ShowGroupCreationWindow(DeviceGroupCommand.Edit),
                obj => BindDataManager.IsIdle && IsUserGroupSelected());
            DeleteGroupCommand = new RelayCommand(obj => DeleteSelectedGroup(), obj => BindDataManager.IsIdle && IsUserGroupSelected());
            EditGroupMemberCommand = new RelayCommand(obj => EditSelectedGroupMember(),
                obj => BindDataManager.IsIdle && IsUserGroupSelected() && !DeviceGroup.SelectedItem.AutoFlag);
            ShowBelongingGroupsCommand = new RelayCommand(
                obj => new BelongingGroupsWindow(View, ((DataGridDevice)DeviceView.MainDataGrid_Extend.SelectedItem).DeviceID).ShowDialog(),
                obj => DeviceView != null && DeviceView.MainDataGrid_Extend.SelectedItem is DataGridDevice);
            ApplyPresetViewCommand = new RelayCommand(obj => ApplyColumns(((PresetViewData)obj).Data), obj => obj is PresetViewData);
            AddPresetViewCommand = new RelayCommand(obj =>
            {
                var data = new PresetViewData() { Data = GetShownColumns().ToArray() };
                new AddPresetWindow(ref data, AddPresetWindowMode.Add) { Owner = View }.ShowDialog();
            });
            EditPresetViewCommand = new RelayCommand(obj => new EditPresetWindow() { Owner = View }.ShowDialog());
            ChooseColumnsCommand = new RelayCommand(obj =>
            {
                var fields = GetShownColumns();
                if (new ColumnChooser(ref fields) { Owner = View }.ShowDialog() == true)
                {
                    ApplyColumns(fields.ToArray());
                }
            });
            // The device list starts with the default view, once the window has loaded the views.
            View.Loaded += (sender, e) =>
            {
                PresetViewData defaultView = BindDataManager.CustomViewList.GetDefaultView();
                if (defaultView != null)
                {
                    ApplyColumns(defaultView.Data);
                }
            };

            // alerts
            RegisteredAlertsCommand = new RelayCommand(
                obj => new RegisteredAlertsWindow(View, DeviceGroup.SelectedItem.GroupID).ShowDialog(),
                obj => DeviceGroup.SelectedItem != null);

            // configuration
            ApplyTemplateCommand = new RelayCommand(obj => ExecuteApplyTemplate(), obj => BindDataManager.IsIdle);
            AutoApplyTemplateCommand = new RelayCommand(obj => new ConfigAutoApplyTemplateViewModel(this).Execute(), obj => BindDataManager.IsIdle);
            DuplicateTemplateCommand = new RelayCommand(obj => ConfigMainViewModel.DuplicateTemplate(), obj => BindDataManager.IsIdle && SelectedTemplate != null);
            BackupTemplateCommand = new RelayCommand(obj => ConfigMainViewModel.BackupTemplate(), obj => BindDataManager.IsIdle && ConfigMainViewModel != null);
            ImportTemplateCommand = new RelayCommand(obj => ConfigMainViewModel.ImportTemplate(), obj => BindDataManager.IsIdle && ConfigMainViewModel != null);
            DeleteTemplateCommand = new RelayCommand(obj => ConfigMainViewModel.DeleteTemplate(), obj => BindDataManager.IsIdle && SelectedTemplate != null);
            DeleteConfigLogCommand = new RelayCommand(obj => ConfigMainViewModel.DeleteLog(), obj => BindDataManager.IsIdle && ConfigMainViewModel != null && View.ConfigMainViewControl.GridConfigLogList.SelectedItem != null);
            CreateTemplateCommand = new RelayCommand(obj => ExecuteCreateTemplate(), obj => BindDataManager.IsIdle);
            EditTemplateCommand = new RelayCommand(obj => ExecuteEditTemplate(), obj => BindDataManager.IsIdle && SelectedTemplate != null);
            SaveAsTemplateCommand = new RelayCommand(obj => ExecuteSaveAsTemplate(), obj => BindDataManager.IsIdle);
            DeviceSettingCommand = new RelayCommand(obj => RunNdSetting(() => { var viewModel = new CallSelectedDeviceSettingViewModel(View); m_RunningNdSetting = viewModel; viewModel.Execute(); }), obj => BindDataManager.IsIdle && HasSelectedDevices);
            BatchSettingCommand = new RelayCommand(obj => RunNdSetting(() => { var viewModel = new CallBatchSettingViewModel(View); m_RunningNdSetting = viewModel; viewModel.Execute(); }), obj => BindDataManager.IsIdle && HasSelectedDevices);
            EditDeviceUserCommand = new RelayCommand(obj => RunNdSetting(() => { var viewModel = new CallEditDeviceUserViewModel(View, ((DataGridDevice)DeviceView.MainDataGrid_Extend.SelectedItem).AdditionalInformation); m_RunningNdSetting = viewModel; viewModel.Execute(); }), obj => BindDataManager.IsIdle && HasSelectedDevices);

            // reports

            // firmware
            ConfirmFirmwareCommand = new RelayCommand(obj => new SubViewModel.FWUpdateViewModel(View).ShowDialog(SubViewModel.UPDATEMODE.CONFIRM), obj => BindDataManager.IsIdle);
            FWUpdateListCommand = new RelayCommand(obj => new FWUpdateListWindow(this) { Owner = View }.ShowDialog(), obj => BindDataManager.IsIdle);

            // options
            OptionCommand = new RelayCommand(obj => ExecuteOnOption(OptionViewModel.OptionPageIndex.NONE));
            SendTestMailCommand = new RelayCommand(obj => ExecuteSendTestMail());
            AppUpdateCommand = new RelayCommand(obj => new AppUpdateViewModel().Execute());
            Option.TokenStatusViewModel.GetInstance(View).StartTokenStatusTimer();
        }

        public MainWindow View { get; private set; }

        public string ApplicationTitle
        {
            get { return BindDataManager.ApplicationTitle; }
        }

        /// <summary>
        /// The client's data the main window binds to (group tree, status text).
        /// </summary>
        public BindDataManager BindDataManager
        {
            get { return BindDataManager.Instance; }
        }

        public DeviceMainViewModel DeviceMainViewModel { get; private set; }

        public DeviceMainView DeviceView
        {
            get { return DeviceMainViewModel.DeviceView; }
        }

        /// <summary>
        /// Loads the devices, groups and views from the agent again.
        /// </summary>
        public ICommand RefreshCommand { get; private set; }

        public ICommand ExitCommand { get; private set; }

        // device jobs
        public ICommand EditDeviceDataCommand { get; private set; }

        public ICommand DeleteDeviceCommand { get; private set; }

        public ICommand UndoCommand { get; private set; }

        public ICommand RedoCommand { get; private set; }

        public ICommand DiscoverCommand { get; private set; }

        public ICommand AddDeviceCommand { get; private set; }

        /// <summary>
        /// Deletes every device so that they can be registered anew.
        /// </summary>
        public ICommand NewDeviceCommand { get; private set; }

        public ICommand OpenFileAddCommand { get; private set; }

        public ICommand OpenFileReplaceCommand { get; private set; }

        public ICommand AcquireDataAllCommand { get; private set; }

        public ICommand AcquireDataGroupCommand { get; private set; }

        public ICommand AcquireDataSelectedCommand { get; private set; }

        /// <summary>
        /// The discovery started from the main window (menu or add-device dialog); the cancel button stops it.
        /// </summary>
        public DiscoverViewModel RunningDiscover { get; set; }

        private OpenFileViewModel m_RunningOpenFile;

        private AcquireDataViewModel m_RunningAcquireData;

        private bool HasSelectedDevices
        {
            get { return DeviceView != null && DeviceView.MainDataGrid_Extend.SelectedItems.Count > 0; }
        }

        /// <summary>
        /// Manual discovery. A regular discovery that is on is held off until it ends (DiscoverViewModel
        /// turns it on again).
        /// </summary>
        private void ExecuteDiscover()
        {
            RunningDiscover = new DiscoverViewModel(View);
            OptionSettings optionSettings = OptionSettings.GetInstance();
            if (optionSettings.RegularDiscovery.IsEnableRegularDiscovery == (int)OptionSettings.DataManager.RegularDiscoveryData.RegularDiscoveryFlag.Enable)
            {
                RegularDiscoveryViewModel regularDiscovery = RegularDiscoveryViewModel.Instance;
                if (regularDiscovery != null)
                {
                    regularDiscovery.StopRegularDiscovery();
                    regularDiscovery.SkipDiscover = true;
                }
                optionSettings.RegularDiscovery.IsEnableRegularDiscovery = (int)OptionSettings.DataManager.RegularDiscoveryData.RegularDiscoveryFlag.Disable;
                int result;
                EDAComClient.GetInstance().SetOptionSettings(out result);
                RunningDiscover.SkipRegularDiscovery = true;
            }
            RunningDiscover.Execute();
        }

        private void ExecuteOpenFile(OpenFileViewModel.InputMode mode)
        {
            m_RunningOpenFile = new OpenFileViewModel(View, mode);
            m_RunningOpenFile.Execute();
        }

        /// <summary>
        /// Collects every device's data after the user confirms; a start by the auto-refresh timer
        /// asks nothing.
        /// </summary>
        private void ExecuteAcquireDataAll()
        {
            AutoRefreshDeviceListViewModel autoRefresh = AutoRefreshDeviceListViewModel.Instance;
            if ((autoRefresh == null || !autoRefresh.IsTriggered) && new StartUpdateAllWindow(View).ShowDialog() != true)
            {
                return;
            }
            ExecuteAcquireData(new AcquireDataForAllDevicesViewModel(View));
        }

        private void ExecuteAcquireData(AcquireDataViewModel acquireData, AdditionalOperationsMode mode = AdditionalOperationsMode.Normal)
        {
            acquireData.AdditionalMode = mode;
            m_RunningAcquireData = acquireData;
            acquireData.Execute();
        }

        /// <summary>
        /// Stops the running discovery, file import or acquisition (the status bar's cancel button).
        /// </summary>
        private void ExecuteCancel()
        {
            switch (BindDataManager.ExecutingCommand)
            {
                case BindDataManager.ExcutingCommandType.Discover:
                    if (RunningDiscover != null)
                    {
                        RunningDiscover.IsCancel = true;
                        RunningDiscover.Stop(false);
                    }
                    RegularDiscoveryViewModel regularDiscovery = RegularDiscoveryViewModel.Instance;
                    if (regularDiscovery != null && regularDiscovery.IsTriggered)
                    {
                        regularDiscovery.IsCancel = true;
                        regularDiscovery.DiscoverStop(true, false);
                    }
                    break;
                case BindDataManager.ExcutingCommandType.OpenFile:
                    if (m_RunningOpenFile != null)
                    {
                        m_RunningOpenFile.IsCancel = true;
                        m_RunningOpenFile.Stop(false);
                    }
                    break;
                case BindDataManager.ExcutingCommandType.AcquireData:
                    foreach (object acquireData in new object[] { m_RunningAcquireData, DeviceView.AquireNewDetectedDevicesDataObject, DeviceView.AcquireRegularDiscoverDevicesDataObject })
                    {
                        if (acquireData is AcquireDataViewModel)
                        {
                            ((AcquireDataViewModel)acquireData).Stop(false);
                        }
                    }
                    break;
                case BindDataManager.ExcutingCommandType.ApplyTemplate:
                case BindDataManager.ExcutingCommandType.Setting:
                case BindDataManager.ExcutingCommandType.BatchSetting:
                case BindDataManager.ExcutingCommandType.EditDeviceUser:
                    StopNdSetting();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Once the window has loaded its devices and the option settings (MainWindow.LoadFromAgent):
        /// the periodic device-list update, the regular discovery's schedule, the configuration
        /// program's helper (NdSettingProcess, ready when a job asks) and, when the option asks for
        /// it, the collection of every device's data at start-up.
        /// </summary>
        private void StartDeviceJobs()
        {
            DeviceListPeriodicUpdater.Instance.StartUpdateProcess(DeviceListPeriodicUpdater_UpdateDevice);
            RegularDiscoveryViewModel.GetInstance(View).ClientExecute();
            NdSettingProcess.GetInstance();
            if (OptionSettings.GetInstance().DeviceMenu.CollectAtBoot == OptionSettingPageDevice.ON && BindDataManager.IsIdle)
            {
                ExecuteAcquireData(new AcquireDataForAllDevicesViewModel(View), AdditionalOperationsMode.StartUp);
            }
        }

        /// <summary>
        /// Writes the IP addresses and firmware versions the periodic update read into the device list.
        /// </summary>
        private void DeviceListPeriodicUpdater_UpdateDevice(object sender, DeviceListPeriodicUpdater.UpdateDeviceEventArgs e)
        {
            BackgroundBeginInvoke(() =>
            {
                foreach (DeviceListPeriodicUpdater.DeviceUpdateInfo info in e.newDevice)
                {
                    Mivolix.EDAdmin.ComLib.Dto.Device.Device device = BindDataManager.GetDBDeviceData(info.devId);
                    if (device == null)
                    {
                        continue;
                    }
                    bool changed = false;
                    if (!string.IsNullOrEmpty(info.Ip) && device.Ip != info.Ip)
                    {
                        device.Ip = info.Ip;
                        changed = true;
                    }
                    if (!string.IsNullOrEmpty(info.displayFwVersion) && device.FirmwareVersion != info.displayFwVersion)
                    {
                        device.FirmwareVersion = info.displayFwVersion;
                        changed = true;
                    }
                    if (changed)
                    {
                        BindDataManager.SetDBDevice(device, true);
                    }
                }
                DeviceListPeriodicUpdater.Instance.Finished_UpdateCallback();
            });
        }

        // groups/presets

        /// <summary>
        /// A new group (GroupCreationWindow), under the selected group; at most 2000 groups.
        /// </summary>
        public ICommand CreateGroupCommand { get; private set; }

        /// <summary>
        /// Name, parent and auto-sorting conditions of the selected user group.
        /// </summary>
        public ICommand EditGroupCommand { get; private set; }

        /// <summary>
        /// Deletes the selected user group and the groups below it.
        /// </summary>
        public ICommand DeleteGroupCommand { get; private set; }

        /// <summary>
        /// Chooses the members of the selected user group (SelectGroupMemberSettings); an
        /// auto-sorting group takes its members from its conditions.
        /// </summary>
        public ICommand EditGroupMemberCommand { get; private set; }

        /// <summary>
        /// The groups the device selected in the list belongs to.
        /// </summary>
        public ICommand ShowBelongingGroupsCommand { get; private set; }

        /// <summary>
        /// Shows the columns of the given view (PresetViewData) in the device list.
        /// </summary>
        public ICommand ApplyPresetViewCommand { get; private set; }

        /// <summary>
        /// Saves the device list's columns as a view (AddPresetWindow).
        /// </summary>
        public ICommand AddPresetViewCommand { get; private set; }

        /// <summary>
        /// Renames, deletes, orders the views and sets the default one (EditPresetWindow).
        /// </summary>
        public ICommand EditPresetViewCommand { get; private set; }

        /// <summary>
        /// Chooses the device list's columns (ColumnChooser).
        /// </summary>
        public ICommand ChooseColumnsCommand { get; private set; }

        /// <summary>
        /// True when the tree's selection is a group of the agent (not a standard group, not the
        /// root of the user groups).
        /// </summary>
        private static bool IsUserGroupSelected()
        {
            DeviceGroup group = DeviceGroup.SelectedItem;
            return group != null && group.DefaultGroupID == StandardConfigurationGroup.UserDefinedGroupID
                && group.GroupID != DeviceGroup.UserRootGroupID;
        }

        private void ShowGroupCreationWindow(DeviceGroupCommand mode)
        {
            var viewModel = new GroupCreationViewModel();
            viewModel.ParentGroupDisplayMode = mode;
            var window = new GroupCreationWindow() { Owner = View };
            viewModel.AutoSortingView.View = window;
            window.DataContext = viewModel;
            if (window.ShowDialog() == true)
            {
                // The members an auto-sorting group was given wait in AutoSortingManager until
                // committed.
                BindData.AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();
                View.ChangeSelectedGroupMemberView();
            }
        }

        /// <summary>
        /// Deletes the selected group and the groups below it (BindDataManager.DBDeleteGroup) and
        /// their auto-sorting conditions.
        /// </summary>
        private void DeleteSelectedGroup()
        {
            DeviceGroup group = DeviceGroup.SelectedItem;
            if (MessageBox.Show(View, group.Path, ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            var deletedGroups = new System.Collections.ObjectModel.ObservableCollection<DeviceGroup>() { group };
            group.SearchChildGroupList(deletedGroups);
            if (!BindDataManager.DBDeleteGroup(group))
            {
                AlertMessageBox.Show(View, Properties.Resources.Index613, MessageBoxImage.Error);
                return;
            }

            OptionSettings optionSettings = OptionSettings.GetInstance();
            AutoSortingGroup[] conditions = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(optionSettings.AutoSortingCondition,
                condition => !System.Linq.Enumerable.Any(deletedGroups, deleted => deleted.GroupID == condition.GroupID)));
            if (conditions.Length != optionSettings.AutoSortingCondition.Length)
            {
                optionSettings.AutoSortingCondition = conditions;
                PresetSubViewModel.WriteOptionSettings();
            }
            View.ChangeSelectedGroupMemberView();
        }

        private void EditSelectedGroupMember()
        {
            var viewModel = new SelectGroupMemberSettingsViewModel(DeviceGroup.SelectedItem);
            var window = new SelectGroupMemberSettings() { Owner = View, Title = DeviceGroup.SelectedItem.Path };
            window.DataContext = viewModel;
            if (window.ShowDialog() == true)
            {
                if (!viewModel.Commit())
                {
                    AlertMessageBox.Show(View, Properties.Resources.Index613, MessageBoxImage.Error);
                }
                View.ChangeSelectedGroupMemberView();
            }
        }

        /// <summary>
        /// The field names of the device list's columns, in their order.
        /// </summary>
        private System.Collections.Generic.List<string> GetShownColumns()
        {
            var fields = new System.Collections.Generic.List<string>();
            foreach (Xceed.Wpf.DataGrid.Column column in DeviceView.MainDataGrid_Extend.Columns)
            {
                fields.Add(column.FieldName);
            }
            return fields;
        }

        /// <summary>
        /// Replaces the device list's columns by the given fields, titled as the column chooser
        /// titles them.
        /// </summary>
        private void ApplyColumns(string[] fields)
        {
            var columns = DeviceView.MainDataGrid_Extend.Columns;
            columns.Clear();
            foreach (string field in fields)
            {
                columns.Add(new Xceed.Wpf.DataGrid.Column() { FieldName = field, Title = DeviceColumnUtility.GetTitle(field) });
            }
        }

        // alerts
        /// <summary>Set by AlertMainView and AlertTreeView when they get this view model.</summary>
        public AlertMainViewModel AlertMainViewModel { get; set; }

        public AlertTreeViewModel AlertTreeViewModel { get; set; }

        /// <summary>
        /// Bound to the Alerts tab: selecting it loads the alerts and alert logs from the agent.
        /// </summary>
        public bool IsAlertViewSelected
        {
            get { return false; }
            set
            {
                if (value)
                {
                    AlertMainViewModel.LoadAlertAndLogList();
                }
            }
        }

        /// <summary>
        /// Shows the alerts the group selected in the tree subscribes.
        /// </summary>
        public ICommand RegisteredAlertsCommand { get; private set; }

        // configuration
        public ConfigMainViewModel ConfigMainViewModel { get; set; }

        public ConfigTreeViewModel ConfigTreeViewModel { get; set; }

        /// <summary>
        /// Selecting the Configuration tab reads the list shown (templates or logs) from the agent.
        /// </summary>
        public bool IsConfigViewSelected
        {
            get { return false; }
            set
            {
                if (value && ConfigMainViewModel != null)
                {
                    ConfigMainViewModel.UpdateMainView();
                }
            }
        }

        /// <summary>
        /// The running template apply (its results are shown from it after the apply).
        /// </summary>
        public CallApplyTemplateViewModel ViewModel_callApplyTemplate { get; set; }

        public ICommand ApplyTemplateCommand { get; private set; }
        public ICommand AutoApplyTemplateCommand { get; private set; }
        public ICommand DuplicateTemplateCommand { get; private set; }
        public ICommand BackupTemplateCommand { get; private set; }
        public ICommand ImportTemplateCommand { get; private set; }
        public ICommand DeleteTemplateCommand { get; private set; }
        public ICommand DeleteConfigLogCommand { get; private set; }
        public ICommand CreateTemplateCommand { get; private set; }
        public ICommand EditTemplateCommand { get; private set; }
        public ICommand SaveAsTemplateCommand { get; private set; }
        public ICommand DeviceSettingCommand { get; private set; }
        public ICommand BatchSettingCommand { get; private set; }
        public ICommand EditDeviceUserCommand { get; private set; }

        private Data.ConfigTemplateData SelectedTemplate
        {
            get { return ConfigMainViewModel == null ? null : View.ConfigMainViewControl.GridConfigTemplate.SelectedItem as Data.ConfigTemplateData; }
        }

        /// <summary>
        /// Runs a job of the maker's configuration program; while it runs, a click on the main
        /// window brings the program's window forward.
        /// </summary>
        private void RunNdSetting(System.Action execute)
        {
            View.EnableNdSettingModal();
            try
            {
                execute();
            }
            finally
            {
                View.DisableNdSettingModal();
            }
        }

        /// <summary>
        /// The running device setting, batch setting or device-user edit (the cancel button stops it).
        /// </summary>
        private ViewModelBase m_RunningNdSetting;

        /// <summary>
        /// Stops the running template apply or device setting after the user confirms.
        /// </summary>
        private void StopNdSetting()
        {
            if (BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.ApplyTemplate)
            {
                ViewModel_callApplyTemplate?.Stop(true, false);
            }
            else if (m_RunningNdSetting is CallSelectedDeviceSettingViewModel)
            {
                ((CallSelectedDeviceSettingViewModel)m_RunningNdSetting).Stop(true, false);
            }
            else if (m_RunningNdSetting is CallBatchSettingViewModel)
            {
                ((CallBatchSettingViewModel)m_RunningNdSetting).Stop(true, false);
            }
            else if (m_RunningNdSetting is CallEditDeviceUserViewModel)
            {
                ((CallEditDeviceUserViewModel)m_RunningNdSetting).Stop(true, false);
            }
        }

        private void ExecuteCreateTemplate()
        {
            View.ConfigMainViewControl.IsConfigCreate = true;
            RunNdSetting(() => new CallCreateTemplateViewModel(View).Execute());
            View.ConfigMainViewControl.IsConfigCreate = false;
        }

        private void ExecuteEditTemplate()
        {
            View.ConfigMainViewControl.IsConfigEdit = true;
            RunNdSetting(() => new CallEditTemplateViewModel(View, View.ConfigMainViewControl).Execute());
            View.ConfigMainViewControl.IsConfigEdit = false;
        }

        /// <summary>
        /// Picks the device whose settings the configuration program saves as a new template.
        /// </summary>
        private void ExecuteSaveAsTemplate()
        {
            CallSaveAsTemplateViewModel viewModel = new CallSaveAsTemplateViewModel(View);
            ConfigSaveAsWindow window = new ConfigSaveAsWindow(viewModel);
            window.Owner = View;
            if (window.ShowDialog() == true && viewModel.SetTargetDevice != null)
            {
                RunNdSetting(() => viewModel.Execute());
            }
        }

        /// <summary>
        /// Picks the template and the devices or groups (ConfigApplyWindow, which registers the
        /// apply log), runs the apply and shows its results, as ConfigAutoApplyTemplateViewModel does.
        /// </summary>
        private void ExecuteApplyTemplate()
        {
            ViewModel_callApplyTemplate = new CallApplyTemplateViewModel(View, ConfigMainViewModel);
            Data.ConfigTemplateData template = SelectedTemplate;
            ConfigApplyWindow window = template != null ? new ConfigApplyWindow(ViewModel_callApplyTemplate, template.TemplateId) : new ConfigApplyWindow(ViewModel_callApplyTemplate);
            window.Owner = View;
            if (window.ShowDialog() != true)
            {
                return;
            }
            RunNdSetting(() => ViewModel_callApplyTemplate.Execute());

            ConfigApplyResultWindow resultWindow = new ConfigApplyResultWindow(ViewModel_callApplyTemplate);
            resultWindow.Owner = View;
            resultWindow.ShowDialog();
            if (ViewModel_callApplyTemplate.DisplayDetailResult)
            {
                if (!ConfigDataManager.Instance.GetLogContent(ViewModel_callApplyTemplate.LogId))
                {
                    AlertMessageBox.Show(View, Properties.Resources.Index551, MessageBoxImage.Error);
                    return;
                }
                ConfigApplyDetailResultWindow detailWindow = new ConfigApplyDetailResultWindow(ViewModel_callApplyTemplate, ViewModel_callApplyTemplate.LogId);
                detailWindow.Owner = View;
                detailWindow.ShowDialog();
            }
        }

        // reports
        public ReportMainViewModel ReportMainViewModel { get; set; }

        public ReportTreeViewModel ReportTreeViewModel { get; set; }

        // firmware
        /// <summary>
        /// Looks on the maker's site for newer firmware of the listed printers.
        /// </summary>
        public ICommand ConfirmFirmwareCommand { get; private set; }

        /// <summary>
        /// Opens the firmware update schedules.
        /// </summary>
        public ICommand FWUpdateListCommand { get; private set; }

        // options

        public ICommand OptionCommand { get; private set; }

        /// <summary>
        /// Opens the options dialog on the given page; NONE opens it on its first page.
        /// </summary>
        public void ExecuteOnOption(OptionViewModel.OptionPageIndex page)
        {
            new OptionViewModel(this, page).ShowDialog();
        }

        public ICommand SendTestMailCommand { get; private set; }

        /// <summary>
        /// Sends a test mail with the agent's SMTP settings, as its alert and report mails go.
        /// </summary>
        private void ExecuteSendTestMail()
        {
            int result;
            if (EDAComClient.GetInstance().GetOptionSettings(out result) != Mivolix.EDAdmin.ComLib.IF.ResultCode.RESULT_CODE_NORMAL)
            {
                MessageBox.Show(View, Properties.Resources.Index613, ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            new Option.OptionSendTestMailViewModel { MainViewModel = this }.ShowDialog(OptionSettings.GetInstance().SMTPSetting);
        }

        /// <summary>
        /// Looks for a newer version on the maker's update site and installs it.
        /// </summary>
        public ICommand AppUpdateCommand { get; private set; }

        /// <summary>
        /// Returns the MAC in colon form: a string holding a colon-separated MAC is returned as
        /// given, 12 characters without separators are split into pairs, anything else gives "".
        /// </summary>
        public static string GetMAC(string str)
        {
            return AddDeviceViewModel.GetMAC(str);
        }
    }
}
