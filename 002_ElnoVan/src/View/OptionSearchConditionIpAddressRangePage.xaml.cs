/*
 * Page whose row checkboxes turn address ranges on or off. A click reads the row item behind the
 * checkbox. A check is kept only when the view model accepts the range at that item's position in
 * its range array, otherwise the tick is reverted. After an accepted check or any uncheck the view
 * model refreshes its display labels.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel.SubViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionSearchConditionIpAddressRangePage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionSearchConditionIpAddressRangePage : Page
    {
        public OptionSearchConditionIpAddressRangePage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The target row is the row that owns the checkbox.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // チェックボックスの状態を取得（nullはありえない）
            CheckBox checkBox = e.Source as CheckBox;
            bool? isChecked = checkBox.IsChecked;

            // An indeterminate state is ignored.
            if (!isChecked.HasValue)
            {
                return;
            }

            OptionSearchConditionIpAddressRangePageViewModel viewModel = this.DataContext as OptionSearchConditionIpAddressRangePageViewModel;
            // チェックボックスの状態変更対象のIPアドレス
            IPAddressSet targetIPAddrSet = checkBox.DataContext as IPAddressSet;
            if (targetIPAddrSet == null)
            {
                return;
            }

            // チェックボックスの状態に応じて選択リストの状態を変更させる
            if ((bool)isChecked)
            {
                // The position passed is the item's index in AddressRangeArray, or -1 when
                // Array.IndexOf does not find it there.
                if (viewModel.IsValidIPAddressRange(targetIPAddrSet, System.Array.IndexOf(viewModel.AddressRangeArray, targetIPAddrSet)))
                {
                    targetIPAddrSet.IsChecked = 1;
                    // IPアドレスの表示ラベルを変更させる
                    viewModel.ChangeIpAddressRangeCheckState();
                }
                else
                {
                    targetIPAddrSet.IsChecked = 0;
                    // Resetting checkBox.IsChecked undoes the tick the click already made, so the
                    // screen matches the stored 0.
                    checkBox.IsChecked = false;
                }
            }
            else if (isChecked == false)
            {
                targetIPAddrSet.IsChecked = 0;
                // IPアドレスの表示ラベルを変更させる
                viewModel.ChangeIpAddressRangeCheckState();
            }
        }
    }
}
