/*
 * Database entity for one config send record: an optional send time, template name and XML,
 * applied device info XML, and two integer save formats.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class ConfigSendLog : IDatabaseEntity
	{
		public long Id { get; set; }
		public DateTime? SendDatetime { get; set; }
		public string ConfigTmplateName { get; set; }	
		public string ConfigTmplateXml { get; set; }
		public string ApplyDeviceInfoXml { get; set; }
        public int XmlSaveFormatConfigTmplate { get; set; }
        public int XmlSaveFormatApplyDeviceInfo { get; set; }
    }
}
