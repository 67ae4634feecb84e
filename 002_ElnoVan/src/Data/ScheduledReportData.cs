/*
 * Converts between the report screen's editable state and the service's report objects. Each
 * instance pairs a ReportFormatData with a ScheduleData. The constructors build both parts from
 * defaults, from another instance as a deep copy through Clone, or from a service ReportFormat and
 * Schedule. GetReportFormat, GetSchedule and GetManualReportParameter read the two parts back into
 * new ReportFormat, Schedule and ManualReportParameter objects, turning UI indexes into service
 * codes on the way. Both property setters raise PropertyChanged so bound views refresh; the
 * Schedule setter does so only when one of a few compared fields differs.
 */
using System;
using System.ComponentModel;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using ElnoVan.ViewModel;
using ElnoVan.Common;
using Microsoft.VisualBasic;
using ElnoVan.View;

namespace ElnoVan.Data
{
    /// <summary>
    /// Bindable pair of report format and schedule settings. The nested flag enums supply the
    /// integer codes that GetSchedule writes into the service Schedule.
    /// </summary>
    public class ScheduledReportData : INotifyPropertyChanged
    {
        /// <enumeration> file format index </enumeration>
        public enum ReportFileFormat
        {
            /// <summary> html </summary>
            HTML = 1,

            /// <summary> csv </summary>
            CSV = 2,

            /// <summary> pdf </summary>
            PDF = 3
        }

        /// <enumeration>value sended as RecurrenceDayOfMonth to EDAService when schedule setting In week option is End of month type </enumeration>
        public const int SERVICE_IF_VALUE_END_OF_MONTH = 99;

        /// <summary>
        /// Is none day
        /// </summary>
        public enum ScheduleEndDateFlag
        {
            /// <summary> none day </summary>
            None,
            /// <summary> end date </summary>
            SpecifiedDay
        }
        /// <summary>
        /// Generation dafe flag
        /// </summary>
        public enum ScheduleRangeFromDateFlag
        {
            /// <summary> generate day </summary>
            ReportGenerateDay,
            /// <summary> specified day </summary>
            SpecifiedDay
        }
        /// <summary>
        /// time is specify
        /// </summary>
        public enum ScheduleRangeTimeFlag
        {
            /// <summary>specify time</summary>
            SpecifiedTime,
            /// <summary>whole time</summary>
            AllDay
        }
        /// <summary>
        /// Recurrence type enum
        /// </summary>
        public enum ScheduleRecurrenceType
        {
            /// <summary> OneTime </summary>
            OneTime,
            /// <summary> Daily </summary>
            Daily,
            /// <summary> Weekly </summary>
            Weekly,
            /// <summary> Monthly </summary>
            Monthly,
            /// <summary> Biweekly </summary>
            Biweekly,
            /// <summary> Quarter Of The Year</summary>
            QuarterOfTheYear,
            /// <summary> Yearly</summary>
            Yearly,
        }
        #region variable
        /// <summary>
        /// Backing fields for the two bindable properties. The class writes them only through those
        /// properties, so change notification always runs.
        /// </summary>
        private ReportFormatData _ReportFormat;
        private ScheduleData _Schedule;
        #endregion
        #region public property

        #region report format data
        /// <summary>
        /// get/set ReportFormat data
        /// </summary>
        public ReportFormatData ReportFormat
        {
            get { return this._ReportFormat; }
            set
            {
                // Only the same instance is ignored, so assigning an object to itself raises no
                // event. Any other value is stored and announced, including null or an equal copy.
                if (ReferenceEquals(this._ReportFormat, value))
                {
                    return;
                }
                this._ReportFormat = value;
                OnPropertyChanged("ReportFormat");
            }
        }
        #endregion
        #region schedule data
        /// <summary>
        /// get/set Schedule data
        /// </summary>
        public ScheduleData Schedule
        {
            get { return _Schedule; }
            set
            {
                if (ReferenceEquals(_Schedule, value))
                {
                    return;
                }
                // Notification is raised when either side or its Email is null. Otherwise it is
                // raised only when the report name, the last or next run time, or the sender
                // string differs. The run times are compared in local time, with unset dates as
                // null.
                bool isRaisePropertyChanged = false;
                if (_Schedule == null || value == null || _Schedule.Email == null || value.Email == null)
                {
                    isRaisePropertyChanged = true;
                }
                else
                {
                    if (_Schedule.ReportName != value.ReportName ||
                        _Schedule.LastExecDateString != value.LastExecDateString ||
                        _Schedule.NextExecDateString != value.NextExecDateString ||
                        _Schedule.Email.SendersString != value.Email.SendersString)
                    {
                        isRaisePropertyChanged = true;
                    }
                }
                // The new object is stored even when no event follows, so a replacement whose
                // compared fields match changes the data without notification.
                _Schedule = value;
                if (isRaisePropertyChanged)
                {
                    OnPropertyChanged("Schedule");
                }
            }
        }
        #endregion
        #endregion

