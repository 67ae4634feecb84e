using ElnoVan.Common;
using ElnoVan.View;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// View model of the main window: the commands of its menu and the view models of its views.
    /// Each client issue adds its commands and view models in its own block below.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        private const int MACADDR_LENGTH = 12;

        public MainViewModel(MainWindow view)
        {
            View = view;
            DeviceMainViewModel = new DeviceMainViewModel(this);

            RefreshCommand = new RelayCommand(obj => View.LoadFromAgent(), obj => BindDataManager.IsIdle);
            ExitCommand = new RelayCommand(obj => View.Close());

            // device jobs (issue 18 item 5)
            EditDeviceDataCommand = new RelayCommand(obj => new EditDeviceDataWindow(View, new System.Collections.ArrayList(DeviceView.MainDataGrid_Extend.SelectedItems)).ShowDialog(), obj => BindDataManager.IsIdle && HasSelectedDevices);
            DeleteDeviceCommand = new RelayCommand(obj => new DeleteDeviceViewModel(View).Execute(), obj => BindDataManager.IsIdle && HasSelectedDevices);
            UndoCommand = new RelayCommand(obj => UndoRedoViewModel.GetInstance(View).Undo(), obj => BindDataManager.IsIdle && UndoRedoViewModel.GetInstance(View).CanUndo);
            RedoCommand = new RelayCommand(obj => UndoRedoViewModel.GetInstance(View).Redo(), obj => BindDataManager.IsIdle && UndoRedoViewModel.GetInstance(View).CanRedo);
            View.UseTimer.Checked += (sender, e) => AutoRefreshDeviceListViewModel.GetInstance(View).StartAutoRefresh();
            View.UseTimer.Unchecked += (sender, e) => AutoRefreshDeviceListViewModel.GetInstance(View).StopAutoRefresh();
            DiscoverCommand = new RelayCommand(obj => ExecuteDiscover(), obj => BindDataManager.IsIdle);
            AddDeviceCommand = new RelayCommand(obj => new AddDeviceViewModel(View).Execute(), obj => BindDataManager.IsIdle);
            AcquireDataAllCommand = new RelayCommand(obj => ExecuteAcquireDataAll(), obj => BindDataManager.IsIdle);
            AcquireDataGroupCommand = new RelayCommand(obj => ExecuteAcquireData(new AcquireDataForGroupViewModel(View)), obj => BindDataManager.IsIdle);
            AcquireDataSelectedCommand = new RelayCommand(obj => ExecuteAcquireData(new AcquireDataForSelectedDevicesViewModel(View)), obj => BindDataManager.IsIdle && HasSelectedDevices);
            View.cancelButton.Command = new RelayCommand(obj => ExecuteCancel());
            View.Loaded += (sender, e) => StartDeviceJobs();

            // groups/presets

            // alerts
            RegisteredAlertsCommand = new RelayCommand(
                obj => new RegisteredAlertsWindow(View, DeviceGroup.SelectedItem.GroupID).ShowDialog(),
                obj => DeviceGroup.SelectedItem != null);

            // configuration

            // reports

            // firmware
            ConfirmFirmwareCommand = new RelayCommand(obj => new SubViewModel.FWUpdateViewModel(View).ShowDialog(SubViewModel.UPDATEMODE.CONFIRM), obj => BindDataManager.IsIdle);
            FWUpdateListCommand = new RelayCommand(obj => new FWUpdateListWindow(this) { Owner = View }.ShowDialog(), obj => BindDataManager.IsIdle);

            // options
            OptionCommand = new RelayCommand(obj => ExecuteOnOption(OptionViewModel.OptionPageIndex.NONE));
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

        // device jobs (issue 18 item 5)
        public ICommand EditDeviceDataCommand { get; private set; }

        public ICommand DeleteDeviceCommand { get; private set; }

        public ICommand UndoCommand { get; private set; }

        public ICommand RedoCommand { get; private set; }

        public ICommand DiscoverCommand { get; private set; }

        public ICommand AddDeviceCommand { get; private set; }

        public ICommand AcquireDataAllCommand { get; private set; }

        public ICommand AcquireDataGroupCommand { get; private set; }

        public ICommand AcquireDataSelectedCommand { get; private set; }

        /// <summary>
        /// The discovery started from the main window (menu or add-device dialog); the cancel button stops it.
        /// </summary>
        public DiscoverViewModel RunningDiscover { get; set; }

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

        private void ExecuteAcquireData(AcquireDataViewModel acquireData)
        {
            acquireData.AdditionalMode = AdditionalOperationsMode.Normal;
            m_RunningAcquireData = acquireData;
            acquireData.Execute();
        }

        /// <summary>
        /// Stops the running discovery or acquisition (the status bar's cancel button).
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
                case BindDataManager.ExcutingCommandType.AcquireData:
                    foreach (object acquireData in new object[] { m_RunningAcquireData, DeviceView.AquireNewDetectedDevicesDataObject, DeviceView.AcquireRegularDiscoverDevicesDataObject })
                    {
                        if (acquireData is AcquireDataViewModel)
                        {
                            ((AcquireDataViewModel)acquireData).Stop(false);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Once the window has loaded its devices: the option settings and the regular discovery's
        /// schedule.
        /// </summary>
        private void StartDeviceJobs()
        {
            int result;
            EDAComClient.GetInstance().GetOptionSettings(out result);
            RegularDiscoveryViewModel.GetInstance(View).ClientExecute();
        }

        // groups/presets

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

        // reports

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

        /// <summary>
        /// Returns the MAC in colon form: a string holding a colon-separated MAC is returned as
        /// given, 12 characters without separators are split into pairs, anything else gives "".
        /// </summary>
        public static string GetMAC(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            string macAddr = string.Empty;
            if (Regex.IsMatch(str, "([0-9a-fA-F][0-9a-fA-F]:){5}([0-9a-fA-F][0-9a-fA-F])"))
            {
                macAddr = str;
            }
            else if (str.Length == MACADDR_LENGTH)
            {
                macAddr = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", str.Substring(0, 2), str.Substring(2, 2),
                                        str.Substring(4, 2), str.Substring(6, 2), str.Substring(8, 2), str.Substring(10, 2));
            }

            return macAddr;
        }
    }
}
