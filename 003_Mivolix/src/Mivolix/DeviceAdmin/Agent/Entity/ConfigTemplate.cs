/*
 * Database entity holding a named XML template, its integer save format and a Uid string.
 */
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class ConfigTemplate : IDatabaseEntity
	{
		public long Id { get; set; }
		public string Name { get; set; }
		public string Xml { get; set; }
        public int XmlSaveFormat { get; set; }
		public string Uid { get; set; }
    }
}
