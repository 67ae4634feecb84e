/*
 * Keeps the device grid's selection and the view model's selected devices in step. On load, the
 * stored selection is put back into the grid, and each later change is copied back. Both paths
 * enable Next only when at least one device is selected.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ElnoVan.Model;
using ElnoVan.ViewModel;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.View
{
    /// <summary>
    /// Schedule wizard page: the printers the schedule updates, chosen in the grid.
    /// </summary>
    public partial class FWUpdateSelectDevice : Page
    {
        private FWUpdateSelectDeviceViewModel m_ViewModel;

        public FWUpdateSelectDevice()
        {
            InitializeComponent();
            DataContext = m_ViewModel = new FWUpdateSelectDeviceViewModel();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (FWUpdateDeviceData device in m_ViewModel.SelectedDevices)
            {
                GridDevice.SelectedItems.Add(device);
            }
            CreateFWUpdateSchedule.ParentViewModel.IsNextButtonEnabled(GridDevice.SelectedItems.Count > 0);
        }

        private void GridDevice_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // The whole current selection replaces the view model's list, not just the rows added
            // or removed in e.
            m_ViewModel.SetSelectedDevices(GridDevice.SelectedItems.Cast<FWUpdateDeviceData>());
            CreateFWUpdateSchedule.ParentViewModel.IsNextButtonEnabled(GridDevice.SelectedItems.Count > 0);
        }
    }
}
