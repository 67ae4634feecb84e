/*
 * Options page for alert settings whose handlers push every edit in the alert interval and scanner
 * jam threshold boxes to the view model immediately. When either box loses focus while empty, it
 * is refilled from the view model's stored old value so the field is not left blank.
 */
using System.Windows;
using System.Windows.Controls;

using ElnoVan.ViewModel.Option;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionAlertPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionAlertPage : Page
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public OptionAlertPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// AlertInterval Property 値が変更時の処理を制御します。
        /// </summary>
        /// <param name="sender">AlertInterval Property 変更元</param>
        /// <param name="e">テキスト編集イベントデータ</param>
        private void AlertInterval_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// AlertIntervalフォーカスが外れる直前の処理を制御します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlertInterval_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only an empty box is restored; any other text, valid or not, is left to the binding.
            if (string.IsNullOrEmpty(AlertInterval.Text))
            {
                // The page's DataContext must be an OptionAlertPageViewModel here; otherwise vm is
                // null and the next line throws.
                var vm = this.DataContext as OptionAlertPageViewModel;
                // The stored value is divided by 1000 for display, so 60000 shows as 60.
                this.AlertInterval.Text = (vm.OldAlertInterval / 1000).ToString();
            }
        }
        
        /// <summary>
        /// ScannerPJamAlertテキストボックスの入力を制御します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScannerPJamAlertThreshold_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
        
        /// <summary>
        /// ScannerPJamAlertテキストボックスのフォーカスが外れる直前の処理を制御します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScannerPJamAlertThreshold_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(ScannerPJamAlertThreshold.Text))
            {
                // Same precondition as for the alert interval: the DataContext must be an
                // OptionAlertPageViewModel.
                var vm = this.DataContext as OptionAlertPageViewModel;
                // The threshold is shown as stored, without scaling.
                this.ScannerPJamAlertThreshold.Text = vm.OldScannerPJamAlertThreshold.ToString();
            }
        }
    }
}
