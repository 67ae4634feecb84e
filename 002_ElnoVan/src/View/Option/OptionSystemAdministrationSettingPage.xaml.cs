/*
 * Administration settings page: several text boxes push each keystroke to their bindings, the USB
 * port and proxy port boxes fall back to values held by the view model when left empty, and a text
 * box's content is mirrored into a password control.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel.Option;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.View.Option
{
    /// <summary>
    /// System基本設定のUser Control
    /// </summary>
    public partial class OptionSysteAdministrationSettingPage : Page
    {
        /// <summary>
        /// constructor
        /// </summary>
        public OptionSysteAdministrationSettingPage()
        {
            InitializeComponent();
        }

        private void USBPortText_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// When the box is left empty, the view model's PreviousUSBPort is written back, so a blank
        /// field is refilled as focus moves; non-empty text is not checked here.
        /// </summary>
        private void USBPortText_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.USBPortText.Text))
            {
                var deviceInfo = this.DataContext as OptionSystemAdministrationSettingPageViewModel;
                this.USBPortText.Text = deviceInfo.PreviousUSBPort.ToString();
            }
        }

        /// <summary>
        /// Copies CbAuthPassword's text into CbPassword on each change, whichever box raised the
        /// event.
        /// </summary>
        private void CbTempInputPassword_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.CbPassword.Password = this.CbAuthPassword.Text;
        }

        private void proxyPort_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.proxyPort.Text))
            {
                var deviceInfo = this.DataContext as OptionSystemAdministrationSettingPageViewModel;
                this.proxyPort.Text = deviceInfo.OldProxyPort.ToString();
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
