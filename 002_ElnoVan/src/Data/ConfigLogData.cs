/*
 * Holds one configuration log entry: its identity, creation time, applied unit, per-device detail
 * rows and a table of applied item names. The item names feed two text views. One is a localized
 * numbered list built entry by entry through AddDescription. The other is a plain numbered string
 * recomputed from itemNameTable on each read. Property change notification reaches bindings
 * through OnPropertyChanged.
 */
using System.ComponentModel;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using ElnoVan.Properties;

namespace ElnoVan.Data
{
    public class ConfigLogData : INotifyPropertyChanged
    {
        public string ConfigLogId { get; set; }
        public string LogName { get; set; }
        public DateTime CreatedTime { get; set; }
        public ApplyUnit AppliedUnit { get; set; }

        ObservableCollection<ConfigLogDeviceDetail> m_detailLog = new ObservableCollection<ConfigLogDeviceDetail>();
        public Dictionary<string, LogDetailIndexAndName> itemNameTable = new Dictionary<string, LogDetailIndexAndName>();
        public int ApplyItemTotalCount { get; set; } 

        public ConfigLogData()
        {

        }

        public class LogDetailIndexAndName
        {
            public int TableIndex { get; set; }
            public string ItemName { get; set; }
        }

        public class LogItemDescription
        {
            public string ItemDescription { get; set; }
        }

        public string LastColumn
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Static, so one lock is shared by every ConfigLogData instance. It guards only reading
        /// and replacing the collection reference, not adds or removes on the collection itself.
        /// </summary>
        static object m_LockDetailLog = new object();
        public ObservableCollection<ConfigLogDeviceDetail> LogDeviceDetail
        {
            get
            {
                lock (m_LockDetailLog)
                {
                    return m_detailLog;
                }                
            }
            set
            {
                lock (m_LockDetailLog)
                {
                    m_detailLog = value;
                }
            }
        }
        ObservableCollection<LogItemDescription> m_detailDescription = new ObservableCollection<LogItemDescription>();
        public void AddDescription(LogDetailIndexAndName iname)
        {
            LogItemDescription item = new LogItemDescription();
            // Numbering is TableIndex plus one, so index 0 shows as "1 ". ItemName is used as a
            // resource key; if no resource matches, GetString returns null and only the number and
            // space remain.
            item.ItemDescription = (iname.TableIndex + 1).ToString() + " " + Resources.ResourceManager.GetString(iname.ItemName);
            m_detailDescription.Add(item);
        }
        public ObservableCollection<LogItemDescription> ConfigLogDescription
        {
            get { return m_detailDescription; }
        }
        public string ConfigLogItemDescription
        {
            get
            {

                List<LogDetailIndexAndName> iNames = new List<LogDetailIndexAndName>();
                foreach (string key in itemNameTable.Keys)
                {
                    iNames.Add(itemNameTable[key]);
                }

                string strItems = "";
                // Numbers follow the dictionary's enumeration order starting from 1, not
                // TableIndex, and use the raw ItemName. For example, entries A and B give "1
                // A\r\n2 B\r\n", and an empty table gives an empty string.
                for (int i = 1; i <= iNames.Count; i++)
                {
                    strItems += i.ToString() + " " + iNames[i - 1].ItemName + "\r\n";
                }
                return strItems;
            }
            // Assignments are discarded; the value is always rebuilt from itemNameTable.
            set
            {
                
            }            
        }


        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null) PropertyChanged(this, e);
        }

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        
    }
}
