/*
 * Code-behind for the auto-sorting editor: once its data context is set, it subscribes to the view
 * model's request to show an item, then selects that item in the grid and scrolls it into view.
 */
using System.Windows.Controls;
using ElnoVan.ViewModel.SubViewModel;
using ElnoVan.Model;
using System.Windows;

namespace ElnoVan.View.Group
{
	/// <summary>
	/// AutoSortingEditor.xaml の相互作用ロジック
	/// </summary>
	public partial class AutoSortingEditor : UserControl
{
		public AutoSortingEditor()
		{
			InitializeComponent();
			this.DataContextChanged += (o, e) =>
			{
				AutoSortingViewModel viewModel = this.baseContainer.DataContext as AutoSortingViewModel;
				if (viewModel != null)
				{
					viewModel.BringItemIntoView += (sender, arg) =>
					{

						this.AutoSortingDataGridControl.CurrentItem = sender;
						this.AutoSortingDataGridControl.SelectedItem = sender;
						this.AutoSortingDataGridControl.BringItemIntoView(sender);
					};
				}
			};
		}
	}
}
