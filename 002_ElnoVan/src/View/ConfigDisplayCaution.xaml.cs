/*
 * Modal caution dialog that shows a heading and message from the caller and closes with a true
 * result when OK is clicked.
 */
using System.Windows;
using WinForms = System.Windows.Forms;

namespace ElnoVan.View
{
    public partial class ConfigDisplayCaution : Window
    {
        #region Constructor & Deconstructor

        /// <summary>
        /// Both strings are set after InitializeComponent creates the named text controls.
        /// </summary>
        public ConfigDisplayCaution(string cauLabel, string cauSentences)
        {
            InitializeComponent();
            ConfigCautionLabel.Text = cauLabel;
            ConfigCautionText.Text = cauSentences;
        }
        #endregion

        #region Private method

        /// <summary>
        /// Setting DialogResult requires the window to be opened with ShowDialog, which then
        /// returns true.
        /// </summary>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            //Ok
            DialogResult = true;
            this.Close();
        }
        #endregion

    }
}
