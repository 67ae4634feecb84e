using ElnoVan.View;
using ElnoVan.View.Group;
using ElnoVan.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan
{
    /// <summary>
    /// GroupCreationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class GroupCreationWindow : Window
    {
        public GroupCreationWindow()
        {
            InitializeComponent();

            // The view model can arrive after construction, so wiring waits for DataContext to be
            // set.
            DataContextChanged += (o, e) =>
            {
                var vm = DataContext as GroupCreationViewModel;
                if (vm != null)
                {
                    vm.CloseView = p =>
                    {
                        // Setting DialogResult closes the modal dialog and returns the value to
                        // the caller.
                        DialogResult = p;
                    };

                    AutoSortingView.baseContainer.DataContext = vm.AutoSortingView;
                    // The auto-sorting switch is set when a group is created; an edit saves no
                    // AutoFlag, so there it shows the group's flag and stays fixed.
                    AutoSortingView.checkUseAutoSortingFunctionBox.IsEnabled = vm.ParentGroupDisplayMode == DeviceGroupCommand.Add;

                    // Brings the preselected parent into view, since the list is only 200 pixels
                    // tall.
                    parentGroupListBox.ScrollIntoView(vm.SelectedParentGroup);
                }
            };
        }

        private void groupNameBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            //ユーザが先頭にスペースを入力しようとした場合はトリムする
            groupNameBox.Text = groupNameBox.Text.TrimStart();

            // OK stays disabled while the trimmed name is empty.
            if (groupNameBox.Text.Length == 0)
                OKButton.IsEnabled = false;
            else
                OKButton.IsEnabled = true;
        }
    }
}
