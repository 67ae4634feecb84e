/*
 * Builds the localized header block of a report. The constructor computes every value once, from
 * the report format's condition and the manual report parameters, and stores them in settable
 * properties. Beside them, title properties look up their localized labels each time they are
 * read. The date range is derived in dependent steps: the start comes first, the end is counted
 * backwards from it, and the display text is built from both. The report type decides which fields
 * are filled; the accessory inventory report gets a collected date but no date range or period.
 */
using System;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.PCC;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    public class ReportHeaderItem
    {
        #region Job Log Data CSV File format version
        /// <summary>
        /// Title and value written as one header line in job-log CSV output, marking the layout
        /// version of the columns that follow.
        /// </summary>
        public const string JobLogCsvFileFormatVersionTitle = "FormatVersion";
        public const string JobLogCsvFileFormatVersionValue = "1.0";
        #endregion

        public ReportHeaderItem(ManualReportParameter reportParam, ReportFormat reportFormat, bool bLastDayOfMonth)
        {
            // The argument checker tests ReportCondition against DataCollectKind before the cast
            // below turns it into that enum.
            ArgumentChecker.ThrowIfEnumNotContains(typeof(DataCollectKind), reportFormat.ReportCondition, "ReportCondition");

            DataCollectKind reportType = (DataCollectKind)reportFormat.ReportCondition;
            // The clock is read once, so the created date and a generation-day range start come
            // from the same moment; only its date part seeds the range start.
            System.DateTime sysdate = DateTime.Now;

            ReportTypeValue = GetReportTypeName(reportType);
            CreatedDateValue = sysdate.ToString("g");
            GroupedByValue = "";
            SortedByValue = GetSortName(reportFormat);
            // The order matters: the end is derived from the start, and the display range needs
            // both.
            DateRangeFrom = CalcDateRangeFrom(reportParam, sysdate.Date);
            DateRangeTo = CalcDateRangeTo(reportParam, DateRangeFrom, bLastDayOfMonth);
            DateRangeValue = GetDateRange(reportType, DateRangeFrom, DateRangeTo);
            ReportPeriodValue = GetReportPeriod(reportType, reportParam.ReportPeriod);
            // Only the inventory report has a collected date, taken from the range start's date;
            // for other kinds CollectedDateValue is left unset.
            if (reportType == DataCollectKind.AccessaryInventory)
            {
                CollectedDateValue = DateRangeFrom.Date.ToShortDateString();
            }

        }
        public string ReportTypeTitle
        {
            get
            {
                return GlobalResources.GetString("ReportType");
            }
        }
        public string ReportTypeValue { get; set; }

        public string CreatedDateTitle
        {
            get
            {
                return GlobalResources.GetString("Created Date");
            }
        }
        public string CreatedDateValue { get; set; }

        public string GroupedByTitle
        {
            get
            {
                return GlobalResources.GetString("GroupedBy");
            }
        }

        /// <summary>
        /// This label has no value property of its own; the scanner CSV header pairs it with
        /// GroupedByValue.
        /// </summary>
        public string TargetGroup
        {
            get
            {
                return GlobalResources.GetString("TargetGroup");
            }
        }
        public string GroupedByValue { get; set; }

        public string SortedByTitle
        {
            get
            {
                return GlobalResources.GetString("SortedBy");
            }
        }
        public string SortedByValue { get; set; }

        public string DateRangeTitle
        {
            get
            {
                return GlobalResources.GetString("DateRange");
            }
        }
        public string DateRangeValue { get; set; }

        public string ReportPeriodTitle
        {
            get
            {
                return GlobalResources.GetString("ReportPeriod");
            }
        }
        public string ReportPeriodValue { get; set; }

        public string CollectedDateTitle
        {
            get
            {
                return GlobalResources.GetString("CollectedDate");
            }
        }
        public string CollectedDateValue { get; set; }


        /// <summary>
        /// CalcDateRangeTo counts back from DateRangeFrom, so for a positive previous count
        /// DateRangeTo is the earlier of the two dates.
        /// </summary>
        public DateTime DateRangeFrom { get; set; }
        public DateTime DateRangeTo { get; set; }

        private string GetReportTypeName(DataCollectKind reportType)
        {
            // Kinds not listed fall through to an empty name.
            switch (reportType)
            {
                case DataCollectKind.DeviceUsage:
                    return GlobalResources.GetString("ReportType1");
                case DataCollectKind.HourlyPeakUsage:
                    return GlobalResources.GetString("ReportType2");
                case DataCollectKind.SupplyUsage:
                    return GlobalResources.GetString("ReportType3");
                case DataCollectKind.AccessaryInventory:
                    return GlobalResources.GetString("ReportType4");
                case DataCollectKind.UserUsage:
                    // The local-authentication kinds get a two-part name: the localized
                    // LocalAuthentication label, a spaced dash, then the report name. The scanner
                    // job log uses the AuthFuncSettings label as its first part instead.
                    return string.Format("{0} - {1}", GlobalResources.GetString("LocalAuthentication"), GlobalResources.GetString("ReportTypeUserUsage"));
                case DataCollectKind.DepartmentUsage:
                    return string.Format("{0} - {1}", GlobalResources.GetString("LocalAuthentication"), GlobalResources.GetString("ReportTypeDepartmentUsage"));
                case DataCollectKind.JobLogData:
                    return string.Format("{0} - {1}", GlobalResources.GetString("LocalAuthentication"), GlobalResources.GetString("ReportTypeJobLogData"));
                case DataCollectKind.ScannerJobLogData:
                    return string.Format("{0} - {1}", GlobalResources.GetString("AuthFuncSettings"), GlobalResources.GetString("ReportTypeJobLogData"));
                default:
                    return "";
            }
        }

        /// <summary>
        /// Each sort key is itself a resource key. An empty key is shown as the NONE label;
        /// otherwise the key's localized text is placed into the PrimarySort or SecondarySort
        /// resource, which is used as the format string. With SortKey1 set and SortKey2 empty, the
        /// result is the formatted primary sort, a comma and a space, then the formatted NONE.
        /// </summary>
        private string GetSortName(ReportFormat reportFormat)
        {
            string primarySort = String.IsNullOrEmpty(reportFormat.SortKey1) ?
               GlobalResources.GetString("NONE") :
               GlobalResources.GetString(reportFormat.SortKey1);
            primarySort = String.Format(GlobalResources.GetString("PrimarySort"), primarySort);

            string secondarySort = String.IsNullOrEmpty(reportFormat.SortKey2) ?
                GlobalResources.GetString("NONE") :
                GlobalResources.GetString(reportFormat.SortKey2);
            secondarySort = String.Format(GlobalResources.GetString("SecondarySort"), secondarySort);

            return String.Format("{0}, {1}", primarySort, secondarySort);

        }

        private string GetReportPeriod(DataCollectKind reportType, ReportPeriodKind reportPeriodKey)
        {
            // Hourly peak and inventory reports carry no period, so their period text is empty
            // whatever ReportPeriod holds.
            if (reportType == DataCollectKind.HourlyPeakUsage || reportType == DataCollectKind.AccessaryInventory)
            {
                return "";
            }

            switch (reportPeriodKey)
            {
                case ReportPeriodKind.Daily:
                    return GlobalResources.GetString("DailyReport");
                case ReportPeriodKind.Weekly:
                    return GlobalResources.GetString("WeeklyReport");
                case ReportPeriodKind.Monthly:
                    return GlobalResources.GetString("MonthlyReport");
                case ReportPeriodKind.Quarterly:
                    return GlobalResources.GetString("QuarterlyReport");
                case ReportPeriodKind.Yearly:
                    return GlobalResources.GetString("YearlyReport");
                case ReportPeriodKind.Every2Week:
                    return GlobalResources.GetString("Every2WeeklyReport");
                default:
                    return "";
            }

        }

        /// <summary>
        /// Prints DateRangeTo first because it is normally the earlier date. For example, with a
        /// start on day 20 and seven days back, To is day 14 (20 − 7 + 1), so the text reads day 14
        /// - day 20. Inventory reports show no range; their single date goes to CollectedDateValue
        /// instead.
        /// </summary>
        private string GetDateRange(DataCollectKind reportType, DateTime dateRangeFrom, DateTime dateRangeTo)
        {
            if (reportType == DataCollectKind.AccessaryInventory)
            {
                return "";
            }

            // toとfromの表示が逆になっていたので変更する
            return String.Format("{0} - {1}",
                dateRangeTo.ToShortDateString(),
                dateRangeFrom.ToShortDateString());
        }

        /// <summary>
        /// Uses the fixed start day from the parameter unless the range is tied to the generation
        /// day, in which case the start is the given date with no time part.
        /// </summary>
        private DateTime CalcDateRangeFrom(ManualReportParameter reportParam, DateTime sysdate)
        {
            if (reportParam.IsDateRangeFromGenerationDay == false)
            {
                return (DateTime)reportParam.DateRangeFromDay;
            }
            else
            {
                return sysdate;
            }
        }

        /// <summary>
        /// Counts DateRangePrevious units back from the start; a unit not listed leaves the end
        /// equal to the start before the final extra day. For example, unit Days with previous 7
        /// and a start on day 20 gives day 13, which is returned as day 14.
        /// </summary>
        private DateTime CalcDateRangeTo(ManualReportParameter reportParam, DateTime rangeFrom, bool bLastDayOfMonth)
        {
            DateTime rangeTo = rangeFrom;

            switch (reportParam.DateRangePreviousUnit)
            {
                case CalendarUnits.Days:
                    rangeTo = rangeFrom.AddDays(-reportParam.DateRangePrevious);
                    break;
                case CalendarUnits.Weeks:
                    rangeTo = rangeFrom.AddDays(-reportParam.DateRangePrevious * 7);
                    break;
                case CalendarUnits.Months:
                    rangeTo = rangeFrom.AddMonths(-reportParam.DateRangePrevious);
                    break;
                case CalendarUnits.Years:
                    rangeTo = rangeFrom.AddYears(-reportParam.DateRangePrevious);
                    break;
            }

            // With month-end alignment on, a month- or year-based shift that lands in another
            // month is moved to the last day of that month, so the span covers whole months.
            if (bLastDayOfMonth)
            {
                if (reportParam.DateRangePreviousUnit == CalendarUnits.Months ||
                    reportParam.DateRangePreviousUnit == CalendarUnits.Years)
                {
                    switch (reportParam.ReportPeriod)
                    {
                        // Any change of month or year triggers the move. For example, a start on
                        // the 15th shifted one month back lands on the 15th of a 30-day month;
                        // adding 30 − 15 days gives the 30th, and the final extra day makes it the
                        // 1st of the start's month.
                        case ReportPeriodKind.Monthly:
                            if (rangeTo.Year != rangeFrom.Year || rangeTo.Month != rangeFrom.Month)
                            {
                                int days = DateTime.DaysInMonth(rangeTo.Year, rangeTo.Month);
                                rangeTo = rangeTo.AddDays(days - rangeTo.Day);
                            }
                            break;
                        case ReportPeriodKind.Quarterly:
                            // Aligns only when the month difference is a multiple of three. For
                            // example, 3 months back from month 5 gives month 2 (difference −3),
                            // and from month 2 gives month 11 (difference 9). The inner test skips
                            // only a zero shift that stays in the same month and year.
                            if ((rangeTo.Month - rangeFrom.Month) % 3 == 0)
                            {
                                if (rangeTo.Month != rangeFrom.Month || (rangeTo.Month == rangeFrom.Month && rangeTo.Year != rangeFrom.Year))
                                {
                                    int days = DateTime.DaysInMonth(rangeTo.Year, rangeTo.Month);
                                    rangeTo = rangeTo.AddDays(days - rangeTo.Day);
                                }
                            }
                            break;
                        case ReportPeriodKind.Yearly:
                            // Month differences lie between −11 and 11, so this holds only when
                            // the month is unchanged, which means a whole-year shift; the inner
                            // test then requires the year to differ.
                            if ((rangeTo.Month - rangeFrom.Month) % 12 == 0)
                            {
                                if (rangeTo.Month != rangeFrom.Month || (rangeTo.Month == rangeFrom.Month && rangeTo.Year != rangeFrom.Year))
                                {
                                    int days = DateTime.DaysInMonth(rangeTo.Year, rangeTo.Month);
                                    rangeTo = rangeTo.AddDays(days - rangeTo.Day);
                                }
                            }
                            break;
                    }
                }
            }

            // 表示上の日付は前日までなので終了日時は翌日に設定
            return rangeTo.AddDays(1);
        }


    }
}
