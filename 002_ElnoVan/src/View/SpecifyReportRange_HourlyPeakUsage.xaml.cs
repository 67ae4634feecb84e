/*
 * Code-behind for the hourly peak usage variant of the report range page. Its radio buttons store
 * the same IsFromGenerationDay flag in GenerateReportViewModel.Data. It validates a "previous"
 * count capped at 31 for unit index 0, and a whole-day check box disables the from and to hour
 * combo boxes. Validation results go to this page's view model and to the parent's Next button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ElnoVan.ViewModel;
using ElnoVan.Common;

namespace ElnoVan.View
{
    /// <summary>
    /// SpecifyReportRange_HourlyPeakUsage.xaml の相互作用ロジック
    /// </summary>
    public partial class SpecifyReportRange_HourlyPeakUsage : Page
    {
        private SpecifyReportRange_HourlyPeakUsageViewModel ViewModel
        {
            get { return this.DataContext as SpecifyReportRange_HourlyPeakUsageViewModel; }
        }

        public SpecifyReportRange_HourlyPeakUsage()
        {
            InitializeComponent();

            // Assigned before the radio buttons are set, because their Checked handlers call
            // ViewModel.UpdateReportRangeMessage.
            this.DataContext = (new SpecifyReportRange_HourlyPeakUsageViewModel());

            radioButtonGenerationDay.IsChecked = GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay;
            radioButtonFromDay.IsChecked = !GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay;
        }

        private void radioButtonGenerationDay_Checked(object sender, RoutedEventArgs e)
        {
            GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay = true;
            this.datePickerFromDay.IsEnabled = false;
            this.ViewModel.UpdateReportRangeMessage();
        }

        private void radioButtonFromDay_Checked(object sender, RoutedEventArgs e)
        {
            GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay = false;
            this.datePickerFromDay.IsEnabled = true;
            this.ViewModel.UpdateReportRangeMessage();
        }

        /// <summary>
        /// Only a count that passes validation is stored, and the Next button follows the
        /// validation result.
        /// </summary>
        private void textBoxPreviousValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool bRetValidate = ValidatePreviousValue();
            if (bRetValidate)
            {
                this.ViewModel.SetPreviousValueAndType(textBoxPreviousValue.Text);
            }
            GenerateReport.ParentViewModel.IsNextButtonEnabled(bRetValidate);
        }

        /// <summary>
        /// A unit change revalidates the existing text against that unit's limit.
        /// </summary>
        private void comboBoxPreviousType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool bRetValidate = ValidatePreviousValue();
            if (bRetValidate)
            {
                this.ViewModel.SetPreviousValueAndType(textBoxPreviousValue.Text);
            }
            GenerateReport.ParentViewModel.IsNextButtonEnabled(bRetValidate);
        }

        /// <summary>
        /// Returns false when no unit is selected or the text is not an integer. Otherwise it
        /// clamps the value into range and returns true.
        /// </summary>
        private bool ValidatePreviousValue()
        {
            int iMaxValue = 0;
            switch (comboBoxPreviousType.SelectedIndex)
            {
                case -1:
                    return false;
                // Unit index 0 allows at most 31. For example, an input of 45 is rewritten to
                // "31".
                case 0:                    
                    textBoxPreviousValue.MaxLength = 2;
                    iMaxValue = 31; 
                    break;
                default:
                    textBoxPreviousValue.MaxLength = 2;
                    break;
            }

            try
            {
                // Empty or non-numeric text throws and ends in the catch, so the count is not
                // stored.
                int ivalue = int.Parse(textBoxPreviousValue.Text);
                if (ivalue == 0)
                {
                    // Assigning Text raises TextChanged again, so the corrected value is validated
                    // and stored on that nested call.
                    textBoxPreviousValue.Text = 1.ToString();
                }
                else if (ivalue > iMaxValue)
                {
                    textBoxPreviousValue.Text = iMaxValue.ToString();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A whole-day range needs no hour bounds, so both hour combo boxes are disabled and the
        /// message is rebuilt.
        /// </summary>
        private void checkBoxWholeDay_Checked(object sender, RoutedEventArgs e)
        {
            this.comboBoxFrom.IsEnabled = false;
            this.comboBoxTo.IsEnabled = false;
            this.ViewModel.UpdateReportRangeMessage();
        }

        private void checkBoxWholeDay_Unchecked(object sender, RoutedEventArgs e)
        {
            this.comboBoxFrom.IsEnabled = true;
            this.comboBoxTo.IsEnabled = true;
            this.ViewModel.UpdateReportRangeMessage();
        }
        /// <summary>
        /// PageUp selects the first unit and PageDown the last. Both trigger
        /// comboBoxPreviousType_SelectionChanged and so revalidate the count.
        /// </summary>
        private void comboBoxPreviousType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.PageUp)
            {
                this.comboBoxPreviousType.SelectedIndex = 0;
            }
            else if (e.Key == System.Windows.Input.Key.PageDown)
            {
                this.comboBoxPreviousType.SelectedIndex = this.comboBoxPreviousType.Items.Count - 1;
            }
        }
        /// <summary>
        /// The same PageUp and PageDown jumps apply to the start-hour and end-hour lists. An empty
        /// list gets index -1, meaning no selection.
        /// </summary>
        private void comboBoxFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.PageUp)
            {
                this.comboBoxFrom.SelectedIndex = 0;
            }
            else if (e.Key == System.Windows.Input.Key.PageDown)
            {
                this.comboBoxFrom.SelectedIndex = this.comboBoxFrom.Items.Count - 1;
            }
        }

        private void comboBoxTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.PageUp)
            {
                this.comboBoxTo.SelectedIndex = 0;
            }
            else if (e.Key == System.Windows.Input.Key.PageDown)
            {
                this.comboBoxTo.SelectedIndex = this.comboBoxTo.Items.Count - 1;
            }
        } 
    }
}
