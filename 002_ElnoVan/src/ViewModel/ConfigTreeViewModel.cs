using ElnoVan.Common;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// View model of the Configuration view's tree (Templates, Logs): the tree view switches the
    /// main view's mode through MainViewModel.ConfigMainViewModel.
    /// </summary>
    public class ConfigTreeViewModel : ViewModelBase
    {
        public MainViewModel MainViewModel { get; set; }

        public ConfigTreeView View { get; set; }

        public ConfigDataManager DataManager
        {
            get { return ConfigDataManager.Instance; }
        }
    }
}
