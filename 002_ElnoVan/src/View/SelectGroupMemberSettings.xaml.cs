/*
 * Dialog for choosing group members from two grids. Double-clicking in the grid of selectable
 * devices passes its selected rows to the view model to be added to the target list, and
 * double-clicking in the target grid passes them back for removal. The view model is taken from
 * DataContext whenever it changes and receives this window through SetView. The public index
 * methods find a device's row position, or select a row by position, in either grid, clamping
 * positions past the end. OK and Cancel close the dialog with true or false.
 */
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.SubViewModel;
using System.Windows;
using System.Windows.Input;

namespace ElnoVan.View
{
    /// <summary>
    /// SelectGroupMemberSettings.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectGroupMemberSettings : Window
    {
        /// <summary>
        /// Stays null until DataContext is a SelectGroupMemberSettingsViewModel, and double-clicks
        /// are ignored until then.
        /// </summary>
        SelectGroupMemberSettingsViewModel vm = null;

        public SelectGroupMemberSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OKボタンをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // グループメンバー追加画面を閉じる
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// キャンセルボタンをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // グループメンバー追加画面を閉じる
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// 選択できる機器の一覧の要素をダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelecteDeviceDataGridControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (vm != null)
            {
                // A double-click with no selected row does nothing. SelectedItems is passed as a
                // whole, so several rows move at once.
                if (SelecteDeviceDataGridControl.SelectedItems.Count > 0)
                {
                    // 選択できる機器の一覧から、選択した機器を選択した機器の一覧への追加する
                    vm.AddSelectedDeviceToTargetDevice(SelecteDeviceDataGridControl.SelectedItems);
                }
            }
        }

        /// <summary>
        /// 選択した機器の一覧の要素をダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TargetDeviceDataGridControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (vm != null)
            {
                if (TargetDeviceDataGridControl.SelectedItems.Count > 0)
                {
                    // 選択した機器の一覧から、選択した機器を選択した機器の一覧から削除する
                    vm.RemoveSelectedDeviceFromTargetDevice(TargetDeviceDataGridControl.SelectedItems);
                }
            }
        }

        /// <summary>
        /// DataContextが更新されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A DataContext of any other type sets vm back to null, which also disables the
            // double-click handlers.
            vm = e.NewValue as SelectGroupMemberSettingsViewModel;
            if (vm != null)
            {
                // ViewModelにViewを通知する
                vm.SetView(this);
            }
        }

        /// <summary>
        /// 選択できる機器の一覧のインデックスを返す
        /// </summary>
        /// <returns>インデックス</returns>
        public int GetSelectDeviceIndex(DataGridDevice device)
        {
            // IndexOf returns -1 when the device is not among the grid's items.
            return SelecteDeviceDataGridControl.Items.IndexOf(device);
        }

        /// <summary>
        /// 選択できる機器の一覧の指定したインデックスを選択済みにする
        /// </summary>
        /// <param name="index">インデックス</param>
        public void SetSelectDeviceIndex(int index)
        {
            if (index >= SelecteDeviceDataGridControl.Items.Count)
            {
                // Example: with 5 items, index 7 becomes 4; with no items it becomes -1, which
                // clears the selection. Negative indexes pass through unchanged.
                index = SelecteDeviceDataGridControl.Items.Count - 1;
            }
            SelecteDeviceDataGridControl.SelectedIndex = index;
        }

        /// <summary>
        /// 選択した機器の一覧のインデックスを返す
        /// </summary>
        /// <returns>インデックス</returns>
        public int GetTargetDeviceIndex(DataGridDevice device)
        {
            return TargetDeviceDataGridControl.Items.IndexOf(device);
        }

        /// <summary>
        /// 選択した機器の一覧の指定したインデックスを選択済みにする
        /// </summary>
        /// <param name="index">インデックス</param>
        public void SetTargetDeviceIndex(int index)
        {
            if (index >= TargetDeviceDataGridControl.Items.Count)
            {
                // Same clamping as SetSelectDeviceIndex, applied to the target grid.
                index = TargetDeviceDataGridControl.Items.Count - 1;
            }
            TargetDeviceDataGridControl.SelectedIndex = index;
        }
    }
}
