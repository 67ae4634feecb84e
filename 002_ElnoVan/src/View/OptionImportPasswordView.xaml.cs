using System.Windows;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View
{
    /// <summary>
    /// File, password and overwrite choice for the import of a device password list.
    /// </summary>
    public partial class OptionImportPasswordView : Window
    {
        public OptionImportPasswordView()
        {
            this.DataContextChanged += (s, e) =>
            {
                var vm = this.DataContext as OptionImportPasswordViewModel;
                if (vm != null)
                {
                    vm.ShowDialogBox = () => this.ShowDialog().GetValueOrDefault();
                    vm.CloseDialogBox = (p) => this.DialogResult = p;
                }
            };
            InitializeComponent();
        }

        // A PasswordBox does not bind: its text goes to the view model as it is typed.
        private void ImportPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((OptionImportPasswordViewModel)DataContext).ImportPassword = ImportPassword.Password;
        }
    }
}
