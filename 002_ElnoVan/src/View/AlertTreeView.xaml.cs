/*
 * Turns selections in the alert navigation tree into view-mode changes on the AlertMainViewModel,
 * which it reaches through the MainViewModel. After each change it asks that view model to
 * refilter the list and update the main view. It creates its own AlertTreeViewModel on
 * baseContainer. Either DataContextChanged handler links that view model with the MainViewModel,
 * as in the alert main view.
 */
using ElnoVan.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.View
{
    public partial class AlertTreeView : UserControl
    {
        private AlertTreeViewModel ViewModel { get { return baseContainer.DataContext as AlertTreeViewModel; } }
        private MainViewModel MainViewModel { get { return this.DataContext as MainViewModel; } }

        public AlertTreeView()
        {
            InitializeComponent();
            // This first selection has no previous item, and the change handler needs both an old
            // and a new item, so it does nothing here.
            AllAlertNode.IsSelected = true;
            baseContainer.DataContext = new AlertTreeViewModel();
        }

        private void baseContainer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ViewModel.View = this;
            if (MainViewModel != null)
            {
                MainViewModel.AlertTreeViewModel = this.ViewModel;
                ViewModel.MainViewModel = MainViewModel;
            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MainViewModel != null)
            {
                MainViewModel.AlertTreeViewModel = this.ViewModel;
                ViewModel.MainViewModel = MainViewModel;
            }
        }

        private void AlertTreeViewControl_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem newItem = e.NewValue as TreeViewItem;
            TreeViewItem oldItem = e.OldValue as TreeViewItem;

            if (newItem != null && oldItem != null)
            {
                switch (newItem.Name)
                {
                    case "AlertRoot":
                        // The root node cannot stay selected. Selection goes back to the previous
                        // node, which raises this handler again with the root as the old item.
                        oldItem.IsSelected = true;
                        break;
                    case "AllAlertNode":
                        MainViewModel.AlertMainViewModel.SetViewMode(AlertViewMode.AllAlerts);
                        break;
                    case "SubscribNode":
                        MainViewModel.AlertMainViewModel.SetViewMode(AlertViewMode.SubscribedAlerts);
                        break;
                    case "UnsubscribNode":
                        MainViewModel.AlertMainViewModel.SetViewMode(AlertViewMode.UnsubscribedAlerts);
                        break;
                    case "AlertLogNode":
                        MainViewModel.AlertMainViewModel.SetViewMode(AlertViewMode.Logs);
                        break;
                    default:
                        break;
                }
                // Both the move onto the root and the move back off it skip this step, so a click
                // on the root leaves the main view unchanged.
                if (oldItem.Name != "AlertRoot" && newItem.Name != "AlertRoot")
                {
                    MainViewModel.AlertMainViewModel.UpdateAlertListFilter();
                    MainViewModel.AlertMainViewModel.UpdateMainView();
                }
            }
        }

        private void AlertRoot_Collapsed(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
