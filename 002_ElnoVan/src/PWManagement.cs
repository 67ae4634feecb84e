/*
 * Holds the password-management switches and a master password. All start OFF or empty, and with
 * no XML attributes XmlSerializer would use the property names as element names.
 */
using System.Xml.Serialization;

namespace ElnoVan
{
    public class PWManagement
    {
        #region Public Constructors
        public PWManagement()
        {
            AutoPWManagement = (int)ONOFF.OFF;
            UseMasterPW = (int)ONOFF.OFF;
            MasterPW = "";
            UseMultiAccount = (int)ONOFF.OFF;
        }
        #endregion

        #region Public Properties
        public int AutoPWManagement { get; set; }
        public int UseMasterPW { get; set; }
        public string MasterPW { get; set; }
        public int UseMultiAccount { get; set; }
        #endregion
    }
}
