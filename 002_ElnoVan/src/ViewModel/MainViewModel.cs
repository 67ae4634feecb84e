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

        private bool HasSelectedDevices
        {
            get { return DeviceView != null && DeviceView.MainDataGrid_Extend.SelectedItems.Count > 0; }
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
