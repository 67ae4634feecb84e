/*
 * Turns a string key raised by the view model into a choice of which input control edits the
 * condition value, and closes the window when the view model asks.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel.SubViewModel;

namespace ElnoVan.View
{
	/// <summary>
	/// 自動分類_条件追加Windowのコードビハインドクラス
	/// </summary>
	public partial class AutoSortingConditionWindow : Window
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AutoSortingConditionWindow()
		{
			InitializeComponent();

			//ダイアログ表示時にViewModelを取得し、閉じるイベントと、ユニークキーに応じた入力コントロールの表示を行うイベントをフック
			this.DataContextChanged += (o, e) =>
			{
				// Handlers are attached only when the new DataContext is an AutoSortingViewModel;
				// any other value attaches nothing.
				var viewModel = this.DataContext as AutoSortingViewModel;
				if (viewModel != null)
				{
					viewModel.CloseView += (sender, arg) => this.Close();
					viewModel.ChangeAutoFilterValueVisivility += (sender, arg) =>
					{
						// "Group" shows the group combo box, "Connection" shows the connection
						// combo box, and any other key, including a null sender, shows the free
						// text box. Hidden keeps each control's layout space.
						string iotem = sender as string;
						if (iotem == "Group")
						{
							groupComboBox.Visibility = Visibility.Visible;
							connectionComboBox.Visibility = Visibility.Hidden;
							valueTextBox.Visibility = Visibility.Hidden;
						}
						else if (iotem == "Connection")
						{
							groupComboBox.Visibility = Visibility.Hidden;
							connectionComboBox.Visibility = Visibility.Visible;
							valueTextBox.Visibility = Visibility.Hidden;
						}
						else
						{
							groupComboBox.Visibility = Visibility.Hidden;
							connectionComboBox.Visibility = Visibility.Hidden;
							valueTextBox.Visibility = Visibility.Visible;
						}
					};
				}
			};
		}
	}
}
