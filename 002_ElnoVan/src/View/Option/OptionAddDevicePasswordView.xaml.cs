/*
 * Lets its view model drive this window: once a matching view model becomes the DataContext, it
 * gets delegates to show the window modally and to close it with a result, and two text boxes push
 * every edit straight to their bindings.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View.Option
{

    /// <summary>
    /// 機器追加登録ダイアログのView
    /// </summary>
    public partial class OptionAddDevicePasswordView : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OptionAddDevicePasswordView()
        {
            // Hooked before InitializeComponent so a DataContext set while the XAML loads is
            // caught too; any other DataContext type leaves the delegates unset.
            this.DataContextChanged += (s, e) =>
            {
                var viewModel = DataContext as OptionAddDevicePasswordViewModel;
                if (viewModel != null)
                {
                    viewModel.ShowDialogBox = () =>
                    {
                        //モーダル表示
                        return ShowDialog() ?? default(bool);
                    };
                    viewModel.CloseDialogBox = (p) =>
                    {
                        //戻り値設定
                        DialogResult = p;
                    };
                }

            };
            InitializeComponent();
        }

        /// <summary>
        /// Pushes each keystroke to the source instead of waiting for the binding's own update
        /// trigger.
        /// </summary>
        private void MacAddress_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void VisiblePassword_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
