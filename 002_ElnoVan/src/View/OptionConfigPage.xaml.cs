/*
 * Options page whose code only loads its XAML; everything else comes from the markup.
 */
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionConfigPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionConfigPage : Page
    {
        public OptionConfigPage()
        {
            InitializeComponent();
        }
    }
}
