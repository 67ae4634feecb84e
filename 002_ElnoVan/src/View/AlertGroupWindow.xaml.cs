/*
 * Chooses which device groups an alert covers through two list boxes, one for unsubscribed and one
 * for subscribed groups, backed by an AlertGroupWindowViewModel built from the alert. The Add and
 * Remove buttons, and double clicks, pass the selected groups to the view model's Add or Remove.
 * Add All and Remove All move everything, and after each move UpdateButtonsState derives the
 * button states from the current lists. While the child-group checkbox is checked, the selection
 * handlers widen or narrow a selection to each group's child groups, guarded by
 * groupSelectionProcessing. A preview mouse handler clears a selected parent so that it can be
 * selected again. OK commits through the view model and closes the dialog with the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using ElnoVan.ViewModel;
using ElnoVan.Data;

namespace ElnoVan.View
{
    /// <summary>
    /// AlertGroupWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AlertGroupWindow : Window
    {
        // ウィンドウの VewModel
        private AlertGroupWindowViewModel ViewModel => this.DataContext as AlertGroupWindowViewModel;
        /// <summary>
        /// Set while a selection handler adds or removes entries in SelectedItems. Those changes
        /// raise SelectionChanged again on the same list, and the early return in both handlers
        /// stops that nested call from expanding child groups again.
        /// </summary>
        private bool groupSelectionProcessing = false;

        public AlertGroupWindow(AlertData data)
        {
            this.InitializeComponent();
            this.DataContext = new AlertGroupWindowViewModel(data);
            this.Title = Properties.Resources.Index1278;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts both lists with no selection, so Add and Remove begin disabled.
            listBoxUnsubscribed.SelectedItem = null;
            listBoxSubscribed.SelectedItem = null;

            this.UpdateButtonsState();
        }

        // OKボタン押下時の処理
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel.Commit())
            {
                // Setting DialogResult closes the dialog; it is set to false as well after a
                // failed commit.
                this.DialogResult = true;
            }
            else
            {
                // 失敗
                AlertMessageBox.Show(this, Properties.Resources.Index542, MessageBoxImage.Error);
                this.DialogResult = false;
            }
        }

        #region 設定グループの選択操作
        /// <summary>
        /// 選択可能なグループ一覧 => 選択されたグループ一覧 に要素を移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <pparam name="e"></pparam>
        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            // With an empty selection, addSelectedItems loops zero times, leaves index at -1 and
            // changes no selection.
            if (listBoxUnsubscribed.SelectedItems != null)
            {
                this.addSelectedItems();
            }

            this.UpdateButtonsState();
        }

        /// <summary>
        /// 選択可能なグループ一覧 => 選択されたグループ一覧 に要素を移動する（処理）
        /// </summary>
        private void addSelectedItems()
        {
            // Copies the selection before the loop because moving a group through the view model
            // can change the SelectedItems collection being enumerated.
            ArrayList buff = new ArrayList(listBoxUnsubscribed.SelectedItems);

            int index = -1;
            foreach (DeviceGroup group in buff)
            {
                // Overwritten on each pass, so after the loop it holds the position of the last
                // group in selection order, not necessarily the lowest item in the list.
                index = listBoxUnsubscribed.Items.IndexOf(group);
                this.ViewModel.Add(group);
            }

            // Picks the next selection. If the moved item at index 2 leaves a 5-item list, 4
            // remain, 3 > 2 holds, and index 2 is selected, which is the item that followed it. If
            // the moved item was at index 4, the else branch selects index 3, the last item; for
            // an emptied list it sets -1, which selects nothing.
            if (index != -1)
            {
                if (listBoxUnsubscribed.Items.Count - 1 > index)
                {
                    listBoxUnsubscribed.SelectedIndex = index;
                }
                else
                {
                    listBoxUnsubscribed.SelectedIndex = listBoxUnsubscribed.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// 選択可能なグループ一覧 => 選択されたグループ一覧 に要素を全て移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <pparam name="e"></pparam>
        private void buttonAddAll_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.AddAll();

            UpdateButtonsState();
        }

        /// <summary>
        /// 選択されたグループ一覧 => 選択可能なグループ一覧 に要素を移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <pparam name="e"></pparam>
        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            if (listBoxSubscribed.SelectedItems != null)
            {
                this.removeSelectedItems();
            }

            this.UpdateButtonsState();
        }

        /// <summary>
        /// 選択されたグループ一覧 => 選択可能なグループ一覧 に要素を移動する（処理）
        /// </summary>
        private void removeSelectedItems()
        {
            // Mirror of addSelectedItems for the subscribed list, with the same copy of the
            // selection and the same choice of the next index.
            ArrayList buff = new ArrayList(listBoxSubscribed.SelectedItems);

            int index = -1;
            foreach (DeviceGroup group in buff)
            {
                index = listBoxSubscribed.Items.IndexOf(group);
                this.ViewModel.Remove(group);
            }

            if (index != -1)
            {
                if (listBoxSubscribed.Items.Count - 1 > index)
                {
                    listBoxSubscribed.SelectedIndex = index;
                }
                else
                {
                    listBoxSubscribed.SelectedIndex = listBoxSubscribed.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// 選択されたグループ一覧 => 選択可能なグループ一覧 に全ての要素を移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <pparam name="e"></pparam>
        private void buttonRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.RemoveAll();

            UpdateButtonsState();
        }

        /// <summary>
        /// 選択可能なグループ一覧の要素が選択されているかどうかの状態を反映する
        /// </summary>
        /// <param name="sender"></param>
        /// <pparam name="e"></pparam>
        private void listBoxUnsubscribed_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns at once for the nested SelectionChanged caused by the child-group changes
            // below; UpdateButtonsState then runs only once, from the outer call.
            if (groupSelectionProcessing) return;

            // 子グループを含む
            if (this.checkBoxChildGroup.IsChecked ?? false)
            {
                // The selection handlers treat an indeterminate (null) checkbox as unchecked.
                this.groupSelectionProcessing = true;
                ObservableCollection<DeviceGroup> childGroupNameList = new ObservableCollection<DeviceGroup>();

                // Ctrlキー押下中（group削除）
                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift))
                    == ModifierKeys.Control)
                {
                    // Ctrl alone means the user is toggling single items, so every child group of
                    // each deselected group is deselected too; SearchChildGroupList fills the
                    // cleared list for each group. Ctrl together with Shift is excluded.
                    for (var i = 0; i < e.RemovedItems.Count; i++)
                    {
                        DeviceGroup group = e.RemovedItems[i] as DeviceGroup;
                        childGroupNameList.Clear();
                        group.SearchChildGroupList(childGroupNameList);   // 子グループリスト作成
                        foreach (DeviceGroup childGroupName in childGroupNameList)
                        {
                            listBoxUnsubscribed.SelectedItems.Remove(childGroupName);
                        }
                    }
                }

                // The modifiers are read again. With no modifier or with Ctrl alone, the child
                // groups of each newly selected group are added to the selection; with Shift, the
                // range selection is left as it is.
                ModifierKeys key = Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift);
                // 修飾キー無し、又はCtrlキー押下中（group追加）
                if (key == ModifierKeys.None || key == ModifierKeys.Control)
                {
                    for (var i = 0; i < e.AddedItems.Count; i++)
                    {
                        DeviceGroup group = e.AddedItems[i] as DeviceGroup;
                        childGroupNameList.Clear();
                        group.SearchChildGroupList(childGroupNameList);   // 子グループリスト作成
                        foreach (DeviceGroup childGroupName in childGroupNameList)
                        {
                            listBoxUnsubscribed.SelectedItems.Add(childGroupName);
                        }
                    }
                }

                // A plain click replaces the selection, so the children of SelectedItem, the first
                // selected item, are added as well. For example, clicking parent P with children
                // C1 and C2 selects P, C1 and C2.
                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift))
                  == ModifierKeys.None)     // 修飾キーなし
                {
                    DeviceGroup group = listBoxUnsubscribed.SelectedItem as DeviceGroup;
                    if (group != null)
                    {
                        childGroupNameList.Clear();
                        group.SearchChildGroupList(childGroupNameList);   // 子グループリスト作成
                        foreach (DeviceGroup childGroupName in childGroupNameList)
                        {
                            listBoxUnsubscribed.SelectedItems.Add(childGroupName);
                        }
                    }
                }

                this.groupSelectionProcessing = false;
            }

            // Runs whether or not child groups are included, so Add and Remove always follow the
            // current selection.
            this.UpdateButtonsState();
        }

        /// <summary>
        /// 選択されたグループ一覧の要素が選択されているかどうかの状態を反映する
        /// </summary>
        /// <param name="sender"></param>
        /// <pparam name="e"></pparam>
        private void listBoxSubscribed_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same expansion rules as listBoxUnsubscribed_SelectionChanged, applied to the
            // subscribed list and sharing the same guard flag.
            if (groupSelectionProcessing) return;

            // 子グループを含む
            if (this.checkBoxChildGroup.IsChecked ?? false)
            {
                this.groupSelectionProcessing = true;
                ObservableCollection<DeviceGroup> childGroupNameList = new ObservableCollection<DeviceGroup>();

                // Ctrlキー押下中（group削除）
                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift))
                    == ModifierKeys.Control)
                {
                    for (var i = 0; i < e.RemovedItems.Count; i++)
                    {
                        DeviceGroup group = e.RemovedItems[i] as DeviceGroup;
                        childGroupNameList.Clear();
                        group.SearchChildGroupList(childGroupNameList);   // 子グループリスト作成
                        foreach (DeviceGroup childGroupName in childGroupNameList)
                        {
                            listBoxSubscribed.SelectedItems.Remove(childGroupName);
                        }
                    }
                }

                ModifierKeys key = Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift);
                // 修飾キー無し、又はCtrlキー押下中（group追加）
                if (key == ModifierKeys.None || key == ModifierKeys.Control)
                {
                    for (var i = 0; i < e.AddedItems.Count; i++)
                    {
                        DeviceGroup group = e.AddedItems[i] as DeviceGroup;
                        childGroupNameList.Clear();
                        group.SearchChildGroupList(childGroupNameList);   // 子グループリスト作成
                        foreach (DeviceGroup childGroupName in childGroupNameList)
                        {
                            listBoxSubscribed.SelectedItems.Add(childGroupName);
                        }
                    }
                }

                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift))
                  == ModifierKeys.None)     // 修飾キーなし
                {
                    DeviceGroup group = listBoxSubscribed.SelectedItem as DeviceGroup;
                    if (group != null)
                    {
                        childGroupNameList.Clear();
                        group.SearchChildGroupList(childGroupNameList);   // 子グループリスト作成
                        foreach (DeviceGroup childGroupName in childGroupNameList)
                        {
                            listBoxSubscribed.SelectedItems.Add(childGroupName);
                        }
                    }
                }

                this.groupSelectionProcessing = false;
            }

            this.UpdateButtonsState();
        }

        /// <summary>
        /// ボタンの状態を更新する
        /// </summary>
        private void UpdateButtonsState()
        {
            // Add and Remove need at least one selected item; Add All and Remove All need at least
            // one item in their source list.
            this.buttonAdd.IsEnabled = listBoxUnsubscribed.SelectedItems.Count > 0;
            this.buttonAddAll.IsEnabled = listBoxUnsubscribed.Items.Count > 0;
            this.buttonRemove.IsEnabled = listBoxSubscribed.SelectedItems.Count > 0;
            this.buttonRemoveAll.IsEnabled = listBoxSubscribed.Items.Count > 0;
        }

        // マウス左クリック、かつショートカットキーでない場合は
        // これにより、マウス左クリック時は選択項目解除できるようになり、
        // Shiftキー押下によるリスト範囲選択が変わることが無くなる。
        private void listBoxUnsubscribed_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 子グループ選択なしならば処理をしない
            if (this.checkBoxChildGroup.IsChecked == false) return;

            // The `== false` test lets an indeterminate (null) checkbox through, unlike the `??
            // false` tests in the selection handlers. Any Ctrl or Shift press leaves the click to
            // normal list handling, so Shift range selection is not disturbed.
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != ModifierKeys.None) return;

            ClearSelectedItem(sender, e);
        }

        // void listBoxUnsubscribed_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)の右ビュー版
        private void listBoxSubscribed_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Mirror of the unsubscribed-list preview handler for the subscribed list.
            if (this.checkBoxChildGroup.IsChecked == false) return;

            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != ModifierKeys.None) return;

            ClearSelectedItem(sender, e);
        }

        /// <summary>
        /// 親グループで選択されていたら指定リストの選択解除
        /// </summary>
        /// <param name="sender"></param>
        /// <pparam name="e"></pparam>
        private void ClearSelectedItem(object sender, MouseButtonEventArgs e)
        {
            // ContainerFromElement finds the ListBoxItem that holds the clicked element and
            // returns null for a click on empty space, which is ignored.
            DependencyObject source = e.OriginalSource as DependencyObject;
            ListBox lb = (ListBox)sender;
            ListBoxItem item = (ListBoxItem)ItemsControl.ContainerFromElement(lb, source);
            if (item == null) return;

            DeviceGroup grp = item.Content as DeviceGroup;
            // Groups without child groups are left alone, so plain clicks on leaf groups select
            // them in the normal way.
            if (grp.ChildGroups.Count <= 0) return;

            // The list is identified by its Name string, so this must match the name declared in
            // the XAML.
            if (lb.Name == "listBoxUnsubscribed")
            {
                // Applies only when the clicked parent is the current SelectedItem. Clearing the
                // selection lets the click that follows select it anew and put it in AddedItems,
                // so its child groups are selected again.
                if (grp == listBoxUnsubscribed.SelectedItem)
                {
                    listBoxUnsubscribed.SelectedItem = null;
                    listBoxUnsubscribed.SelectedItems.Clear();
                }
            }
            else
            {
                if (grp == listBoxSubscribed.SelectedItem)
                {
                    listBoxSubscribed.SelectedItem = null;
                    listBoxSubscribed.SelectedItems.Clear();
                }
            }
        }
        #endregion


        /// <summary>
        /// リストボックスのアイテムをダブルクリックしたときのイベント。
        /// グループを左スペースから右スペースへ移動させる。
        /// アイテム上でダブルクリックしない場合、処理しない
        /// </summary>
        /// <param name="sender"></param>
        /// <pparam name="e"></pparam>
        private void listBoxUnsubscribed_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            // The first click of a double click has already selected the item, so addSelectedItems
            // moves the whole current selection, which may include child groups, not only the
            // clicked item.
            DependencyObject source = e.OriginalSource as DependencyObject;
            ListBox lb = (ListBox)sender;
            ListBoxItem item = (ListBoxItem)ItemsControl.ContainerFromElement(lb, source);
            if (item == null) return;

            this.addSelectedItems();
            this.UpdateButtonsState();
        }
        private void listBoxSubscribed_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double clicks on empty space are ignored; otherwise the whole current selection of
            // the subscribed list is moved back.
            DependencyObject source = e.OriginalSource as DependencyObject;
            ListBox lb = (ListBox)sender;
            ListBoxItem item = (ListBoxItem)ItemsControl.ContainerFromElement(lb, source);
            if (item == null) return;

            this.removeSelectedItems();
            this.UpdateButtonsState();
        }
    }
}
