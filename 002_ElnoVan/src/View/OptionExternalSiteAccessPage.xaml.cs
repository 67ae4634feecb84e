/*
 * Options page for external site access; its code only loads the XAML, and the markup does the
 * rest.
 */
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionExternalSiteAccessPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionExternalSiteAccessPage : Page
    {
        public OptionExternalSiteAccessPage()
        {
            InitializeComponent();
        }
    }
}
