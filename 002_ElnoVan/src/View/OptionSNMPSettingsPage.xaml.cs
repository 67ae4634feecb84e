/*
 * Code-behind for the SNMP settings page. It pushes every TextBox edit to its bound source as soon
 * as the text changes, instead of waiting for the binding's own update trigger.
 */
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionSNMPSettingsPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionSNMPSettingsPage : Page
    {
        public OptionSNMPSettingsPage()
        {
            InitializeComponent();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textbox = (sender as TextBox);
            var binding = textbox.GetBindingExpression(TextBox.TextProperty);
            binding.UpdateSource();
        }
    }
}
