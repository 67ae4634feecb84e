/*
 * Holds one device row under a report condition on the data accumulation screen. The raw first and
 * latest accumulation dates are stored as set. The nullable ...String properties expose them in
 * local time, or null when unset, for binding. Setting Status rewrites StatusText from resources,
 * and PropertyChanged notifications let bound grids refresh.
 */
using System;
using System.ComponentModel;

using ElnoVan.Properties;

namespace ElnoVan.Data
{
    public class DataAccumulationDeviceData : INotifyPropertyChanged
    {
        /// <summary>
        /// 初回蓄積年月日
        /// </summary>
        private DateTime _FirstCollectionDate;

        /// <summary>
        /// 最終蓄積年月日
        /// </summary>
        private DateTime _LatestCollectionDate;

        /// <summary>
        /// ステータス
        /// </summary>
        private int _Status;

        /// <summary>
        /// ステータス
        /// </summary>
        private string _StatusText;

        /// <summary>
        /// 機器ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 機種
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// 接続方式
        /// </summary>
        public int ConnectionMethod { get; set; }

        /// <summary>
        /// グループ
        /// </summary>
        public string Groups { get; set; }

        /// <summary>
        /// 初回蓄積年月日
        /// </summary>
        public DateTime FirstCollectionDate
        {
            get
            {
                return this._FirstCollectionDate;
            }
            set
            {
                this._FirstCollectionDate = value;
                // Announces FirstCollectionDateString rather than this property, so bindings on
                // the derived display value refresh. A listener on FirstCollectionDate itself is
                // not told of the change.
                OnPropertyChanged("FirstCollectionDateString");
            }
        }

        /// <summary>
        /// 初回蓄積年月日（バインディング用, DataTimeFormatConverterでMain ViewModelのタイムゾーンを反映した際にNull表示する）
        /// </summary>
        public DateTime? FirstCollectionDateString
        {
            get
            {
                // A value equal to DateTime(0), the default of an unset DateTime field, shows as
                // null. Any other value goes through ToLocalTime, which treats an Unspecified kind
                // as UTC.
                DateTime now = new DateTime(0);
                if (FirstCollectionDate == now)
                {
                    return null;
                }

                return FirstCollectionDate.ToLocalTime();
            }
        }

        /// <summary>
        /// 最終蓄積年月日
        /// </summary>
        public DateTime LatestCollectionDate
        {
            get
            {
                return this._LatestCollectionDate;
            }
            set
            {
                this._LatestCollectionDate = value;
                // Follows the same pattern as the first date: only the display property is
                // announced.
                OnPropertyChanged("LatestCollectionDateString");
            }
        }

        /// <summary>
        /// 最終蓄積年月日（バインディング用, DataTimeFormatConverterでMain ViewModelのタイムゾーンを反映した際にNull表示する）
        /// </summary>
        public DateTime? LatestCollectionDateString
        {
            get
            {
                // Applies the same unset-is-null rule as FirstCollectionDateString.
                DateTime now = new DateTime(0);
                if (LatestCollectionDate == now)
                {
                    return null;
                }

                return LatestCollectionDate.ToLocalTime();
            }
        }

        /// <summary>
        /// ステータス
        /// </summary>
        public int Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
                // Maps each listed CUcaDeviceState to a resource text. Normal end and any unlisted
                // state leave StatusText empty.
                switch (this._Status)
                {
                    case ((int)CUcaDeviceState.GenConHExecuting): //蓄積
                        this.StatusText = Resources.Index890;
                        break;
                    case ((int)CUcaDeviceState.GenConOffline): //オフライン
                        this.StatusText = Resources.Index688;
                        break;
                    case ((int)CUcaDeviceState.GenConAbnormalEnd): //異常終了
                        this.StatusText = Resources.Index687;
                        break;
                    case ((int)CUcaDeviceState.GenConNormalEnd): //正常
                        this.StatusText = String.Empty;
                        break;
                    case ((int)CUcaDeviceState.GenConAlreadyRunning): //多重起動
                        this.StatusText = Resources.Index2334;
                        break;
                    case ((int)CUcaDeviceState.IndConLogInCancel): //接続中断（status:52, progress:1）
                        // Composes the message by inserting Resources.Index2361, a slash, and
                        // Resources.Index2706 with Resources.Index2701 in parentheses into the
                        // Resources.Index2360 format.
                        this.StatusText = string.Format(Resources.Index2360, string.Format("{0} / {1}", Resources.Index2361, string.Format("{0}({1})", Resources.Index2706, Resources.Index2701)));
                        break;
                    default:
                        this.StatusText = String.Empty;
                        break;
                }

                // StatusText is assigned first, so its notification fires before the one for
                // Status.
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// ステータステキスト
        /// </summary>
        public string StatusText
        {
            get
            {
                return this._StatusText;
            }
            set
            {
                // Can also be set directly, in which case Status keeps its old value.
                this._StatusText = value;
                OnPropertyChanged("StatusText");
            }
        }

        /// <summary>
        /// 画面に表示するかどうか
        /// </summary>
        public bool IsDisplay { get; set; }

        /// <summary>
        /// DataGridのCell選択可否設定
        /// </summary>
        public string LastColumn
        {
            get
            {
                return String.Empty;
            }
        }

        #region INotifyPropertyChanged メンバ

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Skips raising the event when nothing is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
