/*
 * Holds the schedule for regular device discovery: an overall switch, one flag per weekday, a time
 * of day and an AddPastDataType value. The constructor sets everything off, with a time of "9:00"
 * and a type of 0. Each property is stored under its own camel-case XML element.
 */
using ElnoVan.Common;
using System.Xml.Serialization;

namespace ElnoVan
{
    public class RegularDiscovery
    {
        #region Public Constructors
        public RegularDiscovery()
        {
            // The weekday flags below are stored separately from this switch.
            IsEnableRegularDiscovery = (int)ONOFF.OFF;
            SetOnMonday = (int)ONOFF.OFF;
            SetOnTuesday = (int)ONOFF.OFF;
            SetOnWednesday = (int)ONOFF.OFF;
            SetOnThursday = (int)ONOFF.OFF;
            SetOnFriday = (int)ONOFF.OFF;
            SetOnSaturday = (int)ONOFF.OFF;
            SetOnSunday = (int)ONOFF.OFF;
            // Kept as text in hour:minute form with no leading zero, so code reading it must parse
            // "9:00" as well as "09:00".
            DiscoveryTime = "9:00";
            AddPastDataType = 0;
        }
        #endregion

        #region Public Properties
        [XmlElement("isEnableRegularDiscovery")]
        public int IsEnableRegularDiscovery { get; set; }

        [XmlElement("setOnMonday")]
        public int SetOnMonday { get; set; }

        [XmlElement("setOnTuesday")]
        public int SetOnTuesday { get; set; }

        [XmlElement("setOnWednesday")]
        public int SetOnWednesday { get; set; }

        [XmlElement("setOnThursday")]
        public int SetOnThursday { get; set; }

        [XmlElement("setOnFriday")]
        public int SetOnFriday { get; set; }

        [XmlElement("setOnSaturday")]
        public int SetOnSaturday { get; set; }

        [XmlElement("setOnSunday")]
        public int SetOnSunday { get; set; }

        [XmlElement("discoveryTime")]
        public string DiscoveryTime { get; set; }

        [XmlElement("addPastDataType")]
        public int AddPastDataType { get; set; }
        #endregion
    }
}
