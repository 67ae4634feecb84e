using ElnoVan.Common;
using ElnoVan.ViewModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// DeviceMainView.xaml の相互作用ロジック
    /// The device list of the selected group and its summary (selected / total).
    /// </summary>
    public partial class DeviceMainView : UserControl
    {
        public DeviceMainView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The acquisition that runs for newly detected devices, set by discovery and file import.
        /// </summary>
        public ViewModelBase AquireNewDetectedDevicesDataObject { get; private set; }

        /// <summary>
        /// The acquisition that runs for the devices a regular discovery found.
        /// </summary>
        public ViewModelBase AcquireRegularDiscoverDevicesDataObject { get; private set; }

        public void SetAquireNewDetectedDevicesDataObject(ViewModelBase dataObject)
        {
            AquireNewDetectedDevicesDataObject = dataObject;
        }

        public void SetAcquireRegularDiscoverDevicesDataObject(ViewModelBase dataObject)
        {
            AcquireRegularDiscoverDevicesDataObject = dataObject;
        }

        /// <summary>
        /// Shows "selected / total".
        /// </summary>
        public void UpdateStatusSummary()
        {
            SummaryBarSelectCount.Text = MainDataGrid_Extend.SelectedItems.Count.ToString();
            SummaryBarTotalCount.Text = MainDataGrid_Extend.Items.Count.ToString();
            SummaryBarSelectCount.Visibility = Visibility.Visible;
            SummaryBarSlash.Visibility = Visibility.Visible;
            SummaryBarTotalCount.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shows the total only.
        /// </summary>
        public void UpdateStatusSummaryOnlyTotalCount()
        {
            SummaryBarTotalCount.Text = MainDataGrid_Extend.Items.Count.ToString();
            SummaryBarSelectCount.Visibility = Visibility.Collapsed;
            SummaryBarSlash.Visibility = Visibility.Collapsed;
            SummaryBarTotalCount.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Selects the device's row, makes it current and focuses the list. Nothing happens when
        /// the list does not show the device.
        /// </summary>
        public void SelectAndFocusDeviceList(string deviceId)
        {
            SelectAndFocus(MainDataGrid_Extend.Items.Cast<DataGridDevice>().FirstOrDefault(row => row.DeviceID == deviceId));
        }

        public void SelectAndFocusCurrentItemDeviceList()
        {
            SelectAndFocus(MainDataGrid_Extend.CurrentItem);
        }

        public void SelectAndFocusTopRowDeviceList()
        {
            SelectAndFocus(MainDataGrid_Extend.Items.Count > 0 ? MainDataGrid_Extend.Items[0] : null);
        }

        private void SelectAndFocus(object row)
        {
            if (row == null)
            {
                return;
            }
            MainDataGrid_Extend.SelectedItems.Clear();
            MainDataGrid_Extend.SelectedItems.Add(row);
            MainDataGrid_Extend.SelectedItem = row;
            MainDataGrid_Extend.CurrentItem = row;
            MainDataGrid_Extend.Focus();
            UpdateStatusSummary();
        }

        private void MainDataGrid_Extend_SelectionChanged(object sender, Xceed.Wpf.DataGrid.DataGridSelectionChangedEventArgs e)
        {
            UpdateStatusSummary();
        }
    }
}
