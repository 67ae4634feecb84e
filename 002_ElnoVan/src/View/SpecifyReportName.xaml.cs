using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// The report wizard's "report name" page.
    /// </summary>
    public partial class SpecifyReportName : Page
    {
        private SpecifyReportNameViewModel ViewModel => DataContext as SpecifyReportNameViewModel;

        public SpecifyReportName()
        {
            InitializeComponent();

            DataContext = new SpecifyReportNameViewModel(this);
            GenerateReportViewModel.SpecifyReportNameViewModel = ViewModel;
            // The view model starts empty: it gets the name kept so far (the schedule's name when editing).
            ViewModel.ReportName = GenerateReportViewModel.Data.Schedule.ReportName;
        }

        /// <summary>
        /// Next is enabled only while a name is entered.
        /// </summary>
        private void SetNextButtonState()
        {
            GenerateReport.ParentViewModel.IsNextButtonEnabled(!string.IsNullOrWhiteSpace(textBoxReportName.Text));
        }

        private void StackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            SetNextButtonState();
        }

        private void textBoxReportName_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetNextButtonState();
        }

        public void SetFocusTextBoxReportName()
        {
            textBoxReportName.Focus();
            textBoxReportName.Select(textBoxReportName.Text.Length, 0);
        }
    }
}
