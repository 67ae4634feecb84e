/*
 * Two view models back a report range panel: a general one, and one for the hourly peak usage
 * screen. Both read and write the range settings held in
 * GenerateReportViewModel.Data.Schedule.DataRange and keep only the text they show in their own
 * fields. UpdateReportRangeMessage rebuilds that text through descriptionAndWarningBuilder and
 * then raises PropertyChanged for RangeDescription and CreationWarningMessage. Several setters
 * call it, so bindings re-read the cached strings after a change. The builder formats a range
 * sentence. Where a size estimate applies, it asks ReportDataManager for a predicted HTML size in
 * bytes, appends that size in KB rounded up, and sets a warning above 2 MB.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// In this general model the SelectedReportInterval and SelectedPreviousType setters store the
    /// value without refreshing. The text changes only when FromDay is set, when
    /// SetPreviousValueAndType parses its input, or when UpdateReportRangeMessage is called from
    /// outside.
    /// </summary>
    class SpecifyReportRangeViewModel : ViewModelBase
    {
        private string rangeDescription = "";
        private string warningMessage = "";
        /// <summary>
        /// Predicted HTML size in bytes from the last build. It is reset to 0 on every build and is
        /// never assigned for authentication formats or for other types the switch doesn't list, so
        /// those never produce the warning.
        /// </summary>
        private long predictHtmlReportSize;

        //  本地认证监控列表画面的尺寸[最大的行数为 rows : LocalAuthHtmlSizeMatrix(rows, 2)]
        private int[,] LocalAuthHtmlSize = new int[,] { { 100, 70 }, { 1000, 650 }, { 2000, 1300 }, { 3000, 2000 } };
        /// <summary>
        /// Used only as the value formatted into the closing limit sentence of the authentication
        /// description.
        /// </summary>
        private int LocalAuthHtmlLimitMaxCount = 3000; //  本地认证监控列表检索最大值

        public CultureInfo DateTimeCulture
        {
            get
            {
                return EDAConstants.CultureForDateTime;
            }
        }

        //  ----------------------
        //  時間軸ボックスとiList
        //  ----------------------
        public List<String> ReportIntervalList { get { return DataRangeData.IntervalList; } }
        /// <summary>
        /// Index into ReportIntervalList. The non-authentication branch of the builder indexes that
        /// list with it, so a value outside the list makes the refresh throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int SelectedReportInterval
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.DataRange.IntervalIndex;
            }
            set
            {
                GenerateReportViewModel.Data.Schedule.DataRange.IntervalIndex = value;
            }
        }

        //  ----------------------
        //  前回までのテキストボックス
        //  ----------------------
        public int PreviousValue
        {
            get
            {
                return (GenerateReportViewModel.Data.Schedule.DataRange.PreviousValue);
            }
            set
            {
                GenerateReportViewModel.Data.Schedule.DataRange.PreviousValue = value;

            }
        }

        //  ----------------------
        //  前回までのリスト
        //  ----------------------
        public List<String> PreviousTypeList
        {
            get
            {
                return (DataRangeData.PreviousTypeList);
            }
        }
        public int SelectedPreviousType
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.DataRange.PreviousType;
            }
            set
            {
                // A negative index, which a WPF list reports when it has no selection, is dropped.
                // This keeps the stored type usable as an index into PreviousTypeList in the
                // builder.
                if (value >= 0)
                {
                    GenerateReportViewModel.Data.Schedule.DataRange.PreviousType = value;
                }
            }
        }
        //  ----------------------
        //  カレンダー
        //  ----------------------
        public DateTime FromDay
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.DataRange.FromDate;
            }
            set
            {
                GenerateReportViewModel.Data.Schedule.DataRange.FromDate = value;
                // FromDay shares DataRange.FromDate with GenerationDay of the hourly peak model,
                // so a change made here shows in both.
                UpdateReportRangeMessage();
            }
        }

        public void SetPreviousValueAndType(string value)
        {
            int intValue = 0;
            try
            {
                // int.Parse throws on null, empty, non-numeric or out-of-range text. The catch
                // then returns before anything is stored or refreshed, so "abc" or "99999999999"
                // leaves the old value and the old text. "-3" parses and is stored as it is.
                intValue = int.Parse(value);
            }
            catch
            {
                return;
            }
            PreviousValue = intValue;

            UpdateReportRangeMessage();
        }

        public String RangeDescription
        {
            get
            {
                return (rangeDescription);
            }
        }

        public String CreationWarningMessage
        {
            get
            {
                return (warningMessage);
            }
        }

        /// <summary>
        /// MasterFile出力時は期間指定は無効になる。
        /// </summary>
        public Boolean IsEnableReportPeriod
        {
            get
            {
                // The stored report type is an int, cast to the enum here. Authentication formats
                // return false; every other type returns true.
                return !ReportFormatData.IsAuthenticationFormat((ReportTypes.ReportTypeCode)GenerateReportViewModel.Data.ReportFormat.ReportType);
            }
        }



        //  レポート生成時に速度が低下するので、プロパティではなくメソッドにした。
        private void descriptionAndWarningBuilder()
        {
            // The fields are cleared first so that an early return, such as the hourly statistics
            // case, can't leave a stale warning or description from an earlier build.
            rangeDescription = "";
            warningMessage = "";
            predictHtmlReportSize = 0;
            string s = string.Empty;
            string from_from = "";

            //  当日？
            if (GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay)
            {
                // Index382 replaces the date when the range starts from the generation day.
                // Otherwise FromDay is shown in the short date pattern ("d") of the fixed date
                // culture.
                from_from = Resources.Index382;
            }
            else
            {
                from_from = FromDay.ToString("d", EDAConstants.CultureForDateTime);
            }

            //  機器情報
            if (GenerateReportViewModel.Data.ReportFormat.ReportType == (int)ReportTypes.ReportTypeCode.StatsHourlyByDevice
                || GenerateReportViewModel.Data.ReportFormat.ReportType == (int)ReportTypes.ReportTypeCode.StatsHourlyByUser)
            {
                //  1hで指定された場合の文言に切り替える
                rangeDescription = string.Format(Resources.Index2323, from_from, PreviousValue.ToString(), PreviousTypeList[SelectedPreviousType]);
                // Hourly statistics by device or by user stop here with only the sentence. No size
                // is estimated, and the warning stays empty.
                return;
            }

            // Despite its name, this variable holds the current report type. It drives both the
            // authentication check and the size switch below.
            ReportTypes.ReportTypeCode previousType = (ReportTypes.ReportTypeCode)GenerateReportViewModel.Data.ReportFormat.ReportType;
            if (ReportFormatData.IsAuthenticationFormat(previousType))
            {
                // The base sentence matches the hourly statistics one. This branch then appends
                // the size table and the limit sentence.
                rangeDescription = string.Format(Resources.Index2323, from_from, PreviousValue.ToString(), PreviousTypeList[SelectedPreviousType]);

                // HTMLレポートのサイズ算出
                for (int rows = LocalAuthHtmlSize.GetLength(0), i = 0; i < rows; i++)
                {
                    // Newlines go only between rows, so the four table rows give three separators
                    // and no leading or trailing blank line.
                    if (i != 0)
                    {
                        s += Environment.NewLine;
                    }

                    // Each row fills two formats. For i = 1, the first puts 650 after two spaces
                    // and before Index2350 and " (". The second fills Index2347 with 1000 and
                    // closes it with ")".
                    s += string.Format("  {0} " + Resources.Index2350 + " (", LocalAuthHtmlSize[i, 1]) + string.Format(Resources.Index2347 + ")", LocalAuthHtmlSize[i, 0]);
                }

                //  換行＋"HTMLレポート：" 換行＋"<件数>最大件数まで"　換行 + "HTMLレポートのファイルサイズ:最大3MB"" 换行
                rangeDescription = rangeDescription + Environment.NewLine + Environment.NewLine + "HTML " + Resources.Index2349 + Environment.NewLine + s;
                // A blank line separates the size table from the limit sentence, which carries
                // LocalAuthHtmlLimitMaxCount (3000).
                rangeDescription = rangeDescription + Environment.NewLine + Environment.NewLine + string.Format(Resources.Index2348, LocalAuthHtmlLimitMaxCount);

            }
            else
            {
                //  前回までの文字の末尾に、速度低下の原因となる関数を実行して、文字列を付けています。
                //  文字列祖作を行うと非常に重くなるので、ローカル変数に格納して、最後に文字列を組み立てるように修正
                rangeDescription = string.Format(Resources.Index1594,
                                ReportIntervalList[SelectedReportInterval],
                                from_from, PreviousValue.ToString(), PreviousTypeList[SelectedPreviousType]);

                //  レポートの種類によってレポート生成に必要な時間が違うため条件分岐をしている
                switch (previousType)
                {
                    // Only these three types get an estimate. Any other non-authentication type
                    // keeps predictHtmlReportSize at 0, so it shows 0 KB and never warns.
                    case ReportTypes.ReportTypeCode.DeviceUsage:
                        predictHtmlReportSize = ReportDataManager.Instance.CaluculateDeviceUsageSize(GenerateReportViewModel.Data.ReportFormat, GenerateReportViewModel.Data.Schedule); ;
                        break;
                    case ReportTypes.ReportTypeCode.SupplyUsage:
                        predictHtmlReportSize = ReportDataManager.Instance.CaluculateSupplyUsageSize(GenerateReportViewModel.Data.ReportFormat, GenerateReportViewModel.Data.Schedule); ;
                        break;
                    case ReportTypes.ReportTypeCode.AccessaryInvantory:
                        predictHtmlReportSize = ReportDataManager.Instance.CaluculateAccessorySize(GenerateReportViewModel.Data.ReportFormat, GenerateReportViewModel.Data.Schedule); ;
                        break;
                }

                //　KBサイズ算出
                long htmlSize = predictHtmlReportSize / 1024;
                //  余りの部分は切り上げ
                if ((predictHtmlReportSize % 1024) > 0) htmlSize++;

                //  速度低下の原因となる関数を実行しておこなう文字列操作を回避
                rangeDescription += string.Format("\nHTML " + Resources.Index1837, htmlSize);
            }

            // The limit is 2,097,152 bytes, and the check is strictly greater. An estimate of
            // exactly 2 MB gets no warning, while 2,097,153 bytes does; that value is shown as
            // 2049 KB, because 2048 with a remainder of 1 rounds up.
            if (predictHtmlReportSize > 2 * 1024 * 1024)
            {
                warningMessage = Resources.Index1694;
                return;
            }
        }


        /// <summary>
        /// Rebuilding before raising matters: if the events were raised first, bindings would read
        /// the previous strings.
        /// </summary>
        public void UpdateReportRangeMessage()
        {
            descriptionAndWarningBuilder();
            RaisePropertyChanged("RangeDescription");
            RaisePropertyChanged("CreationWarningMessage");
        }
    }


    /// <summary>
    /// 期間設定用のデータとプロパティを保持するクラス
    /// 	毎時ピーク使用量画面に特化しています。
    /// 	SpecifyReportRange　は
    /// 	1)集計日に対しての指定され変更が行われ、
    /// 	2)集計いは必ずあってなんらかの期間指定が必要
    /// 	処理が複雑すぎるため、クラスを新規で作成しました。
    /// </summary>
    public class SpecifyReportRange_HourlyPeakUsageViewModel : ElnoVan.Common.ViewModelBase
    {

        private string rangeDescription = "";
        private string warningMessage = "";
        private long predictHtmlReportSize;

        public CultureInfo DateTimeCulture
        {
            get
            {
                return EDAConstants.CultureForDateTime;
            }
        }

        //  ----------------------
        //  前回のテキストボックス
        //  ----------------------
        public int PreviousValue
        {
            get
            {
                return (GenerateReportViewModel.Data.Schedule.DataRange.PreviousValue);
            }
            set
            {
                GenerateReportViewModel.Data.Schedule.DataRange.PreviousValue = value;

            }
        }
        //  ----------------------
        //  前回までのリスト
        //  ----------------------
        public List<String> PreviousTypeList
        {
            get
            {
                // This list differs from the general model's list, yet SelectedPreviousType reads
                // the same DataRange.PreviousType. The stored index must therefore also be valid
                // for this list, or the builder throws.
                return (DataRangeData.PreviousTypeList_HourlyPeak);
            }
        }
        public int SelectedPreviousType
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.DataRange.PreviousType;
            }
            set
            {
                // As in the general view model, a negative index means the list has no selection
                // yet, so it is ignored, because the refresh indexes PreviousTypeList with it.
                if (value >= 0)
                {
                    GenerateReportViewModel.Data.Schedule.DataRange.PreviousType = value;
                    // The refresh runs only when the value is accepted, so a cleared selection
                    // leaves the current text as it is.
                    UpdateReportRangeMessage();
                }
            }
        }


        //  ----------------------
        //  期間設定の動的変更
        //  
        //　 ・２つのプロパティを操作しておこなう
        //  　　　一つが・・・　集計日（単一値をカレンダーコントロールで構成　）
        //  　　　二つが・・・　開始 - 終了　
        //  ----------------------

        /// <summary>
        /// カレンダーコントロール
        /// </summary>
        public DateTime GenerationDay
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.DataRange.FromDate;
            }
            set
            {
                // GenerationDay writes the same FromDate that FromDay uses in the general model.
                GenerateReportViewModel.Data.Schedule.DataRange.FromDate = value;
                UpdateReportRangeMessage();
            }
        }

        public bool IsWholeDayEnabled
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.DataRange.IsWholeDay;
            }
            set
            {
                // The builder doesn't read IsWholeDay itself. The refresh reruns the size
                // estimate, which receives the whole Schedule.
                GenerateReportViewModel.Data.Schedule.DataRange.IsWholeDay = value;
                UpdateReportRangeMessage();
            }

        }
        public System.Collections.Generic.List<String> FromTime
        {
            get
            {
                // FromTime and ToTime return the same TimeList. Only the selected indexes are
                // stored, and nothing here checks that the start index comes before the end index.
                return (DataRangeData.TimeList);
            }
        }
        public int SelectedFromTime
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.DataRange.FromTime;
            }
            set
            {
                GenerateReportViewModel.Data.Schedule.DataRange.FromTime = value;
                UpdateReportRangeMessage();
            }
        }
        public System.Collections.Generic.List<String> ToTime
        {
            get
            {
                return (DataRangeData.TimeList);
            }
        }
        public int SelectedToTime
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.DataRange.ToTime;
            }
            set
            {
                GenerateReportViewModel.Data.Schedule.DataRange.ToTime = value;
                UpdateReportRangeMessage();
            }
        }


        public void SetPreviousValueAndType(string value)
        {
            int intValue = 0;
            try
            {
                // Parse failures return without storing or refreshing, the same as in the general
                // model.
                intValue = int.Parse(value);
            }
            catch
            {
                return;
            }
            PreviousValue = intValue;

            UpdateReportRangeMessage();
        }

        public String RangeDescription
        {
            get
            {
                return (rangeDescription);
            }
        }

        public String CreationWarningMessage
        {
            get
            {
                return (warningMessage);
            }
        }

        //  レポート生成時に速度が低下するので、プロパティではなくメソッドにした。
        private void descriptionAndWarningBuilder()
        {
            rangeDescription = "";
            warningMessage = "";
            predictHtmlReportSize = 0;
            string from_from = "";

            //  当日？
            if (GenerateReportViewModel.Data.Schedule.DataRange.IsFromGenerationDay)
            {
                from_from = Resources.Index382;
            }
            else
            {
                // The short date pattern of the fixed culture, as in the general model.
                from_from = GenerationDay.ToString("d", EDAConstants.CultureForDateTime);
            }
            //  1hで指定された場合の文言に切り替える
            rangeDescription = string.Format(Resources.Index1594,
                                Resources.Index196,
                                from_from, PreviousValue.ToString(), PreviousTypeList[SelectedPreviousType]);

            // Unlike the general model, there is no switch on report type: every build asks for
            // the hourly estimate. The sentence above fills the interval slot of Index1594 with
            // the fixed Index196 text instead of an entry from an interval list.
            predictHtmlReportSize = ReportDataManager.Instance.CaluculateEvery1hDeviceUsageSize(GenerateReportViewModel.Data.ReportFormat, GenerateReportViewModel.Data.Schedule);

            //　KBサイズ算出
            long htmlSize = predictHtmlReportSize / 1024;
            //  余りの部分は切り上げ
            if ((predictHtmlReportSize % 1024) > 0) htmlSize++;
            //  速度低下の原因となる関数を実行しておこなう文字列操作を回避
            rangeDescription += string.Format("\nHTML " + Resources.Index1837, htmlSize);

            // Same 2 MB strict threshold as the general model, applied to the hourly estimate.
            if (predictHtmlReportSize > 2 * 1024 * 1024)
            {
                warningMessage = Resources.Index1694;
                return;
            }
        }


        public void UpdateReportRangeMessage()
        {
            // Rebuild first, then notify, so the bound text reflects the values just set.
            descriptionAndWarningBuilder();
            RaisePropertyChanged("RangeDescription");
            RaisePropertyChanged("CreationWarningMessage");
        }
    }

}
