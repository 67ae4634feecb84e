using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ElnoVan.Model
{
    /// <summary>
    /// Job History Information.
    /// </summary>
    class JobHistoryInformation : INotifyPropertyChanged
    {
        #region Field

        /// <summary>
        /// Library of Type&TypeName.
        /// </summary>
        static Dictionary<int, string> m_JobHistoryInformationTypeDict = new Dictionary<int, string>
        {
            { 1, Properties.Resources.r_UserID },
            { 2, Properties.Resources.LA_USER_MAILADDRESS },
            { 4, Properties.Resources.FAX_RECV_BLOCKNUM },
            { 8, Properties.Resources.COMMON_CONTACT_FOLDERPATH }
        };

        /// <summary>
        /// Type(1:USER, 2:EMAIL, 4:Fax, 8:PATH)
        /// </summary>
        private int type;

        #endregion

        /// <summary>
        /// Job History Information.
        /// </summary>
        public JobHistoryInformation()
        {
        }

        /// <summary>
        /// information.
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// Whether this apply to filter.
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// Type(1:USER, 2:EMAIL, 4:Fax, 8:PATH)
        /// </summary>
        public int Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                // A type missing from the dictionary, such as 3 or 0, leaves TypeName null.
                // Neither property raises PropertyChanged, so bound views do not update on these
                // changes.
                TypeName = m_JobHistoryInformationTypeDict.FirstOrDefault(x => x.Key == type).Value;
            }
        }

        /// <summary>
        /// Type name.
        /// </summary>
        public string TypeName { get; set; }

        #region Members of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
