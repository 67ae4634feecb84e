using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Option
{
    /// <summary>
    /// TimerSettingクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class TimerSetting
    {

        #region プロパティ

		/// <summary>
        /// どちらの予約を設定するか
		/// 0:タイマー
		/// 1:曜日別時刻
        /// </summary>
		[DataMember( Name = "timerOrDay" )]
		public int TimerOrDay { get; set; }

        /// <summary>
        /// 簡易設定での間隔
        /// </summary>
        [DataMember( Name = "timerInterval" )]
        public string TimerInterval { get; set; }

        /// <summary>
        /// 指定した曜日の時刻に設定するための情報
		/// 0:設定しない
		/// 1:設定する
        /// </summary>
        [DataMember( Name = "setOnMonday")]
        public int SetOnMonday { get; set; }
       
		/// <summary>
		/// 指定した曜日の時刻に設定するための情報
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnTuesday")]
		public int SetOnTuesday { get; set; }
		
		/// <summary>
		/// 指定した曜日の時刻に設定するための情報
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnWednesday")]
		public int SetOnWednesday { get; set; }
		
		/// <summary>
		/// 指定した曜日の時刻に設定するための情報
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnThursday")]
		public int SetOnThursday { get; set; }
		
		/// <summary>
		/// 指定した曜日の時刻に設定するための情報
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnFriday")]
		public int SetOnFriday { get; set; }
		
		/// <summary>
		/// 指定した曜日の時刻に設定するための情報
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnSaturday")]
		public int SetOnSaturday { get; set; }
		
		/// <summary>
		/// 指定した曜日の時刻に設定するための情報
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnSunday")]
		public int SetOnSunday { get; set; }

		#endregion
	
        /// <summary>
		/// 指定した曜日の時刻に設定時刻
        /// </summary>
		[DataMember( Name = "dayOfTheWeekTime" )]
		public string DayOfTheWeekTime { get; set; }

        #region Constructor

        /// <summary>
        /// Defaults select the interval timer (TimerOrDay 0) with a one-hour interval; every
        /// weekday flag starts at 0, so no weekday schedule fires until one is set.
        /// </summary>
        public TimerSetting()
        {
            this.TimerOrDay = 0;
            // Kept as an h:mm:ss string rather than a TimeSpan, so the serialized form is whatever
            // text is assigned here.
            this.TimerInterval = "1:00:00";
            this.SetOnMonday = 0;
            this.SetOnTuesday = 0;
            this.SetOnWednesday = 0;
            this.SetOnThursday = 0;
            this.SetOnFriday = 0;
            this.SetOnSaturday = 0;
            this.SetOnSunday = 0;
            // Weekday time shares the h:mm:ss text form; it is only consulted when TimerOrDay is
            // 1.
            this.DayOfTheWeekTime = "9:00:00";
        }

        #endregion

    }

}
