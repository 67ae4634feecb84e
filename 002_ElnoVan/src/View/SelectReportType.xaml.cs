/*
 * A page that binds a report-type combo box to SelectReportTypeViewModel, where PageUp and
 * PageDown jump to the first and last entries.
 */
using System.Windows.Controls;
using System.Windows.Input;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
	public partial class SelectReportType : Page
	{
		public SelectReportType()
		{
			InitializeComponent();
			this.DataContext = new SelectReportTypeViewModel();
		}

		private void comboBoxReportType_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.Key == Key.PageUp)
			{
				comboBoxReportType.SelectedIndex = 0;
			}
			else if(e.Key == Key.PageDown)
			{
				comboBoxReportType.SelectedIndex = comboBoxReportType.Items.Count - 1;
			}
		}
	}
}
