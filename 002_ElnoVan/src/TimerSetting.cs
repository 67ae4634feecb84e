using System.Xml.Serialization;

namespace ElnoVan
{
    /// <summary>
    /// タイマー更新を管理する
    /// </summary>
    public class TimerSetting
    {
        #region Public Constructors
        /// <summary>
        /// TimerOrDay stores these values as int: 0 for the timer, 1 for day of week.
        /// </summary>
        public enum UpdateType
        {
            UPDATE_BY_TIMER,        // タイマーで更新
            UPDATE_BY_DOW           // 曜日で更新
        }

        public TimerSetting()
        {
            TimerOrDay = (int)UpdateType.UPDATE_BY_TIMER;           // use Timer
            // Stored as an "h:mm" string; "1:00" is one hour, or 60 minutes.
            TimerInterval = "1:00"; // 60 minutes
            // Every weekday starts off, so day-of-week mode runs on no day until one is ticked.
            SetOnMonday = (int)ONOFF.OFF;                    // time update on Monday
            SetOnTuesday = (int)ONOFF.OFF;                   // time update on Tuesday
            SetOnWednesday = (int)ONOFF.OFF;                 // time update on Wednesday
            SetOnThursday = (int)ONOFF.OFF;                  // time update on Thursday
            SetOnFriday = (int)ONOFF.OFF;                    // time update on Friday
            SetOnSaturday = (int)ONOFF.OFF;                  // time update on Saturday
            SetOnSunday = (int)ONOFF.OFF;                    // time update on Sunday
            // Time of day for day-of-week updates, stored as an "h:mm" string.
            DayOfTheWeekTime = "9:00";    // set time 9 o'clock
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Update Level
        /// Interval Timer or Day of the week
        /// Use Timer or Day of the week
        /// </summary>
        [XmlElement("timerOrDay")]
        public int TimerOrDay { get; set; }

        /// <summary>
        /// Only read as an interval string; this class does no parsing or validation.
        /// </summary>
        [XmlElement("timerInterval")]
        public string TimerInterval { get; set; }

        [XmlElement("setOnMonday")]
        public int SetOnMonday { get; set; }

        [XmlElement("setOnTuesday")]
        public int SetOnTuesday { get; set; }

        [XmlElement("setOnWednesday")]
        public int SetOnWednesday { get; set; }

        [XmlElement("setOnThursday")]
        public int SetOnThursday { get; set; }

        [XmlElement("setOnFriday")]
        public int SetOnFriday { get; set; }

        [XmlElement("setOnSaturday")]
        public int SetOnSaturday { get; set; }

        [XmlElement("setOnSunday")]
        public int SetOnSunday { get; set; }

        [XmlElement("dayOfTheWeekTime")]
        public string DayOfTheWeekTime { get; set; }
        #endregion
    }
}
