using System.Windows.Controls;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// The report wizard's last page: what the report (and its schedule) will be.
    /// </summary>
    public partial class Confirm : Page
    {
        public Confirm()
        {
            InitializeComponent();
            DataContext = new ConfirmViewModel();
        }
    }
}
