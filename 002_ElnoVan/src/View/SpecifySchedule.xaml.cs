/*
 * Page that edits the schedule held in GenerateReportViewModel.Data.Schedule.Schedule. The
 * constructor creates its SpecifyScheduleViewModel and publishes it through a static property of
 * GenerateReportViewModel. It then sets the end-date radio buttons, the date picker and the
 * enabled state of the two recurrence value combo boxes from the stored data. The radio button
 * handlers write IsEndless back directly, and the recurrence type handler enables the value combos
 * and resets their selections when the type really changes. When type index 6 is chosen, picking a
 * month clamps the day selection and filters the day list; PageUp and PageDown jump to the first
 * or last item in each combo.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ElnoVan.View
{
    /// <summary>
    /// スケジュール指定画面
    /// </summary>
    public partial class SpecifySchedule : Page
    {
        // 再作成形式選択変更時に使用する、変更前の選択内容を格納する
        private int PreviousRecurrenceTypeIndexValue;

        /// <summary>
        /// 画面初期化・本作成
        /// </summary>
        public SpecifySchedule()
        {
            // スケジュール指定画面初期化
            InitializeComponent();

            //　ビューモデルを割当
            DataContext = new ViewModel.SpecifyScheduleViewModel(this);

            // ビューモデルからビューを参照するため、スケジュール指定画面を格納
            ViewModel.GenerateReportViewModel.SpecifyScheduleViewModel = DataContext as ViewModel.SpecifyScheduleViewModel;

            // 表示内容を格納
            radioButtonNoEndDate.IsChecked = ViewModel.GenerateReportViewModel.Data.Schedule.Schedule.IsEndless;
            radioButtonEndAt.IsChecked = !ViewModel.GenerateReportViewModel.Data.Schedule.Schedule.IsEndless;
            // Both radio buttons and the date picker follow IsEndless, so the two buttons get
            // opposite states and the picker is enabled only for a fixed end date.
            datePickerEndAt.IsEnabled = !ViewModel.GenerateReportViewModel.Data.Schedule.Schedule.IsEndless;

            // 表示内容初期化用に、再作成形式選択の変更前データとして格納
            PreviousRecurrenceTypeIndexValue = ViewModel.GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceTypeIndexValue;
            // Uses the same grouping as the SelectionChanged handler but does not reset the value
            // selections, so stored values survive opening the page. Seeding the field also keeps
            // the first SelectionChanged for the stored type from resetting them.
            switch (PreviousRecurrenceTypeIndexValue)
            {
                case 0:     // 毎時
                case 1:     // 每日
                case 5:     // 毎年
                    comboBoxRecurrenceValue.IsEnabled = false;
                    comboBoxRecurrenceValueSub.IsEnabled = false;
                    break;
                case 2:     // 每周
                case 3:     // 每月
                case 4:     // なし
                    comboBoxRecurrenceValue.IsEnabled = true;
                    comboBoxRecurrenceValueSub.IsEnabled = false;
                    break;
                case 6:     // 毎月(日付)
                    comboBoxRecurrenceValue.IsEnabled = true;
                    comboBoxRecurrenceValueSub.IsEnabled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Public so that other code can move focus to the start date; nothing in this page calls
        /// it.
        /// </summary>
        public void SetFocusDatePickerStartDay()
        {
            datePickerStartDay.Focus();
        }

        /// <summary>
        /// 終了日時の入力・設定前状態「ラジオボタン」→無効化「終了日時」
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonNoEndDate_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // データに格納
            ViewModel.GenerateReportViewModel.Data.Schedule.Schedule.IsEndless = true;
            // 終了日時を編集不可能
            datePickerEndAt.IsEnabled = false;
        }

        /// <summary>
        /// 終了日時の入力・設定前状態「ラジオボタン」→有効化に「終了日時」
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonEndAt_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // データに格納
            ViewModel.GenerateReportViewModel.Data.Schedule.Schedule.IsEndless = false;
            // 終了日時を編集可能
            datePickerEndAt.IsEnabled = true;
        }

        // 再作成形式　コンボボックス選択内容変更時、再作成値・再作成値下位の入力可否を制御する
        private void comboBoxRecurrenceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Resets run only when the index differs from the last one seen. Example: with stored
            // type 6, opening the page reports 6 and nothing is reset; if the user then picks 2,
            // the value combo goes to index 0 and the sub combo is disabled.
            if (PreviousRecurrenceTypeIndexValue != comboBoxRecurrenceType.SelectedIndex)
            {
                switch (comboBoxRecurrenceType.SelectedIndex)
                {
                    case 0:     // 毎時
                    case 1:     // 每日
                    case 5:     // 毎年
                        comboBoxRecurrenceValue.IsEnabled = false;
                        comboBoxRecurrenceValueSub.IsEnabled = false;
                        break;
                    case 2:     // 每周
                    case 3:     // 每月
                    case 4:     // なし
                        comboBoxRecurrenceValue.IsEnabled = true;
                        comboBoxRecurrenceValue.SelectedIndex = 0;
                        comboBoxRecurrenceValueSub.IsEnabled = false;
                        break;
                    case 6:     // 毎月(日付)
                        comboBoxRecurrenceValue.IsEnabled = true;
                        comboBoxRecurrenceValue.SelectedIndex = 0;
                        comboBoxRecurrenceValueSub.IsEnabled = true;
                        comboBoxRecurrenceValueSub.SelectedIndex = 0;
                        break;
                    default:
                        break;
                }
            }
            // Recorded on every call, even when nothing above was changed.
            PreviousRecurrenceTypeIndexValue = comboBoxRecurrenceType.SelectedIndex;
        }
        // コンボボックスのリスト選択時以外でのキーの割当
        private void comboBoxRecurrenceType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.PageUp)
            {
                comboBoxRecurrenceType.SelectedIndex = 0;
            }
            else if (e.Key == Key.PageDown)
            {
                // PageDown on an empty list sets -1, which clears the selection; the same holds
                // for the two handlers below.
                comboBoxRecurrenceType.SelectedIndex = comboBoxRecurrenceType.Items.Count - 1;
            }
        }
        private void comboBoxRecurrenceValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.PageUp)
            {
                comboBoxRecurrenceValue.SelectedIndex = 0;
            }
            else if (e.Key == Key.PageDown)
            {
                comboBoxRecurrenceValue.SelectedIndex = comboBoxRecurrenceValue.Items.Count - 1;
            }
        }
        private void comboBoxRecurrenceValueSub_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.PageUp)
            {
                comboBoxRecurrenceValueSub.SelectedIndex = 0;
            }
            else if (e.Key == Key.PageDown)
            {
                comboBoxRecurrenceValueSub.SelectedIndex = comboBoxRecurrenceValueSub.Items.Count - 1;
            }
        }

        /// <summary>
        /// 月の日付選択リスト更新
        /// </summary>
        /// <remarks>
        /// 月のリストで選択した月に日がない場合、表示しないように日選択リストのフィルタを月に合わせて変更する
        /// </remarks>
        private void updateDayFilter()
        {
            // The filter is set on the default view of the day list's ItemsSource, so it applies
            // wherever that same default view is shown. A null ItemsSource gives no view, and
            // nothing is filtered.
            var view = (CollectionView)CollectionViewSource.GetDefaultView(comboBoxRecurrenceValueSub.ItemsSource);
            if (view == null)
                return;
            view.Filter = o => {
                // The lambda reads the month selection each time an item is tested, not when the
                // filter is assigned. Adding 1 makes the first item month 1, so index 1 counts as
                // February.
                var monthIndex = comboBoxRecurrenceValue.SelectedIndex + 1;
                string text = o as string;
                // February hides the items equal to two resource strings, the four listed months
                // hide items equal to one of them, and every other month keeps all items.
                if (monthIndex == 2)
                {
                    //2月の場合
                    if (text == ElnoVan.Properties.Resources.Index1743 ||
                        text == ElnoVan.Properties.Resources.Index1744)
                    {
                        return false;
                    }
                }
                else if (monthIndex == 4 || monthIndex == 6 || monthIndex == 9 || monthIndex == 11)
                {
                    //4月、6月、9月、11月の場合
                    if (text == ElnoVan.Properties.Resources.Index1744)
                    {
                        return false;
                    }
                }
                return true;
            };
        }

        /// <summary>
        /// 月の日付選択の制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 2月なのに30か31が選択されている場合、月末に（29が選択されていれば）書き換える
        /// 4月、6月、9月、11月なのに31が選択されている場合、月末（30）に書き換える
        /// </remarks>
        private void comboBoxRecurrenceValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clamping and filtering only happen for recurrence type index 6; other types leave
            // the day list and its filter as they are.
            if (comboBoxRecurrenceType.SelectedIndex == 6) //7番目の毎月(日付)が選択されていた場合
            {
                if (comboBoxRecurrenceValue.SelectedIndex == -1)
                {
                    return;
                }
                // The selection is clamped before updateDayFilter runs, so it already sits on an
                // item the new filter keeps.
                switch (comboBoxRecurrenceValue.SelectedIndex + 1)
                {
                    // Example: choosing February while day index 30 is selected moves the
                    // selection to 28, the 29th item.
                    case 2: //月のリストで2月を選択した場合
                        //月末日数を閏年に依存しない値にしている
                        if (comboBoxRecurrenceValueSub.SelectedIndex >= 29)
                        {
                            //30か31日を選択していたら月末に書き換える
                            comboBoxRecurrenceValueSub.SelectedIndex = 28;
                        }
                        break;
                    case 4:     //月のリストで4月を選択した場合
                    case 6:     //月のリストで6月を選択した場合
                    case 9:     //月のリストで9月を選択した場合
                    case 11:    //月のリストで11月を選択した場合
                        // For these months, an index of 30 or above becomes 29, the 30th item.
                        if (comboBoxRecurrenceValueSub.SelectedIndex >= 30)
                        {
                            comboBoxRecurrenceValueSub.SelectedIndex = 29;
                        }
                        break;
                    default:
                        break;
                }

                //選択した月に存在しない日はリストに表示しないようにする
                updateDayFilter();
            }
        }
    }
}
