/*
 * Modal window for entering a network address and subnet mask, wired to its view model the same
 * way as the IP range window. On each DataContext change the view model receives show and close
 * delegates, and its handlers push each edit in either box to the bound source at once.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using ElnoVan.ViewModel.Option;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionAddNwAddressView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionAddNwAddressView : Window
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public OptionAddNwAddressView()
        {
            // Attached ahead of InitializeComponent so a DataContext set from XAML also triggers
            // the wiring.
            this.DataContextChanged += (s, e) =>
            {
                var vm = this.DataContext as OptionAddNwAddressViewModel;
                if (vm != null)
                {
                    // ShowDialog blocks until the window closes, and a null result becomes false.
                    vm.ShowDialogBox = () => this.ShowDialog().GetValueOrDefault();
                    // Assigning DialogResult ends the modal loop and closes the window.
                    vm.CloseDialogBox = (p) => this.DialogResult = p;
                }
            };
            InitializeComponent();
        }

        /// <summary>
        /// TextStartProperty Property 値が変更時の処理を制御します。
        /// </summary>
        /// <param name="sender">TextStartProperty Property 変更元</param>
        /// <param name="e">テキスト編集イベントデータ</param>
        private void NetwordAddr_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// TextEndProperty Property 値が変更時の処理を制御します。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">テキスト編集イベントデータ</param>
        private void SubnetMask_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
