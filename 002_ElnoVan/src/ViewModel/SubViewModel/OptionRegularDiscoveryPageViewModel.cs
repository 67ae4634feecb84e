/*
 * Binds the regular-discovery option page to a RegularDiscovery settings object: an enable switch,
 * a value per weekday, a discovery time and a choice of how past device data is handled. Each
 * property setter stores the new value and copies it into the settings object only when it differs
 * there. It then calls OptionSettings.GetInstance().NotifyChanged(), followed by a property change
 * notice. The constructor seeds the page through these same setters, so loading only reports a
 * change where the converted value differs from what was stored. FactoryReset also returns every
 * field to its preset value through the setters.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel.Option;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

namespace ElnoVan.ViewModel.SubViewModel
{

    public class OptionRegularDiscoveryPageViewModel : OptionViewModelBase
    {
        /// <summary>
        /// 「標準設定に戻す」ボタンを押下貯めの設定値
        /// </summary>
        private const string FACTORY_RESET_DISCOVERY_TIME = "9:00:00";

        #region 定期ルーチン実行の設定保持
        /// <summary>
        /// Maps the stored AddPastDataType codes 0 to 2 to the texts shown in the combo box; the
        /// SelectedPastData setter looks the code up again by its text.
        /// </summary>
        private static Dictionary<int, string> PastDataConverter = new Dictionary<int, string>
        {
            { 0, Properties.Resources.Index1211 },
            { 1, Properties.Resources.Index1212 },
            { 2, Properties.Resources.Index1213 }
        };

        private RegularDiscovery _RegularDiscovery; 
        #endregion

        /// <summary>
        /// [自動的に定期ルーチン実行]の有効無効
        /// </summary>
        private bool _IsEnableRegularDiscovery;

        private int _UpdateOnMonday;

        private int _UpdateOnTuesday;

        private int _UpdateOnWednesday;

        private int _UpdateOnThursday;

        private int _UpdateOnFriday;

        private int _UpdateOnSaturday;

        private int _UpdateOnSunday;

        /// <summary>
        /// デバイス検出時間コンボボックス値
        /// </summary>
        private DateTime _DiscoveryTimeValue;

        /// <summary>
        /// 過去のデバイス情報取扱いコンボボックス値
        /// </summary>
        private string _SelectedPastData;

        private ICommand _FactoryReset; 

        public OptionRegularDiscoveryPageViewModel(RegularDiscovery setting)
        {
            // The culture the view uses to show dates and times comes from
            // EDAConstants.CultureForDateTime.
            DateTimeCulture = ElnoVan.Common.EDAConstants.CultureForDateTime;
            this._RegularDiscovery = setting;

            // The stored flag is an int, and any non-zero value means enabled.
            this.IsEnableRegularDiscovery = this._RegularDiscovery.IsEnableRegularDiscovery != 0;
            this.UpdateOnMonday = this._RegularDiscovery.SetOnMonday;
            this.UpdateOnTuesday = this._RegularDiscovery.SetOnTuesday;
            this.UpdateOnWednesday = this._RegularDiscovery.SetOnWednesday;
            this.UpdateOnThursday = this._RegularDiscovery.SetOnThursday;
            this.UpdateOnFriday = this._RegularDiscovery.SetOnFriday;
            this.UpdateOnSaturday = this._RegularDiscovery.SetOnSaturday;
            this.UpdateOnSunday = this._RegularDiscovery.SetOnSunday;
            var now = DateTime.Now;
            try
            {
                // DateTime.Parse reads the stored time with the current culture and, for a
                // time-only text, uses today's date. On failure the page falls back to 9:00 today.
                this.DiscoveryTimeValue = DateTime.Parse(this._RegularDiscovery.DiscoveryTime);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Regular Discovery Time Parse Error: " + ex.ToString());
                this.DiscoveryTimeValue = new DateTime(now.Year, now.Month, now.Day, 9, 0, 0);
            }

            this.PastDataList = PastDataConverter.Values.ToList();
            // An unknown AddPastDataType code shows the text for code 0, and the setter then
            // writes 0 back into the settings and reports a change.
            if (PastDataConverter.ContainsKey(this._RegularDiscovery.AddPastDataType))
            {
                this.SelectedPastData = PastDataConverter[this._RegularDiscovery.AddPastDataType];
            }
            else
            {
                this.SelectedPastData = PastDataConverter[0];
            }
        }

        /// <summary>
        /// 日付表示のカルチャー情報
        /// </summary>
        public System.Globalization.CultureInfo DateTimeCulture { private set; get; }

        /// <summary>
        /// [自動的に定期ルーチン実行]の有効無効
        /// </summary>
        public bool IsEnableRegularDiscovery
        {
            get { return this._IsEnableRegularDiscovery; }
            set
            {
                // Equal values return early, so no notice or NotifyChanged is raised; the settings
                // object is written as 1 or 0.
                if (this._IsEnableRegularDiscovery == value)
                {
                    return;
                }

                this._IsEnableRegularDiscovery = value;

                int newValue = value ? 1 : 0;
                if (this._RegularDiscovery.IsEnableRegularDiscovery != newValue)
                {
                    this._RegularDiscovery.IsEnableRegularDiscovery = newValue;

                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("IsEnableRegularDiscovery");
            }
        }

        public int UpdateOnMonday
        {
            get { return this._UpdateOnMonday; }
            set
            {
                if (this._UpdateOnMonday == value)
                {
                    return;
                }

                this._UpdateOnMonday = value;

                // NotifyChanged is called only when the settings object really changes, so setting
                // a value that is already stored is not reported. The other weekdays follow the
                // same pattern.
                if (this._RegularDiscovery.SetOnMonday != value)
                {
                    this._RegularDiscovery.SetOnMonday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnMonday");
            }
        }
        public int UpdateOnTuesday
        {
            get { return this._UpdateOnTuesday; }
            set
            {
                if (this._UpdateOnTuesday == value)
                {
                    return;
                }

                this._UpdateOnTuesday = value;

                if (this._RegularDiscovery.SetOnTuesday != value)
                {
                    this._RegularDiscovery.SetOnTuesday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnTuesday");
            }
        }
        public int UpdateOnWednesday
        {
            get { return this._UpdateOnWednesday; }
            set
            {
                if (this._UpdateOnWednesday == value)
                {
                    return;
                }

                this._UpdateOnWednesday = value;

                if (this._RegularDiscovery.SetOnWednesday != value)
                {
                    this._RegularDiscovery.SetOnWednesday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnWednesday");
            }
        }
        public int UpdateOnThursday
        {
            get { return this._UpdateOnThursday; }
            set
            {
                if (this._UpdateOnThursday == value)
                {
                    return;
                }

                this._UpdateOnThursday = value;

                if (this._RegularDiscovery.SetOnThursday != value)
                {
                    this._RegularDiscovery.SetOnThursday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnThursday");
            }
        }
        public int UpdateOnFriday
        {
            get { return this._UpdateOnFriday; }
            set
            {
                if (this._UpdateOnFriday == value)
                {
                    return;
                }

                this._UpdateOnFriday = value;

                if (this._RegularDiscovery.SetOnFriday != value)
                {
                    this._RegularDiscovery.SetOnFriday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnFriday");
            }
        }
        public int UpdateOnSaturday
        {
            get { return this._UpdateOnSaturday; }
            set
            {
                if (this._UpdateOnSaturday == value)
                {
                    return;
                }

                this._UpdateOnSaturday = value;

                if (this._RegularDiscovery.SetOnSaturday != value)
                {
                    this._RegularDiscovery.SetOnSaturday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnSaturday");
            }
        }
        public int UpdateOnSunday
        {
            get { return this._UpdateOnSunday; }
            set
            {
                if (this._UpdateOnSunday == value)
                {
                    return;
                }

                this._UpdateOnSunday = value;

                if (this._RegularDiscovery.SetOnSunday != value)
                {
                    this._RegularDiscovery.SetOnSunday = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("UpdateOnSunday");
            }
        }

        /// <summary>
        /// デバイス検出時間コンボボックス値
        /// </summary>
        public DateTime DiscoveryTimeValue
        {
            get { return this._DiscoveryTimeValue; }
            set
            {
                // Equality compares the full DateTime, date included, but only the time of day is
                // stored.
                if (this._DiscoveryTimeValue == value)
                {
                    return;
                }

                this._DiscoveryTimeValue = value;

                // The stored text is TimeSpan's default form: 9:00 becomes "09:00:00". A stored
                // "9:00:00" therefore differs, and it is rewritten with a change notice the first
                // time the page sets it.
                if (this._RegularDiscovery.DiscoveryTime != this._DiscoveryTimeValue.TimeOfDay.ToString())
                {
                    this._RegularDiscovery.DiscoveryTime = this._DiscoveryTimeValue.TimeOfDay.ToString();
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("DiscoveryTimeValue");
            }
        }

        /// <summary>
        /// 過去のデバイス情報取扱いコンボボックス値
        /// </summary>
        public List<string> PastDataList { get; set; }
        public string SelectedPastData
        {
            get { return this._SelectedPastData; }
            set
            {
                if (this._SelectedPastData == value)
                {
                    return;
                }

                this._SelectedPastData = value;

                // Text not found in PastDataConverter is kept for display but leaves
                // AddPastDataType untouched.
                if (PastDataConverter.ContainsValue(value))
                {
                    var key = PastDataConverter.First(x => x.Value == value).Key;
                    if (this._RegularDiscovery.AddPastDataType != key)
                    {
                        this._RegularDiscovery.AddPastDataType = key;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                }
                RaisePropertyChanged("SelectedPastData");
            }
        }

        /// <summary>
        /// 「標準設定に戻す」ボタンのコマンド
        /// </summary>
        public ICommand FactoryReset
        {
            get
            {
                // The command is created on first read and reused after that; its parameter is
                // ignored.
                if (this._FactoryReset == null)
                {
                    this._FactoryReset = new RelayCommand((parameter) =>
                    {
                        this.ExecuteFactoryReset();
                    });
                }
                return this._FactoryReset;
            }
        }

        public override bool CanTransit()
        {
            bool IsChanged = false;
            // Returns false only when regular discovery is enabled and all seven weekday values
            // are 0. For example, enabled with only Monday at 1 returns true, and disabled returns
            // true whatever the weekdays hold.
            if (!this.IsEnableRegularDiscovery ||
                this.UpdateOnMonday != 0 || this.UpdateOnTuesday != 0 || this.UpdateOnWednesday != 0 || this.UpdateOnThursday != 0 ||
                this.UpdateOnFriday != 0 || this.UpdateOnSaturday != 0 || this.UpdateOnSunday != 0)
                IsChanged = true;

            return IsChanged;
        }

        /// <summary>
        /// 「標準設定に戻す」ボタン押下時の処理を実行する
        /// </summary>
        private void ExecuteFactoryReset()
        {
            // Going through the setters means each changed value is copied into the settings
            // object and reported, while values already at their reset value cause nothing.
            this.IsEnableRegularDiscovery = false;
            this.UpdateOnMonday = 0;
            this.UpdateOnTuesday = 0;
            this.UpdateOnWednesday = 0;
            this.UpdateOnThursday = 0;
            this.UpdateOnFriday = 0;
            this.UpdateOnSaturday = 0;
            this.UpdateOnSunday = 0;
            // The reset time parses to 9:00:00 on today's date, and its stored text becomes
            // "09:00:00".
            this.DiscoveryTimeValue = DateTime.Parse(FACTORY_RESET_DISCOVERY_TIME);
            // The past-data choice goes back to the first text in PastDataList, which was filled
            // from PastDataConverter's values.
            this.SelectedPastData = this.PastDataList[0];
        }
    }
}
