/*
 * Edits the department, location and remark fields of the devices passed in, which are held in
 * EditDeviceDataViewModel.EditDeviceList. Paste and clear work on the grid's selected cell ranges
 * through SetCells, which maps a range onto list indexes and writes only the four known columns.
 * OK saves through the view model only when a device changed, and keeps the window open with an
 * error message if the save fails. Cancel closes with false.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using ElnoVan.ViewModel;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.View
{
    /// <summary>
    /// EditDeviceDataWindow.xaml の相互作用ロジック
    /// Edits the user columns (department, location, remarks) of the devices selected in the list;
    /// OK saves the changed ones through the agent.
    /// </summary>
    public partial class EditDeviceDataWindow : Window
    {
        private EditDeviceDataViewModel m_ViewModel;

        public EditDeviceDataWindow(Window view, ArrayList targetList)
        {
            InitializeComponent();
            this.Owner = view;
            this.Title = BindDataManager.Instance.ApplicationTitle;
            this.m_ViewModel = new EditDeviceDataViewModel(this, targetList);
            this.DataContext = this.m_ViewModel;
        }

        /// <summary>
        /// Pastes the clipboard's text (lines of tab-separated cells) into each selected cell range,
        /// from its first cell on, repeating the text over a larger range. Read-only columns keep
        /// their values.
        /// </summary>
        public void PasteToMultiCells()
        {
            // Both Windows and Unix line ends split rows, and empty lines are dropped, so a
            // trailing newline adds no extra row.
            string[][] cells = Clipboard.GetText()
                .Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
                .Where(line => line.Length > 0)
                .Select(line => line.Split('\t'))
                .ToArray();
            if (cells.Length == 0)
            {
                return;
            }
            foreach (SelectionCellRange range in this.GridEditDevice.SelectedCellRanges)
            {
                // Row and column are relative to the range's first cell and wrap with modulo, so a
                // small clipboard block repeats over a larger range. For example, with a 1x2 block
                // pasted into 3x4 cells, row 2 column 3 reads cells[0][1]. Each row wraps by its
                // own length, so ragged lines still index.
                this.SetCells(range, (row, column) => cells[row % cells.Length][column % cells[row % cells.Length].Length]);
            }
        }

        /// <summary>
        /// Empties the editable cells of the selected cell ranges.
        /// </summary>
        public void ClearMultiCells()
        {
            foreach (SelectionCellRange range in this.GridEditDevice.SelectedCellRanges)
            {
                this.SetCells(range, (row, column) => string.Empty);
            }
        }

        private void SetCells(SelectionCellRange range, Func<int, int, string> value)
        {
            // A range can be selected in either direction, so start and end are ordered before
            // looping.
            int firstItem = Math.Min(range.ItemRange.StartIndex, range.ItemRange.EndIndex);
            int lastItem = Math.Max(range.ItemRange.StartIndex, range.ItemRange.EndIndex);
            int firstColumn = Math.Min(range.ColumnRange.StartIndex, range.ColumnRange.EndIndex);
            int lastColumn = Math.Max(range.ColumnRange.StartIndex, range.ColumnRange.EndIndex);
            // Both loops stop at the end of the list or the grid's columns, so a range reaching
            // past them is cut off there.
            for (int item = firstItem; item <= lastItem && item < this.m_ViewModel.EditDeviceList.Count; item++)
            {
                EditableDeviceData data = this.m_ViewModel.EditDeviceList[item];
                for (int column = firstColumn; column <= lastColumn && column < this.GridEditDevice.Columns.Count; column++)
                {
                    string text = value(item - firstItem, column - firstColumn);
                    // Columns are told apart by FieldName; any other column, read-only ones
                    // included, falls to the default case and is left unchanged.
                    switch (this.GridEditDevice.Columns[column].FieldName)
                    {
                        case "Department":
                            data.Department = text;
                            break;
                        case "Location":
                            data.Location = text;
                            break;
                        case "Remark":
                            data.Remark = text;
                            break;
                        case "Remark2":
                            data.Remark2 = text;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // When nothing changed, OK closes with true without saving.
            if (this.m_ViewModel.IsAnyDeviceChanged() && !this.m_ViewModel.SaveEditedDataToDatabase())
            {
                MessageBox.Show(this, Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            this.DialogResult = true;
            this.Close();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
