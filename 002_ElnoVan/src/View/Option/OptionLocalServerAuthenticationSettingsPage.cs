/*
 * Code-behind for a settings page that writes a text box to its binding source on every change,
 * and refills the YearsSurveyData box from the view model's old value when it is left empty.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel.Option;
using ElnoVan.ViewModel;

namespace ElnoVan.View.Option
{
	public partial class OptionLocalServerAuthenticationSettingsPage : Page
	{
		public OptionLocalServerAuthenticationSettingsPage()
		{
			InitializeComponent();
		}

		private void YearsSurvayData_TextChanged(object sender, TextChangedEventArgs e)
		{
			(sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();

		}

		private void YearsSurveyData_LostFocus(object sender,RoutedEventArgs e)
		{

			if(string.IsNullOrEmpty(this.YearsSurveyData.Text) == true)
			{
				var temp = DataContext as OptionLocalServerAuthenticationSettingsPageViewModel;
				this.YearsSurveyData.Text = temp.OldYearsSurveyData.ToString();
			}
		}
	}
}
