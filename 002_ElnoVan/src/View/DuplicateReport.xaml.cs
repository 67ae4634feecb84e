/*
 * Dialog that asks for a report name and accepts it only when the schedule data does not already
 * hold that name; the caller reads DialogResult to learn whether a name was confirmed.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// DuplicateReport.xaml の相互作用ロジック
    /// </summary>
    public partial class DuplicateReport : Window
    {
        public DuplicateReport()
        {
            InitializeComponent();

            // Limits what the user can type into the name box to 1024 characters.
            textBoxReportName.MaxLength = 1024;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // The name is checked with null as the second argument; on a match a warning is shown
            // and the dialog stays open.
            if(Data.ScheduleData.IsReportNameExist(textBoxReportName.Text, null))
            {
                MessageBox.Show(Properties.Resources.Index705, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            textBoxReportName.Focus();
            // Puts the caret after any prefilled text without selecting it.
            textBoxReportName.Select(textBoxReportName.Text.Length, 0);
		}
    }
}
