/*
 * Options page for ribbon customization; its code only loads the XAML, and the markup does the
 * rest.
 */
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionCustomizeRibbonPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionCustomizeRibbonPage : Page
    {
        public OptionCustomizeRibbonPage()
        {
            InitializeComponent();
        }
    }
}
