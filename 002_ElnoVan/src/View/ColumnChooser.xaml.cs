/*
 * Dialog for choosing which columns to show, with a left grid of selectable columns and a right
 * grid of chosen ones. Both grids are fed by a ColumnChooserViewModel that owns the lists and does
 * the adding, removing and reordering. Every button click, double-click and selection change ends
 * by recomputing which buttons are enabled, so the buttons follow the current selection and list
 * sizes. On OK, the caller's list is overwritten with the fixed fields followed by the right
 * grid's items in display order.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Windows.Input;

namespace ElnoVan.View
{
    /// <summary>
    /// Colum Chooser の View
    /// </summary>
    public partial class ColumnChooser : Window
    {
        /// <summary>
        /// The caller's own list instance. It is left untouched until OK is pressed, and then it is
        /// cleared and refilled, which is how the result gets back to the caller.
        /// </summary>
        private List<string> selectedFields;
        /// <summary>
        /// Null until the constructor assigns DataContext, so the handlers depend on that
        /// assignment having already run.
        /// </summary>
        private ElnoVan.ViewModel.ColumnChooserViewModel ViewModel { get { return this.DataContext as ElnoVan.ViewModel.ColumnChooserViewModel; } }

        #region Constructor

        public ColumnChooser(ref List<string> selectedFields)
        {
            this.selectedFields = selectedFields;

            InitializeComponent();

            // The view model receives the same list reference, so it can build its initial state
            // from the caller's current selection.
            this.DataContext = new ElnoVan.ViewModel.ColumnChooserViewModel(ref selectedFields);
        }

        #endregion

        #region Event Handler
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            comboBoxCatgory.SelectedIndex = 0;

            // 以下の２行を入れていない場合、以下のバグが発生
            // 1.DataGridで１回目にデータをDblClickすると、カラムが追加されない
            // 2.最後の要素（row）の追加・削除の後、選択位置が狂ってしまう
            dataGridSelectableColumn.SelectedItem = null;
            dataGridSelectedColumn.SelectedItem = null;

            // 以下の行を入れない場合、画面表示初期状態で
            // 「＞」「＞＞」「<」「<<」ボタンがEnable状態になっている
            UpdateButtonState();
        }

        private void comboBoxCatgory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateButtonState();
        }

        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            // addSelectedItems also returns early on an empty selection, so this check only guards
            // against a null collection.
            if (dataGridSelectableColumn.SelectedItems != null)
            {
                addSelectedItems();
            }

            UpdateButtonState();
        }

        /// <summary>
        /// dataGridSelectableで選択されたデバイスを右のdataGridSelectedに追加
        /// </summary>
        private void addSelectedItems()
        {
            // DataGridで何も選択しないでボタンを押した場合の対応
            if (dataGridSelectableColumn.SelectedItems.Count == 0)
                return;

            // indexはdblClickにも影響されるため
            ArrayList al = new ArrayList(dataGridSelectableColumn.SelectedItems);
            // Ends up holding the grid position of the last item in the snapshot, looked up just
            // before that item is handed to the view model.
            int index = -1;
            foreach (ViewModel.DeviceColumn item in al)
            {
                index = this.dataGridSelectableColumn.Items.IndexOf(item);
                this.ViewModel.Add(item);
            }

            // indexが変わらなければ（最後のindexで）selectedを維持する
            if (index != -1)
            {
                // Keeps the selection near where it was. For example, if the last item was at
                // index 2 and 4 rows remain, 3 > 2 selects row 2. If it was at index 4 and 4 rows
                // remain, the selection moves to the new last row, 3. If no rows remain, the
                // result is -1, meaning no selection.
                if (this.dataGridSelectableColumn.Items.Count - 1 > index)
                {
                    this.dataGridSelectableColumn.SelectedIndex = index;
                }
                else
                {
                    this.dataGridSelectableColumn.SelectedIndex = this.dataGridSelectableColumn.Items.Count - 1;
                }
            }
        }

        private void buttonAddAll_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.AddAll();

            UpdateButtonState();
        }

        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            if (dataGridSelectedColumn.SelectedItems != null)
            {
                removeSelectedItems();
            }

            UpdateButtonState();
        }

        /// <summary>
        /// 選択されたデバイスを削除（右のdataGridSelectedからのものから探して、元のdataGridSelectableにも追加）
        /// </summary>
        private void removeSelectedItems()
        {
            if (dataGridSelectedColumn.SelectedItems.Count == 0)
                return;
            // 表示有効固定フィールドは除去不可
            List<ViewModel.DeviceColumn> li = new List<ViewModel.DeviceColumn>();
            foreach (ViewModel.DeviceColumn item in dataGridSelectedColumn.SelectedItems)
            {
                // Required fields are silently skipped. If every selected item is required, the
                // list stays empty and the method returns without removing anything.
                if (canRemove(item))
                {
                    li.Add(item);
                }
            }
            if (li.Count == 0)
            {
                return;
            }
            int index = -1;
            foreach (ViewModel.DeviceColumn item in li)
            {
                // Like the add path, this records the position of the last removed item before
                // removal, for the same selection-keeping step below.
                index = this.dataGridSelectedColumn.Items.IndexOf(item);
                this.ViewModel.Remove(item);
            }

            // indexが変わらなければ（最後のindexで）selectedを維持する
            if (index != -1)
            {
                if (this.dataGridSelectedColumn.Items.Count - 1 > index)
                {
                    this.dataGridSelectedColumn.SelectedIndex = index;
                }
                else
                {
                    this.dataGridSelectedColumn.SelectedIndex = this.dataGridSelectedColumn.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// アイテムの削除が可能かどうかを判定する
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool canRemove(ViewModel.DeviceColumn item)
        {
            // 表示有効固定フィールドは除去不可
            if (item != null)
            {
                // A null item is treated as removable. Only a field the utility reports as
                // required blocks removal.
                if (ElnoVan.ViewModel.DeviceColumnUtility.IsRequiredField(item.FieldName))
                {
                    return false;
                }
            }
            return true;
        }

        private void buttonRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.RemoveAll();

            UpdateButtonState();
        }

        private void buttonUp_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.Move(dataGridSelectedColumn.SelectedIndex, -1);

            dataGridSelectedColumn.BringItemIntoView(dataGridSelectedColumn.SelectedItem);
            UpdateButtonState();
        }

        private void buttonDown_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.Move(dataGridSelectedColumn.SelectedIndex, 1);

            dataGridSelectedColumn.BringItemIntoView(dataGridSelectedColumn.SelectedItem);
            UpdateButtonState();
        }

        /// <summary>
        /// OKボタン押下時の挙動定義
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            selectedFields.Clear();
            //左の選択済みのリストから呼出元から渡されたListに値を詰める
            foreach (ViewModel.DeviceColumn item in ElnoVan.ViewModel.DeviceColumnUtility.FixedFields)
            {
                // Fixed fields always go first in the result, ahead of the user's ordered choices.
                selectedFields.Add(item.FieldName);
            }
            foreach (ViewModel.DeviceColumn item in dataGridSelectedColumn.Items)
            {
                selectedFields.Add(item.FieldName);
            }
            // Setting DialogResult closes the dialog and makes ShowDialog return true. Cancelling
            // leaves the caller's list as it was.
            DialogResult = true;
        }

        private void UpdateButtonState()
        {
            buttonAdd.IsEnabled = dataGridSelectableColumn.SelectedItems.Count > 0;
            // Remove is disabled when any selected row is a required field, even if the other
            // selected rows could be removed.
            buttonRemove.IsEnabled = dataGridSelectedColumn.SelectedItems.Count > 0 && canRemove();
            buttonAddAll.IsEnabled = dataGridSelectableColumn.Items.Count > 0;
            // With, say, 2 required fields, remove-all stays disabled while the right grid holds 2
            // or fewer rows and is enabled from 3 rows up.
            buttonRemoveAll.IsEnabled = dataGridSelectedColumn.Items.Count > 0 && canRemoveAll();
            buttonUp.IsEnabled = dataGridSelectedColumn.SelectedItems.Count == 1 && dataGridSelectedColumn.SelectedIndex != 0;
            // Up and Down both need exactly one selected row, so reordering works one row at a
            // time.
            buttonDown.IsEnabled = dataGridSelectedColumn.SelectedItems.Count == 1 && dataGridSelectedColumn.SelectedIndex != dataGridSelectedColumn.Items.Count - 1;
        }

        /// <summary>
        /// 右側アイテムの選択状態の変更時の挙動定義
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridSelectableColumn_SelectionChanged(object sender, Xceed.Wpf.DataGrid.DataGridSelectionChangedEventArgs e)
        {
            UpdateButtonState();
        }

        /// <summary>
        /// 左側アイテムの選択状態の変更時の挙動定義
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridSelectedColumn_SelectionChanged(object sender, Xceed.Wpf.DataGrid.DataGridSelectionChangedEventArgs e)
        {
            UpdateButtonState();
        }

        /// <summary>
        /// アイテム削除ボタンの有効/無効を定義するための、アイテムの削除可能を判定する関数（複数アイテム選択時）
        /// </summary>
        /// <returns></returns>
        private bool canRemove()
        {
            // 表示有効固定フィールドは除去不可
            foreach (ViewModel.DeviceColumn item in dataGridSelectedColumn.SelectedItems)
            {
                if (item != null)
                {
                    if (ElnoVan.ViewModel.DeviceColumnUtility.IsRequiredField(item.FieldName))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// アイテム全削除ボタンの有効/無効を定義するための、アイテムの削除可能を判定する関数（複数アイテム選択時）
        /// </summary>
        /// <returns></returns>
        private bool canRemoveAll()
        {
            // 表示有効固定フィールド数以下の場合は全削除できない
            if (ElnoVan.ViewModel.DeviceColumnUtility.RequiredField.Count >= dataGridSelectedColumn.Items.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Listで選択された要素を右に移動させる(ダブルクリック時)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridSelectableColumn_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click skips the null check done in buttonAdd_Click and relies on
            // addSelectedItems' own empty-selection guard.
            addSelectedItems();
            UpdateButtonState();
        }

        /// <summary>
        /// Listで選択された要素を左に移動させる(ダブルクリック時)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridSelectedColumn_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the right grid moves the selected columns back through the same
            // filtered path as the Remove button, so required fields stay put.
            removeSelectedItems();
            UpdateButtonState();
        }

        #endregion
    }
}
