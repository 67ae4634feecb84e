/*
 * Builds the rows that describe one scheduled report for display. Each row is another instance of
 * this class: Item is the label, Value is the text, and BoldFlag marks section headings. Sub-rows
 * are indented by two leading spaces in Item. GetScheduledReportDetail keeps one collection per
 * instance and clears and refills it on each call, so callers holding the returned object see the
 * new contents. Sections are added in a fixed order: report type, groups, report format (left out
 * for authentication-related schedules), data range, an optional time range, email and file
 * format, and an optional execution schedule. The private helpers turn data-range and schedule-end
 * settings into display text.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// ScheduledReportDetailViewModel
    /// </summary>
    public class ScheduledReportDetailViewModel
    {
        #region Proporties

        /// <summary>
        /// Flag : Display data with bold
        /// </summary>
        public bool BoldFlag { get; set; }

        /// <summary>
        /// Information item name
        /// </summary>
        public string Item { get; set; }

        /// <summary>
        /// Information item value
        /// </summary>
        public string Value { get; set; }

        #endregion

        #region Members

        /// <summary>
        /// Items
        /// </summary>
        private ObservableCollection<ScheduledReportDetailViewModel> m_Items;

        #endregion

        #region Methods

        /// <summary>
        /// Get Scheduled Report Detail
        /// </summary>
        /// <param name="data">Scheduled Report Data</param>
        /// <param name="isScheduleDisplay">Display schedule data</param>
        /// <returns>Scheduled Report Detail</returns>
        public ObservableCollection<ScheduledReportDetailViewModel> GetScheduledReportDetail(ScheduledReportData data,
            bool isScheduleDisplay = true)
        {
            // The collection is created on the first call only, and later calls return the same
            // object.
            if (m_Items == null)
            {
                m_Items = new ObservableCollection<ScheduledReportDetailViewModel>();
            }

            // Clearing happens before the null check, so a null data argument yields an empty
            // collection.
            m_Items.Clear();

            // Everything below reads through data.Schedule and data.ReportFormat without null
            // checks.
            if (data != null)
            {
                //Report type
                m_Items.Add(new ScheduledReportDetailViewModel
                {
                    BoldFlag = true,
                    Item = Resources.Index734,
                    Value = ReportTypes.Types[data.ReportFormat.ReportType]
                });

                //Groups
                for (int i = 0; i < data.Schedule.Groups.Count; i++)
                {
                    // Only the first group row carries the label and bold style. The others have
                    // an empty label, so they read as continuation lines. Example: three groups
                    // give (label, g1, bold), ("", g2), ("", g3). With no groups, no group row or
                    // label is added.
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = (i == 0),
                        Item = (i == 0) ? Resources.Index7 : string.Empty,
                        Value = ReportDataManager.GetGroupName(data.Schedule.Groups[i])
                    });
                }

                // Not display the report format when the schedule is authentication relation.(Lock User Report)
                if (!GenerateReportViewModel.IsAuthenticationRelatedSchedule(data.ReportFormat))
                {
                    //Report format - Basic
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = true,
                        Item = Resources.Index353,
                        Value = string.Empty
                    });

                    //Report format - Primary
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = false,
                        Item = "  " + Resources.Index355,
                        Value = Resources.ResourceManager.GetString(data.ReportFormat.PrimarySort.Key)
                    });

                    //Report format - Primary Sort Type
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = false,
                        Item = "  " + Resources.Index355 + " " + Resources.Index357,
                        Value = data.ReportFormat.PrimarySort.Ascending.ToString()
                    });

                    //Report format - Secondary
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = false,
                        Item = "  " + Resources.Index356,
                        Value = Resources.ResourceManager.GetString(data.ReportFormat.SecondarySort.Key)
                    });

                    //Report format - Secondary Sort Type
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = false,
                        Item = "  " + Resources.Index356 + " " + Resources.Index357,
                        Value = data.ReportFormat.SecondarySort.Ascending.ToString()
                    });

                    //Report format - Device information
                    for (int i = 0; i < data.ReportFormat.DeviceInformation.Count; i++)
                    {
                        // Device information uses the same pattern: the first row carries the
                        // indented label and the rest have empty labels. Each entry is looked up
                        // in DeviceInfoTable by its stored key. The sort rows above look up their
                        // key text through ResourceManager.GetString, which returns null for a
                        // name it does not find.
                        m_Items.Add(new ScheduledReportDetailViewModel
                        {
                            BoldFlag = false,
                            Item = (i == 0) ? "  " + Resources.Index1015 : string.Empty,
                            Value = ReportFormatData.DeviceInfoTable[data.ReportFormat.DeviceInformation[i]]
                        });
                    }

                    //Report format - Data Columns
                    for (int i = 0; i < data.ReportFormat.DataColumns.Count; i++)
                    {
                        // Data columns follow the same labeling. Each shows the ColumnDisplayName
                        // of its DataColumnTable entry.
                        m_Items.Add(new ScheduledReportDetailViewModel
                        {
                            BoldFlag = false,
                            Item = (i == 0) ? "  " + Resources.Index359 : string.Empty,
                            Value = ReportFormatData.DataColumnTable[data.ReportFormat.DataColumns[i]]
                                .ColumnDisplayName
                        });
                    }
                }

                //Data range
                m_Items.Add(new ScheduledReportDetailViewModel
                {
                    BoldFlag = true,
                    Item = Resources.Index369,
                    Value = string.Empty
                });

                // Interval is hidden for report type 1 and authentication related reports.
                if (data.ReportFormat.ReportType != 1
                    && !ReportFormatData.IsAuthenticationFormat((ReportTypes.ReportTypeCode)data.ReportFormat.ReportType))
                {
                    // The interval row is left out for report type 1 and for authentication
                    // formats. The int report type is cast to ReportTypeCode only for that check.
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = false,
                        Item = "  " + Resources.Index370,
                        Value = DataRangeData.GetIntervalString(data.Schedule.DataRange.IntervalIndex)
                    });
                }
                
                // The value joins three parts with spaces. Example: PreviousValue 3 and a
                // previous-type text T give "3 T" followed by the suffix resource.
                m_Items.Add(new ScheduledReportDetailViewModel
                {
                    BoldFlag = false,
                    Item = "  " + Resources.Index1570,
                    Value = string.Format("{0} {1} {2}", data.Schedule.DataRange.PreviousValue,
                        DataRangeData.GetPreviousTypeString(data.Schedule.DataRange.PreviousType), Resources.Index1572)
                });

                // Shows either a fixed resource text or a short date, as chosen in
                // GetDateRangeFromDayString.
                m_Items.Add(new ScheduledReportDetailViewModel
                {
                    BoldFlag = false,
                    Item = "  " + Resources.Index1571,
                    Value = GetDateRangeFromDayString(data)
                });

                // In report type 1 display time range.
                if (data.ReportFormat.ReportType == 1)
                {
                    // Only report type 1 gets the time-range heading and rows.
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = true,
                        Item = Resources.Index673,
                        Value = string.Empty
                    });

                    // A whole-day range adds one row with an empty value. Otherwise a from row and
                    // a to row are added.
                    if (data.Schedule.DataRange.IsWholeDay)
                    {
                        m_Items.Add(new ScheduledReportDetailViewModel
                        {
                            BoldFlag = false,
                            Item = "  " + Resources.Index678,
                            Value = ""
                        });
                    }
                    else
                    {
                        // The hour is written with ":00" appended and no zero padding, so an hour
                        // of 9 shows as "9:00".
                        m_Items.Add(new ScheduledReportDetailViewModel
                        {
                            BoldFlag = false,
                            Item = "  " + Resources.Index674,
                            Value = string.Format("{0}:00", data.Schedule.DataRange.FromTime)
                        });
                        m_Items.Add(new ScheduledReportDetailViewModel
                        {
                            BoldFlag = false,
                            Item = "  " + Resources.Index675,
                            Value = string.Format("{0}:00", data.Schedule.DataRange.ToTime)
                        });
                    }
                }

                //Email delivery settings
                m_Items.Add(new ScheduledReportDetailViewModel
                {
                    BoldFlag = true,
                    Item = Resources.Index312,
                    Value = string.Empty
                });

                // The notification type, sender list and subject rows come from the schedule's
                // email settings. The subject is shown as stored.
                m_Items.Add(new ScheduledReportDetailViewModel
                {
                    BoldFlag = false,
                    Item = "  " + Resources.Index366,
                    Value = data.Schedule.Email.GetNotifyTypeString()
                });

                m_Items.Add(new ScheduledReportDetailViewModel
                {
                    BoldFlag = false,
                    Item = "  " + Resources.Index1349,
                    Value = data.Schedule.Email.GetSendersListString()
                });

                m_Items.Add(new ScheduledReportDetailViewModel
                {
                    BoldFlag = false,
                    Item = "  " + Resources.Index408,
                    Value = data.Schedule.Email.Subject
                });
                
                //File format
                m_Items.Add(new ScheduledReportDetailViewModel
                {
                    BoldFlag = false,
                    Item = "  " + Resources.Index354,
                    Value = data.ReportFormat.GetFileFormatString()
                });
                
                //Execute schedule
                if (isScheduleDisplay)
                {
                    // This section is added only when isScheduleDisplay is true, which is the
                    // default.
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = true,
                        Item = Resources.Index1000,
                        Value = string.Empty
                    });

                    // "g" gives a short date plus short time, formatted with
                    // EDAConstants.CultureForDateTime rather than the current thread culture.
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = false,
                        Item = "  " + Resources.Index402,
                        Value =
                            data.Schedule.Schedule.StartDate.ToString("g",
                                EDAConstants.CultureForDateTime)
                    });

                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = false,
                        Item = "  " + Resources.Index403,
                        Value = GetScheduleEndDayString(data)
                    });

                    // The recurrence text stays empty for any type index not listed and for a
                    // negative RecurrenceValue. The heading row below is still added in that case.
                    string weeklyList = string.Empty;
                    switch (data.Schedule.Schedule.RecurrenceTypeIndexValue)
                    {
                        // For types 0, 1 and 5, the text depends only on the recurrence type
                        // index.
                        case 0:
                        case 1:
                        case 5:
                            weeklyList = CreationScheduleData.GetRecurrenceTypeString(
                                data.Schedule.Schedule.RecurrenceTypeIndexValue);
                            break;
                        case 2:
                            // For type 2, a prefix resource is followed by the weekday name at
                            // RecurrenceValue. Only the lower bound of the index is checked.
                            if (data.Schedule.Schedule.RecurrenceValue >= 0)
                            {
                                weeklyList = Resources.Index1660 + " " +
                                             CreationScheduleData.WeeklyList[data.Schedule.Schedule.RecurrenceValue];
                            }
                            break;
                        case 3:
                            if (data.Schedule.Schedule.RecurrenceValue >= 0)
                            {
                                // Type 3 builds the same weekday text as type 2, with a different
                                // prefix resource.
                                weeklyList = Resources.Index1661 + " " +
                                             CreationScheduleData.WeeklyList[data.Schedule.Schedule.RecurrenceValue];
                            }
                            break;
                        case 4:
                            if (data.Schedule.Schedule.RecurrenceValue >= 0)
                            {
                                string day = "";
                                // For type 4, if RecurrenceValue equals the position of the
                                // Index1817 resource text in DayAndEndList, that resource is shown
                                // directly. Otherwise the list entry at RecurrenceValue is shown.
                                if (data.Schedule.Schedule.RecurrenceValue ==
                                    CreationScheduleData.DayAndEndList.IndexOf(Properties.Resources.Index1817))
                                {
                                    day = Resources.Index1817;
                                }
                                else
                                {
                                    day = CreationScheduleData.DayAndEndList[
                                        data.Schedule.Schedule.RecurrenceValue];
                                }
                                weeklyList = Resources.Index1662 + " " + day;

                            }                            
                            break;
                        case 6:
                            // Type 6 needs both indices to be non-negative. The month name and day
                            // name are joined with no separator between them.
                            if (data.Schedule.Schedule.RecurrenceValue >= 0 &&
                                data.Schedule.Schedule.RecurrenceValueSub >= 0)
                            {
                                weeklyList = Resources.Index1664 + " "
                                                                 + CreationScheduleData.MonthList[
                                                                     data.Schedule.Schedule.RecurrenceValue]
                                                                 + CreationScheduleData.DayList[
                                                                     data.Schedule.Schedule.RecurrenceValueSub];
                            }
                            break;
                    }

                    // Unlike the other headings, this bold row carries its own value: the
                    // recurrence text built above.
                    m_Items.Add(new ScheduledReportDetailViewModel
                    {
                        BoldFlag = true,
                        Item = Resources.Index1658,
                        Value = weeklyList
                    });
                }
            }

            return m_Items;
        }

        /// <summary>
        /// Get Report Format Device Information String
        /// </summary>
        /// <param name="data">Scheduled Report Data</param>
        /// <returns>Device Information String</returns>
        private string GetReportFormatDeviceInformationString(ScheduledReportData data)
        {
            string deviceInfoString = string.Empty;
            for (int i = 0; i < data.ReportFormat.DeviceInformation.Count; i++)
            {
                if (i > 0)
                {
                    deviceInfoString += ";";
                }
                deviceInfoString += ReportFormatData.DeviceInfoTable[data.ReportFormat.DeviceInformation[i]];
            }

            return deviceInfoString;
        }

        /// <summary>
        /// Get Report Format Data Colums String
        /// </summary>
        /// <param name="data">Scheduled Report Data</param>
        /// <returns>Data Colums String</returns>
        private string GetReportFormatDataColumsString(ScheduledReportData data)
        {
            string dataColumsString = string.Empty;
            for (int i = 0; i < data.ReportFormat.DataColumns.Count; i++)
            {
                if (i > 0)
                {
                    dataColumsString += ";";
                }
                dataColumsString += ReportFormatData.DataColumnTable[data.ReportFormat.DataColumns[i]].ColumnDisplayName;
            }

            return dataColumsString;
        }

        /// <summary>
        /// Get Date Range From Day String
        /// </summary>
        /// <param name="data">Scheduled Report Data</param>
        /// <returns>Date Range From Day String</returns>
        private string GetDateRangeFromDayString(ScheduledReportData data)
        {
            string dateRangeString = string.Empty;

            // A range that starts on the generation day shows fixed resource text instead of a
            // date. Otherwise FromDate is shown as a short date in the fixed culture.
            if (data.Schedule.DataRange.IsFromGenerationDay)
            {
                dateRangeString = Resources.Index382;
            }
            else
            {
                dateRangeString= data.Schedule.DataRange.FromDate.ToString("d", EDAConstants.CultureForDateTime);
            }

            return dateRangeString;
        }

        /// <summary>
        /// Get Schedule End Day String
        /// </summary>
        /// <param name="data">Scheduled Report Data</param>
        /// <returns>Schedule End Day String</returns>
        private string GetScheduleEndDayString(ScheduledReportData data)
        {
            string endDayString = string.Empty;

            // An endless schedule shows fixed resource text. Otherwise EndDay is shown as a short
            // date in the same fixed culture as the other dates.
            if (data.Schedule.Schedule.IsEndless)
            {
                endDayString = Resources.Index405;
            }
            else
            {
                endDayString = data.Schedule.Schedule.EndDay.ToString("d", EDAConstants.CultureForDateTime);
            }

            return endDayString;
        }

        #endregion
    }
}
