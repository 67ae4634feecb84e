using ElnoVan.Common;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// View model of the device list: the rows of the selected group (BindDataManager's
    /// SelectedGroupDeviceList) and the view that shows them.
    /// </summary>
    public class DeviceMainViewModel : ViewModelBase
    {
        public DeviceMainViewModel(MainViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
        }

        public MainViewModel MainViewModel { get; private set; }

        /// <summary>
        /// The device list view; the main window sets it when its content is loaded.
        /// </summary>
        public DeviceMainView DeviceView { get; set; }

        public BindDataManager BindDataManager
        {
            get { return BindDataManager.Instance; }
        }

        // device jobs: ExecuteAddDevice(string ip), which AddDeviceViewModel calls
        // after its reachability check, starts the discovery of that address (DiscoverViewModel).
        public void ExecuteAddDevice(string ip)
        {
            MainViewModel.RunningDiscover = new DiscoverViewModel(MainViewModel.View, ip);
            MainViewModel.RunningDiscover.Execute();
        }
    }
}
