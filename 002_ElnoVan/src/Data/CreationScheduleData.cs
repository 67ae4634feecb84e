/*
 * Holds the recurrence settings edited on the schedule screen and builds them from a Schedule DTO.
 * A Schedule's RecurrenceType code is mapped through RecurrenceTypeIndexConverter to a combo-box
 * position numbered as ReccurenceTypeIndex, and GetRecurrenceTypeFromIndex maps a position back to
 * its code. RecurrenceValue and RecurrenceValueSub then hold zero-based positions (a weekday, a
 * day of the month, or a month and a day), depending on that recurrence position. The static lists
 * fix the combo-box item order, so their order has to stay aligned with the enum and the
 * converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ElnoVan.Properties;

namespace ElnoVan.Data
{
    /// <summary>
    /// 配信（スケジュール情報）画面で扱うスケジュール情報を保持するクラス
    /// </summary>
    public class CreationScheduleData
    {
        /// <summary>
        /// 画面初期値でインスタンスを初期化する
        /// </summary>
        public CreationScheduleData()
        {
            // The start defaults to one hour from now, rebuilt from whole fields so seconds and
            // milliseconds drop: at 10:37:42 it becomes 11:37:00.
            var now = DateTime.Now;
            var addTime = new TimeSpan(1, 0, 0);
            var startDateTime = now + addTime;

            StartDate = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, startDateTime.Hour, startDateTime.Minute, 0);

            IsEndless = true; // 終了日未設定

            var subTime = new TimeSpan(1, 0, 0, 0);
            // The end day defaults to one year from today minus one day, at 23:59:59: on the 10th
            // of a month it is the 9th of that month next year. AddYears turns February 29 into
            // February 28, so the result is then February 27.
            var endDayTime = now.AddYears(1) - subTime;

            EndDay = new DateTime(endDayTime.Year, endDayTime.Month, endDayTime.Day, 23, 59, 59);
        }

        /// <summary>
        /// 指定したインスタンスの情報を複製してインスタンスを作成する
        /// </summary>
        /// <param name="data"></param>
        public CreationScheduleData(CreationScheduleData data)
        {
            // Copies every instance property; all are value types, so the copy shares no state
            // with the source.
            StartDate = data.StartDate;
            IsEndless = data.IsEndless;
            EndDay = data.EndDay;
            RecurrenceTypeIndexValue = data.RecurrenceTypeIndexValue;
            RecurrenceValue = data.RecurrenceValue;
            RecurrenceValueSub = data.RecurrenceValueSub;
        }

        /// <summary>
        /// ScheduleInfoの情報をもとにインスタンスを作成する
        /// </summary>
        /// <param name="schedule"></param>
        public CreationScheduleData(Mivolix.EDAdmin.ComLib.Dto.Report.Schedule schedule)
        {
            StartDate = schedule.StartDate;
            // An EndDateFlag of 0 means no end date; EndDay is copied whatever the flag is.
            IsEndless = (schedule.EndDateFlag == 0);
            EndDay = schedule.EndDate;

            var x = 0;
            // Codes missing from the converter fall back to position 0 (one time). For example,
            // code 5 maps to position 3 (biweekly) and code 4 maps to position 4 (monthly).
            RecurrenceTypeIndexValue = 0;
            if (RecurrenceTypeIndexConverter.TryGetValue(schedule.RecurrenceType, out x))
            {
                RecurrenceTypeIndexValue = x;
            }

            // The -1 stays for the one-time, daily and quarterly positions, which take no value.
            // RecurrenceValueSub is set only for yearly and otherwise keeps its default of 0.
            RecurrenceValue = -1;
            switch (RecurrenceTypeIndexValue)
            {
                case (int)ReccurenceTypeIndex.IndexCurrenceTypeWeekly:
                    // The weekday is taken as a WeeklyList position without conversion.
                    RecurrenceValue = schedule.RecurrenceDayOfWeek;
                    break;
                case (int)ReccurenceTypeIndex.IndexCurrenceTypeMonthly:
                    // Days of the month are one-based in the Schedule and zero-based here: day 15
                    // becomes position 14 in DayAndEndList.
                    RecurrenceValue = schedule.RecurrenceDayOfMonth - 1;
                    // Day 99 maps to the extra last entry of DayAndEndList, found with IndexOf at
                    // position 31, after the 31 day entries.
                    if (schedule.RecurrenceDayOfMonth == 99)
                    {
                        RecurrenceValue = DayAndEndList.IndexOf(Resources.Index1817);
                    }
                    break;
                case (int)ReccurenceTypeIndex.IndexCurrenceTypeBiweekly:
                    RecurrenceValue = schedule.RecurrenceDayOfWeek;
                    break;
                case (int)ReccurenceTypeIndex.IndexCurrenceTypeYearly:
                    // RecurrenceDayOfYear packs month and day as month * 100 + day: 315 gives
                    // RecurrenceValue 2 (a MonthList position) and RecurrenceValueSub 14, both
                    // zero-based.
                    RecurrenceValue = schedule.RecurrenceDayOfYear / 100 - 1;
                    RecurrenceValueSub = schedule.RecurrenceDayOfYear % 100 - 1;
                    break;
            }
        }

        #region インスタンス変数に関するメソッド

        public DateTime StartDate { get; set; }

        public bool IsEndless { get; set; }

        public DateTime EndDay { get; set; }

        /// <summary>
        /// Holds the zero-based weekday, day-of-month or month position chosen for the recurrence,
        /// or -1 when the recurrence takes none.
        /// </summary>
        public int RecurrenceValue { get; set; }

        /// <summary>
        /// Holds the position in RecurrenceTypeList, numbered as ReccurenceTypeIndex.
        /// </summary>
        public int RecurrenceTypeIndexValue { get; set; }

        /// <summary>
        /// Holds the zero-based day for a yearly recurrence.
        /// </summary>
        public int RecurrenceValueSub { get; set; }
        #endregion

        #region static変数に関するメソッド
        /// <summary>
        /// 今までのComboBoxのIndexをScheduleInfoのRecurrenceTypeと対応付けるテーブル。
        /// </summary>
        private static Dictionary<int, int> RecurrenceTypeIndexConverter = new Dictionary<int, int>()
        {
            {1, (int)ReccurenceTypeIndex.IndexCurrenceTypeOnetime },
            {2, (int)ReccurenceTypeIndex.IndexCurrenceTypeDaily },
            {3, (int)ReccurenceTypeIndex.IndexCurrenceTypeWeekly },
            {4, (int)ReccurenceTypeIndex.IndexCurrenceTypeMonthly },
            {5, (int)ReccurenceTypeIndex.IndexCurrenceTypeBiweekly },
            {6, (int)ReccurenceTypeIndex.IndexCurrenceTypeQuarter },
            {7, (int)ReccurenceTypeIndex.IndexCurrenceTypeYearly },
        };

        /// <summary>
        /// スケジュール登録の言語切り替えをせずに実装するとと比較（ReportExchangeCustomDialog）の言語切り替えも意図せず
        /// 変更されてしまうので、繰り返し方法を言語リソースから読み取るためのメソッド
        /// </summary>
        public static string GetRecurrenceTypeString(int index)
        {
            // The index must be 0 to 6; there is no range check, so any other index throws from
            // the list indexer.
            return RecurrenceTypeList[index];
        }

        /// <summary>
        /// indexを指定して繰り返し方法の表示に使用できるScheduleInfoのRecurrenceType値を取得する
        /// </summary>
        public static int GetRecurrenceTypeFromIndex(int index)
        {
            // Works as the reverse of RecurrenceTypeIndexConverter: position 3 (biweekly) gives
            // code 5. A position with no entry returns 0, which is not a code the converter knows.
            int value = 0;
            if (RecurrenceTypeIndexConverter.ContainsValue(index))
            {
                value = RecurrenceTypeIndexConverter.First(x => x.Value == index).Key;
            }

            return value;
        }

        /// <summary>
        /// 繰り返し方法のComboBoxの項目データ
        /// </summary>
        public static readonly List<string> RecurrenceTypeList = new List<string>()
        {
            Resources.Index384,
            Resources.Index1659,
            Resources.Index1660,
            Resources.Index1661,
            Resources.Index1662,
            Resources.Index1663,
            Resources.Index1664
        };

        /// <summary>
        /// Lists combo-box positions 0 to 6 in the order of RecurrenceTypeList. Biweekly comes
        /// before monthly here, while the Schedule codes put monthly (4) before biweekly (5).
        /// </summary>
        public enum ReccurenceTypeIndex
        {
            IndexCurrenceTypeOnetime,
            IndexCurrenceTypeDaily,
            IndexCurrenceTypeWeekly,
            IndexCurrenceTypeBiweekly,
            IndexCurrenceTypeMonthly,
            IndexCurrenceTypeQuarter,
            IndexCurrenceTypeYearly
        }

        /// <summary>
        /// The schedule page's names of these indexes, by the values each one asks for: none
        /// (one time, daily, quarterly), a weekday (weekly, biweekly), a day of the month
        /// (monthly), a month and a day (yearly).
        /// </summary>
        public static class RecurrenceType
        {
            public const int Once = (int)ReccurenceTypeIndex.IndexCurrenceTypeOnetime;
            public const int Daily = (int)ReccurenceTypeIndex.IndexCurrenceTypeDaily;
            public const int Weekly = (int)ReccurenceTypeIndex.IndexCurrenceTypeWeekly;
            public const int Monthly_Week = (int)ReccurenceTypeIndex.IndexCurrenceTypeBiweekly;
            public const int Monthly_Day = (int)ReccurenceTypeIndex.IndexCurrenceTypeMonthly;
            public const int Hour = (int)ReccurenceTypeIndex.IndexCurrenceTypeQuarter;
            public const int Monthly_Month = (int)ReccurenceTypeIndex.IndexCurrenceTypeYearly;
        }

        /// <summary>
        /// Holds the monthly day choices: the same 31 entries as DayList followed by
        /// Resources.Index1817, which a Schedule day of 99 selects. Like the other static lists,
        /// its strings are read from resources once, when the type is initialized.
        /// </summary>
        public static readonly List<string> DayAndEndList = new List<string>()
        {
            Resources.Index1714,
            Resources.Index1715,
            Resources.Index1716,
            Resources.Index1717,
            Resources.Index1718,
            Resources.Index1719,
            Resources.Index1720,
            Resources.Index1721,
            Resources.Index1722,
            Resources.Index1723,
            Resources.Index1724,
            Resources.Index1725,
            Resources.Index1726,
            Resources.Index1727,
            Resources.Index1728,
            Resources.Index1729,
            Resources.Index1730,
            Resources.Index1731,
            Resources.Index1732,
            Resources.Index1733,
            Resources.Index1734,
            Resources.Index1735,
            Resources.Index1736,
            Resources.Index1737,
            Resources.Index1738,
            Resources.Index1739,
            Resources.Index1740,
            Resources.Index1741,
            Resources.Index1742,
            Resources.Index1743,
            Resources.Index1744,
            Resources.Index1817
        };

        /// <summary>
        /// Holds 31 entries, identical to the first 31 of DayAndEndList.
        /// </summary>
        public static readonly List<string> DayList = new List<string>()
        {
            Resources.Index1714,
            Resources.Index1715,
            Resources.Index1716,
            Resources.Index1717,
            Resources.Index1718,
            Resources.Index1719,
            Resources.Index1720,
            Resources.Index1721,
            Resources.Index1722,
            Resources.Index1723,
            Resources.Index1724,
            Resources.Index1725,
            Resources.Index1726,
            Resources.Index1727,
            Resources.Index1728,
            Resources.Index1729,
            Resources.Index1730,
            Resources.Index1731,
            Resources.Index1732,
            Resources.Index1733,
            Resources.Index1734,
            Resources.Index1735,
            Resources.Index1736,
            Resources.Index1737,
            Resources.Index1738,
            Resources.Index1739,
            Resources.Index1740,
            Resources.Index1741,
            Resources.Index1742,
            Resources.Index1743,
            Resources.Index1744
        };

        /// <summary>
        /// Holds seven weekday entries; a Schedule's RecurrenceDayOfWeek is used directly as a
        /// position here.
        /// </summary>
        public static readonly List<string> WeeklyList = new List<string>()
        {
            Resources.Index391,
            Resources.Index392,
            Resources.Index393,
            Resources.Index394,
            Resources.Index395,
            Resources.Index396,
            Resources.Index397
        };

        /// <summary>
        /// Holds twelve entries, indexed by the yearly RecurrenceValue (month minus one).
        /// </summary>
        public static readonly List<string> MonthList = new List<string>()
        {
            Resources.Index1702,
            Resources.Index1703,
            Resources.Index1704,
            Resources.Index1705,
            Resources.Index1706,
            Resources.Index1707,
            Resources.Index1708,
            Resources.Index1709,
            Resources.Index1710,
            Resources.Index1711,
            Resources.Index1712,
            Resources.Index1713
        };
        #endregion
    }
}
