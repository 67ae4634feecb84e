/*
 * Holds one switch for local authentication settings. It starts OFF and is stored as the XML
 * element enableLocalAuthenticationSettings.
 */
using System.Xml.Serialization;

namespace ElnoVan
{
    public class LocalAuthentication
    {
        #region Public Constructors
        public LocalAuthentication()
        {
            EnableLocalAuthenticationSettings = (int)ONOFF.OFF; // Local Authentication disabled
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// EnableLocalAuthenticationSettings
        /// </summary>
        [XmlElement("enableLocalAuthenticationSettings")]
        public int EnableLocalAuthenticationSettings { get; set; }
        #endregion

    }
}
