/*
 * Exposes the report creation schedule held in GenerateReportViewModel.Data.Schedule.Schedule to a
 * SpecifySchedule view. The start date and the start time are edited through two properties, and
 * each rebuilds StartDate while keeping the other half. The recurrence type decides which value
 * list and sub-list apply, and the setters raise ScheduleDescription. The description is rebuilt
 * from the current settings on every read. The view reference is used only to forward a focus
 * request.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Model;
using ElnoVan.Properties;
using ElnoVan.View;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Schedule = ElnoVan.Data.CreationScheduleData;


namespace ElnoVan.ViewModel
{
    public class SpecifyScheduleViewModel : ViewModelBase
    {
        /// <summary>
        /// This may be null. SetFocusDatePickerStartDay checks it before use.
        /// </summary>
        private SpecifySchedule View;

        public SpecifyScheduleViewModel(SpecifySchedule view)
        {
            View = view;
        }
        public CultureInfo DateTimeCulture
        {
            get
            {
                return EDAConstants.CultureForDateTime;
            }
        }

        //  ------------------------
        //  開始日プロパティ
        //  ------------------------
        public DateTime StartDate
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.Schedule.StartDate;
            }
            // Only the day comes from the picked value; hour, minute and second are kept from the
            // stored StartDate. The six-argument DateTime constructor sets milliseconds to zero
            // and Kind to Unspecified.
            set
            {
                //  時間が抜けていたので、時間を常に書き込むように修正しました。
                GenerateReportViewModel.Data.Schedule.Schedule.StartDate = new DateTime(value.Year, value.Month, value.Day,
                                                                    GenerateReportViewModel.Data.Schedule.Schedule.StartDate.Hour,
                                                                    GenerateReportViewModel.Data.Schedule.Schedule.StartDate.Minute,
                                                                    GenerateReportViewModel.Data.Schedule.Schedule.StartDate.Second);


                this.RaisePropertyChanged("ScheduleDescription");
            }
        }


        public DateTime TimeStartDateValue
        {
            get
            {
                return (GenerateReportViewModel.Data.Schedule.Schedule.StartDate);
            }
            set
            {
                // The reverse of StartDate: the stored date is kept and only the hour, minute and
                // second come from value, so any date part of value is ignored.
                DateTime time = GenerateReportViewModel.Data.Schedule.Schedule.StartDate;
                DateTime dateTime = new DateTime(time.Year, time.Month, time.Day, value.Hour, value.Minute, value.Second);
                GenerateReportViewModel.Data.Schedule.Schedule.StartDate = dateTime;
                this.RaisePropertyChanged("ScheduleDescription");
            }
        }

        public string TimeStartDateString
        {
            get
            {
                // "t" is the short time pattern of the fixed date culture. This is the time text
                // used in every description.
                return (GenerateReportViewModel.Data.Schedule.Schedule.StartDate).ToString("t", EDAConstants.CultureForDateTime);
            }
        }


        public DateTime EndDay
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.Schedule.EndDay;
            }
            set
            {
                // EndDay is stored as given, with no check against StartDate.
                GenerateReportViewModel.Data.Schedule.Schedule.EndDay = value;
                this.RaisePropertyChanged("ScheduleDescription");
            }
        }

        public List<String> RecurrenceTypeList
        {
            get
            {
                return (CreationScheduleData.RecurrenceTypeList);
            }
        }
        public int SelectedRecurrenceTypeIndexValue
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceTypeIndexValue;
            }
            set
            {
                // RecurrenceValue and RecurrenceValueSub are not reset. The stored indexes are
                // read again against whichever lists the new type selects.
                GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceTypeIndexValue = value;
                //  選択されている種類によって、選択項目を変更する
                this.RaisePropertyChanged("RecurrenceValueList");
                this.RaisePropertyChanged("RecurrenceValueSubList");
                this.RaisePropertyChanged("ScheduleDescription");
            }
        }

        public List<String> RecurrenceValueList
        {
            get
            {
                // Weekly and Monthly_Week share WeeklyList. Once, Daily, Hour and any other value
                // get a new empty list, which is why the description checks Count before indexing.
                switch (GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceTypeIndexValue)
                {
                    case Schedule.RecurrenceType.Weekly:
                        return CreationScheduleData.WeeklyList;
                    case Schedule.RecurrenceType.Monthly_Day:
                        return CreationScheduleData.DayAndEndList;
                    case Schedule.RecurrenceType.Monthly_Week:
                        return CreationScheduleData.WeeklyList;
                    case Schedule.RecurrenceType.Monthly_Month:
                        return CreationScheduleData.MonthList;
                }
                return new List<String>();
            }
        }
        public int SelectedRecurrenceValue
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceValue;
            }
            set
            {
                GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceValue = value;
                this.RaisePropertyChanged("ScheduleDescription");
            }
        }

        public List<String> RecurrenceValueSubList
        {
            get
            {
                //  Monthの場合はサブリストを使用する
                if (GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceTypeIndexValue == Schedule.RecurrenceType.Monthly_Month)
                    return (CreationScheduleData.DayList);
                return new List<String>();
            }
        }
        //  月単位の場合のサブリストを使用しない場合は-1
        public int SelectedRecurrenceValueSub
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceValueSub;
            }
            set
            {
                //  月単位の場合のサブリストを使用
                if (this.SelectedRecurrenceTypeIndexValue == Schedule.RecurrenceType.Monthly_Month)
                {
                    if (value >= 0)
                    {
                        GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceValueSub = value;
                        this.RaisePropertyChanged("ScheduleDescription");
                    }
                }
                else//使用しない
                {
                    GenerateReportViewModel.Data.Schedule.Schedule.RecurrenceValueSub = value;
                    this.RaisePropertyChanged("ScheduleDescription");
                }
            }
        }


        //  -------------------------------------------------------
        //  スケジュール説明文を作成して取得
        //  -------------------------------------------------------
        public string ScheduleDescription
        {
            get
            {
                string description = "";
                // The start date in the short date pattern of the fixed culture. It is the first
                // argument of every format below.
                string dateString = this.StartDate.ToString("d", EDAConstants.CultureForDateTime);

                switch (this.SelectedRecurrenceTypeIndexValue)
                {
                    case Schedule.RecurrenceType.Once:
                        description = string.Format(Resources.Index1750, dateString, this.TimeStartDateString);
                        break;
                    case Schedule.RecurrenceType.Daily:
                        // The type index also serves as the position in RecurrenceTypeList, so the
                        // two must stay in the same order.
                        description = string.Format(Resources.Index1595, dateString, RecurrenceTypeList[this.SelectedRecurrenceTypeIndexValue], this.TimeStartDateString);
                        break;
                    case Schedule.RecurrenceType.Weekly:
                    case Schedule.RecurrenceType.Monthly_Week:
                        // Without a list or with a negative selection, the description stays an
                        // empty string.
                        if (RecurrenceValueList.Count > 0 && this.SelectedRecurrenceValue >= 0)
                        {

                            description = string.Format(Resources.Index1843,
                                dateString,
                                RecurrenceTypeList[this.SelectedRecurrenceTypeIndexValue],
                                RecurrenceValueList[this.SelectedRecurrenceValue], this.TimeStartDateString);
                        }
                        break;
                    case Schedule.RecurrenceType.Monthly_Day:
                        if (RecurrenceValueList.Count > 0 && this.SelectedRecurrenceValue >= 0)
                        {
                            // The last-day wording is chosen by comparing display text. This works
                            // only while DayAndEndList holds exactly the Index1817 string.
                            if (RecurrenceValueList[this.SelectedRecurrenceValue] == Resources.Index1817)//"末日"
                            {
                                description = string.Format(Resources.Index1844, dateString, this.TimeStartDateString);
                            }
                            else
                            {
                                description = string.Format(Resources.Index1845, dateString, RecurrenceValueList[this.SelectedRecurrenceValue], this.TimeStartDateString);
                            }
                        }
                        break;
                    case Schedule.RecurrenceType.Hour:
                        description = string.Format(Resources.Index1846, dateString, this.TimeStartDateString);
                        break;
                    case Schedule.RecurrenceType.Monthly_Month:
                        // Only the signs of the indexes are checked here, not the list counts,
                        // before MonthList and DayList are indexed.
                        if (this.SelectedRecurrenceValue >= 0 && this.SelectedRecurrenceValueSub >= 0)
                        {
                            description = string.Format(Resources.Index1847, dateString, RecurrenceValueList[this.SelectedRecurrenceValue], RecurrenceValueSubList[this.SelectedRecurrenceValueSub], this.TimeStartDateString);
                        }
                        break;
                }
                // A type that matches no case returns an empty string.
                return (description);
            }
        }


        //  -----------------------------------------
        //  Control Command
        //  -----------------------------------------
        //  初期化タイミングの問題でフォーカス移動メソッドにした
        public void SetFocusDatePickerStartDay()
        {
            // With a null view the call does nothing.
            if (this.View != null)
            {
                this.View.SetFocusDatePickerStartDay();
            }
        }
    }


}
