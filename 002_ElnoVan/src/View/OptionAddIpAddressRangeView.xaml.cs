/*
 * Modal window for entering an IP address range. It gives its view model delegates to show and
 * close the window, and its handlers push each text edit in the start and end address boxes
 * straight to the bound source.
 */
using System.Collections.Generic;
using System.Windows.Controls;

using ElnoVan.ViewModel.Option;
using System.Windows;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionAddIpAddressRangeView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionAddIpAddressRangeView : Window
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public OptionAddIpAddressRangeView()
        {
            // Subscribed before InitializeComponent so a DataContext assigned while the XAML loads
            // is also wired; a DataContext of any other type gets no delegates.
            this.DataContextChanged += (s, e) =>
            {
                var vm = this.DataContext as OptionAddIpAddressRangeViewModel;
                if (vm != null)
                {
                    // A null dialog result, as when the window is closed without one being set,
                    // counts as false.
                    vm.ShowDialogBox = () => this.ShowDialog().GetValueOrDefault();
                    // Setting DialogResult closes the modal window with that result.
                    vm.CloseDialogBox = (p) => this.DialogResult = p;
                }
            };
            InitializeComponent();
        }

        /// <summary>
        /// TextStartProperty Property 値が変更時の処理を制御します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartAddr_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// TextEndProperty Property 値が変更時の処理を制御します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EndAddr_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
