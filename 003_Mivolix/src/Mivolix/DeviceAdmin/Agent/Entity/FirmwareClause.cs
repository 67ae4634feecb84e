/*
 * Database entity holding clause text in one language, keyed by firmware file, schedule and device
 * ids.
 */
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class FirmwareClause : IDatabaseEntity
	{
		public long FirmwarefileId { get; set; }
		public long FwUpdateScheduleId { get; set; }
		public long DeviceId { get; set; }
		public string Language { get; set; }
		public string Clause { get; set; }
    }
}
