/*
 * Holds the USB agent's port number. It starts at 64122 and is stored as the XML element
 * usbAgentPort.
 */
using System.Xml.Serialization;

namespace ElnoVan
{
    public class USBAgentSetting
    {
        #region Public Constructors
        public USBAgentSetting()
        {
            UsbAgentPort = 64122;
        }
        #endregion

        #region Public Properties
        [XmlElement("usbAgentPort")]
        public int UsbAgentPort { get; set; }
        #endregion
    }
}
