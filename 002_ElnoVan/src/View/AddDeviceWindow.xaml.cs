/*
 * Dialog that collects one device address, either as an IP address or as a DNS name chosen in a
 * combo box, and exposes it through InputType and InputID once the user confirms. Each text edit
 * re-derives InputType and decides whether OK is enabled. Changing the type clears the text, so
 * the check runs again against the new type. The owner reads InputType and InputID after
 * ShowDialog returns true.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using ElnoVan.Common;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// AddDeviceWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AddDeviceWindow : Window
    {
        /// <summary>
        /// The combo items are these localized resource strings, and the handlers tell the two
        /// types apart by comparing the selected item's text with them.
        /// </summary>
        private string TYPE_IP = Properties.Resources.Index743;
        private string TYPE_DNS = Properties.Resources.Index742;

        public AddDeviceWindow(Window view)
        {
            this.InitializeComponent();
            this.Owner = view;
            // Items are added as IP first, then DNS. The TextChanged handler reads SelectedItem,
            // so IP is selected before any text is entered.
            string[] comboItems = { this.TYPE_IP, this.TYPE_DNS };
            foreach (string item in comboItems)
            {
                this.typeComboBox.Items.Add(item);
            }
            this.typeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// 入力種別を取得、設定
        /// </summary>
        public DeviceInputType InputType { get; set; }

        /// <summary>
        /// 入力アドレスを取得
        /// </summary>
        public string InputID { get; set; }

        /// <summary>
        /// 入力文字変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceIDTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty text marks the input as Others and keeps OK disabled, whichever type is
            // selected.
            if (this.deviceIDTextBox.Text == string.Empty)
            {
                this.InputType = DeviceInputType.Others;
                this.okButton.IsEnabled = false;
            }
            else if (this.typeComboBox.SelectedItem.ToString() == this.TYPE_IP)
            {
                this.InputType = DeviceInputType.IpAddress;
                // InputID is written only when the text passes IPHelper.IsIPAddress, so whenever
                // OK is enabled in IP mode, InputID matches the box.
                if (IPHelper.IsIPAddress(this.deviceIDTextBox.Text))
                {
                    this.okButton.IsEnabled = true;
                    this.InputID = this.deviceIDTextBox.Text;
                }
                else
                {
                    this.okButton.IsEnabled = false;
                }
            }
            else if (this.typeComboBox.SelectedItem.ToString() == this.TYPE_DNS)
            {
                this.InputType = DeviceInputType.DNSName;
                this.InputID = this.deviceIDTextBox.Text;
                // InputID is taken before this test, so it follows every edit; besides the regex
                // test, any text containing a space keeps OK disabled.
                if (!this.deviceIDTextBox.Text.Contains(" ") && Regex.IsMatch(this.deviceIDTextBox.Text, @"(\S*)"))
                {
                    this.okButton.IsEnabled = true;
                }
                else
                {
                    this.okButton.IsEnabled = false;
                }
            }
        }

        private void typeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the box, when it held text, raises TextChanged, which resets InputType to
            // Others and disables OK until a value valid for the new type is typed.
            this.deviceIDTextBox.Text = string.Empty;
        }

        /// <summary>
        /// OKボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true makes ShowDialog return true to the owner, which then
            // reads InputType and InputID.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// キャンセルボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// ロード完了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the address box so typing can start as soon as the dialog opens.
            this.deviceIDTextBox.Focus();
        }
    }
}
