/*
 * Code-behind for the regular discovery options page, which only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.SubViewModel;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View.Option
{
	public partial class OptionRegularDiscoveryPage : Page
	{
		public OptionRegularDiscoveryPage()
		{
			InitializeComponent();
		}
	}
}
