/*
 * Code-behind for a page with no logic beyond loading its XAML.
 */
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionSystemPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionSystemPage : Page
    {
        public OptionSystemPage()
        {
            this.InitializeComponent();
        }
    }
}
