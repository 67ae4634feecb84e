/*
 * Window that its view model controls through delegates. When an
 * OptionSNMPv3SettingManagerViewModel becomes the DataContext, the window hands it functions to
 * show itself modally and to close with a result, and it scrolls its grid to an item whenever the
 * view model raises BringItemIntoView.
 */
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.SubViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionSNMPv3SettingManagerView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionSNMPv3SettingManagerView : Window
    {
        public OptionSNMPv3SettingManagerView()
        {
            // Subscribed before InitializeComponent so that a DataContext assigned while the XAML
            // loads is also wired up.
            this.DataContextChanged += (s, e) =>
            {
                OptionSNMPv3SettingManagerViewModel optionSNMPv3SettingManagerViewModel = this.DataContext as OptionSNMPv3SettingManagerViewModel;

                if (optionSNMPv3SettingManagerViewModel != null)
                {
                    // A null dialog result from ShowDialog is reported as false.
                    optionSNMPv3SettingManagerViewModel.ShowDialogBox = () => this.ShowDialog().GetValueOrDefault();
                    optionSNMPv3SettingManagerViewModel.CloseDialogBox = p => this.DialogResult = p;
                    
                    // IPアドレス重複でダイアログを開いたとき、
                    // 重複しているアイテムにフォーカスをあてる
                    optionSNMPv3SettingManagerViewModel.BringItemIntoView += (sender, arg) =>
                    {
                        // The event's sender is the grid item to focus; it is made current and
                        // selected, then scrolled into view.
                        CommonSettingDataGridControl.CurrentItem = sender;
                        CommonSettingDataGridControl.SelectedItem = sender;
                        CommonSettingDataGridControl.BringItemIntoView(sender);
                    };
                }
            };

            InitializeComponent();
        }
    }
}
