/*
 * Backs a WPF dialog where the user picks a template and moves target devices or device groups
 * from a source grid to a destination grid before applying it. Each of the three constructors
 * builds a ConfigApplyWindowViewModel from the caller's view model and its selection context, and
 * makes it the DataContext. Move buttons and double-clicks shift items between the view model's
 * Src and Dst collections. After each change UpdateMoveButtons and UpdateApplyButton re-derive
 * which buttons are enabled. In group mode with the child-group checkbox on, selection changes
 * spread to child groups, guarded by three flags. Apply runs verification, list building, optional
 * license confirmation, a confirm prompt and pre-apply registration in that order, and closes with
 * true only if every step passes.
 */
using ElnoVan.ViewModel;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.View
{
    /// <summary>
    /// ConfigApplyWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ConfigApplyWindow : Window
    {
        /// <summary>
        /// Created in every constructor and used by almost every handler below as the source of the
        /// Src/Dst lists, mode flags and apply steps.
        /// </summary>
        private ConfigApplyWindowViewModel m_applyViewModel = null;

        // 呼び出し元からのViewModel (テンプレートリスト所持) -----

        private CallApplyTemplateViewModel m_callApplyViewModel = null;

        // グループ選択状態変更処理中フラグ
        private bool groupSelectionProcessing = false;

        // ソースグリッドのカレント選択変更無視
        private bool sourceCurrentChangedIgnore = false;

        // デスティネーションリストのカレント選択変更無視
        private bool destCurrentChangedIgnore = false;

        /// <summary>
        /// テンプレート選択、テンプレート一覧からのコンストラクタ
        /// </summary>
        /// <param name="vm">テンプレートリスト呼び出し元ViewModel</param>
        /// <param name="selectTemplateId">対象テンプレートID</param>
        public ConfigApplyWindow(CallApplyTemplateViewModel vm, string selectTemplateId = "0")
        {
            // Named controls exist only after InitializeComponent. DataContext is set last so
            // bindings resolve against the finished view model.
            InitializeComponent();

            m_callApplyViewModel = vm;
            // The caller's view model is kept in m_callApplyViewModel too, but only the new view
            // model becomes the DataContext. When no template ID is given, "0" is passed on.
            m_applyViewModel = new ConfigApplyWindowViewModel(vm, selectTemplateId);

            this.DataContext = m_applyViewModel;
        }

        /// <summary>
        /// ツリー選択、デバイス選択からのコンストラクタ
        /// </summary>
        /// <param name="vm">テンプレートリスト呼び出し元ViewModel</param>
        /// <param name="selectedPath">ツリー選択時は選択ツリーパス、デバイス選択時は選択デバイス所属グループのパス</param>
        /// <param name="devices">デバイス選択時に選択されているデバイス一覧</param>
        public ConfigApplyWindow(CallApplyTemplateViewModel vm, string selectedPath, List<DataGridDevice> devices)
        {
            InitializeComponent();

            m_callApplyViewModel = vm;
            // Tree/device-selection variant: the selected path and any selected devices go to the
            // view model to seed the lists.
            m_applyViewModel = new ConfigApplyWindowViewModel(vm, selectedPath, devices);

            this.DataContext = m_applyViewModel;
        }

        /// <summary>
        /// グループ選択からのコンストラクタ
        /// </summary>
        /// <param name="vm">テンプレート呼び出し元ViewModel</param>
        /// <param name="groups">選択されているグループ一覧</param>
        public ConfigApplyWindow(CallApplyTemplateViewModel vm, List<DeviceGroup> groups)
        {
            InitializeComponent();

            m_callApplyViewModel = vm;
            // Group-selection variant: the preselected groups go to the view model.
            m_applyViewModel = new ConfigApplyWindowViewModel(vm, groups);

            this.DataContext = m_applyViewModel;
        }

        /// <summary>
        /// Filters the template combo's default collection view. With UseInitializeTemplate above
        /// zero every SelectTemplateData is shown; otherwise only USER templates are shown. Any
        /// item that is not SelectTemplateData is always hidden. If the combo has no items source,
        /// GetDefaultView yields null and nothing is filtered.
        /// </summary>
        private void UpdateTemplateComboBoxFilter()
        {
            CollectionView cv = CollectionViewSource.GetDefaultView(comboBoxSelectTemplate.ItemsSource) as CollectionView;
            if (cv == null)
            {
                return;
            }

            // The option is read once and captured by the predicate, so a later change to it takes
            // effect only if this method runs again.
            bool presetVisible = OptionSettings.GetInstance().Config.UseInitializeTemplate > 0;

            Predicate<object> filter = (o) =>
            {
                if (o is ConfigApplyWindowViewModel.SelectTemplateData)
                {
                    ConfigApplyWindowViewModel.SelectTemplateData selectTemplateData = o as ConfigApplyWindowViewModel.SelectTemplateData;

                    if (presetVisible)
                    {
                        return true;
                    }
                    else if (selectTemplateData.Preset == TemplateType.USER)
                    {
                        return true;
                    }
                }

                return false;

            };

            cv.Filter = filter;

            // Refresh reapplies the new predicate at once, so Items and SelectedItem reflect the
            // filtered set before Window_Loaded reads them.
            cv.Refresh();
        }

       
        /// <summary>
        /// グループコンボの変更
        /// </summary>
        private void comboBoxApplySelectGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 表示グリッドのデバイスデータを新規に作成する
            m_applyViewModel.ChangeSelectedGroup();

            // グリッドに値が存在する場合は1行目を選択状態に変更する
            SelectAndFocusTopRowDeviceList();

            // The source device list was rebuilt, so both the move buttons and the apply button
            // need their state re-derived.
            UpdateMoveButtons();
            UpdateApplyButton();
        }

        /// <summary>
        /// 適用デバイス一覧選択制御
        /// </summary>
        public void SelectAndFocusTopRowDeviceList()
        {
            // With rows, the first row becomes current and selected. With none, both are cleared
            // so no row from the previously shown group stays current.
            if (dataGrid_ApplySrcDevice.Items.Count > 0)
            {
                dataGrid_ApplySrcDevice.CurrentItem = dataGrid_ApplySrcDevice.Items[0];
                dataGrid_ApplySrcDevice.SelectedItem = dataGrid_ApplySrcDevice.Items[0];
            }
            else
            {
                dataGrid_ApplySrcDevice.CurrentItem = null;
                dataGrid_ApplySrcDevice.SelectedItem = null;
            }
        }

        /// <summary>
        /// 全て右へ移動
        /// </summary>
        private void buttonMoveRightAll_Click(object sender, RoutedEventArgs e)
        {
            // IsCheckedDevices chooses between the device grids and the group grids. The four move
            // buttons dispatch the same way, differing only in direction and the all flag.
            if (m_applyViewModel.IsCheckedDevices)
            {
                moveDeviceRight(true);
            }
            else
            {
                moveGroupRight(true);
            }
        }

        /// <summary>
        /// 右へ移動
        /// </summary>
        private void buttonMoveRight_Click(object sender, RoutedEventArgs e)
        {
            if (m_applyViewModel.IsCheckedDevices)
            {
                moveDeviceRight();
            }
            else
            {
                moveGroupRight();
            }
        }

        /// <summary>
        /// 左へ移動
        /// </summary>
        private void buttonMoveLeft_Click(object sender, RoutedEventArgs e)
        {
            if (m_applyViewModel.IsCheckedDevices)
            {
                moveDeviceLeft();
            }
            else
            {
                moveGroupLeft();
            }
        }

        /// <summary>
        /// すべて左へ移動
        /// </summary>
        private void buttonMoveLeftAll_Click(object sender, RoutedEventArgs e)
        {
            if (m_applyViewModel.IsCheckedDevices)
            {
                moveDeviceLeft(true);
            }
            else
            {
                moveGroupLeft(true);
            }
        }

        /// <summary>
        /// 右への移動制御（適用デバイス）
        /// </summary>
        private void moveDeviceRight(bool all = false)
        {
            // Items are copied into an ArrayList before the loop because removing from
            // SrcApplyDeviceList also changes the grid's SelectedItems, which could not be
            // enumerated while it changes.
            ArrayList selectedItems;
            int selectDevCount;

            if (all)
            {
                // With all, the whole source list is moved, regardless of which rows are selected.
                selectedItems = new ArrayList(m_applyViewModel.SrcApplyDeviceList);
                selectDevCount = selectedItems.Count;
            }
            else
            {
                selectedItems = new ArrayList(dataGrid_ApplySrcDevice.SelectedItems);
                selectDevCount = dataGrid_ApplySrcDevice.SelectedItems.Count;
            }

            if (selectDevCount != 0)
            {
                // 選択中デバイスを右に移動します

                foreach (ConfigApplyWindowViewModel.SelectApplyDevice device in selectedItems)
                {
                    // Devices are appended to the end of the destination, so with 3 selected rows
                    // the destination grows by 3 in selection order and the source shrinks by 3.
                    m_applyViewModel.DstApplyDeviceList.Add(device);
                    m_applyViewModel.SrcApplyDeviceList.Remove(device);
                }

                // After the removals, the current row of the source grid becomes the single
                // selected row, so the user can keep moving without clicking again.
                dataGrid_ApplySrcDevice.SelectedItem = dataGrid_ApplySrcDevice.CurrentItem;
            }

            // Runs even when nothing moved, so the buttons always match the grids' current
            // contents.
            UpdateMoveButtons();
            UpdateApplyButton();
        }

        /// <summary>
        /// 左への移動制御（適用デバイス）
        /// </summary>
        private void moveDeviceLeft(bool all = false)
        {
            // Mirror of moveDeviceRight. Returned devices are appended to the end of the source
            // list, so their earlier position there is not restored.
            ArrayList selectedItems;
            int selectDevCount;

            if (all)
            {
                selectedItems = new ArrayList(m_applyViewModel.DstApplyDeviceList);
                selectDevCount = selectedItems.Count;
            }
            else
            {
                // Snapshot of the destination grid's selection, taken before SrcApplyDeviceList
                // and DstApplyDeviceList are modified.
                selectedItems = new ArrayList(dataGrid_ApplyDstDevice.SelectedItems);
                selectDevCount = dataGrid_ApplyDstDevice.SelectedItems.Count;
            }

            if (selectDevCount != 0)
            {
                // 選択中デバイスを左に移動します

                foreach (ConfigApplyWindowViewModel.SelectApplyDevice device in selectedItems)
                {
                    m_applyViewModel.SrcApplyDeviceList.Add(device);
                    m_applyViewModel.DstApplyDeviceList.Remove(device);
                }

                dataGrid_ApplyDstDevice.SelectedItem = dataGrid_ApplyDstDevice.CurrentItem;
            }

            UpdateMoveButtons();
            UpdateApplyButton();
        }

        /// <summary>
        /// 右への移動制御（適用グループ）
        /// </summary>
        private void moveGroupRight(bool all = false)
        {
            // Same snapshot-and-move pattern as the device version. Each group, however, is
            // inserted at the position getInsertIndex computes, so the destination keeps
            // GroupIdOrderList order.
            ArrayList selectedItems;
            int selectDevCount;

            if (all)
            {
                selectedItems = new ArrayList(m_applyViewModel.SrcApplyGroupList);
                selectDevCount = selectedItems.Count;
            }
            else
            {
                selectedItems = new ArrayList(dataGrid_ApplySrcGroup.SelectedItems);
                selectDevCount = dataGrid_ApplySrcGroup.SelectedItems.Count;
            }

            if (selectDevCount != 0)
            {
                foreach (DeviceGroup group in selectedItems)
                {
                    // The index is computed against the destination as it stands after earlier
                    // groups in this loop were inserted, so each insert keeps the list ordered.
                    int insertIndex = getInsertIndex(m_applyViewModel.DstApplyGroupList, group.GroupID);
                    m_applyViewModel.DstApplyGroupList.Insert(insertIndex, group);

                    m_applyViewModel.SrcApplyGroupList.Remove(group);
                }

                dataGrid_ApplySrcGroup.SelectedItem = dataGrid_ApplySrcGroup.CurrentItem;
            }

            UpdateMoveButtons();
            UpdateApplyButton();
        }

        /// <summary>
        /// Finds where a group belongs in targetList by its position in GroupIdOrderList. It
        /// returns the index of the first element ranked after groupId, or targetList.Count when
        /// none is. Example: order [A,B,C,D] and target [A,C]; inserting B gives srcIndex 1, A (0)
        /// is not greater, C (2) is, so it returns 1 and the result is [A,B,C].
        /// </summary>
        private int getInsertIndex(ObservableCollection<DeviceGroup> targetList, string groupId)
        {
            if (m_applyViewModel.GroupIdOrderList == null)
            {
                // With no order list every group is inserted at the front.
                return 0;
            }

            // A group ID missing from the order list gives -1. Any listed element then ranks after
            // it, so it goes before the first listed element. Unlisted elements rank -1 and are
            // never treated as after it.
            int srcIndex = Array.IndexOf(m_applyViewModel.GroupIdOrderList, groupId);

            int i = 0;
            for (i = 0; i < targetList.Count; i++)
            {
                if (Array.IndexOf(m_applyViewModel.GroupIdOrderList, targetList[i].GroupID) > srcIndex)
                {
                    break;
                }
            }
            // When the loop finishes without a break, i equals targetList.Count, so the group is
            // appended.
            return i;
        }

        /// <summary>
        /// 左への移動制御（適用グループ）
        /// </summary>
        private void moveGroupLeft(bool all = false)
        {
            // Moves groups back to the source list at ordered positions, using the same
            // getInsertIndex rule as moveGroupRight.
            ArrayList selectedItems;
            int selectDevCount;

            if (all)
            {
                selectedItems = new ArrayList(m_applyViewModel.DstApplyGroupList);
                selectDevCount = selectedItems.Count;
            }
            else
            {
                selectedItems = new ArrayList(dataGrid_ApplyDstGroup.SelectedItems);
                selectDevCount = dataGrid_ApplyDstGroup.SelectedItems.Count;
            }

            if (selectDevCount != 0)
            {
                foreach (DeviceGroup group in selectedItems)
                {
                    // Ordering is computed against SrcApplyGroupList here, so returned groups go
                    // back among their neighbours in GroupIdOrderList order.
                    int insertIndex = getInsertIndex(m_applyViewModel.SrcApplyGroupList, group.GroupID);
                    m_applyViewModel.SrcApplyGroupList.Insert(insertIndex, group);

                    m_applyViewModel.DstApplyGroupList.Remove(group);
                }

                dataGrid_ApplyDstGroup.SelectedItem = dataGrid_ApplyDstGroup.CurrentItem;
            }

            UpdateMoveButtons();
            UpdateApplyButton();
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // The dialog's caller receives false, marking a cancel rather than an apply.
            DialogResult = false;
            Close();
        }
        
        /// <summary>
        /// グループ選択時の処理（グループチェック）
        /// </summary>
        private void radioButtonGroup_Checked(object sender, RoutedEventArgs e)
        {
            // グループが選択されたとき

            // 適用先グループ選択コンボボックスを無効にする
            comboBoxApplyGroupSelect.IsEnabled = false;

            // 選択モードをグループ選択に変更
            m_applyViewModel.SelectMode = ConfigApplyWindowViewModel.SelectUnit.Group;

            // 下位階層 を使用可にする
            checkBoxChildGroup.IsEnabled = true;

            // UpdateMoveButtons and UpdateApplyButton choose their grids by IsCheckedGroups, so
            // they run after the mode has been switched.
            UpdateMoveButtons();
            UpdateApplyButton();
        }

        /// <summary>
        /// デバイス選択時の処理（デバイスチェック）
        /// </summary>
        private void radioButtonDevice_Checked(object sender, RoutedEventArgs e)
        {
            // デバイスが選択されたとき

            // 適用先グループ選択コンボボックスを有効にする
            comboBoxApplyGroupSelect.IsEnabled = true;

            // 選択モードをデバイス選択に変更
            m_applyViewModel.SelectMode = ConfigApplyWindowViewModel.SelectUnit.Device;

            // 下位階層 の使用不可にする
            checkBoxChildGroup.IsEnabled = false;

            // Same refresh as in group mode, after switching to device mode. In device mode the
            // child-group checkbox is disabled and the group combo is enabled.
            UpdateMoveButtons();
            UpdateApplyButton();
        }

        /// <summary>
        /// テンプレートの適用
        /// </summary>
        private void buttonApply_Click(object sender, RoutedEventArgs e)
        {
            // テンプレート適用時の各選択チェック
            if (!m_applyViewModel.VerifyApplySetting())
                return;

            // Must run before NeedAgreementWithTemplateSettings and before SelectDeviceAllList is
            // passed to the license window, since both come after the device list is built.
            m_applyViewModel.MakeDeviceListToApply();

            // ライセンス契約確認
            if (m_applyViewModel.NeedAgreementWithTemplateSettings())
            {
                // The license window gets the full device list and three apply-enable flags from
                // the view model. It is owned by this window so it stays in front while modal.
                ConfigLicenseConfirmWindow confirmWindow = new ConfigLicenseConfirmWindow(m_applyViewModel.SelectDeviceAllList, m_applyViewModel.ApplyERSEnable, m_applyViewModel.ApplyFWUEnable, m_applyViewModel.ApplySTCEnable);
                confirmWindow.Owner = this;
                confirmWindow.ShowDialog();
                // A null result, such as the window being closed without an answer, counts as a
                // refusal. Returning here leaves this dialog open so the user can change the
                // selection.
                if (confirmWindow.DialogResult != true)
                {
                    return;
                }
            }

            // 適用してよいか確認
            if (!m_applyViewModel.ConfirmApply())
                return;

            // 適用前のデータ登録
            if (!m_applyViewModel.RegistDataBeforeApply())
                return;

            // この画面を閉じる(Resultは「true」）
            this.DialogResult = true;
            // Only reached after verification, the optional license step, the confirm prompt and
            // registration all succeed, so true tells the caller to go ahead.
            Close();
        }

        /// <summary>
        /// 移動用ボタンの表示制御
        /// </summary>
        private void UpdateMoveButtons()
        {
            // The pane is chosen by IsCheckedGroups; when that flag is false, the device grids
            // decide the enablement.
            if (m_applyViewModel.IsCheckedGroups)
            {
                // グループ選択状態時

                // 右への移動ボタン
                // 左グリッドで1行以上選択あり
                buttonMoveRight.IsEnabled = (dataGrid_ApplySrcGroup.SelectedItems.Count > 0);
                // 左グリッドに1行以上あり
                buttonMoveRightAll.IsEnabled = (dataGrid_ApplySrcGroup.Items.Count > 0);

                // 左への移動ボタン
                // 右グリッドで1行以上選択あり
                buttonMoveLeft.IsEnabled = (dataGrid_ApplyDstGroup.SelectedItems.Count > 0);
                // 右グリッドに1行以上あり
                buttonMoveLeftAll.IsEnabled = (dataGrid_ApplyDstGroup.Items.Count > 0);
            }
            else
            {
                // デバイス選択状態時

                // 右への移動ボタン
                // 左グリッドで1行以上選択あり
                buttonMoveRight.IsEnabled = (dataGrid_ApplySrcDevice.SelectedItems.Count > 0);
                // 左グリッドに1行以上あり
                buttonMoveRightAll.IsEnabled = (dataGrid_ApplySrcDevice.Items.Count > 0);

                // 左への移動ボタン
                // 右グリッドで1行以上選択あり
                buttonMoveLeft.IsEnabled = (dataGrid_ApplyDstDevice.SelectedItems.Count > 0);
                // 右グリッドに1行以上あり
                buttonMoveLeftAll.IsEnabled = (dataGrid_ApplyDstDevice.Items.Count > 0);
            }

        }

        /// <summary>
        /// OKボタン制御
        /// </summary>
        private void UpdateApplyButton()
        {
            // Apply needs a chosen template with a non-empty ID, and at least one destination row
            // in the active mode, either groups or devices.
            if (comboBoxSelectTemplate.SelectedItem == null || (comboBoxSelectTemplate.SelectedItem as ConfigApplyWindowViewModel.SelectTemplateData).TemplateId == "")
            {
                buttonApply.IsEnabled = false;
            }
            else if (m_applyViewModel.IsCheckedGroups)
            {
                buttonApply.IsEnabled = (m_applyViewModel.DstApplyGroupList.Count > 0);
            }
            else
            {
                buttonApply.IsEnabled = (m_applyViewModel.DstApplyDeviceList.Count > 0);
            }
        }

        /// <summary>
        /// 初期焦点設定
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The filter is applied first so that Items[0] is the first template left visible by
            // the filter, not the first in the unfiltered source.
            UpdateTemplateComboBoxFilter();
            if (comboBoxSelectTemplate.SelectedItem == null)
            {
                comboBoxSelectTemplate.SelectedItem = comboBoxSelectTemplate.Items[0];
            }
            // Gives keyboard focus to the template combo when the window opens.
            comboBoxSelectTemplate.Focus();
        }

        #region DataGrid操作用

        /// <summary>
        /// Tells the shared selection helpers which grid pair to act on: the left (source) or the
        /// right (destination) grid.
        /// </summary>
        private enum OperatePane
        {
            Source,         // 左側
            Destination     // 右側
        }

        #region event

        /// <summary>
        /// テンプレートコンボの変更
        /// </summary>
        private void comboBoxSelectTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the template affects only the apply button; the move buttons do not depend
            // on it.
            UpdateApplyButton();
        }

        /// <summary>
        /// 左側リストのCurrentChanged処理
        /// </summary>
        private void dataGrid_ApplySrcGroup_CurrentChanged(object sender, DataGridCurrentChangedEventArgs e)
        {
            // Set by ReselectCurrentItem while it resets CurrentItem, so that its own current-row
            // changes do not clear the selection it is rebuilding.
            if (sourceCurrentChangedIgnore) return;

            // The clearing happens only in child-group mode and with neither Ctrl nor Shift held,
            // so a plain click starts a fresh selection while modified clicks keep building on it.
            if (this.checkBoxChildGroup.IsChecked == false) return;
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0) return;

            // CurrentChangedで選択情報がクリアできないときがあるため、
            // CurrentChangedが発火した時は明示的に選択情報をクリアする
            this.dataGrid_ApplySrcGroup.SelectedItems.Clear();
        }

        /// <summary>
        /// 右側リストのCurrentChanged処理
        /// </summary>
        private void dataGrid_ApplyDstGroup_CurrentChanged(object sender, DataGridCurrentChangedEventArgs e)
        {
            // Destination counterpart of the source handler. It uses destCurrentChangedIgnore,
            // which ReselectCurrentItem sets for the right pane.
            if (this.destCurrentChangedIgnore) return;

            if (this.checkBoxChildGroup.IsChecked == false) return;
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0) return;

            // CurrentChangedで選択情報がクリアできないときがあるため、
            // CurrentChangedが発火した時は明示的に選択情報をクリアする
            this.dataGrid_ApplyDstGroup.SelectedItems.Clear();
        }

        /// <summary>
        /// 左リストのPreviewMouseLeftButtonDown処理
        /// </summary>
        private void dataGrid_ApplySrcGroup_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The same conditions as the CurrentChanged handlers decide when the reselect
            // workaround runs.
            if (this.checkBoxChildGroup.IsChecked == false) return;
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0) return;

            // 選択中のグループを再選択するとセルエディットに移行してしまうため、
            // マウスボタンが押された時点で選択状態を切ることでセルエディットに移行しないようにする
            ReselectCurrentItem(OperatePane.Source, e);
        }

        /// <summary>
        /// 左リストのPreviewMouseLeftButtonUp処理
        /// </summary>
        private void dataGrid_ApplySrcGroup_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Button-up repeats the reselect done on button-down, once more for the same row.
            if (this.checkBoxChildGroup.IsChecked == false) return;
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0) return;

            // 選択中のグループを再選択するとセルエディットに移行してしまうため、
            // マウスボタンが放された時点で選択状態を再設定することでセルエディットに移行しないようにする
            ReselectCurrentItem(OperatePane.Source, e);
        }

        /// <summary>
        /// 右リストのPreviewMouseLeftButtonDown処理
        /// </summary>
        private void dataGrid_ApplyDstGroup_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Destination-pane counterpart of the left button-down handler.
            if (this.checkBoxChildGroup.IsChecked == false) return;
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0) return;

            // 選択中のグループを再選択するとセルエディットに移行してしまうため、
            // マウスボタンが押された時点で選択状態を切ることでセルエディットに移行しないようにする
            ReselectCurrentItem(OperatePane.Destination, e);
        }

        /// <summary>
        /// 右リストのPreviewMouseLeftButtonUp処理
        /// </summary>
        private void dataGrid_ApplyDstGroup_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Destination-pane counterpart of the left button-up handler.
            if (this.checkBoxChildGroup.IsChecked == false) return;
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0) return;

            // 選択中のグループを再選択するとセルエディットに移行してしまうため、
            // マウスボタンが放された時点で選択状態を再設定することでセルエディットに移行しないようにする
            ReselectCurrentItem(OperatePane.Destination, e);
        }

        /// <summary>
        /// リストのSelectionChanged処理（左リスト：機器選択モード）
        /// </summary>
        private void dataGrid_ApplySrcDevice_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // Only the move buttons depend on the selection; the apply button depends on the
            // destination contents.
            UpdateMoveButtons();
        }

        /// <summary>
        /// リストのMouseDoubleClick処理（左リスト：機器選択モード）
        /// </summary>
        private void dataGrid_ApplySrcDevice_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Walks from the element under the mouse up to its DataRow. A double-click on a header
            // or on empty space yields null and is ignored.
            DataRow dataRow = Mouse.DirectlyOver as DependencyObject != null ? (Mouse.DirectlyOver as DependencyObject).GetVisualObject<DataRow>() : null;
            if (dataRow == null) return;

            if (dataGrid_ApplySrcDevice.SelectedItems.Count > 0)
            {
                // Moves only the selected rows, the same as clicking the single right-move button.
                moveDeviceRight(false);
            }
        }

        /// <summary>
        /// リストのSelectionChanged処理（右リスト：機器選択モード）
        /// </summary>
        private void dataGrid_ApplyDstDevice_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            UpdateMoveButtons();
        }

        /// <summary>
        /// リストのMouseDoubleClick処理（右リスト：機器選択モード）
        /// </summary>
        private void dataGrid_ApplyDstDevice_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Same row hit-test as for the source grid, so only double-clicks on an actual row
            // move anything.
            DataRow dataRow = Mouse.DirectlyOver as DependencyObject != null ? (Mouse.DirectlyOver as DependencyObject).GetVisualObject<DataRow>() : null;
            if (dataRow == null) return;

            if (dataGrid_ApplyDstDevice.SelectedItems.Count > 0)
            {
                moveDeviceLeft(false);
            }
        }

        /// <summary>
        /// リストのSelectionChanged処理（左リスト：グループ選択モード）
        /// </summary>
        private void dataGrid_ApplySrcGroup_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // 下階層同時選択処理中は下階層同時選択を実施しない
            if (groupSelectionProcessing) return;

            // SelectChildGroupAutomatically changes SelectedItems, which raises this event again.
            // The flag makes those nested events return at once. The early return for an empty
            // SelectionInfos also skips UpdateMoveButtons.
            if (checkBoxChildGroup.IsChecked == true)
            {
                // 選択が外れた場合は下階層同時選択を実施しない
                if (e.SelectionInfos.Count == 0) return;

                groupSelectionProcessing = true;
                SelectChildGroupAutomatically(OperatePane.Source, e);
                // Cleared after the expansion so the next selection made by the user is expanded
                // again.
                groupSelectionProcessing = false;
            }

            UpdateMoveButtons();
        }

        /// <summary>
        /// リストのMouseDoubleClick処理（左リスト：グループ選択モード）
        /// </summary>
        private void dataGrid_ApplySrcGroup_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Row hit-test for the source group grid; a double-click on a selected row moves the
            // selection to the destination.
            DataRow dataRow = Mouse.DirectlyOver as DependencyObject != null ? (Mouse.DirectlyOver as DependencyObject).GetVisualObject<DataRow>() : null;
            if (dataRow == null) return;

            if (dataGrid_ApplySrcGroup.SelectedItems.Count > 0)
            {
                moveGroupRight(false);
            }
        }

        /// <summary>
        /// リストのSelectionChanged処理（右リスト：グループ選択モード）
        /// </summary>
        private void dataGrid_ApplyDstGroup_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // 下階層同時選択処理中は下階層同時選択を実施しない
            if (groupSelectionProcessing) return;

            // Same reentrancy guard and child-group expansion as the source grid, applied to the
            // destination grid.
            if (checkBoxChildGroup.IsChecked == true)
            {
                // 選択が外れた場合は下階層同時選択を実施しない
                if (e.SelectionInfos.Count == 0) return;

                groupSelectionProcessing = true;
                SelectChildGroupAutomatically(OperatePane.Destination, e);
                groupSelectionProcessing = false;
            }

            UpdateMoveButtons();
        }

        /// <summary>
        /// リストのMouseDoubleClick処理（右リスト：グループ選択モード）
        /// </summary>
        private void dataGrid_ApplyDstGroup_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Row hit-test for the destination group grid; a double-click on a selected row moves
            // the selection back to the source.
            DataRow dataRow = Mouse.DirectlyOver as DependencyObject != null ? (Mouse.DirectlyOver as DependencyObject).GetVisualObject<DataRow>() : null;
            if (dataRow == null) return;

            if (dataGrid_ApplyDstGroup.SelectedItems.Count > 0)
            {
                moveGroupLeft(false);
            }
        }

        #endregion

        /// <summary>
        /// 下階層選択時の動的な選択制御（下位階層選択）
        /// </summary>
        /// <param name="pane">処理対象ペイン</param>
        /// <param name="e">イベントデータ</param>
        private void SelectChildGroupAutomatically(OperatePane pane, DataGridSelectionChangedEventArgs e)
        {
            // Keeps child groups in step with their parents. With Ctrl alone, the descendants of
            // deselected groups are deselected. With no modifier or Ctrl alone, the descendants of
            // newly selected groups are selected. With Shift held, with or without Ctrl, nothing
            // is added or removed. The one list is reused and cleared before each search.
            ObservableCollection<DeviceGroup> childGroupList = new ObservableCollection<DeviceGroup>();

            // 解除情報から下層を解除
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.Control)
            {
                // Example: Ctrl-clicking selected parent P, whose children are C1 and C2, puts P
                // in RemovedItems, and C1 and C2 are then removed from the pane's selection.
                for (int i = 0; i < e.SelectionInfos.Count; i++)
                {
                    for (int j = 0; j < e.SelectionInfos[i].RemovedItems.Count; j++)
                    {
                        DeviceGroup removedGroup = e.SelectionInfos[i].RemovedItems[j] as DeviceGroup;

                        childGroupList.Clear();
                        removedGroup.SearchChildGroupList(childGroupList);

                        foreach (DeviceGroup child in childGroupList)
                        {
                            if (pane == OperatePane.Source)
                            {
                                dataGrid_ApplySrcGroup.SelectedItems.Remove(child);
                            }
                            else
                            {
                                dataGrid_ApplyDstGroup.SelectedItems.Remove(child);
                            }
                        }
                    }
                }
            }

            // 選択情報から下層を選択
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.None || (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.Control)
            {
                // This runs after the removal pass, so a Ctrl-click that both deselects one group
                // and selects another adds the new group's children back in as well.
                for (int i = 0; i < e.SelectionInfos.Count; i++)
                {
                    for (int j = 0; j < e.SelectionInfos[i].AddedItems.Count; j++)
                    {
                        DeviceGroup addedGroup = e.SelectionInfos[i].AddedItems[j] as DeviceGroup;

                        childGroupList.Clear();
                        addedGroup.SearchChildGroupList(childGroupList);

                        foreach (DeviceGroup child in childGroupList)
                        {
                            if (pane == OperatePane.Source)
                            {
                                dataGrid_ApplySrcGroup.SelectedItems.Add(child);
                            }
                            else
                            {
                                dataGrid_ApplyDstGroup.SelectedItems.Add(child);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 選択中のアイテムをいったん選択解除
        /// </summary>
        /// <param name="pane">処理対象ペイン</param>
        /// <param name="e">イベントデータ</param>
        private void ReselectCurrentItem(OperatePane pane, MouseButtonEventArgs e)
        {
            // Reached from mouse button down and up. It acts only when the row under the mouse is
            // a DeviceGroup that has child groups and is already the pane's current item.
            DataRow dataRow = Mouse.DirectlyOver as DependencyObject != null ? (Mouse.DirectlyOver as DependencyObject).GetVisualObject<DataRow>() : null;
            if (dataRow != null)
            {
                // The row's DataGridContext leads to its owning control, whose
                // GetItemFromContainer maps the row container back to its data item.
                var dataGridControl = DataGridControl.GetDataGridContext(dataRow).DataGridControl;
                var group = dataGridControl.GetItemFromContainer(dataRow) as DeviceGroup;
                if (group == null) return;

                // Groups without children keep the grid's default click behavior.
                if (group.ChildGroups.Count <= 0) return; // 下位グループを所持していないの場合は何もしない

                if (pane == OperatePane.Source)
                {
                    if (group == dataGrid_ApplySrcGroup.CurrentItem as DeviceGroup)
                    {
                        // ここでCurrentItemを除外しないと現在の選択操作が反映されない現象が発生
                        this.sourceCurrentChangedIgnore = true;

                        // CurrentItemクリア
                        this.dataGrid_ApplySrcGroup.CurrentItem = null;

                        // いったん押されたアイテムの選択状態を解除して再選択
                        this.dataGrid_ApplySrcGroup.SelectedItems.Clear();
                        this.dataGrid_ApplySrcGroup.CurrentItem = group;
                        this.dataGrid_ApplySrcGroup.SelectedItems.Add(group);

                        // Cleared afterwards so later CurrentChanged events clear the selection
                        // again as usual.
                        this.sourceCurrentChangedIgnore = false;
                    }
                }
                else
                {
                    // Destination counterpart: the same clear-and-reselect sequence, guarded by
                    // destCurrentChangedIgnore.
                    if (group == dataGrid_ApplyDstGroup.CurrentItem as DeviceGroup)
                    {
                        // ここでCurrentItemを除外しないと現在の選択操作が反映されない現象が発生
                        this.destCurrentChangedIgnore = true;

                        // CurrentItemクリア
                        this.dataGrid_ApplyDstGroup.CurrentItem = null;

                        // いったん押されたアイテムの選択状態を解除して再選択
                        this.dataGrid_ApplyDstGroup.SelectedItems.Clear();
                        // The group is made current again and re-added as the only selected item,
                        // so after the click it is both the current row and the selection.
                        this.dataGrid_ApplyDstGroup.CurrentItem = group;
                        this.dataGrid_ApplyDstGroup.SelectedItems.Add(group);

                        this.destCurrentChangedIgnore = false;
                    }
                }
            }
        }

        #endregion
    }

}
