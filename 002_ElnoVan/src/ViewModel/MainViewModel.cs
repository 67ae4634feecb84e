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

            // groups/presets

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

            // reports

            // firmware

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

        // firmware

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
