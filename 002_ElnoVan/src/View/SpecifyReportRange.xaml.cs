/*
 * Code-behind for a WPF page where the user sets a report's data range. The range is counted
 * either from the generation day or from a chosen date, using a "previous" count plus a unit
 * picked in comboBoxPreviousType. The radio buttons write IsFromGenerationDay into the shared
 * GenerateReportViewModel.Data. Changes to the text, the unit or the report interval all run
 * ValidatePreviousValue, which clamps the count to a maximum for each unit. A valid count is
 * passed to the page's view model, and these handlers pass the result to the parent's Next button.
 * prevTypeFilter filters the unit list, which is refreshed on load and whenever the interval
 * changes.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.ViewModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace ElnoVan.View
{
    /// <summary>
    /// SpecifyReportRange.xaml の相互作用ロジック
    /// </summary>
    public partial class SpecifyReportRange : Page
    {
        /// <summary>
        /// Typed access to the DataContext; it yields null if the DataContext is ever replaced by
        /// an object of another type.
        /// </summary>
        private SpecifyReportRangeViewModel ViewModel
        {
            get { return this.DataContext as SpecifyReportRangeViewModel; }
        }

        public SpecifyReportRange()
        {
            InitializeComponent();

            // The view model must exist before the radio buttons are set below, because their
            // Checked handlers call ViewModel.UpdateReportRangeMessage.
            this.DataContext = (new SpecifyReportRangeViewModel());

            // Setting IsChecked to true raises that button's Checked handler. The handler writes
            // the same flag back, enables or disables the date picker and refreshes the range
            // message, so the page starts consistent with the stored schedule.
            radioButtonGenerationDay.IsChecked = GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay;
            radioButtonFromDay.IsChecked = !GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay;
        }

        /// <summary>
        /// Counting from the generation day makes the start date irrelevant, so the date picker is
        /// disabled before the message is rebuilt.
        /// </summary>
        private void radioButtonGenerationDay_Checked(object sender, RoutedEventArgs e)
        {
            GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay = true;
            this.datePickerFromDaty.IsEnabled = false;
            this.ViewModel.UpdateReportRangeMessage();
        }

        private void radioButtonFromDay_Checked(object sender, RoutedEventArgs e)
        {
            GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay = false;
            this.datePickerFromDaty.IsEnabled = true;
            this.ViewModel.UpdateReportRangeMessage();
        }

        /// <summary>
        /// A valid count is stored and the Next button is enabled. Invalid text leaves the view
        /// model unchanged and disables Next.
        /// </summary>
        private void textBoxPreviousValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool ret = ValidatePreviousValue();
            if (ret)
            {
                this.ViewModel.SetPreviousValueAndType(textBoxPreviousValue.Text);
            }
            GenerateReport.ParentViewModel.IsNextButtonEnabled(ret);
        }

        /// <summary>
        /// The unit decides the maximum count, so a unit change must revalidate the text that is
        /// already entered.
        /// </summary>
        private void comboBoxPreviousType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool ret = ValidatePreviousValue();
            if (ret)
            {
                this.ViewModel.SetPreviousValueAndType(textBoxPreviousValue.Text);
             }
            GenerateReport.ParentViewModel.IsNextButtonEnabled(ret);
            
        }

        /// <summary>
        /// Returns false when no unit is selected or the text is not an integer. Otherwise it caps
        /// the text box length, clamps the value to the unit's maximum and returns true. The
        /// maximum is tighter when rettype is set.
        /// </summary>
        private bool ValidatePreviousValue()
        {
            int nMaxValue = 0;
            bool rettype = false;
            ReportTypes.ReportTypeCode reportTypeCode;
            Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind period;

            
            reportTypeCode = (ReportTypes.ReportTypeCode)GenerateReportViewModel.Data.ReportFormat.ReportType;

            // rettype is true only for formats that are not authentication formats whose interval
            // is Daily, Weekly or Monthly. Those cases get the smaller maxima below.
            if(!ReportFormatData.IsAuthenticationFormat(reportTypeCode)){
                period = DataRangeData.GetReportIntervalFromIndex(this.ViewModel.SelectedReportInterval);
                if(period == Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind.Daily
                    || period == Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind.Weekly
                    || period == Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind.Monthly
                ){
                    rettype = true;
                }
            }

            // Each unit index sets MaxLength and a maximum: index 0 allows 184 or 366, index 1
            // allows 27 or 53, and index 2 allows 6 or 60. The first number applies when rettype
            // is set. Index 3 allows 5 in both cases.
            switch (comboBoxPreviousType.SelectedIndex)
            {
                case -1:
                    return false;
                case 0:
                    textBoxPreviousValue.MaxLength = 3; // 計算上は365であるが、うるう年考慮して366日
                    if(rettype){
                        nMaxValue = 184; 
                    }else{
                        nMaxValue = 366; 
                    }
                    break;
                case 1:
                    textBoxPreviousValue.MaxLength = 2;
                    if(rettype){
                        nMaxValue = 27; 
                    }else{
                        nMaxValue = 53; 
                    }
                break;
                case 2:
                    if(rettype){
                        textBoxPreviousValue.MaxLength = 1;
                        nMaxValue = 6; 
                    }else{
                        textBoxPreviousValue.MaxLength = 2;
                        nMaxValue = 60; 
                    }
                    break;
                case 3:
                    textBoxPreviousValue.MaxLength = 1;
                    nMaxValue = 5; // 5か月のうしろはかならず月末であり、月ごとに 存在データ期間が変わるが想定する期間としては、この値で問題ない。
                    break;
                default:
                    textBoxPreviousValue.MaxLength = 3;
                    break;
            }

            try
            {
                // Empty text, non-digits or a value outside the int range throws here, and the
                // catch reports the input as invalid.
                int nvalue = int.Parse(textBoxPreviousValue.Text);
                if (nvalue == 0)
                {
                    // Writing Text raises TextChanged again, so validation reruns on the corrected
                    // value. For example, with unit 0 and rettype false, an input of 400 becomes
                    // "366", which then passes and is stored.
                    textBoxPreviousValue.Text = 1.ToString();
                }
                else if (nvalue > nMaxValue)
                {
                    textBoxPreviousValue.Text = nMaxValue.ToString();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// PageUp jumps to the first interval and PageDown to the last. With an empty list, Count -
        /// 1 is -1, which clears the selection.
        /// </summary>
        private void comboBoxReportInterval_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == System.Windows.Input.Key.PageUp)
            {
                this.comboBoxReportInterval.SelectedIndex = 0;
            }
            else if (e.Key == System.Windows.Input.Key.PageDown)
            {
                this.comboBoxReportInterval.SelectedIndex = this.comboBoxReportInterval.Items.Count - 1;
            }
        }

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

        private void comboBoxReportInterval_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The new interval can change both which units are listed and their maxima. The unit
            // selection is corrected first, then the list is refreshed and the count is
            // revalidated.
            Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind period = DataRangeData.GetReportIntervalFromIndex(this.ViewModel.SelectedReportInterval);
            if(period == Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind.Daily
                || period == Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind.Weekly
                || period == Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind.Monthly
            ){
                // For non-authentication formats, index 3 is filtered out of the list for these
                // intervals. The selection is moved to 2 before the view refreshes, so it does not
                // point at a hidden item.
                if(comboBoxPreviousType.SelectedIndex == 3
                    && !ReportFormatData.IsAuthenticationFormat((ReportTypes.ReportTypeCode)GenerateReportViewModel.Data.ReportFormat.ReportType)){
                    // Changing SelectedIndex raises comboBoxPreviousType_SelectionChanged, which
                    // validates and stores the count under the new unit before the code below
                    // runs.
                    comboBoxPreviousType.SelectedIndex = 2;                    
                }
            }

            UpdatePreviousTypeComboBoxView();

            // レポート範囲表示書き換え
            var ret = ValidatePreviousValue();
            // The range message is rebuilt only for a valid count; otherwise only the Next button
            // is disabled.
            if (ret)
            {
                this.ViewModel.UpdateReportRangeMessage();
            }
            GenerateReport.ParentViewModel.IsNextButtonEnabled(ret);
        }

        private void UpdatePreviousTypeComboBoxView()
        {
            // Refresh makes the view re-evaluate its items, so filtering sees the current interval
            // and report format. The null check covers a combo box that has no ItemsSource.
            ICollectionView cv = CollectionViewSource.GetDefaultView(this.comboBoxPreviousType.ItemsSource);
            if (cv != null)
            {
                cv.Refresh();
            }
        }

        /// <summary>
        /// Hides the unit entry that matches Resources.Index380 under the same rule that sets
        /// rettype in ValidatePreviousValue: a format that is not an authentication format with a
        /// Daily, Weekly or Monthly interval. Every other string item is accepted.
        /// </summary>
        private void prevTypeFilter(object sender, FilterEventArgs e)
        {
            string item = e.Item as string;
            Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind period;

            if (item != null)
            {
                if (item == ElnoVan.Properties.Resources.Index380) // 月
                {
                    if (ReportFormatData.IsAuthenticationFormat((ReportTypes.ReportTypeCode)GenerateReportViewModel.Data.ReportFormat.ReportType))
                    {
                        e.Accepted = true;
                    }
                    else
                    {
                        period = DataRangeData.GetReportIntervalFromIndex(this.ViewModel.SelectedReportInterval);
                        if (period == Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind.Daily
                            || period == Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind.Weekly
                            || period == Mivolix.EDAdmin.ComLib.Dto.Report.ReportPeriodKind.Monthly
                        ){
                            e.Accepted = false;
                        }else{
                            e.Accepted = true;
                        }
                    }
                }
                else
                {
                    e.Accepted = true;
                }
            }
        }

        /// <summary>
        /// Applies the filter once the page is shown, so the initial unit list matches the stored
        /// interval and format.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            UpdatePreviousTypeComboBoxView();
        }
    }
}
