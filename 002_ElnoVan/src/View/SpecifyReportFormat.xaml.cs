/*
 * Code-behind for a WPF page where the user chooses the report's primary and secondary sort keys
 * and directions, and moves items between paired untargeted and targeted list boxes, one pair for
 * device information and one for data columns. The constructor creates and loads a
 * SpecifyReportFormatViewModel as the DataContext, then copies the sort settings from the shared
 * GenerateReportViewModel.Data.ReportFormat into the combo boxes and check boxes. The sort
 * handlers write each user change straight back into that object. Add, remove and reorder requests
 * go through the view model, and the page then restores selection and scrolling itself. After each
 * change a button-state method re-enables the buttons and tells GenerateReport.ParentViewModel
 * whether Next is allowed.
 */
namespace ElnoVan.View
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using ElnoVan.Data;
    using ElnoVan.ViewModel;
    
    /// <summary>
    /// Interaction logic for SpecifyReportFormat.xaml
    /// </summary>
    public partial class SpecifyReportFormat : Page
    {
        /// <summary>
        /// Reads the DataContext with an `as` cast, so it yields null if the DataContext is not a
        /// SpecifyReportFormatViewModel. Only the Up and Down handlers use it; other handlers
        /// repeat the cast inline.
        /// </summary>
        private SpecifyReportFormatViewModel ViewModel {
            get { return this.DataContext as SpecifyReportFormatViewModel; }
        }

        public SpecifyReportFormat()
        {
            this.InitializeComponent();

            // The view model is created and loaded before the sort controls below are set, so the
            // data bindings declared for this page have a source from the start.
            this.DataContext = new SpecifyReportFormatViewModel();
            (this.DataContext as SpecifyReportFormatViewModel).Load();

            // The stored sort key is turned into display text through the resource manager, and
            // the combo box is selected by that text. The SelectionChanged handlers convert the
            // text back with SortInfoData.GetSortKeyUiTextToUiKey. If no resource matches the key,
            // GetString returns null and no item is selected.
            comboBoxPrimarySort.SelectedItem = Properties.Resources.ResourceManager.GetString(GenerateReportViewModel.Data.ReportFormat.PrimarySort.Key);
            comboBoxSecondarySort.SelectedItem = Properties.Resources.ResourceManager.GetString(GenerateReportViewModel.Data.ReportFormat.SecondarySort.Key);
            // Setting IsChecked to true raises Checked, which writes the same value back into
            // ReportFormat, so the round trip leaves the stored direction unchanged.
            checkBoxPrimarySortAscending.IsChecked = GenerateReportViewModel.Data.ReportFormat.PrimarySort.Ascending;
            checkBoxSecondarySortAscending.IsChecked = GenerateReportViewModel.Data.ReportFormat.SecondarySort.Ascending;
        }

        /// <summary>
        /// Runs after layout, when the list boxes hold their items, so the initial enabled state of
        /// both button groups reflects the loaded lists. It then decides whether the untargeted
        /// data columns are shown grouped.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateDeviceInformationButtonState();
            UpdateDeviceColumnsButtonState();

            // GetDefaultView returns null when ItemsSource is null, hence the guard.
            ICollectionView view = CollectionViewSource.GetDefaultView(listBoxUntargetDataColumns.ItemsSource);
            if (view != null) {
                // Clearing first keeps a repeated Loaded event from stacking a second grouping on
                // the view.
                view.GroupDescriptions.Clear();
                if (GenerateReportViewModel.Data.ReportFormat.ReportType == (int)GenerateReport.ReportType.DEVICE_DATA ||
                    GenerateReportViewModel.Data.ReportFormat.ReportType == (int)GenerateReport.ReportType.TAG_DATA ||
                    GenerateReportViewModel.Data.ReportFormat.ReportType == (int)GenerateReport.ReportType.ALL_DATA) {
                    // Grouping by ColumnGroupName applies only to the device, tag and all-data
                    // report types. For any other ReportType value the list stays flat.
                    view.GroupDescriptions.Add(new PropertyGroupDescription("ColumnGroupName"));
                }
            }
        }

        private void comboBoxPrimarySort_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected display text is mapped back to a sort key and stored directly in the
            // shared report format, with no separate apply step.
            GenerateReportViewModel.Data.ReportFormat.PrimarySort.Key = SortInfoData.GetSortKeyUiTextToUiKey((sender as ComboBox).SelectedItem as string);
        }

        private void comboBoxSecondarySort_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GenerateReportViewModel.Data.ReportFormat.SecondarySort.Key = SortInfoData.GetSortKeyUiTextToUiKey((sender as ComboBox).SelectedItem as string);
        }

        /// <summary>
        /// The four check box handlers keep the Ascending flags in ReportFormat in step with the
        /// check boxes: checked means ascending, unchecked means descending.
        /// </summary>
        private void checkBoxPrimarySortAscending_Checked(object sender, RoutedEventArgs e)
        {
            GenerateReportViewModel.Data.ReportFormat.PrimarySort.Ascending = true;
        }

        private void checkBoxPrimarySortAscending_Unchecked(object sender, RoutedEventArgs e)
        {
            GenerateReportViewModel.Data.ReportFormat.PrimarySort.Ascending = false;
        }

        private void checkBoxSecondarySortAscending_Checked(object sender, RoutedEventArgs e)
        {
            GenerateReportViewModel.Data.ReportFormat.SecondarySort.Ascending = true;
        }

        private void checkBoxSecondarySortAscending_Unchecked(object sender, RoutedEventArgs e)
        {
            GenerateReportViewModel.Data.ReportFormat.SecondarySort.Ascending = false;
        }


        private void listBoxUntargetDeviceInformation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateDeviceInformationButtonState();
        }

        /// <summary>
        /// Clearing the other list when one gains focus means only one side holds a selection at a
        /// time. That UnselectAll raises SelectionChanged on the other list, which refreshes the
        /// button state.
        /// </summary>
        private void listBoxUntargetDeviceInformation_GotFocus(object sender, RoutedEventArgs e)
        {
            listBoxTargetDeviceInformation.UnselectAll();
        }


        private void listBoxTargetDeviceInformation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateDeviceInformationButtonState();
        }

        private void listBoxTargetDeviceInformation_GotFocus(object sender, RoutedEventArgs e)
        {
            listBoxUntargetDeviceInformation.UnselectAll();
        }

        /// <summary>
        /// Copies every untargeted entry into a separate list and hands the whole batch to the view
        /// model in one call, rather than one call per item as the single Add does.
        /// </summary>
        private void buttonAddAll_Click(object sender, RoutedEventArgs e)
        {
            List<string> addList = new List<string>();
            for (int i = 0; i < listBoxUntargetDeviceInformation.Items.Count; i++) {
                addList.Add((string)listBoxUntargetDeviceInformation.Items[i]);
            }

            (this.DataContext as SpecifyReportFormatViewModel).AddTargetDeviceInformation(addList);
            // If nothing in the targeted list was selected, the first entry is selected, so Remove
            // and the Up/Down buttons have something to act on.
            if (listBoxTargetDeviceInformation.SelectedIndex == -1) {
                listBoxTargetDeviceInformation.SelectedIndex = 0;
            }

            UpdateDeviceInformationButtonState();
        }

        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            addDeviceItems();
            UpdateDeviceInformationButtonState();
        }

        /// <summary>
        /// Shared by the Add button and the double-click on the untargeted list. Each selected
        /// entry is passed to the view model separately. indexOfUntarget records each entry's
        /// position in the untargeted list before its add call, so after the loop it holds the
        /// position of the last entry in SelectedItems order.
        /// </summary>
        private void addDeviceItems()
        {
            List<string> addList = new List<string>();
            for (int i = 0; i < listBoxUntargetDeviceInformation.SelectedItems.Count; i++) {
                addList.Add((string)listBoxUntargetDeviceInformation.SelectedItems[i]);
            }

            int indexOfUntarget = -1;
            for (int i = 0; i < addList.Count; i++) {
                indexOfUntarget = listBoxUntargetDeviceInformation.Items.IndexOf(addList[i]);
                (this.DataContext as SpecifyReportFormatViewModel).AddTargetDeviceInformation(addList[i]);
            }
            
            // The scroll is guarded because an empty targeted list has no last item. The selection
            // line after it then sets -1, which clears the selection.
            if (listBoxTargetDeviceInformation.Items.Count > 0) {
                listBoxTargetDeviceInformation.ScrollIntoView(listBoxTargetDeviceInformation.Items[listBoxTargetDeviceInformation.Items.Count - 1]);
            }
            listBoxTargetDeviceInformation.SelectedIndex = listBoxTargetDeviceInformation.Items.Count - 1;

            // Puts the untargeted selection back at the recorded position, clamped to the last
            // entry. For example, with position 4 and 4 entries now in the list, 3 > 4 is false,
            // so index 3 is selected. With an empty list, Count - 1 is -1 and the selection is
            // cleared.
            if (indexOfUntarget != -1)
            {
                if (listBoxUntargetDeviceInformation.Items.Count - 1 > indexOfUntarget)
                {
                    listBoxUntargetDeviceInformation.SelectedIndex = indexOfUntarget;
                }
                else
                {
                    listBoxUntargetDeviceInformation.SelectedIndex = listBoxUntargetDeviceInformation.Items.Count - 1;
                }
            }
        }

        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            removeDeviceItems();
            UpdateDeviceInformationButtonState();
        }

        /// <summary>
        /// Mirrors addDeviceItems in the other direction. RemoveTargetDeviceInformation returns the
        /// untargeted index to select, and only the value from the last removal is kept.
        /// indexOfUntarget starts at 0, so with no selected entries the code tries the first
        /// untargeted entry.
        /// </summary>
        private void removeDeviceItems()
        {
            List<string> removeList = new List<string>();
            for (int i = 0; i < listBoxTargetDeviceInformation.SelectedItems.Count; i++) {
                removeList.Add((string)listBoxTargetDeviceInformation.SelectedItems[i]);
            }

            int indexOfTarget = -1;
            int indexOfUntarget = 0;
            for (int i = 0; i < removeList.Count; i++) {
                indexOfTarget = listBoxTargetDeviceInformation.Items.IndexOf(removeList[i]);
                indexOfUntarget = (this.DataContext as SpecifyReportFormatViewModel).RemoveTargetDeviceInformation(removeList[i]);
            }

            // Clamps the returned index to the last untargeted entry. For example, 5 with 3
            // entries becomes 2, and with no entries it becomes -1, which skips the scroll and
            // clears the selection.
            if (indexOfUntarget >= listBoxUntargetDeviceInformation.Items.Count) {
                indexOfUntarget = listBoxUntargetDeviceInformation.Items.Count - 1;
            }
            if (indexOfUntarget >= 0) {
                listBoxUntargetDeviceInformation.ScrollIntoView(listBoxUntargetDeviceInformation.Items[indexOfUntarget]);
            }
            listBoxUntargetDeviceInformation.SelectedIndex = indexOfUntarget;
            // indexOfTarget stays -1 only when nothing was removed. Otherwise the same targeted
            // position is reselected so the following entry takes over, clamped to the last entry
            // as in addDeviceItems.
            if (indexOfTarget != -1)
            {
                if (listBoxTargetDeviceInformation.Items.Count - 1 > indexOfTarget) {
                    listBoxTargetDeviceInformation.SelectedIndex = indexOfTarget;
                } else {
                    listBoxTargetDeviceInformation.SelectedIndex = listBoxTargetDeviceInformation.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// Passes every targeted entry to the view model in one call. The index it returns chooses
        /// which untargeted entry to select and scroll to, clamped to the last entry.
        /// </summary>
        private void buttonRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            List<string> removeList = new List<string>();
            for (int i = 0; i < listBoxTargetDeviceInformation.Items.Count; i++) {
                removeList.Add((string)listBoxTargetDeviceInformation.Items[i]);
            }

            int indexOfUntarget = (this.DataContext as SpecifyReportFormatViewModel).RemoveTargetDeviceInformation(removeList);

            if (indexOfUntarget >= listBoxUntargetDeviceInformation.Items.Count) {
                indexOfUntarget = listBoxUntargetDeviceInformation.Items.Count - 1;
            }
            listBoxUntargetDeviceInformation.ScrollIntoView(listBoxUntargetDeviceInformation.Items[indexOfUntarget]);
            listBoxUntargetDeviceInformation.SelectedIndex = indexOfUntarget;

            UpdateDeviceInformationButtonState();
        }

        /// <summary>
        /// Asks the view model to move the selected targeted entry one place up, then scrolls to
        /// whatever is selected afterwards. The button is enabled only for a single selection below
        /// the top, so SelectedIndex - 1 is at least 0.
        /// </summary>
        private void buttonUp_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.UpdateTargetDeviceInformationOrder(listBoxTargetDeviceInformation.SelectedIndex, listBoxTargetDeviceInformation.SelectedIndex - 1);
            listBoxTargetDeviceInformation.ScrollIntoView(listBoxTargetDeviceInformation.SelectedItem);
            UpdateDeviceInformationButtonState();
        }

        /// <summary>
        /// Same as Up, moving one place down. The enable rule keeps SelectedIndex + 1 within the
        /// list.
        /// </summary>
        private void buttonDown_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.UpdateTargetDeviceInformationOrder(listBoxTargetDeviceInformation.SelectedIndex, listBoxTargetDeviceInformation.SelectedIndex + 1);
            listBoxTargetDeviceInformation.ScrollIntoView(listBoxTargetDeviceInformation.SelectedItem);
            UpdateDeviceInformationButtonState();
        }

        /// <summary>
        /// Recomputes the device-information buttons from the current counts and selections. Up and
        /// Down need exactly one selected entry that is not already at that end. For example, with
        /// 4 entries and index 3 selected, Down is disabled. Next is enabled only when both
        /// targeted lists have at least one entry. UpdateDeviceColumnsButtonState uses the same
        /// expression, so a change on either side updates Next correctly.
        /// </summary>
        private void UpdateDeviceInformationButtonState()
        {
            buttonAddAll.IsEnabled = (listBoxUntargetDeviceInformation.Items.Count > 0);
            buttonAdd.IsEnabled = (listBoxUntargetDeviceInformation.SelectedItems.Count > 0);
            buttonRemove.IsEnabled = (listBoxTargetDeviceInformation.SelectedItems.Count > 0);
            buttonRemoveAll.IsEnabled = (listBoxTargetDeviceInformation.Items.Count > 0);
            buttonUp.IsEnabled = (listBoxTargetDeviceInformation.SelectedIndex != -1) && (listBoxTargetDeviceInformation.SelectedIndex != 0) && (listBoxTargetDeviceInformation.SelectedItems.Count < 2);
            buttonDown.IsEnabled = (listBoxTargetDeviceInformation.SelectedIndex != -1) && (listBoxTargetDeviceInformation.SelectedIndex != listBoxTargetDeviceInformation.Items.Count - 1) && (listBoxTargetDeviceInformation.SelectedItems.Count < 2);

            GenerateReport.ParentViewModel.IsNextButtonEnabled((listBoxTargetDeviceInformation.Items.Count != 0) && (listBoxTargetDataColumns.Items.Count != 0));
        }


        /// <summary>
        /// The data-column handlers below mirror the device-information ones, using
        /// ReportDataColumn objects instead of strings and UpdateDeviceColumnsButtonState for the
        /// button refresh.
        /// </summary>
        private void listBoxUntargetDataColumns_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateDeviceColumnsButtonState();
        }

        private void listBoxUntargetDataColumns_GotFocus(object sender, RoutedEventArgs e)
        {
            listBoxTargetDataColumns.UnselectAll();
        }


        private void listBoxTargetDataColumns_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateDeviceColumnsButtonState();
        }

        private void listBoxTargetDataColumns_GotFocus(object sender, RoutedEventArgs e)
        {
            listBoxUntargetDataColumns.UnselectAll();
        }

        /// <summary>
        /// Items are cast with `as`, so any entry that is not a ReportDataColumn reaches
        /// AddTargetDataColumns as null.
        /// </summary>
        private void buttonAddAll2_Click(object sender, RoutedEventArgs e)
        {
            List<ReportDataColumn> addList = new List<ReportDataColumn>();
            for (int i = 0; i < listBoxUntargetDataColumns.Items.Count; i++) {
                addList.Add(listBoxUntargetDataColumns.Items[i] as ReportDataColumn);
            }

            (this.DataContext as SpecifyReportFormatViewModel).AddTargetDataColumns(addList);
            if (listBoxTargetDataColumns.SelectedIndex == -1) {
                listBoxTargetDataColumns.SelectedIndex = 0;
            }

            UpdateDeviceColumnsButtonState();
        }

        private void buttonAdd2_Click(object sender, RoutedEventArgs e)
        {
            addDataItems();
            UpdateDeviceColumnsButtonState();
        }

        /// <summary>
        /// Same sequence as addDeviceItems: record each entry's untargeted position, add it through
        /// the view model, select and scroll to the last targeted entry, then reselect the recorded
        /// untargeted position clamped to the list's end.
        /// </summary>
        private void addDataItems()
        {
            List<ReportDataColumn> addList = new List<ReportDataColumn>();
            for (int i = 0; i < listBoxUntargetDataColumns.SelectedItems.Count; i++) {
                addList.Add(listBoxUntargetDataColumns.SelectedItems[i] as ReportDataColumn);
            }

            int indexOfUntarget = -1;
            for (int i = 0; i < addList.Count; i++) {
                indexOfUntarget = listBoxUntargetDataColumns.Items.IndexOf(addList[i]);
                (this.DataContext as SpecifyReportFormatViewModel).AddTargetDataColumn(addList[i]);
            }

            if (listBoxTargetDataColumns.Items.Count > 0) {
                listBoxTargetDataColumns.ScrollIntoView(listBoxTargetDataColumns.Items[listBoxTargetDataColumns.Items.Count - 1]);
            }
            listBoxTargetDataColumns.SelectedIndex = listBoxTargetDataColumns.Items.Count - 1;

            if (indexOfUntarget != -1) {
                if (listBoxUntargetDataColumns.Items.Count - 1 > indexOfUntarget) {
                    listBoxUntargetDataColumns.SelectedIndex = indexOfUntarget;
                } else {
                    listBoxUntargetDataColumns.SelectedIndex = listBoxUntargetDataColumns.Items.Count - 1;
                }
            }
        }

        private void buttonRemove2_Click(object sender, RoutedEventArgs e)
        {
            removeDataItems();
            UpdateDeviceColumnsButtonState();
        }

        /// <summary>
        /// Same as removeDeviceItems. The untargeted index returned by the last
        /// RemoveTargetDataColumn call picks the new untargeted selection, and the last removed
        /// entry's old targeted position picks the targeted one.
        /// </summary>
        private void removeDataItems()
        {
            List<ReportDataColumn> removeList = new List<ReportDataColumn>();
            for (int i = 0; i < listBoxTargetDataColumns.SelectedItems.Count; i++) {
                removeList.Add(listBoxTargetDataColumns.SelectedItems[i] as ReportDataColumn);
            }

            int indexOfTarget = -1;
            int indexOfUntarget = 0;
            for (int i = 0; i < removeList.Count; i++) {
                indexOfTarget = listBoxTargetDataColumns.Items.IndexOf(removeList[i]);
                indexOfUntarget = (this.DataContext as SpecifyReportFormatViewModel).RemoveTargetDataColumn(removeList[i]);
            }

            if (indexOfUntarget >= listBoxUntargetDataColumns.Items.Count) {
                indexOfUntarget = listBoxUntargetDataColumns.Items.Count - 1;
            }
            if (indexOfUntarget >= 0) {
                listBoxUntargetDataColumns.ScrollIntoView(listBoxUntargetDataColumns.Items[indexOfUntarget]);
            }
            listBoxUntargetDataColumns.SelectedIndex = indexOfUntarget;

            if (indexOfTarget != -1) {
                if (listBoxTargetDataColumns.Items.Count - 1 > indexOfTarget) {
                    listBoxTargetDataColumns.SelectedIndex = indexOfTarget;
                } else {
                    listBoxTargetDataColumns.SelectedIndex = listBoxTargetDataColumns.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// Removes every targeted column in one call. The returned index is clamped to the last
        /// untargeted entry before it is scrolled to and selected.
        /// </summary>
        private void buttonRemoveAll2_Click(object sender, RoutedEventArgs e)
        {
            List<ReportDataColumn> removeList = new List<ReportDataColumn>();
            for (int i = 0; i < listBoxTargetDataColumns.Items.Count; i++) {
                removeList.Add(listBoxTargetDataColumns.Items[i] as ReportDataColumn);
            }

            int indexOfUntarget = (this.DataContext as SpecifyReportFormatViewModel).RemoveTargetDataColumns(removeList);

            if (indexOfUntarget >= listBoxUntargetDataColumns.Items.Count) {
                indexOfUntarget = listBoxUntargetDataColumns.Items.Count - 1;
            }
            listBoxUntargetDataColumns.ScrollIntoView(listBoxUntargetDataColumns.Items[indexOfUntarget]);
            listBoxUntargetDataColumns.SelectedIndex = indexOfUntarget;

            UpdateDeviceColumnsButtonState();
        }

        /// <summary>
        /// Moves the single selected column up one place through the view model.
        /// UpdateDeviceColumnsButtonState keeps this button disabled at index 0 or when several
        /// entries are selected.
        /// </summary>
        private void buttonUp2_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.UpdateTargetDataColumnsOrder(listBoxTargetDataColumns.SelectedIndex, listBoxTargetDataColumns.SelectedIndex - 1);
            listBoxTargetDataColumns.ScrollIntoView(listBoxTargetDataColumns.SelectedItem);
            UpdateDeviceColumnsButtonState();
        }

        private void buttonDown2_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModel.UpdateTargetDataColumnsOrder(listBoxTargetDataColumns.SelectedIndex, listBoxTargetDataColumns.SelectedIndex + 1);
            listBoxTargetDataColumns.ScrollIntoView(listBoxTargetDataColumns.SelectedItem);
            UpdateDeviceColumnsButtonState();
        }

        /// <summary>
        /// Same rules as UpdateDeviceInformationButtonState, applied to the data-column buttons. It
        /// ends with the same check for Next, which needs both targeted lists to be non-empty.
        /// </summary>
        private void UpdateDeviceColumnsButtonState()
        {
            buttonAddAll2.IsEnabled = (listBoxUntargetDataColumns.Items.Count > 0);
            buttonAdd2.IsEnabled = (listBoxUntargetDataColumns.SelectedItems.Count > 0);
            buttonRemove2.IsEnabled = (listBoxTargetDataColumns.SelectedItems.Count > 0);
            buttonRemoveAll2.IsEnabled = (listBoxTargetDataColumns.Items.Count > 0);
            buttonUp2.IsEnabled = (listBoxTargetDataColumns.SelectedIndex != -1) && (listBoxTargetDataColumns.SelectedIndex != 0) && (listBoxTargetDataColumns.SelectedItems.Count < 2);
            buttonDown2.IsEnabled = (listBoxTargetDataColumns.SelectedIndex != -1) && (listBoxTargetDataColumns.SelectedIndex != listBoxTargetDataColumns.Items.Count - 1) && (listBoxTargetDataColumns.SelectedItems.Count < 2);

            GenerateReport.ParentViewModel.IsNextButtonEnabled((listBoxTargetDeviceInformation.Items.Count != 0) && (listBoxTargetDataColumns.Items.Count != 0));
        }

        /// <summary>
        /// PageUp jumps to the first sort key and PageDown to the last. Changing SelectedIndex
        /// raises SelectionChanged, so the new key is written into ReportFormat at once.
        /// </summary>
        private void comboBoxPrimarySort_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.PageUp) {
                comboBoxPrimarySort.SelectedIndex = 0;
            } else if (e.Key == System.Windows.Input.Key.PageDown) {
                comboBoxPrimarySort.SelectedIndex = comboBoxPrimarySort.Items.Count - 1;
            }
        }

        private void comboBoxSecondarySort_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.PageUp) {
                comboBoxSecondarySort.SelectedIndex = 0;
            } else if (e.Key == System.Windows.Input.Key.PageDown) {
                comboBoxSecondarySort.SelectedIndex = comboBoxSecondarySort.Items.Count - 1;
            }
        }

        /// <summary>
        /// A double-click acts on the current selection through the same path as the Add button.
        /// The two data-column double-click handlers below likewise reuse the Add2 and Remove2
        /// paths.
        /// </summary>
        private void listBoxUntargetDeviceInformation_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            addDeviceItems();
            UpdateDeviceInformationButtonState();
        }

        /// <summary>
        /// A double-click on the targeted list removes the current selection, exactly as the Remove
        /// button does.
        /// </summary>
        private void listBoxTargetDeviceInformation_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            removeDeviceItems();
            UpdateDeviceInformationButtonState();
        }

        private void listBoxUntargetDataColumns_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            addDataItems();
            UpdateDeviceColumnsButtonState();
        }

        private void listBoxTargetDataColumns_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            removeDataItems();
            UpdateDeviceColumnsButtonState();
        }
    }
}
