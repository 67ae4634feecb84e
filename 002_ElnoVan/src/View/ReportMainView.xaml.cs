using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ElnoVan.Data;
using ElnoVan.ViewModel;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.View
{
    /// <summary>
    /// The Reports view: data accumulation, scheduled reports and archived reports, one at a time
    /// as the report tree selects.
    /// </summary>
    public partial class ReportMainView : UserControl
    {
        /// <summary>
        /// The report view model lives on baseContainer, while this control's own DataContext stays
        /// the MainViewModel.
        /// </summary>
        private ReportMainViewModel ViewModel { get { return baseContainer.DataContext as ReportMainViewModel; } }
        private MainViewModel MainViewModel { get { return this.DataContext as MainViewModel; } }

        public ReportMainView()
        {
            InitializeComponent();
            baseContainer.DataContext = new ReportMainViewModel();
        }

        private void baseContainer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ViewModel.View = this;
            UserControl_DataContextChanged(sender, e);
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MainViewModel != null)
            {
                MainViewModel.ReportMainViewModel = this.ViewModel;
                ViewModel.MainViewModel = MainViewModel;
            }
        }

        /// <summary>
        /// The first time the view is shown (the main window has loaded the devices and groups),
        /// the agent's scheduled reports, archived reports and collected-data states are read.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ReportDataManager dataManager = ReportMainViewModel.DataManager;
            if (!dataManager.IsDataLoadedFromDatabase)
            {
                dataManager.LoadReportFormatFromDatabase();
                dataManager.LoadReportScheduleFromDatabase();
                dataManager.LoadDataFromDatabase();
                dataManager.ConstructCollectDeviceListFirstTime();
                dataManager.IsDataLoadedFromDatabase = true;
            }
        }

        /// <summary>
        /// Shows only the devices of the selected data accumulation that are to be shown (job-log
        /// devices only once they have stored job logs).
        /// </summary>
        public void UpdateDataAccumulationListFilter()
        {
            var cv = CollectionViewSource.GetDefaultView(dataGridControl_DataAccumulationDeviceList.ItemsSource);
            if (cv == null)
            {
                return;
            }
            cv.Filter = o => (o as DataAccumulationDeviceData)?.IsDisplay ?? false;
            cv.Refresh();
        }

        public void UpdateReportScheduleListFilter()
        {
            var cv = CollectionViewSource.GetDefaultView(dataGridControl_ScheduledReportList.ItemsSource);
            if (cv != null)
            {
                cv.Refresh();
            }
        }

        public void SetDataGridControlArchivedReportNullContent()
        {
            dataGridControl_ArchivedReportList.SelectedItem = null;
            dataGridControl_ArchivedReportList.CurrentItem = null;
        }

        public void SetDataGridControlDataAccumulationListFocus()
        {
            SetFocus(dataGridControl_DataAccumulationList);
        }

        public void SetDataGridControlScheduledReportListFocus()
        {
            SetFocus(dataGridControl_ScheduledReportList);
        }

        public void SetDataGridControlArchivedReportListFocus()
        {
            SetFocus(dataGridControl_ArchivedReportList);
        }

        /// <summary>
        /// Focuses the list; with nothing selected its first row becomes the selection.
        /// </summary>
        private void SetFocus(DataGridControl grid)
        {
            if (grid.SelectedItem == null && grid.Items.Count > 0)
            {
                grid.SelectedItem = grid.Items[0];
                grid.CurrentItem = grid.Items[0];
            }
            grid.Focus();
        }
    }
}
