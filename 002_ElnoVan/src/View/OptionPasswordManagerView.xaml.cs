/*
 * Window listing per-device passwords, filtered by the device group picked in a combo box. When a
 * view model is assigned as DataContext it receives delegates to open this window modally and to
 * close it with a result, so the view model drives the dialog. Changing the group rebuilds the
 * list's filter and then selects the first visible row. The password checkbox shows or hides the
 * password column and widens or narrows the window by the same amount. The auto-auth checkbox
 * forwards its new state for the selected row to the view model.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel.SubViewModel;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionPasswordManagerView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionPasswordManagerView : Window
    {
        /// <summary>
        /// Pixel width given to the password column and also added to or removed from the window
        /// width, so the two stay in step.
        /// </summary>
        private const int WIDTH_COLUMN_PASSWORD = 200;

        public OptionPasswordManagerView()
        {
            // Hooked before InitializeComponent so that a DataContext assigned while the XAML
            // loads also hands over the delegates.
            this.DataContextChanged += (s, e) =>
            {
                if (this.DataContext is OptionPasswordManagerViewModel viewModel)
                {
                    // ShowDialog returns a nullable bool; a null result is reported to the view
                    // model as false.
                    viewModel.ShowDialogBox = () => ShowDialog().GetValueOrDefault();
                    viewModel.CloseDialogBox = (bool result) => DialogResult = result;
                }
            };

            this.InitializeComponent();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeSelectedGroupMemberView();

            // グループメンバーのビューを操作したら必ず0行目をフォーカスする
            SelectAndFocusTopRowDeviceList();
        }

        private void ChangeSelectedGroupMemberView()
        {
            // Works on the default collection view of the list's source; with no source there is
            // nothing to filter.
            var view = System.Windows.Data.CollectionViewSource.GetDefaultView(this.DeviceList.ItemsSource);

            if (view == null)
            {
                return;
            }

            // A row passes when the selected group is the all-devices group, when a group member
            // ID equals the row's device ID, or when the row is marked as a MAC duplicate and
            // includes that member ID; items that are not OptionDevicePassword are hidden.
            view.Filter = (o) =>
            {
                var item = o as OptionDevicePassword;
                var selectedItem = this.GroupSelector.SelectedValue as ViewModel.DeviceGroup;
                if (item != null)
                {
                    if (ViewModel.StandardConfigurationGroup.AllDevicesGroupID == selectedItem.DefaultGroupID)
                    {
                        return true;
                    }

                    foreach (var groupMember in selectedItem.GroupMemberList)
                    {
                        if (item.DeviceInfo != null && groupMember == item.DeviceInfo.DeviceID)
                        {
                            // グループデバイスIDが、MAC重複用共通PassworddeviceIDの場合
                            return true;
                        }
                        else if (item.IsMACDuplicates && item.IsDeviceIDInclude(groupMember))
                        {
                            // MAC重複時でdata重複るパスワードが紐づく場合
                            return true;
                        }
                    }
                }

                return false;
            };

            // Refresh reapplies the new predicate so the list shows the chosen group at once.
            view.Refresh();
        }

        /// <summary>
        /// DeviceListの項目選択空でない場合
        /// DeviceListの表示0行目を選択＆フォーカスする
        /// </summary>
        public void SelectAndFocusTopRowDeviceList()
        {
            // グループ変更
            if (this.DeviceList.Items.Count > 0)
            {
                //   0行目の選択
                this.DeviceList.SelectedItem = this.DeviceList.Items[0];
            }
            else
            {
                // With no visible rows the selection is cleared.
                this.DeviceList.SelectedItem = null;
            }
        }

        private void ShowPassword_Checked(object sender, RoutedEventArgs e)
        {
            // カラムを表示
            this.DeviceList.Columns["Password"].Visible = true;
            // The fixed width is set again each time the column is shown.
            this.DeviceList.Columns["Password"].Width = new ColumnWidth(WIDTH_COLUMN_PASSWORD);
            // ウィンドウ幅を拡大
            Width += OptionPasswordManagerView.WIDTH_COLUMN_PASSWORD;
        }

        private void ShowPassowrd_Unchecked(object sender, RoutedEventArgs e)
        {
            // カラムを非表示
            this.DeviceList.Columns["Password"].Visible = false;
            // ウィンドウ幅を短縮
            Width -= OptionPasswordManagerView.WIDTH_COLUMN_PASSWORD;
        }

        private void AutoAuth_Clicked(object sender, RoutedEventArgs e)
        {
            // チェックボックスの状態を取得（nullはありえない）
            bool? isChecked = (e.Source as CheckBox).IsChecked;

            // An indeterminate state changes nothing.
            if (!isChecked.HasValue)
            {
                return;
            }

            // ViewModelとして特定のデバイスのパスワードに対し自動認証の使用有無を変更する処理を呼ぶ
            OptionPasswordManagerViewModel viewModel = this.DataContext as OptionPasswordManagerViewModel;
            // チェックボックスの状態変更対象のデバイス
            OptionDevicePassword targetOptionDevicePassword = this.DeviceList.SelectedItem as OptionDevicePassword;
            // The change applies to the selected row; with no selection nothing is sent to the
            // view model.
            if (targetOptionDevicePassword != null)
            {
                viewModel.UpdateUseAutoAuth(targetOptionDevicePassword, (bool)isChecked);
            }
        }
    }
}
