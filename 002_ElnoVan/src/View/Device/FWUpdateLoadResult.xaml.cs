using System.Windows.Controls;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// Schedule wizard page: each printer's firmware as loaded (new version and load status).
    /// </summary>
    public partial class FWUpdateLoadResult : Page
    {
        public FWUpdateLoadResult()
        {
            InitializeComponent();
            DataContext = new FWUpdateLoadResultViewModel();
        }
    }
}
