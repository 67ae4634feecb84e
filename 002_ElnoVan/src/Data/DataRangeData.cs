/*
 * Holds the report period settings of the delivery screen: the interval, how far back the period
 * reaches, where it starts and which hours it covers. An instance comes from screen defaults, a
 * copy, or a Schedule DTO. A Schedule's ReportPeriod is mapped to an interval position through
 * ReportIntervalIndexConverter, and GetReportIntervalFromIndex maps a position back. The static
 * lists supply the drop-down items, in an order the stored positions depend on, and the
 * Get...String helpers turn positions into their texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mivolix.EDAdmin.ComLib.Dto.Report;

using ElnoVan.Properties;

namespace ElnoVan.Data
{
    /// <summary>
    /// 配信（対象期間情報）画面で扱う対象期間情報を保持するクラス
    /// </summary>
    public class DataRangeData
    {
        /// <summary>
        /// 画面初期値でインスタンスを初期化する
        /// </summary>
        public DataRangeData()
        {
            // Position 1 is IndexReportIntervalPerWeek.
            IntervalIndex = 1;    // 集計周期 - 週に1度

            PreviousValue = 1;    // 対象期間の設定値 - 1
            PreviousType = 2;     // 対象期間の単位の設定値 - 週前

            IsFromGenerationDay = true; // 対象日付設定フラグ - 帳票の作成日

            var now = DateTime.Now;
            // Uses today at midnight, with the time part dropped.
            FromDate = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);

            IsWholeDay = true;  // 時間帯設定フラグ - 終日
            // Hours are positions in TimeList, so 9 shows as "9:00" and 17 as "17:00".
            FromTime = 9;       // 対象時間開始 - 9:00
            ToTime = 17;        // 対象時間終了 - 17:00
        }

        /// <summary>
        /// 指定したインスタンスの情報を複製してインスタンスを作成する
        /// </summary>
        /// <param name="data"></param>
        public DataRangeData(DataRangeData data)
        {
            // Copies all eight properties; all are value types, so nothing is shared with the
            // source.
            IntervalIndex = data.IntervalIndex;
            PreviousValue = data.PreviousValue;
            PreviousType = data.PreviousType;
            IsFromGenerationDay = data.IsFromGenerationDay;
            FromDate = data.FromDate;
            IsWholeDay = data.IsWholeDay;
            FromTime = data.FromTime;
            ToTime = data.ToTime;
        }

        /// <summary>
        /// ScheduleInfoの情報をもとにインスタンスを作成する
        /// </summary>
        /// <param name="schedule"></param>
        public DataRangeData(Schedule schedule)
        {
            var x = 0;

            // A ReportPeriod with no entry leaves IntervalIndex unassigned at 0, the per-day
            // position.
            if (ReportIntervalIndexConverter.TryGetValue((ReportPeriodKind)schedule.ReportPeriod, out x))
            {
                IntervalIndex = x;
            }
            
            PreviousValue = schedule.DateRangePrevious;
            // DateRangeSpan is one-based in the Schedule and zero-based here, a PreviousTypeList
            // position: span 3 gives 2.
            PreviousType = schedule.DateRangeSpan - 1;

            // A DateRangeFromFlag of 0 means the period counts from the report's creation day;
            // FromDate is copied either way.
            IsFromGenerationDay = schedule.DateRangeFromFlag == 0;
            FromDate = schedule.DateRangeFrom;

            // Only a TimeRangeFlag of exactly 1 means the whole day; any other value leaves
            // FromTime and ToTime in effect.
            IsWholeDay = schedule.TimeRangeFlag == 1;
            // Only the hour is kept, so 9:30 becomes 9 and the minutes are lost.
            FromTime = schedule.TimeRangeFrom.Hour;
            ToTime = schedule.TimeRangeTo.Hour;
        }

        #region インスタンス変数に関するメソッド

        /// <summary>
        /// Holds the position in IntervalList, numbered as ReportIntervalIndex.
        /// </summary>
        public int IntervalIndex { get; set; }

        public int PreviousValue { get; set; }

        /// <summary>
        /// Holds the position in PreviousTypeList.
        /// </summary>
        public int PreviousType { get; set; }

        public bool IsFromGenerationDay { get; set; }

        public DateTime FromDate { get; set; }

        public bool IsWholeDay { get; set; }

        public int FromTime { get; set; }

        public int ToTime { get; set; }
        #endregion

        #region staticに関するメソッド

        /// <summary>
        /// Holds six entries in ReportIntervalIndex order. Their strings are read from resources
        /// once, when the type is initialized.
        /// </summary>
        public static readonly List<string> IntervalList = new List<string>()
        {
            Resources.Index1652,
            Resources.Index1653,
            Resources.Index1654,
            Resources.Index1655,
            Resources.Index1656,
            Resources.Index1657
        };

        public static List<string> PreviousTypeList = new List<string>()
        {
            Resources.Index377,
            Resources.Index378,
            Resources.Index379,
            Resources.Index380
        };

        /// <summary>
        /// Holds only the first PreviousTypeList item.
        /// </summary>
        public static List<string> PreviousTypeList_HourlyPeak = new List<string>()
        {
            Resources.Index377,
        };

        /// <summary>
        /// 配信登録画面 集計周期のドロップダウンの値
        /// </summary>
        public enum ReportIntervalIndex
        {
            IndexReportIntervalPerDay,
            IndexReportIntervalPerWeek,
            IndexReportIntervalPer2Week,
            IndexReportIntervalPerMonth,
            IndexReportIntervalPerQuarter,
            IndexReportIntervalPerYear,
        }

        /// <summary>
        /// 配信登録画面 対象期間（指定）のドロップダウンの値
        /// </summary>
        public enum ScheduleDateRangeUnit
        {
            UnitDay,
            UnitWeek,
            UnitMonth,
            UnitYear,
        }

        /// <summary>
        /// Holds 24 labels; position h is hour h, matching FromTime and ToTime.
        /// </summary>
        public static readonly List<string> TimeList = new List<string>()
        {
            "0:00",
            "1:00",
            "2:00",
            "3:00",
            "4:00",
            "5:00",
            "6:00",
            "7:00",
            "8:00",
            "9:00",
            "10:00",
            "11:00",
            "12:00",
            "13:00",
            "14:00",
            "15:00",
            "16:00",
            "17:00",
            "18:00",
            "19:00",
            "20:00",
            "21:00",
            "22:00",
            "23:00"
        };

        private static Dictionary<ReportPeriodKind, int> dic = new Dictionary<ReportPeriodKind, int>()
        {
            {ReportPeriodKind.ReportPeriodDaily, (int)ReportIntervalIndex.IndexReportIntervalPerDay},
        };

        private static Dictionary<ReportPeriodKind, int> ReportIntervalIndexConverter = new Dictionary<ReportPeriodKind, int>()
        {
            {ReportPeriodKind.ReportPeriodDaily,        (int)ReportIntervalIndex.IndexReportIntervalPerDay },
            {ReportPeriodKind.ReportPeriodWeekly,       (int)ReportIntervalIndex.IndexReportIntervalPerWeek },
            {ReportPeriodKind.ReportPeriodByWeekly,     (int)ReportIntervalIndex.IndexReportIntervalPer2Week },
            {ReportPeriodKind.ReportPeriodMonthly,      (int)ReportIntervalIndex.IndexReportIntervalPerMonth },
            {ReportPeriodKind.ReportPeriodQuarter,      (int)ReportIntervalIndex.IndexReportIntervalPerQuarter },
            {ReportPeriodKind.ReportPeriodYearly,       (int)ReportIntervalIndex.IndexReportIntervalPerYear },
        };

        /// <summary>
        /// スケジュール登録の言語切り替えをせずに実装するとと比較（ReportExchangeCustomDialog）の言語切り替えも意図せず
        /// 変更されてしまうので、集計周期を言語リソースから読み取るためのメソッド
        /// </summary>
        public static string GetIntervalString(int index)
        {
            // Negative positions give an empty string; positions above 5 throw from the list
            // indexer.
            if (index >= 0)
            {
                return IntervalList[index];
            }

            return string.Empty;
        }

        /// <summary>
        /// スケジュール登録の言語切り替えをせずに実装するとと比較（ReportExchangeCustomDialog）の言語切り替えも意図せず
        /// 変更されてしまうので、対象期間の単位を言語リソースから読み取るためのメソッド
        /// </summary>
        public static string GetPreviousTypeString(int index)
        {
            // Reads PreviousTypeList, never the hourly-peak list. A negative position gives an
            // empty string, and a position above 3 throws.
            if (index >= 0)
            {
                return PreviousTypeList[index];
            }

            return string.Empty;
        }

        /// <summary>
        /// indexを指定して集計周期のReportPeriodKind値を取得する
        /// </summary>
        public static ReportPeriodKind GetReportIntervalFromIndex(int index)
        {
            // Unmatched positions return ReportPeriodWeekly: 2 returns ReportPeriodByWeekly, while
            // 9 returns ReportPeriodWeekly. Any exception during the lookup is swallowed and that
            // default kept.
            var value = ReportPeriodKind.ReportPeriodWeekly;
            try
            {
                if (ReportIntervalIndexConverter.ContainsValue(index))
                {
                    value = ReportIntervalIndexConverter.First(x => x.Value == index).Key;
                }
            }
            catch
            {}

            return value;
        }
        #endregion
    }
}
