/*
 * Hosts the alert list and alert log grids and passes user actions to an AlertMainViewModel that
 * it creates and places on the inner baseContainer, while its own DataContext carries the
 * MainViewModel. The two DataContextChanged handlers link the two view models, whichever context
 * arrives second. Grid selections are reduced to one alert name or one log entry before reaching
 * the view model. UpdateAlertListFilter applies the view model's current ViewMode as a filter on
 * the alert list's default collection view.
 */
using ElnoVan.Data;
using ElnoVan.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.View
{
    public partial class AlertMainView : UserControl
    {
        /// <summary>
        /// Read from baseContainer, so it does not change with the DataContext that the control
        /// itself inherits.
        /// </summary>
        private AlertMainViewModel ViewModel { get { return baseContainer.DataContext as AlertMainViewModel; } }
        private MainViewModel MainViewModel { get { return this.DataContext as MainViewModel; } }

        public AlertMainView()
        {
            InitializeComponent();
            // Setting this raises baseContainer_DataContextChanged, which gives the view model its
            // reference back to this view.
            baseContainer.DataContext = new AlertMainViewModel();
        }

        private void baseContainer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ViewModel.View = this;

            // The MainViewModel may not be set yet; UserControl_DataContextChanged makes the same
            // link when it arrives later.
            if (MainViewModel != null)
            {
                MainViewModel.AlertMainViewModel = this.ViewModel;
                ViewModel.MainViewModel = MainViewModel;
            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MainViewModel != null)
            {
                MainViewModel.AlertMainViewModel = this.ViewModel;
                ViewModel.MainViewModel = MainViewModel;
            }
        }

        private void dataGridControl_AlertList_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            DataGridControl grid = sender as DataGridControl;
            String alertName = "";
            // Zero or several selected rows leave alertName empty, and UpdateAlertGroup is still
            // called with it.
            if (grid.SelectedItems.Count == 1)
            {
                AlertData alertData = grid.SelectedItem as AlertData;
                if (alertData != null)
                {
                    alertName = alertData.Name;
                }
               
            }
            ViewModel.UpdateAlertGroup(alertName);
        }

        private void dataGridControl_AlertLogList_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            DataGridControl grid = sender as DataGridControl;
            AlertLogData alertLogData = null;
            // As with the alert list, anything other than exactly one selected row sends null to
            // DisplayAlertLog.
            if (grid.SelectedItems.Count == 1)
            {
                alertLogData = grid.SelectedItem as AlertLogData;
            }
            ViewModel.DisplayAlertLog(alertLogData);
        }

        public void UpdateAlertListFilter()
        {
            // The filter goes on the default view of the grid's ItemsSource; if no CollectionView
            // is found, nothing is filtered.
            var cv = CollectionViewSource.GetDefaultView((dataGridControl_AlertList as DataGridControl).ItemsSource) as CollectionView;
            if(cv == null)
            {
                return;
            }
            // The predicate reads ViewMode each time it runs. Example: an alert with
            // NumOfTagetGroup 3 passes in SubscribedAlerts and is hidden in UnsubscribedAlerts.
            // Non-AlertData items, and all items in any other mode such as Logs, are rejected.
            cv.Filter = o =>
            {
                AlertData data = o as AlertData;

                if (data != null)
                {
                    if (ViewModel.ViewMode == AlertViewMode.AllAlerts)
                    {
                        return true;
                    }
                    else if (ViewModel.ViewMode == AlertViewMode.SubscribedAlerts)
                    {
                        if (data.NumOfTagetGroup != 0)
                        {
                            return true;
                        }
                    }
                    else if (ViewModel.ViewMode == AlertViewMode.UnsubscribedAlerts)
                    {
                        if (data.NumOfTagetGroup == 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            };
            cv.Refresh();
        }

        private void dataRow_AlertList_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataRow dataRow = sender as DataRow;
            if (dataRow != null)
            {
                // Right-clicking an unselected row replaces the selection with that row alone;
                // right-clicking a row that is already selected keeps a multiple selection.
                if (dataRow.IsSelected == false)
                {
                    var grid = DataGridControl.GetDataGridContext(dataRow).DataGridControl;
                    // The row is mapped to its data item and then to its index in Items, which is
                    // what SelectedIndex takes.
                    int itemIndex = grid.Items.IndexOf(grid.GetItemFromContainer(dataRow));
                    grid.SelectedItems.Clear();
                    grid.SelectedIndex = itemIndex;
                }

            }
        }

        private void dataGridControl_AlertListDetail_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            DataGridControl grid = sender as DataGridControl;
            if (grid != null)
            {
                // The detail grids are display only, so a selection is cleared as soon as it is
                // made.
                grid.SelectedItem = null;
            }
        }

        private void dataGridControl_LogDetail_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            DataGridControl grid = sender as DataGridControl;
            if (grid != null)
            {
                grid.SelectedItem = null;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // When the control loads with a selection still present, the group display is rebuilt
            // from the grid's current item.
            if (dataGridControl_AlertList.SelectedItems.Count > 0)
            {
                AlertData alertData = dataGridControl_AlertList.CurrentItem as AlertData;
                if (alertData != null)
                {
                    ViewModel.UpdateAlertGroup(alertData.Name);
                }
            }
        }

        public void AlertView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (ViewModel.IsAlertLogsView == true)
            {
                // F5 refreshes only in the logs view and only with no modifier keys held; Handled
                // stops the key from going on to other handlers.
                if (e.Key == Key.F5 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
                {
                    ViewModel.UpdateAlertLogList();
                    e.Handled = true;
                }

            }
        }
    }
}
