/*
 * Lets the user pick one device from a grid narrowed by a group combo box, and on OK writes that
 * device into the CallSaveAsTemplateViewModel given to the constructor. Choosing a group installs
 * a filter on the grid's default collection view, refreshes it, and then selects the top row. The
 * OK button is enabled only when the filter lets at least one device through.
 */
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Views;
using System.Windows.Data;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ElnoVan.View
{
	public partial class ConfigSaveAsWindow : Window
	{
		private ElnoVan.ViewModel.CallSaveAsTemplateViewModel m_SaveAsTemplateVm = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConfigSaveAsWindow(CallSaveAsTemplateViewModel vm)
		{
			InitializeComponent();
			// The grid binds to this new view model; the passed-in view model only receives the
			// result in OkButton_Click.
			this.DataContext = new ElnoVan.ViewModel.ConfigSaveAsWindowViewModel();
			m_SaveAsTemplateVm = vm;
		}

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			// If nothing is selected, or the selection is not a DataGridDevice, null is written.
			m_SaveAsTemplateVm.SetTargetDevice = configSaveAs_dataGridControl.SelectedItem as DataGridDevice;
			this.DialogResult = true;
			this.Close();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		private void comboBoxSelectGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// 選択されたグループのメンバーのみビューを切り替える.
			ChangeSelectedGroupMemberView();

			// 先頭行を選択状態にする.
			this.SelectAndFocusTopRowDeviceList();
		}

		private void ChangeSelectedGroupMemberView()
		{
			// A null view means there is no items source yet, so neither the filter nor the OK
			// state is touched.
			ICollectionView collectionView = CollectionViewSource.GetDefaultView(this.configSaveAs_dataGridControl.ItemsSource);

			if (collectionView == null)
			{
				return;
			}

			// デバイスが1件も存在しない場合に備え、とりあえず、一旦OKボタンを抑止しておく.
			this.buttonOK.IsEnabled = false;

			// 選択中グループに所属しているメンバーのデバイスのみを、ビュー上に表示する.
			collectionView.Filter = (o) =>
			{
				DataGridDevice targetDevice = o as DataGridDevice;
				// The group is read each time an item is evaluated, so the filter follows the
				// combo box's current value whenever the view is refreshed.
				DeviceGroup selectedGroup = this.comboBoxSelectGroup.SelectedValue as DeviceGroup;

				if (targetDevice != null)
				{

					// 選択したのが「全てのデバイス」の場合
					if (StandardConfigurationGroup.AllDevicesGroupID == selectedGroup.DefaultGroupID)
					{
						// OKボタンを有効にする.
						this.buttonOK.IsEnabled = true;
						return true;
					}

					// A device passes when its DeviceID equals one of the group's member IDs. For
					// example, members {"A","B"} admit device "B" and reject "C".
					foreach (string deviceId in selectedGroup.GroupMemberList)
					{
						if (deviceId == targetDevice.DeviceID)
						{
							// OKボタンを有効にする.
							this.buttonOK.IsEnabled = true;
							return true;
						}
					}
				}
				return false;
			};
			// (DataGridControlのItemSourceに外側からCollectionViewSourceを生成して
			// セットした場合は、Refreshを呼ばないとソート状態が復元されないようだ。)
			collectionView.Refresh();
		}

		/// <summary>
		/// 先頭行を選択状態にする.
		/// </summary>
		public void SelectAndFocusTopRowDeviceList()
		{
			if (this.configSaveAs_dataGridControl.Items.Count > 0)
			{
				this.configSaveAs_dataGridControl.CurrentItem = this.configSaveAs_dataGridControl.Items[0];
				this.configSaveAs_dataGridControl.SelectedItem = this.configSaveAs_dataGridControl.Items[0];
			}
			else
			{
				this.configSaveAs_dataGridControl.CurrentItem = null;
				this.configSaveAs_dataGridControl.SelectedItem = null;
			}
		}
	}
}
