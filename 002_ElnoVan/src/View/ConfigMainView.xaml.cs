/*
 * @file        ConfigMainView.xaml.cs
 * @brief       ConfigMainView.xaml
 */
using ElnoVan.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.DataGrid;
using System.Windows.Data;
using System.Windows.Input;
using ElnoVan.Data;

namespace ElnoVan.View
{
    /// <summary>
    /// ConfigMainView.xaml class
    /// </summary>
    public partial class ConfigMainView : UserControl
    {
        // MVVM part
        private ConfigMainViewModel ViewModel => baseContainer.DataContext as ConfigMainViewModel;
        private MainViewModel MainViewModel => DataContext as MainViewModel;

        // Upload status
        public bool IsConfigCreate { get; set; }

        // Editing Status
        public bool IsConfigEdit { get; set; }

        // For accessing config data
        private ConfigDataManager m_ConfigDataManager = ConfigDataManager.Instance;

        // Constructor
        public ConfigMainView()
        {
            InitializeComponent();
            IsConfigCreate = false; // default is non-Create mode
            IsConfigEdit = false;   // default is non-Edit mode
            // baseContainer gets its own view model, so the outer DataContext can remain the
            // MainViewModel.
            baseContainer.DataContext = new ConfigMainViewModel();
        }

        // Pass items that need to be shared
        private void baseContainer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ViewModel.View = this;  // To refer to the parent View, it is necessary to set this every time the Data Context changes, because the packet is destroyed and re-created when the user clicks the menu
            if (MainViewModel != null)
            {
                MainViewModel.ConfigMainViewModel = ViewModel;
                ViewModel.MainViewModel = MainViewModel;
            }
        }

        // Pass items that need to be shared
        private void ConfigMainView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MainViewModel != null)
            {
                MainViewModel.ConfigMainViewModel = ViewModel;
                ViewModel.MainViewModel = MainViewModel;
            }
        }

        // Check configuration clicks
        private void dataGridControl_TemplateList_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // Acquire items
            DataGridControl d = (DataGridControl)sender;
            
            // Get the ID of the selected item
            string s = "";
            // Details are shown only for a single selection; with none or several, an empty ID
            // clears the detail pane.
            if (d.SelectedItems.Count == 1)
            {
                if (d.SelectedItem is ConfigTemplateData data)
                {
                    // get detail if not already gotten
                    if (!data.RetrieveItems)
                    {
                        // Template content is fetched once per item, and RetrieveItems marks
                        // whether it has already been loaded.
                        m_ConfigDataManager.GetTemplateContent(data.TemplateId);
                    }
                    s = data.TemplateId;
                }
            }
           
            // Template change processing
            ViewModel.UpdateTemplateDetail(s);
        }

        // Log ID
        private void GridConfigLogList_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // acquire items
            DataGridControl d = (DataGridControl)sender;

            // Get the ID of the selected item
            string s = "";
            if (d.SelectedItems.Count == 1)
            {
                if (d.SelectedItem is ConfigLogData data)
                {
                    // get detail if not already gotten
                    if (data.LogDeviceDetail.Count <= 0)
                    {
                        m_ConfigDataManager.GetLogContent(data.ConfigLogId);
                    }
                    s = data.ConfigLogId;
                }
            }

            // Log change processing
            ViewModel.UpdateLogDetail(s);
        }

        // Mouse right click
        private void dataRow_ConfigTemplateList_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataRow row = sender as DataRow;
            // Change the selected item if the right-clicked item is not selected.
            if (row != null && !row.IsSelected)
            {
                // The index is taken before the selection is cleared, so it refers to the
                // right-clicked row.
                DataGridControl dgc = DataGridControl.GetDataGridContext(row).DataGridControl;
                int i = dgc.Items.IndexOf(dgc.GetItemFromContainer(row));
                dgc.SelectedItems.Clear();
                // Clearing the selection first leaves a single selection, so the context menu acts
                // only on the right-clicked row.
                if (dgc.GetItemFromContainer(row) is ConfigTemplateData ti)
                {
                    dgc.CurrentItem = ti;
                    dgc.SelectedItem = ti;
                    dgc.SelectedIndex = i;
                }
            }
        }

        // Mouse right click
        private void dataRow_ConfigLogList_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataRow row = sender as DataRow;
            // Change the selected item if the right-clicked item is not selected.
            if (row != null && !row.IsSelected)
            {
                DataGridControl dgc = DataGridControl.GetDataGridContext(row).DataGridControl;
                int i = dgc.Items.IndexOf(dgc.GetItemFromContainer(row));
                dgc.SelectedItems.Clear();
                if (dgc.GetItemFromContainer(row) is ConfigLogData ti)
                {
                    dgc.CurrentItem = ti;
                    dgc.SelectedItem = ti;
                    dgc.SelectedIndex = i;
                }
            }
        }

        // Detail - avoid getting empty rows to be selected when redrawing
        private void GridConfigTemplateDetail_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // Disable selection of empty columns
            DataGridControl dgc = sender as DataGridControl;
            if (dgc != null)
            {
                // Detail grids are display-only, and any selection, including an empty row
                // selected during a redraw, is cleared at once.
                dgc.SelectedItem = null;
            }
        }

        // Detail - avoid getting empty rows to be selected when redrawing
        private void GridConfigLogDetail_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // Disable selection of empty columns
            DataGridControl dgc = sender as DataGridControl;
            if (dgc != null)
            {
                dgc.SelectedItem = null;
            }
        }

        // Detail - avoid getting empty rows to be selected when redrawing
        private void GridConfigItemDescription_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // Disable selection of empty columns
            DataGridControl dgc = sender as DataGridControl;
            if (dgc != null)
            {
                dgc.SelectedItem = null;
            }
        }

        #region TemplateListFilter
        public void UpdateTemplateListFilter()
        {
            // A null ItemsSource gives a null view, and the filter is then left unset.
            CollectionView collectionView = (CollectionView)CollectionViewSource.GetDefaultView(GridConfigTemplate.ItemsSource);
            if (collectionView == null)
            {
                return;
            }

            // The setting is read once per call, so changing it needs another call to this method
            // to take effect.
            bool presetVisible = OptionSettings.GetInstance().Config.UseInitializeTemplate > 0;

            collectionView.Filter = o =>
            {
                // Items that are not templates are always hidden.
                if (o is ConfigTemplateData data)
                {
                    // Do not filter if Preset is displayed.
                    if (presetVisible)
                    {
                        return true;
                    }

                    // Display only if Preset is OFF.
                    if (data.Preset == Preset.OFF)
                    {
                        return true;
                    }
                }
                // Hidden in other cases
                return false;
            };

            collectionView.Refresh();
        }
        #endregion


        #region ConfigLogDetail
        private void buttonLogDetail_Click(object sender, RoutedEventArgs e)
        {
            // show 
            ViewModel.ShowLogDetail();
        }
        #endregion
    }
}
