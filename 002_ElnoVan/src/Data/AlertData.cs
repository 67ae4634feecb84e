/*
 * Holds one alert mail setting as a bindable object, plus the list of group IDs it targets. Each
 * setter except AlertInterval's stores the value and raises PropertyChanged for that property and
 * for any value computed from it. A new instance either copies another one through Clone or starts
 * from fixed defaults. A static table maps each AlertType to a resource string, and TypeName uses
 * it in both directions.
 */
using Mivolix.EDAdmin.ComLib.Dto.Alert;

using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System;

namespace ElnoVan.Data
{
    // アラートメール設定データ
    public class AlertData : INotifyPropertyChanged
    {
        /// <summary>
        /// Default for AlertInterval, set by the parameterless constructor.
        /// </summary>
        public const int ALART_RESEND_INTERVAL_DEFAULT = -1;

        /// <summary>
        /// Upper length limits for name, recipient, subject and body; this class does not check
        /// values against them.
        /// </summary>
        public const int MaxNameLength = 1024;
        public const int MaxMailAddressLength = 32767;
        public const int MaxMailSubjectLength = 256;
        public const int MaxMailBodyLength = 65536;


        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Raises nothing when no handler is attached, since invoking a null event would throw.
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                OnPropertyChanged("Name");
            }
        }
        private string _Name = null;


        public AlertType Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                OnPropertyChanged("Type");
                // TypeName is computed from Type, so its bindings are refreshed here too; setting
                // TypeName goes through this setter and so raises both.
                OnPropertyChanged("TypeName");
            }
        }
        public string TypeName
        {
            // Looks the name up among the table's values; a name not in the table sets
            // EmergencyAlert instead of failing.
            set { Type = GetAlertType(value); }
            get { return GetAlertTypeString(Type); }
        }
        private AlertType _Type = AlertType.EmergencyAlert;


        public string MailTo
        {
            get { return _MailTo; }
            set
            {
                _MailTo = value;
                OnPropertyChanged("MailTo");
            }
        }
        private string _MailTo = null;

        public string MailSubject {
            get { return _MailSubject; }
            set 
            {
                _MailSubject = value;
                OnPropertyChanged("MailSubject");
            }
        }
        private string _MailSubject = null;

        public string MailBody
        {
            get { return _MailBody; }
            set
            {
                _MailBody = value;
                OnPropertyChanged("MailBody");
            }
        }

        private string _MailBody = null;
        public int AlertInterval
        {
            get { return _AlertInterval; }
            set
            {
                // Unlike the other setters this raises no PropertyChanged, so a bound view is not
                // told of a new value.
                _AlertInterval = value;
            }
        }
        private int _AlertInterval = 0;


        public AlertGroupIdList TargetGroup
        {
            get { return _TargetGroup; }
            set
            {
                _TargetGroup = value;
                OnPropertyChanged("TargetGroup");
                // Only replacing the whole list raises this; adding to or removing from the
                // current list changes the count without notification from this class.
                OnPropertyChanged("NumOfTagetGroup");
            }
        }
        public int NumOfTagetGroup { get { return ((TargetGroup != null) ? TargetGroup.Count : 0); } }

        private AlertGroupIdList _TargetGroup = null;

        public string LastColumn 
        {
            get { return String.Empty; } // 全選択チェック用
        }

        public ulong Id { get; set; }
        public string IdString
        {
            get { return Id.ToString(); }
            set
            {
                ulong val;
                // Input that does not parse as an unsigned 64-bit number, such as "abc" or "-1",
                // leaves Id unchanged, while "42" sets 42.
                if (ulong.TryParse(value, out val))
                {
                    Id = val;
                }
            }
        }
        public AlertData(AlertData original = null)
        {
            // With an original, the copied values replace all defaults and the constructor returns
            // before the defaults are applied.
            if (original != null)
            {
                Clone(original);
                return;
            }
            Id = 0;
            Name = "";
            Type = AlertType.EmergencyAlert;

            this.MailTo = "";
            this.MailSubject = Properties.Resources.Index1397;
            this.MailBody = "";
            this.AlertInterval = ALART_RESEND_INTERVAL_DEFAULT;
            this.TargetGroup = new AlertGroupIdList();

        }

        public void Clone(AlertData original)
        {
            // Each assignment goes through its property setter, so copied fields raise change
            // notifications to current subscribers.
            this.Id = original.Id;
            this.Name = original.Name;
            this.Type = original.Type;

            this.MailTo = original.MailTo;
            this.MailSubject = original.MailSubject;
            this.MailBody = original.MailBody;
            this.AlertInterval = original.AlertInterval;
            // The group list is copied into a new instance, so later edits to either object's list
            // leave the other unchanged; a null source gives an empty list.
            this.TargetGroup = (original.TargetGroup != null) ? new AlertGroupIdList(original.TargetGroup) : new AlertGroupIdList();

        }

        /// <summary>
        /// One display string per alert type; GetAlertType takes the first entry whose string
        /// matches.
        /// </summary>
        static Dictionary<AlertType, string> AlertTypeDict = new Dictionary<AlertType, string>() {
            { AlertType.EmergencyAlert       , Properties.Resources.Index289},
            { AlertType.ColdStartAlert     , Properties.Resources.Index290},
            { AlertType.WarmStartAlert     , Properties.Resources.Index291},
            { AlertType.LinkDownAlert      , Properties.Resources.Index292},
            { AlertType.LinkUpAlert        , Properties.Resources.Index293},
            { AlertType.NotReceiveEvent    , Properties.Resources.Index1901},
            { AlertType.LifeStatusLow      , Properties.Resources.Index2288},
            { AlertType.TonerLow           , Properties.Resources.Index2396},
            { AlertType.TonerCartridge     , Properties.Resources.Index2397},
            { AlertType.MaintenanceKit     , Properties.Resources.Index2398},
            { AlertType.FuserCleanerBlock  , Properties.Resources.Index2399},
            { AlertType.ServiceCallCode    , Properties.Resources.Index2400},
            { AlertType.JobLogTonerOver    , Properties.Resources.Index2465},
            { AlertType.CounterOver        , Properties.Resources.Index1382 }
        };


        /// <summary>
        /// アラートタイプ名を取得する
        /// </summary>
        /// <param name="type">アラートタイプ</param>
        /// <returns>アラートタイプ名</returns>
        public static string GetAlertTypeString(AlertType type)
        {
            string result = "";

            // TryGetValue sets result to null on a miss, so the empty string is returned
            // explicitly for a type not in the table.
            if (AlertTypeDict.TryGetValue(type, out result))
            {
                return result;
            }
            return string.Empty;
        }


        /// <summary>
        /// アラートタイプを取得する
        /// </summary>
        /// <param name="str">アラートタイプ名</param>
        /// <returns>アラートタイプ</returns>
        public static AlertType GetAlertType(string str)
        {
            AlertType result;
            try
             {
                // First throws when no value matches, including for a null name, because
                // Equals(null) is false for every entry; the catch turns that into EmergencyAlert.
                result = AlertTypeDict.First(x => x.Value.Equals(str)).Key;
            }
            catch (Exception)
            {
                result = AlertType.EmergencyAlert;
            }
            return result;
            
        }
    }




    public class AlertGroupIdList : ObservableCollection<string>
    {

        public AlertGroupIdList()
        {

        }

        public AlertGroupIdList(AlertGroupIdList original)
        {
            // A null source yields an empty list; otherwise the items are copied in the same
            // order.
            if (original != null)
            {
                foreach (string item in original)
                {
                    this.Add(item);
                }
            }

        }
    }
}