        #region constructer
        /// <summary>
        /// Starts with empty parts; the default ScheduleData has schedule id "0" and no groups.
        /// </summary>
        public ScheduledReportData()
        {
            this.ReportFormat = new ReportFormatData();
            this.Schedule = new ScheduleData();
        }

        /// <summary>
        /// Deep copy through Clone. data, its ReportFormat and its Schedule must all be non-null,
        /// because the copy constructors read their members.
        /// </summary>
        public ScheduledReportData(ScheduledReportData data)
        {
            this.Clone(data);
        }

        /// <summary>
        /// A schedule that Argument.IsNull reports as null is replaced by a default ScheduleData,
        /// so Schedule is set either way.
        /// </summary>
        public ScheduledReportData(ReportFormat format, Schedule schedule)
        {
            this.ReportFormat = new ReportFormatData(format);
            if (Argument.IsNull(schedule))
            {
                Schedule = new ScheduleData();
            }
            else
            {
                Schedule = new ScheduleData(schedule);
            }
        }

        #endregion
        #region public data access property
        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public string LastColumn
        {
            get { return string.Empty; }
        }
        #endregion
        #region public method
        /// <summary>
        /// Replaces both parts with new objects from the copy constructors; the group list is
        /// rebuilt element by element. Each assignment goes through a setter and may raise
        /// PropertyChanged.
        /// </summary>
        public void Clone(ScheduledReportData data)
        {
            this.ReportFormat = new ReportFormatData(data.ReportFormat);
            this.Schedule = new ScheduleData(data.Schedule);
        }

