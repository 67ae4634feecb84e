using System.Windows;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View
{
    /// <summary>
    /// Save path and password (twice) for the export of the device password list.
    /// </summary>
    public partial class OptionExportPasswordView : Window
    {
        public OptionExportPasswordView()
        {
            this.DataContextChanged += (s, e) =>
            {
                var vm = this.DataContext as OptionExportPasswordViewModel;
                if (vm != null)
                {
                    vm.ShowDialogBox = () => this.ShowDialog().GetValueOrDefault();
                    vm.CloseDialogBox = (p) => this.DialogResult = p;
                }
            };
            InitializeComponent();
        }

        // A PasswordBox does not bind: its text goes to the view model as it is typed.
        private void NewPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((OptionExportPasswordViewModel)DataContext).NewPassword = NewPassword.Password;
        }

        private void NewPasswordConfirmation_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((OptionExportPasswordViewModel)DataContext).NewPasswordConfirmation = NewPasswordConfirmation.Password;
        }
    }
}
