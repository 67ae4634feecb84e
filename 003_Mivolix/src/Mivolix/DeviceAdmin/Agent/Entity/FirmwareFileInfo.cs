/*
 * Database entity holding raw RcxData bytes, a schedule id and an integer FileExt.
 */
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class FirmwareFileInfo : IDatabaseEntity
	{
		public long Id { get; set; }
		public byte[] RcxData { get; set; }
		public long FwUpdateScheduleId { get; set; }
		public int FileExt { get; set; }
    }
}
