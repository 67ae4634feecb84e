/*
 * Code-behind for a page that moves DeviceGroup items between an untargeted list box and a
 * targeted list box, using a SelectGroupsViewModel as the DataContext. Buttons, double-clicks and
 * selection changes call the view model's add and remove methods. UpdateButtonState then refreshes
 * the four buttons and tells GenerateReport.ParentViewModel whether Next may be enabled. While the
 * child-group checkbox is checked, the selection handlers extend or trim a selection to each
 * group's children found by SearchChildGroupList, and groupSelectionProcessing stops the selection
 * changes they cause from re-entering. Column-resize drags in either list are held at
 * COLUMN_MIN_WIDTH or wider.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
	public partial class SelectGroups : Page
	{
		/// <summary>
		/// Smallest width a dragged grid column is reset to by both Thumb drag handlers.
		/// </summary>
		public int COLUMN_MIN_WIDTH = 5;
		/// <summary>
		/// Re-entrancy guard. It is set while a SelectionChanged handler edits SelectedItems, which
		/// raises SelectionChanged again; the nested call returns at once and skips both child
		/// expansion and UpdateButtonState.
		/// </summary>
		bool groupSelectionProcessing = false;

		public SelectGroups()
		{
			InitializeComponent();
			this.DataContext = new SelectGroupsViewModel();
			// Registered with handledEventsToo true, so DragDelta from the column header thumbs
			// reaches these handlers even after an inner element has marked it handled.
			listBoxUntargetGroups.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Thumb_UntargetDragDelta), true);
			listBoxTargetGroups.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Thumb_TargetDragDelta), true);
		}

		private void UpdateButtonState()
		{
			buttonAddAll.IsEnabled = listBoxUntargetGroups.Items.Count > 0;
			buttonAdd.IsEnabled = listBoxUntargetGroups.SelectedItems.Count > 0;
			buttonRemove.IsEnabled = listBoxTargetGroups.SelectedItems.Count > 0;
			buttonRemoveAll.IsEnabled = listBoxTargetGroups.Items.Count > 0;

			// Next is enabled only while the target list holds at least one group.
			GenerateReport.ParentViewModel.IsNextButtonEnabled(listBoxTargetGroups.Items.Count != 0);
		}

		private void Grid_Loaded(object sender, RoutedEventArgs e)
		{
			// Sets the initial button state once the grid is loaded, before any selection or
			// button event has run.
			UpdateButtonState(); 
		}

		private void buttonAddAll_Click(object sender, RoutedEventArgs e)
		{
			// Snapshot of every untargeted item, kept separate from the live Items view, handed to
			// the view model in one call.
			List<DeviceGroup> selectedList = new List<DeviceGroup>();
			for(int i = 0 ; i < listBoxUntargetGroups.Items.Count ; i++)
			{
				selectedList.Add((DeviceGroup)listBoxUntargetGroups.Items[i]);
			}
			(this.DataContext as SelectGroupsViewModel).AddTargetGroups(selectedList);
			// If the target list has no selection after the move, its first row becomes selected.
			if(listBoxTargetGroups.SelectedIndex == -1)
			{
				listBoxTargetGroups.SelectedIndex = 0;
			}

			UpdateButtonState();
		}

		private void buttonAdd_Click(object sender, RoutedEventArgs e)
		{
			addSelectedItems();

			UpdateButtonState();
		}

		/// <summary>
		/// Moves the selected untargeted groups one at a time, selects the last target row, and
		/// then reselects a row in the untargeted list near where the last moved group sat.
		/// </summary>
		private void addSelectedItems()
		{
			if(listBoxUntargetGroups.SelectedItems.Count > 0)
			{
				// SelectedItems is copied before anything moves, so the loop does not walk a
				// collection that the moves can change.
				List<DeviceGroup> selectedList = new List<DeviceGroup>();
				for(int i = 0 ; i < listBoxUntargetGroups.SelectedItems.Count ; i++)
				{
					selectedList.Add((DeviceGroup)listBoxUntargetGroups.SelectedItems[i]);
				}
				var index = -1;
				for(int i = 0 ; i < selectedList.Count ; i++)
				{
					// Read before each move, so after the loop index holds the former position of
					// the last group in the copied selection.
					index = listBoxUntargetGroups.Items.IndexOf(selectedList[i]);
					(this.DataContext as SelectGroupsViewModel).AddTargetGroup(selectedList[i]);
				}
				listBoxTargetGroups.ScrollIntoView(
					listBoxTargetGroups.Items[listBoxTargetGroups.Items.Count - 1]);
				listBoxTargetGroups.SelectedIndex = listBoxTargetGroups.Items.Count - 1;
				if(index != -1)
				{
					// Example: moving D from [A,B,C,D] gives index 3. If three items remain, 2 > 3
					// fails and index 2 (C) is selected. Moving B gives index 1, and 2 > 1
					// reselects index 1 (C).
					if(listBoxUntargetGroups.Items.Count - 1 > index)
					{
						listBoxUntargetGroups.SelectedIndex = index;
					}
					else
					{
						listBoxUntargetGroups.SelectedIndex = listBoxUntargetGroups.Items.Count - 1;
					}
				}
			}
		}

		private void buttonRemove_Click(object sender, RoutedEventArgs e)
		{
			removeSelectedItems();

			UpdateButtonState();
		}

		/// <summary>
		/// Mirror of addSelectedItems for the target list: moves the selected groups back and fixes
		/// the selection and scroll position in both lists the same way.
		/// </summary>
		private void removeSelectedItems()
		{
			if(listBoxTargetGroups.SelectedItems.Count > 0)
			{
				List<DeviceGroup> selectedList = new List<DeviceGroup>();
				for(int i = 0 ; i < listBoxTargetGroups.SelectedItems.Count ; i++)
				{
					selectedList.Add((DeviceGroup)listBoxTargetGroups.SelectedItems[i]);
				}
				var index = -1;
				for(int i = 0 ; i < selectedList.Count ; i++)
				{
					index = listBoxTargetGroups.Items.IndexOf(selectedList[i]);
					(this.DataContext as SelectGroupsViewModel).RemoveTargetGroup(selectedList[i]);
				}
				listBoxUntargetGroups.ScrollIntoView(
					listBoxUntargetGroups.Items[listBoxUntargetGroups.Items.Count - 1]);
				listBoxUntargetGroups.SelectedIndex = listBoxUntargetGroups.Items.Count - 1;
				if(index != -1)
				{
					if(listBoxTargetGroups.Items.Count - 1 > index)
					{
						listBoxTargetGroups.SelectedIndex = index;
					}
					else
					{
						listBoxTargetGroups.SelectedIndex = listBoxTargetGroups.Items.Count - 1;
					}
				}
			}
		}

		private void buttonRemoveAll_Click(object sender, RoutedEventArgs e)
		{
			List<DeviceGroup> selectedList = new List<DeviceGroup>();
			for(int i = 0 ; i < listBoxTargetGroups.Items.Count ; i++)
			{
				selectedList.Add((DeviceGroup)listBoxTargetGroups.Items[i]);
			}
			(this.DataContext as SelectGroupsViewModel).RemoveTargetGroups(selectedList);
			// If the untargeted list has no selection after the move, its first row becomes
			// selected.
			if(listBoxUntargetGroups.SelectedIndex == -1)
			{
				listBoxUntargetGroups.SelectedIndex = 0;
			}

			UpdateButtonState();
		}

		/// <summary>
		/// With the child-group box checked, the selection follows the modifiers. Ctrl alone also
		/// deselects the children of deselected groups. No modifier, or Ctrl alone, also selects
		/// the children of newly selected groups. Shift in any combination leaves children
		/// untouched.
		/// </summary>
		private void listBoxUntargetGroups_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// 子階層自動選択
			if(groupSelectionProcessing)
			{
				return;
			}
			// A null (indeterminate) checkbox counts as unchecked here.
			if(checkBoxChildGroup.IsChecked ?? false)
			{
				groupSelectionProcessing = true;
				ObservableCollection<DeviceGroup> childGroupList = new ObservableCollection<DeviceGroup>();

				// 除外処理は Ctrl時のみ
				if( ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
				 && ((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
				 )
				{
					for(int i = 0; i < e.RemovedItems.Count; i++)
					{
						DeviceGroup removedGroup = e.RemovedItems[i] as DeviceGroup;
						// Cleared before each search, so one group's children do not carry into
						// the next group's list.
						childGroupList.Clear();
						removedGroup.SearchChildGroupList(childGroupList, null, null);
						foreach(DeviceGroup child in childGroupList)
						{
							// Each Remove raises SelectionChanged again, which returns early
							// because of the guard.
							listBoxUntargetGroups.SelectedItems.Remove(child);
						}
					}
				}
				//  Ctrl , Shiftなし → 自動で下位選択解除されるので追加のみ
				//  Ctrl         → 追加のみ
				if( (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.None
				 || (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.Control)
				{
					for(int i = 0; i < e.AddedItems.Count; i++)
					{
						DeviceGroup addedGroup = e.AddedItems[i] as DeviceGroup;
						childGroupList.Clear();
						addedGroup.SearchChildGroupList(childGroupList, null, null);
						foreach(DeviceGroup child in childGroupList)
						{
							listBoxUntargetGroups.SelectedItems.Add(child);
						}
					}
				}
				// With no modifier, the children of SelectedItem (the first selected item) are
				// added as well, even if it is not in AddedItems.
				if( (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.None)
				{
					DeviceGroup deviceGroup = listBoxUntargetGroups.SelectedItem as DeviceGroup;
					if(deviceGroup != null)
					{
						childGroupList.Clear();
						deviceGroup.SearchChildGroupList(childGroupList, null, null);
						foreach(DeviceGroup child in childGroupList)
						{
							listBoxUntargetGroups.SelectedItems.Add(child);
						}
					}
				}

				groupSelectionProcessing = false;
			}

			// Runs whether or not child expansion happened.
			UpdateButtonState();
		}

		/// <summary>
		/// Same child-selection rules as the untargeted handler, applied to the target list.
		/// </summary>
		private void listBoxTargetGroups_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// 子階層自動選択
			if(groupSelectionProcessing)
			{
				return;
			}
			if(checkBoxChildGroup.IsChecked ?? false)
			{
				groupSelectionProcessing = true;
				ObservableCollection<DeviceGroup> childGroupList = new ObservableCollection<DeviceGroup>();

				// 除外処理は Ctrl時のみ
				if( ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
				 && ((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
				 )
				{
					for(int i = 0; i < e.RemovedItems.Count; i++)
					{
						DeviceGroup removedGroup = e.RemovedItems[i] as DeviceGroup;
						childGroupList.Clear();
						removedGroup.SearchChildGroupList(childGroupList, null, null);
						foreach(DeviceGroup child in childGroupList)
						{
							listBoxTargetGroups.SelectedItems.Remove(child);
						}
					}
				}
				//  Ctrl , Shiftなし → 自動で下位選択解除されるので追加のみ
				//  Ctrl         → 追加のみ
				if( (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.None
				 || (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.Control)
				{
					for(int i = 0; i < e.AddedItems.Count; i++)
					{
						DeviceGroup addedGroup = e.AddedItems[i] as DeviceGroup;
						childGroupList.Clear();
						addedGroup.SearchChildGroupList(childGroupList, null, null);
						foreach(DeviceGroup child in childGroupList)
						{
							listBoxTargetGroups.SelectedItems.Add(child);
						}
					}
				}
				if( (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.None)
				{
					DeviceGroup deviceGroup = listBoxTargetGroups.SelectedItem as DeviceGroup;
					if(deviceGroup != null)
					{
						childGroupList.Clear();
						deviceGroup.SearchChildGroupList(childGroupList, null, null);
						foreach(DeviceGroup child in childGroupList)
						{
							listBoxTargetGroups.SelectedItems.Add(child);
						}
					}
				}

				groupSelectionProcessing = false;
			}
			UpdateButtonState();
		}

		private void listBoxUntargetGroups_GotFocus(object sender, RoutedEventArgs e)
		{
			// Focusing one list clears the other's selection, so only one list has selected items
			// when Add or Remove is used. The resulting SelectionChanged updates the buttons.
			listBoxTargetGroups.UnselectAll();
		}

		private void listBoxTargetGroups_GotFocus(object sender, RoutedEventArgs e)
		{
			listBoxUntargetGroups.UnselectAll();
		}

		private void listBoxUntargetGroups_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Only an explicit false returns here; an indeterminate (null) checkbox goes on,
			// unlike the SelectionChanged handlers.
			if(checkBoxChildGroup.IsChecked == false)
			{
				return;
			}
			if( (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0)
			{
				return;
			}

			// Runs in the preview phase, before the ListBox handles the click.
			ClearSelectedItem(sender, e);
		}

		private void listBoxTargetGroups_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if(checkBoxChildGroup.IsChecked == false)
			{
				return;
			}
			if( (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0)
			{
				return;
			}

			ClearSelectedItem(sender, e);
		}

		/// <summary>
		/// Finds the ListBoxItem under the click. If its group has child groups and is already the
		/// list's SelectedItem, the whole selection is cleared, so the click that follows selects
		/// the group again and SelectionChanged reports it in AddedItems.
		/// </summary>
		private void ClearSelectedItem(object sender, MouseButtonEventArgs e)
		{
			DependencyObject selectedItem = e.OriginalSource as DependencyObject;
			ListBox        listBox = (ListBox)sender;
			ListBoxItem    item =
				(ListBoxItem)ItemsControl.ContainerFromElement(
					listBox, selectedItem);
			// Null when the click landed outside any item, for example on empty space or a header.
			if(item == null)
			{
				return;
			}
			DeviceGroup group = item.Content as DeviceGroup;
			if(group.ChildGroups.Count <= 0)
			{
				return;
			}
			// The branch is chosen by the control's Name string, which must match the XAML name of
			// the untargeted list.
			if(listBox.Name == "listBoxUntargetGroups")
			{
				if(group == listBoxUntargetGroups.SelectedItem)
				{
					// Both SelectedItem and SelectedItems are reset, so no child selection is left
					// behind.
					listBoxUntargetGroups.SelectedItem = null;
					listBoxUntargetGroups.SelectedItems.Clear();
				}
			}
			else
			{
				if(group == listBoxTargetGroups.SelectedItem)
				{
					listBoxTargetGroups.SelectedItem = null;
					listBoxTargetGroups.SelectedItems.Clear();
				}
			}
		}

		private void listBoxUntargetGroups_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// 選択項目に配置
			DependencyObject selectedItem = e.OriginalSource as DependencyObject;
			ListBox		     listBox = (ListBox)sender;
			ListBoxItem      item = 
				(ListBoxItem)ItemsControl.ContainerFromElement(
				listBox, selectedItem);
			// Double-clicks outside an item are ignored.
			if(item == null)
			{
				return;
			}

			// Moves the whole current selection, not only the item that was double-clicked.
			addSelectedItems();

			UpdateButtonState();
		}

		private void listBoxTargetGroups_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// 未選択項目に戻す
			DependencyObject selectedItem = e.OriginalSource as DependencyObject;
			ListBox			 listBox = (ListBox)sender;
			ListBoxItem      item =
									(ListBoxItem)ItemsControl.ContainerFromElement(
									listBox, selectedItem);
			if(item == null)
			{
				return;
			}

			// Moves the whole current target selection back, not only the clicked item.
			removeSelectedItems();

			UpdateButtonState();
		}
		// 
		// ColumnHeaderが見えなくなるくらいまで小さくならないようにする
		// 
		private void Thumb_UntargetDragDelta(object sender, DragDeltaEventArgs e)
		{
			// The resize Thumb sits inside the header template, so its TemplatedParent is the
			// header. Thumbs elsewhere give null and are ignored.
			GridViewColumnHeader columnHeader = (e.OriginalSource as Thumb).TemplatedParent as GridViewColumnHeader;
			if(columnHeader != null && columnHeader.Column.ActualWidth < COLUMN_MIN_WIDTH)
			{
				// Example: a drag that leaves ActualWidth at 3 sets Width back to 5.
				columnHeader.Column.Width = COLUMN_MIN_WIDTH;
			}
		}

		private void Thumb_TargetDragDelta(object sender, DragDeltaEventArgs e)
		{
			GridViewColumnHeader columnHeader = (e.OriginalSource as Thumb).TemplatedParent as GridViewColumnHeader;
			if(columnHeader != null && columnHeader.Column.ActualWidth < COLUMN_MIN_WIDTH)
			{
				columnHeader.Column.Width = COLUMN_MIN_WIDTH;
			}
		}
	}
}
