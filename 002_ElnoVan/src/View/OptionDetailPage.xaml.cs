/*
 * Options page whose code does nothing beyond loading its XAML markup.
 */
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionDetailPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionDetailPage : Page
    {
        public OptionDetailPage()
        {
            InitializeComponent();
        }
    }
}
