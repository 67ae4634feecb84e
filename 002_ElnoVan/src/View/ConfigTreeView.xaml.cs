/*
 * @file        ConfigTreeView.xaml.cs
 * @brief       ConfigTreeView.xaml class
 */
using ElnoVan.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// ConfigTreeView.xaml class
    /// </summary>
    public partial class ConfigTreeView : UserControl
    {
        private ConfigTreeViewModel ViewModel => baseContainer.DataContext as ConfigTreeViewModel; // MVVM part
        private MainViewModel MainViewModel => DataContext as MainViewModel; // MVVM part

        public ConfigMainView View { get; set; }
        public ConfigViewMode ViewMode { get; private set; }
        public bool IsConfigTemplateListView
        {
            get
            {
                return ViewMode == ConfigViewMode.Templates;
            }
        }
        public bool IsConfigLogView
        {
            get
            {
                return ViewMode == ConfigViewMode.ConfigLogs;
            }
        }

        // Constructor
        public ConfigTreeView()
        {
            InitializeComponent();
            // Templates is selected at startup, so the first SelectedItemChanged has a non-null
            // old item.
            ConfigTemplate.IsSelected = true;

            baseContainer.DataContext = new ConfigTreeViewModel();
        }

        // Pass items that need to be shared
        private void baseContainer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // ViewModel can be null here if the grid's DataContext is cleared.
            ViewModel.View = this;  // To refer to the parent View, it is necessary to set this every time the Data Context changes, because the packet is destroyed and re-created when the user clicks the menu
            if (MainViewModel != null)
            {
                MainViewModel.ConfigTreeViewModel = ViewModel;
                ViewModel.MainViewModel = MainViewModel;
            }
        }

        // Pass items that need to be shared
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The tree view model is linked to the main view model whenever either DataContext
            // changes, whichever happens first.
            if (MainViewModel != null)
            {
                MainViewModel.ConfigTreeViewModel = ViewModel;
                ViewModel.MainViewModel = MainViewModel;
            }
        }

        private void ConfigTreeViewItem_Collapsed(object sender, RoutedEventArgs e)
        {
        }

        // Changing the selection item
        private void ConfigTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Setting the view
            if (e.NewValue is TreeViewItem ntvi && e.OldValue is TreeViewItem otvi)
            {
                // The handler runs only when both the old and new items are tree items, so the
                // first selection, whose old value is null, is ignored.
                switch (ntvi.Name)
                {
                    case "ConfigRoot":
                        // The root cannot stay selected; the selection jumps back to the previous
                        // child.
                        otvi.IsSelected = true;
                        break;
                    case "ConfigTemplate":
                        MainViewModel.ConfigMainViewModel.SetViewMode(ConfigViewMode.Templates);
                        break;
                    case "ConfigLog":
                        MainViewModel.ConfigMainViewModel.SetViewMode(ConfigViewMode.ConfigLogs);
                        break;
                }
                // Moving to or from the root does not refresh the main view, so snapping back from
                // the root causes no extra update.
                if (otvi.Name != "ConfigRoot" && ntvi.Name != "ConfigRoot")
                {
                    MainViewModel.ConfigMainViewModel.UpdateMainView();
                }
            }
        }
    }
}
