/*
 * Page showing a unicast address list. On a DataContext change it gives its view model a reference
 * to itself, so the view model can call the scroll method to bring the selected address into view.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.SubViewModel;
using ElnoVan.Data;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionSearchConditionIpAddressPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionSearchConditionIpAddressPage : Page
    {
        public OptionSearchConditionIpAddressPage()
        {
            InitializeComponent();
        }

        private void OptionSearchIpAddressPage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (this.DataContext as OptionSearchConditionIpAddressPageViewModel).View = this;
        }

        public void OptionSearchIpAddressListScroll()
        {
            this.ListView_UnicastAddress.ScrollIntoView(this.ListView_UnicastAddress.SelectedItem);

        }
    }
}
