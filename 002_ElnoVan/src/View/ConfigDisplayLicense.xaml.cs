/*
 * Modal license dialog that shows the caller's heading and license text and closes with a true
 * result when OK is clicked.
 */
using ElnoVan.Common;
using System.Windows;
using WinForms = System.Windows.Forms;

namespace ElnoVan.View
{
    /// <summary>
    /// ConfigDisplayLicense.xaml の相互作用ロジック
    /// </summary>
    public partial class ConfigDisplayLicense : Window
    {
        #region Constructor & Deconstructor
        /// <summary>
        /// The texts are assigned after InitializeComponent creates the named controls. The heading
        /// is set as label Content and the license body as Text.
        /// </summary>
        public ConfigDisplayLicense(string licLabel, string licSentences)
        {
            InitializeComponent();
            ConfigLicenseLabel.Content = licLabel;
            ConfigLicenseText.Text = licSentences;
        }

        #endregion

        #region Private method
        /// <summary>
        /// OK button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            //Ok
            DialogResult = true;
            // DialogResult is set before closing, so a ShowDialog caller receives true.
            this.Close();
        }
        #endregion

    }
}
