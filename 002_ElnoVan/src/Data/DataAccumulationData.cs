/*
 * Holds one report condition's row on the data accumulation screen: its code, name, description,
 * accumulation state, collection time, and a device list that Loaded marks as fetched. Only the
 * IsCollect and CollectionTime setters raise PropertyChanged, so bound views refresh for those two
 * alone.
 */
using System;
using System.Collections.ObjectModel;

using Mivolix.EDAdmin.ComLib.Dto.Report;

using System.ComponentModel;

using ElnoVan.Common;
using ElnoVan.Properties;

namespace ElnoVan.Data
{
    /// <summary>
    /// データ蓄積画面のデータコンテンツクラス
    /// </summary>
    public class DataAccumulationData : INotifyPropertyChanged
    {
        /// <summary>
        /// レポート条件情報
        /// </summary>
        public ReportConditionCode ReportCode { get; set; }

        /// <summary>
        /// レポート条件の名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// レポート条件の説明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 蓄積状態
        /// </summary>
        private int _IsCollect;

        /// <summary>
        /// 蓄積状態
        /// </summary>
        public int IsCollect
        {
            get
            {
                return this._IsCollect;
            }
            set
            {
                this._IsCollect = value;
                OnPropertyChanged("IsCollect");
            }
        }

        /// <summary>
        /// レポート条件に含まれるデバイスリスト
        /// </summary>
        public ObservableCollection<DataAccumulationDeviceData> DeviceList { get; set; }

        /// <summary>
        /// デバイス一覧を取得済みかどうか
        /// </summary>
        public bool Loaded { get; set; }

        /// <summary>
        /// 蓄積時間帯
        /// </summary>
        private string _CollectionTime;

        /// <summary>
        /// 蓄積時間帯
        /// </summary>
        public string CollectionTime
        {
            get
            {
                string time = string.Empty;

                // A "-" placeholder is returned unchanged, without trying to parse it.
                if (string.Equals(this._CollectionTime, "-"))
                {
                    return this._CollectionTime;
                }

                // A parsable time is shown in the short-time pattern of
                // EDAConstants.CultureForDateTime. A value that fails to parse, including null, is
                // returned as stored.
                try
                {
                    time = DateTime.Parse(this._CollectionTime).ToString("t", EDAConstants.CultureForDateTime);
                }
                catch
                {
                    // 時刻形式でない場合は変換しない
                    time = this._CollectionTime;
                }

                return time;
            }
            set
            {
                this._CollectionTime = value;
                // Raises the change notification so the displayed, formatted time is read again.
                OnPropertyChanged("CollectionTime");
            }
        }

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
            // The null check skips raising the event when no handler is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Wraps the property name in new event arguments on each call.
        /// </summary>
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
