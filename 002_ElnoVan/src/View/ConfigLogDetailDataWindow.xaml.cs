using ElnoVan.ViewModel;
using System.Collections;
using System.Windows;

namespace ElnoVan.View
{
    /// <summary>
    /// The items the setting program could not set on the devices of an apply log, with its
    /// messages (ConfigLogDetailDataViewModel).
    /// </summary>
    public partial class ConfigLogDetailDataWindow : Window
    {
        /// <param name="targetList">The log's device rows (ConfigLogDeviceDetail).</param>
        public ConfigLogDetailDataWindow(ArrayList targetList)
        {
            InitializeComponent();
            this.DataContext = new ConfigLogDetailDataViewModel(this, targetList);
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
