/*
 * Code-behind for a dialog window that, once its DataContext is an OptionAddSNMPv3InfoViewModel,
 * gives that view model delegates to open the window modally and to close it with a result, and
 * pushes each text edit to its binding at once.
 */
using System.Windows.Controls;
using System.Windows;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionAddSNMPv3Info.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionAddSNMPv3InfoView : Window
    {
        public OptionAddSNMPv3InfoView()
        {
            // Subscribed before InitializeComponent, so a DataContext assigned in XAML is also
            // caught.
            this.DataContextChanged += (s, e) =>
            {
                OptionAddSNMPv3InfoViewModel vm = this.DataContext as OptionAddSNMPv3InfoViewModel;
                if (vm != null)
                {
                    vm.ShowDialogBox = () =>
                    {
                        return this.ShowDialog().GetValueOrDefault();
                    };

                    vm.CloseDialogBox = (p) =>
                    {
                        this.DialogResult = p;
                    };
                }
            };

            InitializeComponent();
        }

        /// <summary>
        /// Pushes the value on every keystroke instead of waiting for TextBox.Text's default
        /// LostFocus update.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