        /// <summary>
        /// Create model of class to implement communication with Service
        /// </summary>
        /// <returns>class model</returns>
        public ReportFormat GetReportFormat()
        {
            // Builds a new service format from the format id, the condition code mapped from the
            // report type, and the file format's ToString() text.
            ReportFormat ret = new ReportFormat();

            if (ret != null)
            {
                ret.FormatId = this.ReportFormat.ReportFormatId;
                ret.ReportCondition = ReportFormatData.GetReportConditionCode(this.ReportFormat.ReportType);
                ret.FileFormat = this.ReportFormat.FileFormat.ToString();
                // For authentication-related reports, the sort keys, sort orders, device items and
                // collected items are all left unset.
                if (!GenerateReportViewModel.IsAuthenticationRelatedSchedule(this.ReportFormat))
                {
                    // Index103 is the key SortInfoData stores when it is given no key. That key is
                    // sent as an empty sort key rather than mapped.
                    if (this.ReportFormat.PrimarySort.Key.Equals(@"Index103"))
                    {
                        ret.SortKey1 = string.Empty;
                    }
                    else
                    {
                        ret.SortKey1 = SortInfoData.GetSortKeyUiToService(this.ReportFormat.PrimarySort.Key);
                    }
                    // The order is "ASC" or "DESC" from the Ascending flag, and it is sent even
                    // when the key is empty.
                    ret.OrderBy1 = this.ReportFormat.PrimarySort.GetSortAscendingString();
                    if (this.ReportFormat.SecondarySort.Key.Equals(@"Index103"))
                    {
                        ret.SortKey2 = string.Empty;
                    }
                    else
                    {
                        ret.SortKey2 = SortInfoData.GetSortKeyUiToService(this.ReportFormat.SecondarySort.Key);
                    }
                    ret.OrderBy2 = this.ReportFormat.SecondarySort.GetSortAscendingString();

                    {
                        // Each device column becomes a DeviceItem with a 1-based Order in list
                        // order, so three entries give Orders 1, 2 and 3.
                        int total = this.ReportFormat.DeviceInformation.Count;

                        ret.DeviceItems = new DeviceItem[total];
                        for (int i = 0; i < total; i++)
                        {
                            DeviceItem item = new DeviceItem()
                            {
                                Order = i + 1,
                                item = this.ReportFormat.DeviceInformation[i],
                            };

                            ret.DeviceItems[i] = item;
                        }
                    }
                    {
                        // Collected data columns are numbered the same way; an empty list gives an
                        // empty array.
                        int total = this.ReportFormat.DataColumns.Count;

                        ret.CollectedItems = new CollectedItem[total];
                        for (int i = 0; i < total; i++)
                        {
                            CollectedItem item = new CollectedItem()
                            {
                                Order = i + 1,
                                item = this.ReportFormat.DataColumns[i],
                            };

                            ret.CollectedItems[i] = item;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Create model of class to implement communication with Service
        /// </summary>
        /// <param name="formatId">format id</param>
        /// <returns>class model</returns>
        public Schedule GetSchedule(string formatId)
        {
            // Builds the service schedule from the Schedule part. The format id comes from the
            // caller, not from ReportFormat.
            Schedule ret = new Schedule();

            if (ret != null)
            {
                ret.ScheduleId = this.Schedule.ScheduleId;
                ret.FormatId = formatId;
                {
                    // Each group id string is wrapped in a GroupId, keeping the list order.
                    int total = this.Schedule.Groups.Count;

                    ret.GroupIdList = new GroupId[total];
                    for (int i = 0; i < total; i++)
                    {
                        GroupId item = new GroupId()
                        {
                            Id = this.Schedule.Groups[i],
                        };

                        ret.GroupIdList[i] = item;
                    }
                }
                // Authentication-related reports always use the specified-range period; all others
                // map the interval index through DataRangeData.
                if (GenerateReportViewModel.IsAuthenticationRelatedSchedule(this.ReportFormat))
                {
                    ret.ReportPeriod = (int)ReportPeriodKind.SpecifiedRange;
                }
                else
                {
                    ret.ReportPeriod = (int)DataRangeData.GetReportIntervalFromIndex(this.Schedule.DataRange.IntervalIndex);
                }
                ret.DateRangePrevious = this.Schedule.DataRange.PreviousValue;
                // The span unit is the zero-based PreviousType index plus one, so index 0 is sent
                // as 1.
                ret.DateRangeSpan = this.Schedule.DataRange.PreviousType + 1;
                if (this.Schedule.DataRange.IsFromGenerationDay)
                {
                    ret.DateRangeFromFlag = (int)ScheduleRangeFromDateFlag.ReportGenerateDay;
                }
                else
                {
                    ret.DateRangeFromFlag = (int)ScheduleRangeFromDateFlag.SpecifiedDay;
                }
                ret.DateRangeFrom = this.Schedule.DataRange.FromDate;
                if (this.Schedule.DataRange.IsWholeDay)
                {
                    ret.TimeRangeFlag = (int)ScheduleRangeTimeFlag.AllDay;
                }
                else
                {
                    ret.TimeRangeFlag = (int)ScheduleRangeTimeFlag.SpecifiedTime;
                }
                // Only the hour comes from the settings; the date is today's, and minutes and
                // seconds are zero. For example, FromTime 9 gives 09:00:00 today, with no UTC
                // conversion. An hour outside 0 to 23 throws ArgumentOutOfRangeException.
                ret.TimeRangeFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this.Schedule.DataRange.FromTime, 0, 0);
                ret.TimeRangeTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this.Schedule.DataRange.ToTime, 0, 0);
                // Email delivery is chosen when enabled, otherwise a notification. The mail
                // address and subject are filled in either case.
                if (this.Schedule.Email.IsEnabled)
                {
                    ret.NotifyType = (int)NotifyTypes.SendEMail;
                }
                else
                {
                    ret.NotifyType = (int)NotifyTypes.SendNotify;
                }
                ret.Mail = new ReportMail();
                ret.Mail.Address = this.Schedule.Email.GetSendersListString();
                ret.Mail.Subject = this.Schedule.Email.Subject;
                ret.ReportName = this.Schedule.ReportName;
                ret.StartDate = this.Schedule.Schedule.StartDate;
                // An endless schedule sends the None flag, but EndDay is still copied into
                // EndDate.
                if (this.Schedule.Schedule.IsEndless)
                {
                    ret.EndDateFlag = (int)ScheduleEndDateFlag.None;
                }
                else
                {
                    ret.EndDateFlag = (int)ScheduleEndDateFlag.SpecifiedDay;
                }
                ret.EndDate = this.Schedule.Schedule.EndDay;
                // The type is translated from the UI index. The switch works on the same index: 2
                // weekly, 3 biweekly, 4 monthly, 6 yearly. Any other index sets no recurrence day.
                ret.RecurrenceType = CreationScheduleData.GetRecurrenceTypeFromIndex(this.Schedule.Schedule.RecurrenceTypeIndexValue);
                switch (this.Schedule.Schedule.RecurrenceTypeIndexValue)
                {
                    case 2:	// week
                        ret.RecurrenceDayOfWeek = this.Schedule.Schedule.RecurrenceValue;
                        break;
                    case 4: // month
                        // The day of month is the zero-based index plus one, so index 14 gives 15.
                        // The entry whose text matches the end-of-month resource is sent as 99
                        // instead.
                        ret.RecurrenceDayOfMonth = this.Schedule.Schedule.RecurrenceValue + 1;
                        if (this.Schedule.Schedule.RecurrenceValue == CreationScheduleData.DayAndEndList.IndexOf(Properties.Resources.Index1817))
                        {
                            ret.RecurrenceDayOfMonth = SERVICE_IF_VALUE_END_OF_MONTH;
                        }
                        break;
                    case 3: // Biweekly
                        ret.RecurrenceDayOfWeek = this.Schedule.Schedule.RecurrenceValue;
                        break;
                    case 6: // Yearly
                        // Encodes month and day as month*100 + day from zero-based indexes. For
                        // example, RecurrenceValue 2 and RecurrenceValueSub 14 give 3*100 + 15 =
                        // 315.
                        ret.RecurrenceDayOfYear = ((this.Schedule.Schedule.RecurrenceValue + 1)*100) + (this.Schedule.Schedule.RecurrenceValueSub+ 1);
                        break;
                }
                // Passed through unchanged from the stored schedule.
                ret.LastExecStartDate = this.Schedule.LastExecStartDate;
            }

            return ret;
        }

        /// <summary>
        /// Create model of class to implement communication with Service
        /// </summary>
        /// <returns>class model</returns>
        public ManualReportParameter GetManualReportParameter()
        {
            // Builds the parameters for a run started by hand from the same two parts. It assigns
            // the enum values directly, where GetSchedule casts them to int.
            ManualReportParameter ret = new ManualReportParameter();

            if (ret != null)
            {
                ret.FormatId = this.ReportFormat.ReportFormatId;
                ret.ReportName = this.Schedule.ReportName;
                {
                    int total = this.Schedule.Groups.Count;

                    // Group ids become subscriber GroupIds, keeping the list order.
                    ret.Subscrivers = new GroupId[total];
                    for (int i = 0; i < total; i++)
                    {
                        GroupId item = new GroupId()
                        {
                            Id = this.Schedule.Groups[i],
                        };

                        ret.Subscrivers[i] = item;
                    }
                }
                if (this.Schedule.Email.IsEnabled)
                {
                    ret.NotifyType = NotifyTypes.SendEMail;
                }
                else
                {
                    ret.NotifyType = NotifyTypes.SendNotify;
                }
                ret.MailAddress = this.Schedule.Email.GetSendersListString();
                ret.MailSubject = this.Schedule.Email.Subject;
                if (GenerateReportViewModel.IsAuthenticationRelatedSchedule(this.ReportFormat))
                {
                    ret.ReportPeriod = ReportPeriodKind.SpecifiedRange;
                }
                else
                {
                    ret.ReportPeriod = DataRangeData.GetReportIntervalFromIndex(this.Schedule.DataRange.IntervalIndex);
                }
                ret.IsTimeRangeWholeDay = this.Schedule.DataRange.IsWholeDay;
                // These times go out as UTC strings from GetTimeString, unlike the local DateTime
                // values in GetSchedule.
                ret.TimeRangeFrom = this.GetTimeString(this.Schedule.DataRange.FromTime);
                ret.TimeRangeTo = this.GetTimeString(this.Schedule.DataRange.ToTime);
                ret.DateRangePrevious = this.Schedule.DataRange.PreviousValue;
                ret.DateRangePreviousUnit = this.Schedule.DataRange.PreviousType + 1;
                ret.IsDateRangeFromGenerationDay = this.Schedule.DataRange.IsFromGenerationDay;
                ret.DateRangeFromDay = this.Schedule.DataRange.FromDate;
            }

            return ret;
        }

        /// <summary>
        /// Places the hour on today's local date, converts it to UTC and formats it as
        /// yyyyMMddTHHmmss with invariant culture. On a machine at UTC+9, hour 9 gives today's date
        /// with T000000, and hour 8 gives the previous day with T230000. An hour outside 0 to 23
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private string GetTimeString(int hour)
        {
            DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, 0, 0);
            return now.ToUniversalTime().ToString(@"yyyyMMddTHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }

        private ReportConditionCode GetReportConditionCode()
        {
            // Casts the report type index plus one to a condition code.
            return (ReportConditionCode)(this.ReportFormat.ReportType + 1); 
        }
        #endregion

        #region implement interface
        /// <summary>
        /// Raised by the ReportFormat and Schedule setters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Wraps the name in new event args; does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
