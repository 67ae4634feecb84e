using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel.SubViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionDataCollectionPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionDataCollectionPage : Page
    {
        public OptionDataCollectionPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model reads the update-interval picker's state, so it is given this page.
        /// </summary>
        private void Page_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = this.DataContext as OptionDataCollectionPageViewModel;
            if (vm != null)
            {
                vm.SetView(this);
            }
        }
    }
}
