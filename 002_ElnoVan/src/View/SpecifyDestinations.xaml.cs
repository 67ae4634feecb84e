/*
 * Keeps the shared GenerateReportViewModel.Data in step with this page's choices of report file
 * format and of archive-only versus email-and-archive delivery. The constructor creates and
 * registers the view model, then checks the format button matching the stored format. Checked
 * handlers write choices back to Data, and each delivery or address change re-evaluates the
 * wizard's Next button.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
	/// <summary>
	/// Interaction logic for SpecifyDestinations.xaml
	/// </summary>
	public partial class SpecifyDestinations : Page
	{
		
		private SpecifyDestinationsViewModel ViewModel => DataContext as SpecifyDestinationsViewModel;

		public SpecifyDestinations()
		{
			InitializeComponent();

			DataContext = new SpecifyDestinationsViewModel(this);
			GenerateReportViewModel.SpecifyDestinationsViewModel = DataContext as SpecifyDestinationsViewModel;
			
			// Setting IsChecked to true raises that button's Checked handler, which writes the
			// same format back to Data.
			radioButtonPdf.IsChecked = GenerateReportViewModel.Data.ReportFormat.FileFormat == FileFormat.Pdf;
			radioButtonHtml.IsChecked = GenerateReportViewModel.Data.ReportFormat.FileFormat == FileFormat.Html;
			radioButtonCsv.IsChecked = GenerateReportViewModel.Data.ReportFormat.FileFormat == FileFormat.Csv;

			// The stored format is not changed here, so a stored Pdf or Html choice stays checked
			// but disabled.
			if (GenerateReportViewModel.Data.ReportFormat.ReportType == ReportType.eventaction_usage ||
				GenerateReportViewModel.Data.ReportFormat.ReportType == ReportType.userperformance_usage)
			{
				radioButtonPdf.IsEnabled = false;
				radioButtonHtml.IsEnabled = false;
			}
		}

		private void radioButton1_Checked(object sender, RoutedEventArgs e)
		{
			GenerateReportViewModel.Data.Schedule.Email.IsEnabled = false;
			ViewModel.IsNotifyByMail = false;
			SetNextButtonState();
		}

		private void radioButton2_Checked(object sender, RoutedEventArgs e)
		{
			GenerateReportViewModel.Data.Schedule.Email.IsEnabled = true;
			ViewModel.IsNotifyByMail = true;
			SetNextButtonState();
		}

		private void textBoxEmailAddress_TextChanged(object sender, TextChangedEventArgs e)
		{
			SetNextButtonState();
		}

		private void buttonEmailAddressHistory_Click(object sender, RoutedEventArgs e)
		{
			var window = new MailHistoryWindow();
			window.ShowDialog();
			// DialogResult is nullable; a null result counts as cancel and leaves the address
			// string unchanged.
			if (window.DialogResult.GetValueOrDefault())
			{
				ViewModel.EmailSenderString = window.AddSelectedAddressToString(ViewModel.EmailSenderString);
			}
		}

		private void SetNextButtonState()
		{
			// With email delivery, Next needs a non-empty address box: "" disables it, while any
			// text, even a single space, enables it. Archive-only always enables it.
			if (radioButtonEmailAndArchive.IsChecked.GetValueOrDefault())
			{
				GenerateReport.ParentViewModel.IsNextButtonEnabled(textBoxEmailAddress.Text.Length != 0);
			}
			else
			{
				GenerateReport.ParentViewModel.IsNextButtonEnabled(true);
			}
		}

		public void SetFocusTextBoxEmailAddress()
		{
			textBoxEmailAddress.Focus();
			// Puts the caret after the last character with nothing selected, so typing appends to
			// the existing addresses.
			textBoxEmailAddress.Select(textBoxEmailAddress.Text.Length, 0);
		}

		private void radioButtonPdf_Checked(object sender, RoutedEventArgs e)
		{
			GenerateReportViewModel.Data.ReportFormat.FileFormat = FileFormat.Pdf;
		}

		private void radioButtonHtml_Checked(object sender, RoutedEventArgs e)
		{
			GenerateReportViewModel.Data.ReportFormat.FileFormat = FileFormat.Html;
		}

		private void radioButtonCsv_Checked(object sender, RoutedEventArgs e)
		{
			GenerateReportViewModel.Data.ReportFormat.FileFormat = FileFormat.Csv;
		}

		private void Grid_Loaded(object sender, RoutedEventArgs e)
		{

			// Restores the delivery choice from the stored Email.IsEnabled flag each time the grid
			// loads.
			radioButtonArchiveOnly.IsChecked = !GenerateReportViewModel.Data.Schedule.Email.IsEnabled;
			radioButtonEmailAndArchive.IsChecked = GenerateReportViewModel.Data.Schedule.Email.IsEnabled;

			if (GenerateReportViewModel.Data.Schedule.Email.IsEnabled == false)
			{
				ViewModel.IsNotifyByMail = false;
			}
			else
			{
				ViewModel.IsNotifyByMail = true;
			}
			SetNextButtonState();
		}

	}
}
