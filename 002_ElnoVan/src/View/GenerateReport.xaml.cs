/*
 * Runs a report wizard window that shows one page at a time in a navigation frame and ends by
 * either creating a report or updating a scheduled report. The page order comes from one of six
 * URI lists. `_uriList1` is used until the user leaves the report-type page, where the list is
 * swapped according to the chosen report type and the static `IsCreateSchedule` flag. Before
 * moving forward, the Next handler checks the current page's input, and on a report-type change it
 * resets data that depended on the old type. The `Navigated` handler then enables Back, Next and
 * Finish from the page's position in the active list. Most settings live in the static
 * `GenerateReportViewModel.Data` shared with the pages, and the static `ParentViewModel`, `Mode`
 * and `IsCreateSchedule` are set each time the window is constructed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Input;
using ElnoVan.ViewModel;
using ElnoVan.Common;
using log4net;
using System.Reflection;
using ElnoVan.Data;
using static ElnoVan.Data.ReportTypes;
using Mivolix.EDAdmin.ComLib.Dto.Report;

namespace ElnoVan.View
{
    /// <summary>
    /// GenerateReport.xaml の相互作用ロジック
    /// </summary>
    public partial class GenerateReport : Window
    {
        /// <summary>
        /// The only logging in this class is the info line written after a report is created
        /// without a schedule.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Frame navigation service taken from `myFrame` in the constructor, so it exists only
        /// after `InitializeComponent` has built the frame; every page change goes through it.
        /// </summary>
        private readonly NavigationService _navi;
        /// <summary>
        /// Active page order. Back, Next and the `Navigated` handler all look up the current page
        /// by its index in this list, so replacing it changes where both buttons lead.
        /// </summary>
        private List<Uri> _uriList;
        /// <summary>
        /// Set to true just before the window closes itself, so that `Window_Closing` skips its
        /// confirmation prompt; any other close still asks the user.
        /// </summary>
        private bool closing;
        /// <summary>
        /// Report type as of the last time Next was pressed on the report-type page, or the type of
        /// the edited schedule. With no data it keeps the enum's default value, and it is compared
        /// against the current type to detect a change.
        /// </summary>
        private ReportTypeCode previousRTC;

        public GenerateReport(GenerateReportMode mode, ScheduledReportData data = null)
        {
            InitializeComponent();
            // The view model is built from the mode and optional schedule data, then also stored
            // in the static `ParentViewModel` and given a back reference to this window; a second
            // instance of this window would replace the static reference.
            this.DataContext = new GenerateReportViewModel(mode, data);
            ParentViewModel = this.DataContext as GenerateReportViewModel;
            ParentViewModel.View = this;
            Mode = mode;
            // Static values outlive a window instance, so the flag is reset to true on every
            // construction before any page can change it.
            IsCreateSchedule = true;
            // Only the two known modes set a title; any other mode keeps the title from the XAML.
            switch (Mode)
            {
                case GenerateReportMode.CreateReport:
                    this.Title = Properties.Resources.Index1650;
                    break;
                case GenerateReportMode.EditSchedule:
                    this.Title = Properties.Resources.Index1651;
                    break;
                default:
                    break;
            }
            _navi = myFrame.NavigationService;
            // The starting list is only a default; the real sequence is chosen when the user
            // leaves the report-type page, which is first in all six lists.
            _uriList = _uriList1;
            closing = false;
            // In create mode no data is passed, so `previousRTC` keeps the default enum value
            // until the report-type page is left.
            if (data != null)
            {
                previousRTC = (ReportTypeCode)data.ReportFormat.ReportType;
            }

            // `PreviewKeyDown` tunnels from the window down, so Escape reaches this handler before
            // the focused page control sees it.
            PreviewKeyDown += HandleEsc;

            // The group list is prepared for the starting report type, which is the edited
            // schedule's type or the default.
            ParentViewModel.InitializeGroupList(previousRTC);
        }

        /// <summary>
        /// ViewProperty
        /// </summary>
        public static GenerateReportViewModel ParentViewModel { get; private set; }
        /// <summary>
        /// Static mode read by the Next handler, `IsScheduleValid` and the Finish handler to decide
        /// which rules and actions apply.
        /// </summary>
        public static GenerateReportMode Mode { get; private set; }
        /// <summary>
        /// Publicly settable. When true, the odd-numbered lists (which contain the schedule page)
        /// are used and `CreateReport` is asked to register a schedule; when false, the report is
        /// made at once and a success message is shown.
        /// </summary>
        public static bool IsCreateSchedule { get; set; }

        // 確認セクションで、[終了]ボタンを押したときの処理
        private void buttonFinish_Click(object sender, RoutedEventArgs e)
        {
            // The SMTP checks below only show a warning; creation or update goes ahead whatever
            // they find.
            var settings = OptionSettings.GetInstance();
            // Becomes the `DialogResult`; it turns false only when create or update fails, and
            // stays true for any other mode.
            var result = true;

            switch (Mode)
            {
                case GenerateReportMode.CreateReport:
                    if (GenerateReportViewModel.Data.Schedule.Email.IsEnabled)
                    {
                        // Account setting 0 tests the plain SMTP host, passing the secure method
                        // only when `SecureSMTP` is 1 and -1 otherwise. Any other value tests the
                        // service host with method 0 and also requires a source address and a
                        // login expiration.
                        if (settings.SMTPSetting.MailAccountSetting == 0)
                        {
                            if (Argument.IsNullOrEmpty(settings.SMTPSetting.SMTPHostName) == true || 
                                ConnectionHelper.TestSMTPHost(
                                    settings.SMTPSetting.SMTPHostName, 
                                    settings.SMTPSetting.SMTPPortNumber, 
                                    settings.SMTPSetting.SecureSMTP == 1 ? 
                                        settings.SMTPSetting.SecSMTPMethod : -1) == false)
                            {
                                MessageBox.Show(Properties.Resources.Index1369, BindDataManager.Instance.ApplicationTitle,
                                                MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                        else
                        {
                            if (Argument.IsNullOrEmpty(settings.SMTPSetting.SvcSMTPHostName) == true ||
                                ConnectionHelper.TestSMTPHost(settings.SMTPSetting.SvcSMTPHostName,
                                settings.SMTPSetting.SvcSMTPPortNumber,
                                0) == false ||
                                Argument.IsNullOrEmpty(settings.SMTPSetting.SvcSrcMailAddr) ||
                                Argument.IsNullOrEmpty(settings.SMTPSetting.SvcLogInExpiration))
                            {
                                MessageBox.Show(Properties.Resources.Index2909 + "\r\n" + Properties.Resources.Index2910, BindDataManager.Instance.ApplicationTitle,
                                                MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                    }

                    // Filled by reference in `CreateReport`; this handler does not read it
                    // afterwards.
                    var specifiedExportPath = "";
                    if ((DataContext as GenerateReportViewModel).CreateReport(IsCreateSchedule, ref specifiedExportPath) == true)
                    {
                        // A scheduled report finishes silently; only a report made at once is
                        // logged and confirmed with a message.
                        if (IsCreateSchedule == false)
                        {
                            logger.InfoFormat("[Report] Create {0}", GenerateReportViewModel.Data.GetManualReportParameter().ReportName);

                            MessageBox.Show(Properties.Resources.Index2063 + Properties.Resources.Index1931 + "\n" + Properties.Resources.Index2064, BindDataManager.Instance.ApplicationTitle,
                                MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    else
                    {
                        // On failure the error text differs between a scheduled and an immediate
                        // report, and the dialog still closes with a false result.
                        result = false;
                        if (IsCreateSchedule==false)
                        {
                            MessageBox.Show(Properties.Resources.Index714, BindDataManager.Instance.ApplicationTitle,
                                MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle,
                                MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    break;
                case GenerateReportMode.EditSchedule:
                    // Same SMTP warning logic as in create mode, applied before the schedule is
                    // saved.
                    if (GenerateReportViewModel.Data.Schedule.Email.IsEnabled)
                    {
                        if (settings.SMTPSetting.MailAccountSetting == 0)
                        {
                            if (Argument.IsNullOrEmpty(settings.SMTPSetting.SMTPHostName) == true ||
                                ConnectionHelper.TestSMTPHost(
                                    settings.SMTPSetting.SMTPHostName,
                                    settings.SMTPSetting.SMTPPortNumber,
                                    settings.SMTPSetting.SecureSMTP == 1 ?
                                        settings.SMTPSetting.SecSMTPMethod : -1) == false)
                            {
                                MessageBox.Show(Properties.Resources.Index1369, BindDataManager.Instance.ApplicationTitle,
                                                MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                        else
                        {
                            if (Argument.IsNullOrEmpty(settings.SMTPSetting.SvcSMTPHostName) == true ||
                                ConnectionHelper.TestSMTPHost(settings.SMTPSetting.SvcSMTPHostName,
                                settings.SMTPSetting.SvcSMTPPortNumber,
                                0) == false ||
                                Argument.IsNullOrEmpty(settings.SMTPSetting.SvcSrcMailAddr) ||
                                Argument.IsNullOrEmpty(settings.SMTPSetting.SvcLogInExpiration))
                            {
                                MessageBox.Show(Properties.Resources.Index2909 + "\r\n" + Properties.Resources.Index2910, BindDataManager.Instance.ApplicationTitle,
                                                MessageBoxButton.OK, MessageBoxImage.Warning);
                            }                        
                        }
                    }

                    // A failed update warns and returns a false result, but the window still
                    // closes.
                    if ((DataContext as GenerateReportViewModel).UpdateScheduledReport() == false)
                    {
                        result = false;
                        MessageBox.Show(Properties.Resources.Index613, BindDataManager.Instance.ApplicationTitle,
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    break;
                default:
                    break;
            }

            (DataContext as GenerateReportViewModel).AddToMailHistory();

            // Mail history has already been added whatever the result. `closing` must be set
            // before `DialogResult`, because assigning `DialogResult` closes a window shown with
            // `ShowDialog` and raises `Closing`, which would otherwise prompt the user.
            closing = true;
            DialogResult = result;
        }

        // 任意セクションで、[キャンセル]ボタンを押したときの処理
        void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Show message box
            if (MessageBox.Show(Properties.Resources.Index1105, BindDataManager.Instance.ApplicationTitle,
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Marks the close as confirmed so that `Window_Closing` does not ask the same
                // question a second time.
                closing = true;
                Close();
            }
        }

        private void myFrame_Loaded(object sender, RoutedEventArgs e)
        {
            // Every list starts with the report-type page, so the first page is the same whichever
            // list is active.
            _navi.Navigate(_uriList[0]);
        }

        // 「前へ」ボタンを押したときの処理
        private void prevButton_Click(object sender, RoutedEventArgs e)
        {
            // One step back in the active list. For example, on the groups page (index 1) this
            // goes to index 0. The first page has Back disabled by the `Navigated` handler, so the
            // index stays at zero or above.
            var prevIndex = _uriList.FindIndex(p => p == _navi.CurrentSource) - 1;
            _navi.Navigate(_uriList[prevIndex]);
        }

        // 「次へ」ボタンを押したときの処理
        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            // 現在のページのUri
            var curUri = _navi.CurrentSource;

            // 現在のページのUriが次ページの情報を知っているとき
            var nextIndex = _uriList.FindIndex(p => p == curUri);

            // レポート分増加に伴って増加処理
            if (curUri.OriginalString.Equals("View/Report/SelectReportType.xaml"))
            {
                // The report type chosen on this page decides the rest of the sequence and which
                // dependent data must be reset.
                var currentRTC = (ReportTypeCode)GenerateReportViewModel.Data.ReportFormat.ReportType;

                // Hourly peak usage uses lists 3/4 with their own range page; device, supply and
                // accessory reports use 1/2, which include the format page; per-user,
                // per-department and job history reports use 3/5 and 6, which have no format page.
                // Other types keep the current list.
                switch (currentRTC)
                {
                    case ReportTypeCode.HourlyPeakUsage:
                        _uriList = IsCreateSchedule ? _uriList3 : _uriList4;
                        break;
                    case ReportTypeCode.DeviceUsage:
                    case ReportTypeCode.SupplyUsage:
                    case ReportTypeCode.AccessaryInvantory:
                        _uriList = IsCreateSchedule ? _uriList1 : _uriList2;
                        break;
                    case ReportTypeCode.UsagePerUser:
                    case ReportTypeCode.UsagePerDepartment:
                    case ReportTypeCode.JobHistory:
                    case ReportTypeCode.ScannerJobHistory:
                        _uriList = IsCreateSchedule ? _uriList5 : _uriList6;

                        if (currentRTC == ReportTypeCode.JobHistory || currentRTC == ReportTypeCode.ScannerJobHistory)
                        {
                            // The lists chosen for job history reports skip the format page, so
                            // the file format is fixed here to 2.
                            GenerateReportViewModel.Data.ReportFormat.FileFormat = 2;
                        }
                        break;
                    default:
                        break;
                }

                // A change of type only clears the data columns when the previous type was Email,
                // Fax, SharePoint or S3. From Email or Fax, a move to Email or hourly peak usage
                // is not counted as a change; from SharePoint or S3, any different type is.
                bool isReportTypeChanged = false;
                switch (previousRTC)
                {
                    case ReportTypeCode.Email://メール
                    case ReportTypeCode.Fax://FAX
                        if (currentRTC != ReportTypeCode.Email && currentRTC != ReportTypeCode.HourlyPeakUsage)
                        {
                            isReportTypeChanged = true;
                        }
                        break;
                    case ReportTypeCode.SharePoint:
                    case ReportTypeCode.S3:
                        if (previousRTC != currentRTC)
                        {
                            isReportTypeChanged = true;
                        }
                        break;
                    default:
                        break;
                }
                // レポートタイプを変更した場合、データ列を初期化
                if (isReportTypeChanged && GenerateReportViewModel.Data.ReportFormat.DataColumns != null)
                {
                    // The list is cleared and then dropped, so columns picked for the old type do
                    // not carry over into the new one.
                    GenerateReportViewModel.Data.ReportFormat.DataColumns.Clear();
                    GenerateReportViewModel.Data.ReportFormat.DataColumns = null;
                }

                // レポートタイプを【稼働時間(稼働ピーク時・負荷)】に変更した場合、取得期間の期間指定の初期化
                if (currentRTC == ReportTypeCode.HourlyPeakUsage && previousRTC != ReportTypeCode.HourlyPeakUsage)
                {
                    // The first time hourly peak usage is chosen, the previous-period setting is
                    // reset to type 0 with value 1.
                    GenerateReportViewModel.Data.Schedule.DataRange.PreviousType = 0;
                    GenerateReportViewModel.Data.Schedule.DataRange.PreviousValue = 1;
                }
                else if (currentRTC != previousRTC && ReportFormatData.IsAuthenticationFormat(currentRTC) == false) // 【認証時間】レポートの時のみ期間の初期化不要
                {
                    // 認証レポート→それ以外への変更時：
                    // 測定、取得期間を初期化する
                    ReportPeriodKind intervalType =
                        DataRangeData.GetReportIntervalFromIndex(GenerateReportViewModel.Data.Schedule.DataRange.IntervalIndex);

                    // Reached only when the type changed to a non-authentication report. For the
                    // last-month, last-two-months and last-year intervals, a previous type of 3 is
                    // reset to type 2 with value 1; any other combination is left as is.
                    if (intervalType == ReportPeriodKind.Last1Month ||
                        intervalType == ReportPeriodKind.Last2Months ||
                        intervalType == ReportPeriodKind.LastYear)
                    {
                        if (GenerateReportViewModel.Data.Schedule.DataRange.PreviousType == 3)
                        {
                            GenerateReportViewModel.Data.Schedule.DataRange.PreviousType = 2;
                            GenerateReportViewModel.Data.Schedule.DataRange.PreviousValue = 1;
                        }
                    }
                }

                // レポートを新規作成している場合、レポート名を初期化
                if ((int)Mode == (int)GenerateReportMode.CreateReport && previousRTC != currentRTC)
                {
                    // Only a new report loses its name on a type change; an edited schedule keeps
                    // its name.
                    GenerateReportViewModel.Data.Schedule.ReportName = null;
                }

                // レポートタイプを変更した場合、
                // 機器数を再取得する
                if (previousRTC != currentRTC)
                {
                    // Group device counts depend on the report type, so they are fetched again for
                    // the new type.
                    ParentViewModel.UpdateDeviceCountInGroups((ReportTypeCode)GenerateReportViewModel.Data.ReportFormat.ReportType);
                }
                // Recording the type here means that leaving this page again with the same type
                // repeats none of the resets above.
                previousRTC = currentRTC;
            }

            if (curUri.OriginalString.Equals("View/Report/SelectGroups.xaml"))
            {
                // The frame content is cast to the groups page to read that page's own view model.
                var vm = (_navi.Content as SelectGroups).DataContext as SelectGroupsViewModel;

                // 制限機器数を越えていないかをチェックする
                if (vm.GetTargetDeviceTotalCount() > 2000)
                {
                    // Returning here leaves the user on the groups page while more than 2000
                    // devices are selected in total.
                    MessageBox.Show(string.Format(Properties.Resources.Index1593, 2000),
                                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                    // 制限数以上の機器が選択された場合は処理終了
                    return;
                }

                // 選択されたグループの機器数を退避しておく
                vm.SaveDeviceCountInGroups();
            }

            // 測定期間設定の場合警告表示
            if (curUri.OriginalString.Equals("View/Report/SpecifyReportRange.xaml") &&
                Argument.IsNotNullOrEmpty(((_navi.Content as SpecifyReportRange).DataContext
                                            as SpecifyReportRangeViewModel).CreationWarningMessage))
            {
                // When the range view model reports a warning, answering anything but Yes keeps
                // the user on the range page.
                if (MessageBoxResult.Yes != MessageBox.Show("[HTML] " + Properties.Resources.Index1696,
                                                BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                {
                    return;
                }
            }

            // 測定期間設定の場合警告表示
            if (curUri.OriginalString.Equals("View/Report/SpecifyReportRange_HourlyPeakUsage.xaml") &&
                Argument.IsNotNullOrEmpty(((_navi.Content as SpecifyReportRange_HourlyPeakUsage).DataContext
                                            as SpecifyReportRange_HourlyPeakUsageViewModel).CreationWarningMessage))
            {
                // Same confirmation as above, for the range page used by hourly peak usage
                // reports.
                if (MessageBoxResult.Yes != MessageBox.Show("[HTML] " + Properties.Resources.Index1696,
                                                BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                {
                    return;
                }
            }

            //「宛先Selection」画面でメール配信が有効状態の時の処理
            if (curUri.OriginalString.Equals("View/Report/SpecifyDestinations.xaml"))
            {
                // Only checked when mail delivery is enabled; on failure the address box gets
                // focus and navigation stops.
                if (GenerateReportViewModel.Data.Schedule.Email.IsEnabled && !IsEmailAddressValid())
                {
                    MessageBox.Show(Properties.Resources.Index540, BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK, MessageBoxImage.Warning);

                    if (GenerateReportViewModel.SpecifyDestinationsViewModel != null)
                    {
                        GenerateReportViewModel.SpecifyDestinationsViewModel.SetFocusTextBoxEmailAddress();
                    }
                    return;
                }
            }

            // if the current view is SpecifyReportName.xaml.
            if (curUri.OriginalString.Equals("View/Report/SpecifyReportName.xaml"))
            {
                // The trimmed name is written back into the data, so the trimmed form is what gets
                // checked and saved.
                GenerateReportViewModel.Data.Schedule.ReportName = GenerateReportViewModel.Data.Schedule.ReportName.Trim();

                // A name with control characters is refused: the name box gets focus and the user
                // stays on the page.
                if (TextBoxUtility.IsControlCharacterIncluded(GenerateReportViewModel.Data.Schedule.ReportName))
                {
                    //[レポート名]にコントロール文字が含まれているため、実行不可能です。
                    MessageBox.Show(String.Format(Properties.Resources.Index703, Properties.Resources.Index362),
                        BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);

                    if (GenerateReportViewModel.SpecifyReportNameViewModel != null)
                    {
                        GenerateReportViewModel.SpecifyReportNameViewModel.SetFocusTextBoxReportName();
                    }
                    return;
                }

                // Stays null in create mode, so every existing name counts as a duplicate.
                String exceptedReportName = null;

                // in edit mode, the current report name is excluded from the check.
                if ((int)Mode == (int)GenerateReportMode.EditSchedule)
                {
                    // When editing, the schedule's original name is excluded, so keeping the same
                    // name passes the check.
                    exceptedReportName = (DataContext as GenerateReportViewModel).OldData.Schedule.ReportName;
                }

                if (ScheduleData.IsReportNameExist(GenerateReportViewModel.Data.Schedule.ReportName, exceptedReportName))
                {
                    // [レポート名]は既に登録されています。
                    MessageBox.Show(Properties.Resources.Index705, BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK, MessageBoxImage.Warning);

                    if (GenerateReportViewModel.SpecifyReportNameViewModel != null)
                    {
                        GenerateReportViewModel.SpecifyReportNameViewModel.SetFocusTextBoxReportName();
                    }

                    return;
                }
            }

            // Schedule dates are checked only when leaving the schedule page, which exists only in
            // the odd-numbered lists.
            if (curUri.OriginalString.Equals("View/Report/SpecifySchedule.xaml") && !IsScheduleValid())
            {
                MessageBox.Show(Properties.Resources.Index713, BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK, MessageBoxImage.Warning);

                if (GenerateReportViewModel.SpecifyScheduleViewModel != null)
                {
                    GenerateReportViewModel.SpecifyScheduleViewModel.SetFocusDatePickerStartDay();
                }
                return;
            }

            // The index is looked up again in the list that may have just been swapped. The
            // report-type page is index 0 in every list, so the next page is always the groups
            // page. For example, the name page at index 5 of `_uriList2` leads to the confirm page
            // at index 6.
            nextIndex = _uriList.FindIndex(p => p == curUri) + 1;
            _navi.Navigate(_uriList[nextIndex]);
        }

        private void myFrame_Navigated(object sender, NavigationEventArgs e)
        {
            // `IndexOf` returns -1 when the page is not in the active list, which disables Back
            // the same way as the first page does.
            var index = _uriList.IndexOf(_navi.CurrentSource); // 現在のView
            if (index <= 0)
            {
                // 最初のページでは「戻る」を使用不可にする
                prevButton.IsEnabled = false;
            }
            else
            {
                prevButton.IsEnabled = true;
            }

            // The last page disables Next and the check below enables Finish. For example, in the
            // six-entry `_uriList6` the confirm page is index 5, and 5 + 1 equals 6.
            if (index + 1 == _uriList.Count)
            {
                // 最後のページでは「進む」を使用不可にする
                nextButton.IsEnabled = false;
            }
            else
            {
                nextButton.IsEnabled = true;
            }

            if (index + 1 == _uriList.Count)
            {
                // 最後のページになったら「完了」「終了」ボタンを使用可能にする
                finishButton.IsEnabled = true;
            }
            else
            {
                finishButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Escape asks the same question as Cancel and only closes on Yes.
        /// </summary>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (MessageBox.Show(Properties.Resources.Index1105, BindDataManager.Instance.ApplicationTitle,
                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    closing = true;
                    Close();
                }
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When `closing` is already true the prompt is skipped because of short-circuit
            // evaluation; otherwise a No answer cancels the close, for example one from the title
            // bar.
            if (closing == false && MessageBox.Show(Properties.Resources.Index1105, BindDataManager.Instance.ApplicationTitle,
                                       MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                e.Cancel = true;
            }
        }

        // You can call this method from all other user controls in this page.
        public void IsNextButtonEnabled(bool enabled)
        {
            // Lets pages turn Next on or off; the `Navigated` handler sets it again on every page
            // change.
            nextButton.IsEnabled = enabled;
        }

        // メール配信時での登録されてるメールチェック
        private bool IsEmailAddressValid()
        {
            foreach (var email in GenerateReportViewModel.Data.Schedule.Email.Senders)
            {
                // Empty entries are skipped, so an address list made only of blanks passes the
                // check.
                if (email != "")
                {
                    if (!MailAddressUtility.IsValidEmail(email))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        // スケジュールの日付チェック
        private bool IsScheduleValid()
        {
            // A start time earlier than now is refused only when creating; an edited schedule may
            // keep a past start.
            if ((int)Mode == (int)GenerateReportMode.CreateReport &&
                GenerateReportViewModel.Data.Schedule.Schedule.StartDate < DateTime.Now)
            {
                return false;
            }

            // The end date matters only when the schedule has an end. For example, a start one day
            // after the end date fails the check.
            if (!GenerateReportViewModel.Data.Schedule.Schedule.IsEndless &&
                GenerateReportViewModel.Data.Schedule.Schedule.StartDate >
                GenerateReportViewModel.Data.Schedule.Schedule.EndDay)
            {
                return false;
            }

            return true;
        }

        #region UriList

        /// <summary>
        /// Full scheduled sequence with the format page. The strings must match exactly the paths
        /// compared against `OriginalString` in `nextButton_Click`.
        /// </summary>
        readonly List<Uri> _uriList1 = new List<Uri>
        {
            new Uri("View/Report/SelectReportType.xaml", UriKind.Relative),
            new Uri("View/Report/SelectGroups.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportFormat.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportRange.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyDestinations.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportName.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifySchedule.xaml", UriKind.Relative),            
            new Uri("View/Report/Confirm.xaml", UriKind.Relative)
        };

        /// <summary>
        /// Same as `_uriList1` without the schedule page, used when `IsCreateSchedule` is false.
        /// </summary>
        readonly List<Uri> _uriList2 = new List<Uri>
        {
            new Uri("View/Report/SelectReportType.xaml", UriKind.Relative),
            new Uri("View/Report/SelectGroups.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportFormat.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportRange.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyDestinations.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportName.xaml", UriKind.Relative),
            new Uri("View/Report/Confirm.xaml", UriKind.Relative)
        };

        /// <summary>
        /// Scheduled sequence for hourly peak usage, with its own range page in fourth place.
        /// </summary>
        readonly List<Uri> _uriList3 = new List<Uri>
        {
            new Uri("View/Report/SelectReportType.xaml", UriKind.Relative),
            new Uri("View/Report/SelectGroups.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportFormat.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportRange_HourlyPeakUsage.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyDestinations.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportName.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifySchedule.xaml", UriKind.Relative),
            new Uri("View/Report/Confirm.xaml", UriKind.Relative)
        };

        /// <summary>
        /// Hourly peak usage sequence without the schedule page.
        /// </summary>
        readonly List<Uri> _uriList4 = new List<Uri>
        {
            new Uri("View/Report/SelectReportType.xaml", UriKind.Relative),
            new Uri("View/Report/SelectGroups.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportFormat.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportRange_HourlyPeakUsage.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyDestinations.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportName.xaml", UriKind.Relative),
            new Uri("View/Report/Confirm.xaml", UriKind.Relative)
        };

        /// <summary>
        /// Scheduled sequence with no format page, used for per-user, per-department and job
        /// history reports.
        /// </summary>
        readonly List<Uri> _uriList5 = new List<Uri>
        {
            new Uri("View/Report/SelectReportType.xaml", UriKind.Relative),
            new Uri("View/Report/SelectGroups.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportRange.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyDestinations.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportName.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifySchedule.xaml", UriKind.Relative),
            new Uri("View/Report/Confirm.xaml", UriKind.Relative)
        };
        /// <summary>
        /// Same as `_uriList5` without the schedule page.
        /// </summary>
        readonly List<Uri> _uriList6 = new List<Uri>
        {
            new Uri("View/Report/SelectReportType.xaml", UriKind.Relative),
            new Uri("View/Report/SelectGroups.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportRange.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyDestinations.xaml", UriKind.Relative),
            new Uri("View/Report/SpecifyReportName.xaml", UriKind.Relative),
            new Uri("View/Report/Confirm.xaml", UriKind.Relative)
        };
        #endregion
    }
}
