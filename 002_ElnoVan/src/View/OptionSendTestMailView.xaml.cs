/*
 * Test-mail dialog whose view model gets delegates to show it modally and close it with a result;
 * the send button is enabled only while the destination box holds text.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionSendTestMailView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionSendTestMailView : Window
    {
        public OptionSendTestMailView()
        {
            this.DataContextChanged += (s, e) =>
            {
                if (this.DataContext is ViewModel.Option.OptionSendTestMailViewModel viewModel)
                {
                    viewModel.ShowDialogBox = () => ShowDialog().GetValueOrDefault();
                    viewModel.CloseDialogBox = (bool result) => DialogResult = result;
                }
            };

            this.InitializeComponent();
        }

        // 送信ボタンの入力可不可制御
        private void DstMailAddr_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(DstMailAddr.Text))
            {
                this.SendButton.IsEnabled = false;
            }
            else
            {
                this.SendButton.IsEnabled = true;
            }
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
