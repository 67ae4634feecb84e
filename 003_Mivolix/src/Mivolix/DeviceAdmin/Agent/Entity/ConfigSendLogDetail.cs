/*
 * Database entity that ties a ConfigSendLog id to a MAC, its config XML and an integer save
 * format.
 */
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class ConfigSendLogDetail : IDatabaseEntity
	{
		public long Id { get; set; }
		public long ConfigSendLogId { get; set; }
		public string Mac { get; set; }
		public string ConfigXml { get; set; }
        public int XmlSaveFormat { get; set; }
    }
}
