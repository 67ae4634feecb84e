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

            // reports

            // firmware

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
