using ElnoVan.Common;
using System.Collections.ObjectModel;
using System.Linq;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// View model of ConfigSaveAsWindow: the groups to pick from (all devices first, then the user
    /// groups) and the devices whose settings can be saved as a template (those that take
    /// configuration). The window filters the devices by the chosen group.
    /// </summary>
    public class ConfigSaveAsWindowViewModel : ViewModelBase
    {
        public ConfigSaveAsWindowViewModel()
        {
            BindDataManager bindDataManager = BindDataManager.Instance;
            GroupList = new ObservableCollection<DeviceGroup>();
            GroupList.Add(bindDataManager.AllGroup);
            bindDataManager.GroupTree[1].SearchChildGroupList(GroupList, null, null);
            DeviceList = new ObservableCollection<DataGridDevice>(bindDataManager.DeviceListRefererDate.Where(x => DeviceFunctionUtility.IsEnableConfigDevice(x)));
        }

        public ObservableCollection<DeviceGroup> GroupList { get; private set; }

        public ObservableCollection<DataGridDevice> DeviceList { get; private set; }
    }
}
