/*
 * Options page for the password manager; its code only loads the XAML markup.
 */
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionPasswordManagerPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionPasswordManagerPage : Page
    {
        public OptionPasswordManagerPage()
        {
            InitializeComponent();
        }
    }
}
