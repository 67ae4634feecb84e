/*
 * Modal window for changing the master password that gives its view model delegates to open and
 * close it whenever its DataContext changes.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionChangeMasterPasswordView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionChangeMasterPasswordView : Window
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public OptionChangeMasterPasswordView()
        {
            // Hooked before InitializeComponent so a DataContext set in XAML is wired too.
            this.DataContextChanged += (s, e) =>
            {
                var vm = this.DataContext as OptionChangeMasterPasswordViewModel;
                if (vm != null)
                {
                    // A null dialog result is reported as false.
                    vm.ShowDialogBox = () => this.ShowDialog().GetValueOrDefault();
                    // Assigning DialogResult closes the window with that result.
                    vm.CloseDialogBox = (p) => this.DialogResult = p;
                }
            };
            InitializeComponent();
        }
    }
}
