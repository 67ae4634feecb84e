/*
 * Asks for a database password in a modal dialog. The OK button is enabled only while the password
 * box holds at least one character. That check runs once at construction and again on every
 * password change. OK sets DialogResult to true and Cancel sets it to false.
 */
using System.Windows;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionImportSystemWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionImportSystemWindow : Window
    {
        public OptionImportSystemWindow()
        {
            InitializeComponent();
            // Runs right after InitializeComponent so the button state matches the box before the
            // user types anything.
            UpdateOkButton();
        }

        private void UpdateOkButton()
        {
           if(dbPasswordBox.Password.Length > 0)
            {
                dbInputPwButtonOK.IsEnabled = true;
            }
            else
            {
                dbInputPwButtonOK.IsEnabled = false;
            }
        }

        private void dbInputPwButtonOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void dbInputPwButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void dbPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            UpdateOkButton();
        }
    }
}
