/*
 * Holds a login ID and password pair, held in private fields behind plain properties. They are
 * stored under the XML elements loginUserID and loginUserPassword.
 */
using System.Xml.Serialization;

namespace ElnoVan
{
    public class MivolixConnectSetting
    {
        #region Public Constructors
        public MivolixConnectSetting()
        {
            // Both start as empty strings rather than null, so XmlSerializer writes both elements
            // even before anything is entered.
            m_UserId = string.Empty;
            m_UserPwd = string.Empty;
        }
        #endregion

        #region Public Properties
        [XmlElement("loginUserID")]
        public string UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        [XmlElement("loginUserPassword")]
        public string UserPwd
        {
            get { return m_UserPwd; }
            set { m_UserPwd = value; }
        }
        #endregion

        #region Public Functions
        #endregion

        #region Private Members
        private string m_UserId;
        private string m_UserPwd;
        #endregion
    }
}
