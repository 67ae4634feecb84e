/*
 * Startup settings page whose timeout text boxes push each keystroke to their bindings, and whose
 * acknowledgement timeout box is corrected when it loses focus.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View.Option
{
    /// <summary>
    /// モードによる起動設定画面
    /// </summary>
    public partial class OptionStartupPage : Page
    {
        /// <summary>
        /// constructor
        /// </summary>
        public OptionStartupPage()
        {
            InitializeComponent();
        }

        private void Timeout_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// Empty text is restored from the view model's OldTimeoutWaitingForAck, and a number below
        /// 10 is raised to 10, so "5" becomes "10"; text that is not an integer is left as typed.
        /// </summary>
        private void TimeoutWaitingForAck_LostFocus(object sender, RoutedEventArgs e)
        {
            int timeout;
            if (string.IsNullOrEmpty(this.TimeoutWaitingForAck.Text))
            {
                var deviceInfo = this.DataContext as OptionStartupPageViewModel;
                this.TimeoutWaitingForAck.Text = deviceInfo.OldTimeoutWaitingForAck.ToString();
            }
            else if (int.TryParse(this.TimeoutWaitingForAck.Text, out timeout))
            {
                if (timeout < 10)
                {
                    this.TimeoutWaitingForAck.Text = "10";
                }
            }
        }
    }
}
