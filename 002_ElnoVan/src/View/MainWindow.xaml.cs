using ElnoVan.ViewModel;
using System.Windows;

namespace ElnoVan.View
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            var viewModel = new MainViewModel(this);
            viewModel.DeviceMainViewModel.DeviceView = this.DeviceMainViewControl;
            this.DataContext = viewModel;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadFromAgent();
            App.CloseSplash();
        }

        /// <summary>
        /// Loads the client's devices, groups and views from the agent, selects the all-devices
        /// group and shows its devices. A failed load shows a message; the window stays empty.
        /// </summary>
        public void LoadFromAgent()
        {
            BindDataManager bindDataManager = BindDataManager.Instance;
            // The options first: the groups take their auto-sorting conditions from them, the views
            // their order and default, and every later SetOptionSettings sends them whole.
            int optionResult;
            Common.EDAComClient.GetInstance().GetOptionSettings(out optionResult);
            if (!bindDataManager.DBLoadDevicesAndGroups())
            {
                AlertMessageBox.Show(this, Properties.Resources.Index613, MessageBoxImage.Error);
            }
            PresetSubViewModel.DBLoadPresetViewList();
            if (DeviceGroup.SelectedItem == null)
            {
                bindDataManager.AllGroup.IsSelected = true;
            }
            ChangeSelectedGroupMemberView();
        }

        /// <summary>
        /// Shows the devices of the group selected in the tree.
        /// </summary>
        public void ChangeSelectedGroupMemberView()
        {
            BindDataManager.Instance.UpdateSelectedGroupDeviceList();
            this.DeviceMainViewControl.UpdateStatusSummaryOnlyTotalCount();
        }

        private void GroupTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeSelectedGroupMemberView();
        }
    }
}
