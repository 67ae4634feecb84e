/*
 * Database entity that pairs a long Id with an OptionSettings object.
 */
using Mivolix.EDAdmin.ComLib.Dto.Option;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class AppSetting : IDatabaseEntity
	{
		public long Id { get; set; }
		public OptionSettings Options { get; set; }
	}
}
