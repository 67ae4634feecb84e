/*
 * Gives each OptionAddIpAddressViewModel set as DataContext two delegates. ShowDialogBox shows
 * this window modally, reading a null result as false; CloseDialogBox sets DialogResult, which
 * closes it. Subscribing before InitializeComponent also catches a DataContext set in XAML.
 */
using System.Windows;

using ElnoVan.ViewModel.Option;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionAddIpAddressView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionAddIpAddressView : Window
    {
        public OptionAddIpAddressView()
        {
            this.DataContextChanged += (s, e) =>
            {
                var vm = this.DataContext as OptionAddIpAddressViewModel;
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
