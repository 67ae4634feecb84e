/*
 * Hosts the report navigation tree and passes tree selections to the main report view model. The
 * control keeps two contexts: an inner container holds its own ReportTreeViewModel, while the
 * control's DataContext is expected to be a MainViewModel. When these contexts change, the tree
 * view model gets a reference to this control and the main view model gets the tree view model.
 * Selection changes move focus to the matching data grid and then forward the selected node's
 * name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// Interaction logic for ReportTreeView.xaml
    /// </summary>
    public partial class ReportTreeView : UserControl
    {
        /// <summary>
        /// Read from baseContainer rather than from this control, so it stays separate from the
        /// MainViewModel context.
        /// </summary>
        private ReportTreeViewModel ViewModel { get => baseContainer.DataContext as ReportTreeViewModel; }
        public MainViewModel MainViewModel { get => this.DataContext as MainViewModel; }

        public ReportTreeView()
        {
            InitializeComponent();
            baseContainer.DataContext = new ReportTreeViewModel();
        }

        public void SelectDataAccumulation()
        {
            TreeViewItem tv;
            // Assumes the first root is a TreeViewItem whose first child is the data accumulation
            // node; otherwise this throws.
            tv = (ReportManagementView.Items[0] as TreeViewItem).Items[0] as TreeViewItem;
            tv.IsSelected = true;
        }

        public void SelectSchedule()
        {
            // Only root nodes and their direct children are searched, so deeper nodes are never
            // found.
            foreach (TreeViewItem tv in ReportManagementView.Items)
            {
                if (tv.Name.Equals("ScheduledReport"))
                {
                    tv.IsSelected = true;
                    return;
                }
                if (tv.HasItems)
                {
                    foreach (TreeViewItem childTv in tv.Items)
                    {
                        if (childTv.Name.Equals("ScheduledReport"))
                        {
                            childTv.IsSelected = true;
                            return;
                        }
                    }
                }
            }
        }

        private void ReportManagementView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if ((e.NewValue as TreeViewItem).Name.Equals("Database") ||
                (e.NewValue as TreeViewItem).Name.Equals("UserDefinedReport")) // I don't need to anything if it is the "Database" node
            {
                // Reselecting the previous item makes these nodes act as unselectable headers;
                // with no previous item they stay selected.
                if (e.OldValue is TreeViewItem oldItem)
                {
                    oldItem.IsSelected = true;
                }
                return;
            }

            if ((e.NewValue as TreeViewItem).Name.Equals("DataAccumulation"))
            {
                MainViewModel.ReportMainViewModel.View.SetDataGridControlDataAccumulationListFocus();
            }
            
            if ((e.NewValue as TreeViewItem).Name.Equals("ScheduledReport"))
            {
                MainViewModel.ReportMainViewModel.View.SetDataGridControlScheduledReportListFocus();
            }

            // Reached by every node name except the two blocked above.
            MainViewModel.ReportMainViewModel.ReportManagementViewSelectedItemChanged((e.NewValue as TreeViewItem).Name);
        }

        private void baseContainer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.ViewModel.View = this;
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // MainViewModel is null until the DataContext is a MainViewModel, so the handoff waits
            // for it.
            if (MainViewModel != null)
            {
                MainViewModel.ReportTreeViewModel = ViewModel;
            }
        }
    }
}
