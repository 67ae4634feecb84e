/*
 * Shows and edits one DataCollection and one TimerSetting for an options page. The constructor
 * copies each stored value into a bindable property, and each value setter writes a changed value
 * straight back into those same objects and calls OptionSettings.GetInstance().NotifyChanged().
 * Count boxes are clamped as they are typed, collect times are stored as time-of-day strings, and
 * the update interval is kept as a DateTime on a fixed base date so a time picker can edit it.
 * UpdateType, UpdateByTimer and UpdateByDow keep a radio pair and two enable flags in step.
 * SetView lets the interval setter tell picker input from spin input, and CanTransit returns false
 * at the first out-of-range value, flagging the matching count box for focus.
 */
using ElnoVan.Common;
using ElnoVan.View;
using ElnoVan.ViewModel.Option;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace ElnoVan.ViewModel.SubViewModel
{
    /// <summary>
    /// 「オプション」の「データ収集設定」のデータ管理を実装した
    /// ビューモデルのクラス
    /// </summary>
    class OptionDataCollectionPageViewModel : OptionViewModelBase
    {
        #region constructor

        /// <summary>
        /// 表示データを指定する付きのコンストラクタ
        /// </summary>
        /// <param name="setting">
        /// データ収集設定
        /// </param>
        /// <param name="timer">
        /// 更新タイマー設定
        /// </param>
        public OptionDataCollectionPageViewModel(DataCollection setting, TimerSetting timer)
        {
            // Set once here and only read back through the public getter.
            DateTimeCulture = EDAConstants.CultureForDateTime;

            // Must be assigned before the property assignments below, because each of those
            // setters compares against and writes into _DataCollection.
            _DataCollection = setting;

            // Stored flags are ints, and any nonzero value reads as true. The setter then compares
            // against 1, so a stored 2 is rewritten as 1 and raises NotifyChanged. A stored 0
            // matches the default false field, so the setter returns at once and nothing is
            // written.
            IsCollectDeviceUsage = (_DataCollection.CollectDeviceUsage != 0);
            IsCollectSupplyUsage = (_DataCollection.CollectSupplyUsage != 0);
            IsCollectAccessary = (_DataCollection.CollectAccessary != 0);
            IsCollectHourlyPeak = (_DataCollection.CollectHourlyPeak != 0);
            // Taken once so that every fallback time below uses the same date.
            var now = DateTime.Now;
            try
            {
                // DateTime.Parse on a time-only string such as "13:00:00" gives today's date at
                // that time. Only TimeOfDay is written back, so the date never reaches the
                // settings. If the stored text was "13:00", the setter rewrites it as "13:00:00"
                // and raises NotifyChanged.
                TimeDeviceUsageValue = DateTime.Parse(_DataCollection.DeviceUsageCollectTime);
            }
            catch (Exception ex)
            {
                // A null, empty or unparsable stored time is logged to the console and replaced by
                // 13:00 today. The setter then writes that back as "13:00:00".
                Console.WriteLine("Device Usage Collect Time Parse Error: " + ex.ToString());
                TimeDeviceUsageValue = new DateTime(now.Year, now.Month, now.Day, 13, 0, 0);// default value.
            }
            try
            {
                TimeSupplyUsageValue = DateTime.Parse(_DataCollection.SupplyUsageCollectTime);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Supply Usage Collect Time Parse Error: " + ex.ToString());
                TimeSupplyUsageValue = new DateTime(now.Year, now.Month, now.Day, 13, 0, 0);// default value.
            }
            // Same parse-or-fallback as the two times above; a failure here also stores
            // "13:00:00".
            try
            {
                TimeAccessoryValue = DateTime.Parse(_DataCollection.AccessaryCollectTime);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Accessary Collect Time Parse Error: " + ex.ToString());
                TimeAccessoryValue = new DateTime(now.Year, now.Month, now.Day, 13, 0, 0);// default value.
            }
            // Setting the text runs the 1–5 clamp in the setter, so a stored 7 is shown as "5" and
            // KeepDataStore is rewritten to 5.
            YearsSurveyData = _DataCollection.KeepDataStore.ToString();
            // Read after the setter above, so it holds the stored count after any clamp, not the
            // raw loaded number.
            OldYearsSurveyData = _DataCollection.KeepDataStore;

            // Same clamp as above, applied to KeepReport.
            YearsReports = _DataCollection.KeepReport.ToString();
            OldYearsReports = _DataCollection.KeepReport;

            // Runs the 1–365 clamp, so a stored 0 becomes "1" and KeepLog is rewritten to 1.
            DaysLogs = _DataCollection.KeepLog.ToString();
            OldDaysLogs = _DataCollection.KeepLog;

            // Assigned before any interval, weekday or type property, because those setters read
            // and write _TimerSetting.
            _TimerSetting = timer;
            TimeSpan ts;
            // An interval text that TimeSpan.TryParse cannot read falls back to one hour.
            if (TimeSpan.TryParse(_TimerSetting.TimerInterval, out ts) == false)
                ts = new TimeSpan(1, 0, 0);
            // Adding the span to the base date lets the picker edit it as a time of day. m_View is
            // still null here, so an out-of-range span is clamped rather than dropped: "00:00:00"
            // becomes 00:01 and is written back as "00:01:00". "1.02:00:00" lies past base+23:59,
            // so only its 02:00 time of day is kept and stored as "02:00:00".
            UpdateIntervalTime = IntervalTimeBase.Add(ts);

            // Weekday flags are copied as they are; no 0/1 check is made here or in the setters.
            UpdateOnMonday = _TimerSetting.SetOnMonday;
            UpdateOnTuesday = _TimerSetting.SetOnTuesday;
            UpdateOnWednesday = _TimerSetting.SetOnWednesday;
            UpdateOnThursday = _TimerSetting.SetOnThursday;
            UpdateOnFriday = _TimerSetting.SetOnFriday;
            UpdateOnSaturday = _TimerSetting.SetOnSaturday;
            UpdateOnSunday = _TimerSetting.SetOnSunday;


            try
            {
                // Same parse-or-fallback as the collect times, but the fallback is 09:00 today,
                // stored back as "09:00:00".
                UpdateDowTimeValue = DateTime.Parse(_TimerSetting.DayOfTheWeekTime);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Day of the Week Collect Time Parse Error: " + ex.ToString());
                UpdateDowTimeValue = new DateTime(now.Year, now.Month, now.Day, 9, 0, 0);// default value.
            }

            // Set after the interval and weekday values. The UpdateType setter has no equality
            // guard, so this always sets the radio pair and enable flags, even when TimerOrDay
            // already matches.
            UpdateType = _TimerSetting.TimerOrDay;
            // Chosen once during construction; nothing here recolours the group if
            // EDAConstants.IsReportTaskEnable changes later.
            if (IsEnableReportSetting)
            {
                ReportGroupForeground = SystemColors.MenuTextBrush;
            }
            else
            {
                ReportGroupForeground = SystemColors.GrayTextBrush;
            }
        }

        #endregion constructor

        #region memberValue

        /// <summary>
        /// 同時ページのビューのメンバー変数初期化
        /// </summary>
        /// <param name="view"></param>
        public void SetView(OptionDataCollectionPage view)
        {
            // Supplies the picker state that the UpdateIntervalTime setter reads for out-of-range
            // values.
            m_View = view;
        }

        /// <summary>
        /// Range for the three collect times in CanTransit. The lower bound is zero and TimeOfDay
        /// is never negative, so only a time past 23:59:00, such as 23:59:30, fails.
        /// </summary>
        private static TimeSpan MIN_TIMESPAN = new TimeSpan(0, 0, 0);
        private static TimeSpan MAX_TIMESPAN = new TimeSpan(23, 59, 00);
        /// <summary>
        /// Interval limits as offsets from IntervalTimeBase. They are used both for clamping in the
        /// UpdateIntervalTime setter and for the check in CanTransit.
        /// </summary>
        private static TimeSpan MIN_UPDATE_INTERVAL = new TimeSpan(0, 1, 0);
        private static TimeSpan MAX_UPDATE_INTERVAL = new TimeSpan(23, 59, 00);
        /// <summary>
        /// Weekday time limits, used only by CanTransit.
        /// </summary>
        private static TimeSpan MIN_DOW_TIME = new TimeSpan(0, 0, 0);
        private static TimeSpan MAX_DOW_TIME = new TimeSpan(23, 59, 00);
        /// <summary>
        /// Reset texts parsed with DateTime.Parse in ExecuteFactoryReset, so they land on today's
        /// date at those times.
        /// </summary>
        private const string FACTORY_RESET_COLLECT_TIME = "13:00:00";
        private const string FACTORY_RESET_UPDATE_TIME = "9:00:00";

        /// <summary>
        /// Settings objects shared with the caller. Each value setter writes into them as soon as a
        /// bound value changes.
        /// </summary>
        private DataCollection _DataCollection;
        private TimerSetting _TimerSetting;

        /// <summary>
        /// Null until SetView is called; while it is null, the interval setter clamps out-of-range
        /// values instead of ignoring them.
        /// </summary>
        private OptionDataCollectionPage m_View = null;
        private Brush _ReportGroupForeground = null;
        /// <summary>
        /// Device Usage Value
        /// </summary>
        private bool _IsCollectDeviceUsage = false;

        /// <summary>
        /// Supply Usage Value
        /// </summary>
        private bool _IsCollectSupplyUsage = false;

        /// <summary>
        /// Accessary Value
        /// </summary>
        private bool _IsCollectAccessary = false;

        /// <summary>
        /// Hourly Peak Value
        /// </summary>
        private bool _IsCollectHourlyPeak = false;

        /// <summary>
        /// Device Usage Collect Time
        /// </summary>
        private DateTime _TimeDeviceUsageValue;

        /// <summary>
        /// Supply Usage Collect Time
        /// </summary>
        private DateTime _TimeSupplyUsageValue;

        /// <summary>
        /// Accessary Collect Time
        /// </summary>
        private DateTime _TimeAccessoryValue;

        /// <summary>
        /// Public copies of the three counts as loaded, set once in the constructor. None of the
        /// setters here updates them.
        /// </summary>
        public int OldYearsSurveyData = 0;
        private string _YearsSurveyData;
        public int OldYearsReports = 0;
        private string _YearsReports;
        public int OldDaysLogs = 0;
        private string _DaysLogs;

        /// <summary>
        /// Backing fields for the enable flags and radio pair; UpdateType writes _UpdateByTimer and
        /// _UpdateByDow directly.
        /// </summary>
        private int _IsEnableUpdateInterval;
        private int _IsEnableUpdateDoW;
        private int _UpdateByTimer;
        private int _UpdateByDow;
        private int _UpdateType;
        /// <summary>
        /// Fixed base date for UpdateIntervalTime. Only the offset from it, read as a time of day,
        /// is stored in the settings.
        /// </summary>
        private DateTime IntervalTimeBase = new DateTime(2016, 11, 1, 0, 0, 0);
        private DateTime _UpdateIntervalTime;
        private DateTime _UpdateDowTimeValue;
        private int _UpdateOnMonday;
        private int _UpdateOnTuesday;
        private int _UpdateOnWednesday;
        private int _UpdateOnThursday;
        private int _UpdateOnFriday;
        private int _UpdateOnSaturday;
        private int _UpdateOnSunday;
        #endregion memberValue

        #region Binded Member Value

        /// <summary>
        /// Use a report setting task
        /// </summary>
        public bool IsEnableReportSetting
        {
            get
            {
                // Read on every get, but the constructor uses it only once to pick the brush.
                return EDAConstants.IsReportTaskEnable;
            }
        }

        /// <summary>
        /// 有効状態デバイスストロークカラー
        /// </summary>
        public Brush ReportGroupForeground
        {
            get
            {
                return _ReportGroupForeground;
            }
            set
            {
                // Equal brushes are ignored so the view is not told of a change that did not
                // happen.
                if (_ReportGroupForeground == value)
                {
                    return;
                }
                _ReportGroupForeground = value;
                RaisePropertyChanged("ReportGroupForeground");
            }
        }

        public CultureInfo DateTimeCulture { get; private set; }

        /// <summary>
        /// Device Usage 取得有効設定用プロパティ
        /// <para>
        /// true: 有効(1) false: 無効(0)
        /// </para>
        /// </summary>
        public bool IsCollectDeviceUsage
        {
            get
            {
                return _IsCollectDeviceUsage;
            }
            set
            {
                if (_IsCollectDeviceUsage == value)
                {
                    return;
                }
                _IsCollectDeviceUsage = value;
                var val = value ? 1 : 0;
                // Only a real change in the stored 0/1 value raises NotifyChanged; the view notice
                // below is raised either way.
                if (_DataCollection.CollectDeviceUsage != val)
                {
                    _DataCollection.CollectDeviceUsage = val;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("IsCollectDeviceUsage");
            }
        }

        /// <summary>
        ///  Supply Usage 取得有効設定用プロパティ
        /// <para>
        /// true: 有効(1) false: 無効(0)
        /// </para>
        /// </summary>
        public bool IsCollectSupplyUsage
        {
            get
            {
                return _IsCollectSupplyUsage;
            }
            set
            {
                if (_IsCollectSupplyUsage == value)
                {
                    return;
                }
                _IsCollectSupplyUsage = value;
                var val = value ? 1 : 0;
                if (_DataCollection.CollectSupplyUsage != val)
                {
                    _DataCollection.CollectSupplyUsage = val;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("IsCollectSupplyUsage");
            }
        }

        /// <summary>
        ///  Accessary 取得有効設定用プロパティ
        /// <para>
        /// true: 有効(1) false: 無効(0)
        /// </para>
        /// </summary>
        public bool IsCollectAccessary
        {
            get
            {
                return _IsCollectAccessary;
            }
            set
            {
                if (_IsCollectAccessary == value)
                {
                    return;
                }
                _IsCollectAccessary = value;
                var val = value ? 1 : 0;
                if (_DataCollection.CollectAccessary != val)
                {
                    _DataCollection.CollectAccessary = val;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("IsCollectAccessary");
            }
        }

        /// <summary>
        ///  Hourly Peak 取得有効設定用プロパティ
        /// <para>
        /// true: 有効(1) false: 無効(0)
        /// </para>
        /// </summary>
        public bool IsCollectHourlyPeak
        {
            get
            {
                return _IsCollectHourlyPeak;
            }
            set
            {
                if (_IsCollectHourlyPeak == value)
                {
                    return;
                }
                _IsCollectHourlyPeak = value;
                var val = value ? 1 : 0;
                if (_DataCollection.CollectHourlyPeak != val)
                {
                    _DataCollection.CollectHourlyPeak = val;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("IsCollectHourlyPeak");
            }
        }

        /// <summary>
        /// Device Usage Collect Time プロパティ
        /// </summary>
        public DateTime TimeDeviceUsageValue
        {
            get
            {
                return _TimeDeviceUsageValue;
            }
            set
            {
                if (_TimeDeviceUsageValue == value)
                {
                    return;
                }
                _TimeDeviceUsageValue = value;
                // Compared as TimeSpan text such as "13:00:00", so a stored "13:00" differs and is
                // rewritten in that form.
                if (_DataCollection.DeviceUsageCollectTime != _TimeDeviceUsageValue.TimeOfDay.ToString())
                {
                    _DataCollection.DeviceUsageCollectTime = _TimeDeviceUsageValue.TimeOfDay.ToString();
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("TimeDeviceUsageValue");
            }
        }

        /// <summary>
        /// Supply Usage Collect Time プロパティ
        /// </summary>
        public DateTime TimeSupplyUsageValue
        {
            get
            {
                return _TimeSupplyUsageValue;
            }
            set
            {
                if (_TimeSupplyUsageValue == value)
                {
                    return;
                }
                _TimeSupplyUsageValue = value;
                // Same time-of-day text compare and write as the device usage time.
                if (_DataCollection.SupplyUsageCollectTime != _TimeSupplyUsageValue.TimeOfDay.ToString())
                {
                    _DataCollection.SupplyUsageCollectTime = _TimeSupplyUsageValue.TimeOfDay.ToString();
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("TimeSupplyUsageValue");
            }
        }

        /// <summary>
        /// Accessory Collect Time プロパティ
        /// </summary>
        public DateTime TimeAccessoryValue
        {
            get
            {
                return _TimeAccessoryValue;
            }
            set
            {
                if (_TimeAccessoryValue == value)
                {
                    return;
                }
                _TimeAccessoryValue = value;
                // Same time-of-day text compare and write, into AccessaryCollectTime.
                if (_DataCollection.AccessaryCollectTime != _TimeAccessoryValue.TimeOfDay.ToString())
                {
                    _DataCollection.AccessaryCollectTime = _TimeAccessoryValue.TimeOfDay.ToString();
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("TimeAccessoryValue");
            }
        }

        /// <summary>
        /// Years of Survey Data 年数（テキストボックス同期用）
        /// </summary>
        public string YearsSurveyData
        {
            get
            {
                return _YearsSurveyData;
            }
            set
            {
                if (_YearsSurveyData == value)
                {
                    return;
                }
                _YearsSurveyData = value;
                int val;
                // For example, "7" is stored as 5 and shown as "5", and "0" or "-2" becomes 1.
                // Text that is not an integer, such as empty text or letters, is kept as typed
                // while KeepDataStore keeps its old value, and NotifyChanged is still raised.
                if (int.TryParse(value, out val))
                {
                    if (5 < val)
                    {
                        val = 5;
                        _YearsSurveyData = "5";
                    }
                    else if (val < 1)
                    {
                        val = 1;
                        _YearsSurveyData = "1";
                    }
                    if (_DataCollection.KeepDataStore != val)
                    {
                        _DataCollection.KeepDataStore = val;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                }
                else
                {
                    OptionSettings.GetInstance().NotifyChanged();
                }
                // Raised after any clamp so the box shows the clamped text rather than what was
                // typed.
                RaisePropertyChanged("YearsSurveyData");
            }
        }

        /// <summary>
        /// Years of Reports 年数（テキストボックス同期用）
        /// </summary>
        public string YearsReports
        {
            get
            {
                return _YearsReports;
            }
            set
            {
                if (_YearsReports == value)
                {
                    return;
                }
                _YearsReports = value;
                int val;
                // Same 1–5 clamp and not-a-number handling as YearsSurveyData, applied to
                // KeepReport.
                if (int.TryParse(value, out val))
                {
                    if (5 < val)
                    {
                        val = 5;
                        _YearsReports = "5";
                    }
                    else if (val < 1)
                    {
                        val = 1;
                        _YearsReports = "1";
                    }
                    if (_DataCollection.KeepReport != val)
                    {
                        _DataCollection.KeepReport = val;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                }
                else
                {
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("YearsReports");
            }
        }

        /// <summary>
        /// Days of Logs
        /// </summary>
        public string DaysLogs
        {
            get
            {
                return _DaysLogs;
            }
            set
            {
                if (_DaysLogs == value)
                {
                    return;
                }
                _DaysLogs = value;
                int val;
                // Clamped to 1–365: "400" becomes 365 and "0" becomes 1. Other non-integer text is
                // kept as typed, with KeepLog left unchanged.
                if (int.TryParse(value, out val))
                {
                    if (365 < val)
                    {
                        val = 365;
                        _DaysLogs = "365";
                    }
                    else if (val < 1)
                    {
                        val = 1;
                        _DaysLogs = "1";
                    }
                    if (_DataCollection.KeepLog != val)
                    {
                        _DataCollection.KeepLog = val;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                }
                else
                {
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("DaysLogs");
            }
        }

        /// <summary>
        /// 更新時間入力用スピン状態反映用プロパティ
        /// </summary>
        public int IsEnableUpdateInterval
        {
            get
            {
                return _IsEnableUpdateInterval;
            }
            set
            {
                // No equality guard, so each set raises the notice even for the same value.
                _IsEnableUpdateInterval = value;
                RaisePropertyChanged("IsEnableUpdateInterval");
            }
        }

        /// <summary>
        /// Day of the week Collect Time入力用スピン状態反映用プロパティ
        /// </summary>
        public int IsEnableUpdateDoW
        {
            get
            {
                return _IsEnableUpdateDoW;
            }
            set
            {
                _IsEnableUpdateDoW = value;
                RaisePropertyChanged("IsEnableUpdateDoW");
            }
        }
        /// <summary>
        /// Update Once a Day プロパティ
        /// true: 時刻ごと false: 曜日ごと
        /// </summary>
        public int UpdateByTimer
        {
            get
            {
                return _UpdateByTimer;
            }
            set
            {
                if (_UpdateByTimer == value)
                {
                    return;
                }
                // A change to any value, not only to 1, selects type 0. UpdateType writes
                // _UpdateByTimer and _UpdateByDow directly, so its own updates do not come back
                // through this setter.
                _UpdateByTimer = value;
                UpdateType = 0;
            }
        }

        /// <summary>
        /// Update on the day of the week プロパティ
        /// true: 時刻ごと false: 曜日ごと
        /// </summary>
        public int UpdateByDow
        {
            get
            {
                return _UpdateByDow;
            }
            set
            {
                if (_UpdateByDow == value)
                {
                    return;
                }
                _UpdateByDow = value;
                // As with UpdateByTimer, any change of value selects type 1.
                UpdateType = 1;
            }
        }

        /// <summary>
        /// Update Type プロパティ
        /// 0:Every time 1:Day of the week
        /// </summary>
        public int UpdateType
        {
            get
            {
                return _UpdateType;
            }
            set
            {
                // No equality guard, so each call reapplies the radio pair and enable flags and
                // compares against TimerOrDay.
                _UpdateType = value;
                if (_TimerSetting.TimerOrDay != value)
                {
                    _TimerSetting.TimerOrDay = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                // 0 enables the interval picker and 1 enables the weekday time. Any other value
                // clears both radio flags and disables both inputs.
                if (_UpdateType == 0)
                {
                    _UpdateByTimer = 1;
                    _UpdateByDow = 0;
                    RaisePropertyChanged("UpdateByTimer");
                    RaisePropertyChanged("UpdateByDow");
                    IsEnableUpdateInterval = 1;
                    IsEnableUpdateDoW = 0;
                }
                else if (_UpdateType == 1)
                {
                    _UpdateByTimer = 0;
                    _UpdateByDow = 1;
                    RaisePropertyChanged("UpdateByTimer");
                    RaisePropertyChanged("UpdateByDow");
                    IsEnableUpdateInterval = 0;
                    IsEnableUpdateDoW = 1;
                }
                else
                {
                    _UpdateByTimer = 0;
                    _UpdateByDow = 0;
                    RaisePropertyChanged("UpdateByTimer");
                    RaisePropertyChanged("UpdateByDow");
                    IsEnableUpdateInterval = 0;
                    IsEnableUpdateDoW = 0;
                }
            }
        }

        /// <summary>
        /// Update Interval Value Data Source
        /// </summary>
        /// <remarks>
        /// 初期値は 「 2016/11/01 00:00:00」
        /// 必ず、日付が「00:00:00」になるように制御する
        /// 蛇足であるが、DateTimeはかなり重い処理なので
        /// TimeSpanで処理するほうが高速になる。
        /// </remarks>
        public DateTime UpdateIntervalTime
        {
            get
            {
                return _UpdateIntervalTime;
            }
            set
            {
                if (_UpdateIntervalTime == value)
                {
                    return;
                }
                // The valid range is base+00:01 through base+23:59. A spin past 23:59 lands on the
                // next day, and a spin below 00:01 lands on 00:00; both fall outside the range.
                if (value < IntervalTimeBase.Add(MIN_UPDATE_INTERVAL) ||
                    IntervalTimeBase.Add(MAX_UPDATE_INTERVAL) < value)
                {
                    // With no view, or while the picker is open, the value is clamped by its time
                    // of day: base+00:00 becomes base+00:01, and 00:30 on the next day becomes
                    // base+00:30. A spin step with the picker closed is ignored, leaving the old
                    // value and raising no notice.
                    if (m_View == null || m_View.updateTimePicker.IsOpen)
                    {
                        // 入力時間検査で範囲外になっていたら
                        // 範囲内の値を設定する
                        var tod = value.TimeOfDay;
                        if (tod < MIN_UPDATE_INTERVAL)
                            tod = MIN_UPDATE_INTERVAL;
                        else if (MAX_UPDATE_INTERVAL < tod)
                            tod = MAX_UPDATE_INTERVAL;
                        _UpdateIntervalTime = IntervalTimeBase.Add(tod);
                    }
                    else
                    {
                        // スピンで範囲外になっていたら
                        // やったことにしない。
                        return;
                    }
                }
                else
                {
                    _UpdateIntervalTime = value;
                }
                // Stored as 24-hour text in the invariant culture, so base+01:00 gives "01:00:00".
                // This is the form TimeSpan.TryParse reads back in the constructor.
                var val = _UpdateIntervalTime.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                if (_TimerSetting.TimerInterval != val)
                {
                    _TimerSetting.TimerInterval = val;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                // Raised after a clamp too, so the picker shows the clamped value.
                RaisePropertyChanged("UpdateIntervalTime");
            }
        }

        /// <summary>
        /// Day of the week Collect Time Value プロパティ
        /// </summary>
        public DateTime UpdateDowTimeValue
        {
            get
            {
                return _UpdateDowTimeValue;
            }
            set
            {
                if (_UpdateDowTimeValue == value)
                {
                    return;
                }
                _UpdateDowTimeValue = value;
                // Stored as time-of-day text only, like the collect times; the date part is
                // dropped.
                if (_TimerSetting.DayOfTheWeekTime != _UpdateDowTimeValue.TimeOfDay.ToString())
                {
                    _TimerSetting.DayOfTheWeekTime = _UpdateDowTimeValue.TimeOfDay.ToString();
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateDowTimeValue");
            }
        }

        /// <summary>
        /// Update on Monday プロパティ
        /// 設定データは Checkの0／1
        /// </summary>
        public int UpdateOnMonday
        {
            get
            {
                return _UpdateOnMonday;
            }
            set
            {
                if (_UpdateOnMonday == value)
                {
                    return;
                }
                _UpdateOnMonday = value;
                // The bound int is stored unchanged, so a value other than 0 or 1 would pass
                // through as it is.
                if (_TimerSetting.SetOnMonday != value)
                {
                    _TimerSetting.SetOnMonday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnMonday");
            }
        }

        /// <summary>
        /// Update on Tuesday プロパティ
        /// 設定データは Checkの0／1
        /// </summary>
        public int UpdateOnTuesday
        {
            get
            {
                return _UpdateOnTuesday;
            }
            set
            {
                if (_UpdateOnTuesday == value)
                {
                    return;
                }
                _UpdateOnTuesday = value;
                if (_TimerSetting.SetOnTuesday != value)
                {
                    _TimerSetting.SetOnTuesday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnTuesday");
            }
        }

        /// <summary>
        /// Update on Wednesday プロパティ
        /// 設定データは Checkの0／1
        /// </summary>
        public int UpdateOnWednesday
        {
            get
            {
                return _UpdateOnWednesday;
            }
            set
            {
                if (_UpdateOnWednesday == value)
                {
                    return;
                }
                _UpdateOnWednesday = value;
                if (_TimerSetting.SetOnWednesday != value)
                {
                    _TimerSetting.SetOnWednesday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnWednesday");
            }
        }

        /// <summary>
        /// Update on Thursday プロパティ
        /// 設定データは Checkの0／1
        /// </summary>
        public int UpdateOnThursday
        {
            get
            {
                return _UpdateOnThursday;
            }
            set
            {
                if (_UpdateOnThursday == value)
                {
                    return;
                }
                _UpdateOnThursday = value;
                if (_TimerSetting.SetOnThursday != value)
                {
                    _TimerSetting.SetOnThursday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnThursday");
            }
        }

        /// <summary>
        /// Update on Friday プロパティ
        /// 設定データは Checkの0／1
        /// </summary>
        public int UpdateOnFriday
        {
            get
            {
                return _UpdateOnFriday;
            }
            set
            {
                if (_UpdateOnFriday == value)
                {
                    return;
                }
                _UpdateOnFriday = value;
                if (_TimerSetting.SetOnFriday != value)
                {
                    _TimerSetting.SetOnFriday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnFriday");
            }
        }

        /// <summary>
        /// Update on Saturday プロパティ
        /// 設定データは Checkの0／1
        /// </summary>
        public int UpdateOnSaturday
        {
            get
            {
                return _UpdateOnSaturday;
            }
            set
            {
                if (_UpdateOnSaturday == value)
                {
                    return;
                }
                _UpdateOnSaturday = value;
                if (_TimerSetting.SetOnSaturday != value)
                {
                    _TimerSetting.SetOnSaturday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnSaturday");
            }
        }

        /// <summary>
        /// Update on Sunday プロパティ
        /// 設定データは Checkの0／1
        /// </summary>
        public int UpdateOnSunday
        {
            get
            {
                return _UpdateOnSunday;
            }
            set
            {
                if (_UpdateOnSunday == value)
                {
                    return;
                }
                _UpdateOnSunday = value;
                if (_TimerSetting.SetOnSunday != value)
                {
                    _TimerSetting.SetOnSunday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnSunday");
            }
        }

        /// <summary>
        /// 初期値に戻すコマンド（ビューのバインドはここ）
        /// </summary>
        private ICommand _FactoryReset = null;
        public ICommand FactoryReset
        {
            get
            {
                if (_FactoryReset == null)
                {
                    // Created on first read and reused after that. Only an execute delegate is
                    // passed, and the command parameter is ignored.
                    _FactoryReset = new RelayCommand(parameter => ExecuteFactoryReset());
                }
                return _FactoryReset;
            }
        }

        /// <summary>
        /// 初期値に戻すコマンドの実装
        /// </summary>
        private void ExecuteFactoryReset()
        {
            // Each reset goes through the property setters, so only values that differ are written
            // to the settings and raise NotifyChanged.
            TimeDeviceUsageValue = DateTime.Parse(FACTORY_RESET_COLLECT_TIME);
            TimeSupplyUsageValue = DateTime.Parse(FACTORY_RESET_COLLECT_TIME);
            TimeAccessoryValue = DateTime.Parse(FACTORY_RESET_COLLECT_TIME);
            IsCollectDeviceUsage = true;
            IsCollectSupplyUsage = true;
            IsCollectAccessary = true;
            IsCollectHourlyPeak = true;
            YearsSurveyData = "2";
            YearsReports = "2";
            DaysLogs = "30";
            // Set before the interval so the radio pair and input enable flags switch first. The
            // reset interval of one hour is stored as "01:00:00".
            UpdateType = 0; // Every Time
            UpdateIntervalTime = IntervalTimeBase.Add(new TimeSpan(1, 0, 0));
            // All weekday flags are cleared, which matches type 0 where the weekday time is not
            // used.
            UpdateOnMonday = 0;
            UpdateOnTuesday = 0;
            UpdateOnWednesday = 0;
            UpdateOnThursday = 0;
            UpdateOnFriday = 0;
            UpdateOnSaturday = 0;
            UpdateOnSunday = 0;
            // Parses to 09:00 today and is stored as "09:00:00".
            UpdateDowTimeValue = DateTime.Parse(FACTORY_RESET_UPDATE_TIME);
        }

        /// <summary>
        /// Years of Survey Dataのフォーカス状態連動用。
        /// </summary>
        private bool _IsYearsSurveyDataFocused = false;
        public bool IsYearsSurveyDataFocused
        {
            get
            {
                return _IsYearsSurveyDataFocused;
            }
            set
            {
                if (_IsYearsSurveyDataFocused == value)
                {
                    return;
                }
                // Only a real change raises the notice. CanTransit sets this to true on a bad
                // count; if it is already true, setting it again raises nothing.
                _IsYearsSurveyDataFocused = value;
                RaisePropertyChanged("IsYearsSurveyDataFocused");
            }
        }

        /// <summary>
        /// Years of Reportsのフォーカス状態連動用。
        /// </summary>
        private bool _IsYearsReportsFocused = false;
        public bool IsYearsReportsFocused
        {
            get
            {
                return _IsYearsReportsFocused;
            }
            set
            {
                if (_IsYearsReportsFocused == value)
                {
                    return;
                }
                _IsYearsReportsFocused = value;
                RaisePropertyChanged("IsYearsReportsFocused");
            }
        }

        /// <summary>
        /// Days of Logsのフォーカス状態連動用。
        /// </summary>
        private bool _IsDaysLogsFocused = false;
        public bool IsDaysLogsFocused
        {
            get
            {
                return _IsDaysLogsFocused;
            }
            set
            {
                if (_IsDaysLogsFocused == value)
                {
                    return;
                }
                _IsDaysLogsFocused = value;
                RaisePropertyChanged("IsDaysLogsFocused");
            }
        }
        #endregion Binded Member Value

        #region public function
        /// <summary>
        /// Default保存ボタン押下処理
        /// </summary>
        public override bool CanTransit()
        {
            // Stays false. Each failed check returns it at once, so later checks are not run and
            // only the first bad count box is flagged.
            bool rc = false;

            // Usage Collect Time の時刻域チェック
            TimeSpan val = TimeDeviceUsageValue.TimeOfDay;
            if (val < MIN_TIMESPAN || MAX_TIMESPAN < val)
            {
                return rc;
            }
            // Supply Usage Collect Time の時刻域チェック
            val = TimeSupplyUsageValue.TimeOfDay;
            if (val < MIN_TIMESPAN || MAX_TIMESPAN < val)
            {
                return rc;
            }
            // Accessory Collect Time の時刻域チェック
            val = TimeAccessoryValue.TimeOfDay;
            if (val < MIN_TIMESPAN || MAX_TIMESPAN < val)
            {
                return rc;
            }

            // Years of Survey Data は1から5の範囲（全角不可）
            int cntV;
            // Checks the text, not KeepDataStore, because unparsable text stays in the box while
            // the stored count keeps its old value.
            if (int.TryParse(YearsSurveyData, out cntV) == false)
            {
                IsYearsSurveyDataFocused = true;
                return rc;
            }
            else
            {
                if (cntV < 1 || 5 < cntV)
                {
                    IsYearsSurveyDataFocused = true;
                    return rc;
                }
            }

            // Years of Reports は1から5の範囲（全角不可）
            int repV;
            // Same check for the report count; a failure flags the report box for focus.
            if (int.TryParse(YearsReports, out repV) == false)
            {
                IsYearsReportsFocused = true;
                return rc;
            }
            else
            {
                if (repV < 1 || 5 < repV)
                {
                    IsYearsReportsFocused = true;
                    return rc;
                }
            }

            // Days of Logs は1から365の範囲（全角不可）
            int lgV;
            // Same check for the log days with a 1–365 range; a failure flags the log box for
            // focus.
            if (int.TryParse(DaysLogs, out lgV) == false)
            {
                IsDaysLogsFocused = true;
                return rc;
            }
            else
            {
                if (lgV < 1 || 365 < lgV)
                {
                    IsDaysLogsFocused = true;
                    return rc;
                }
            }

            // Update Type の時刻域チェック
            if (UpdateType == 0)
            {
                // Every Timeの場合のUpdate Intervalチェック
                val = UpdateIntervalTime.TimeOfDay;
                // Checked only for type 0, against base+00:01 through base+23:59 read as a time of
                // day.
                if (val < MIN_UPDATE_INTERVAL ||
                    MAX_UPDATE_INTERVAL < val)
                {
                    return rc;
                }
            }
            else if (UpdateType == 1)
            {
                // Day of the Week Timeの場合のチェック
                val = UpdateDowTimeValue.TimeOfDay;
                // Checked only for type 1. The lower bound is zero, so only a time past 23:59:00
                // fails.
                if (val < MIN_DOW_TIME ||
                    MAX_DOW_TIME < val)
                {
                    return rc;
                }
            }
            // Any UpdateType other than 0 or 1 skips both time checks and passes.
            return true;
        }
        #endregion
    }
}
