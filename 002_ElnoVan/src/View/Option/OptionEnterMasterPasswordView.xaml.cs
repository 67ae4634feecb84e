/*
 * Gives each OptionEnterMasterPasswordViewModel set as DataContext two delegates. ShowDialogBox
 * shows this window modally, reading a null result as false; CloseDialogBox sets DialogResult,
 * which closes it. The handler is attached before InitializeComponent, so a DataContext set in
 * XAML is also caught.
 */
using System.Windows;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View.Option
{
    /// <summary>
    /// マスターパスワード入力ダイアログのView
    /// </summary>
    public partial class OptionEnterMasterPasswordView : Window
    {
        public OptionEnterMasterPasswordView()
        {
            this.DataContextChanged += (s, e) =>
            {
                var vm = this.DataContext as OptionEnterMasterPasswordViewModel;
                if (vm != null)
                {
                    vm.ShowDialogBox = () => this.ShowDialog().GetValueOrDefault();
                    vm.CloseDialogBox = (p) => this.DialogResult = p;
                }
            };
            InitializeComponent();
        }
    }
}
