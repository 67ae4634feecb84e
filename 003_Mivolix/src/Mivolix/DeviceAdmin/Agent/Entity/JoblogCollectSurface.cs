/*
 * Database entity counting surfaces of one job log entry per device and collection run. The count
 * is recorded by paper size, two-sided and color flags, and report type.
 */
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class JoblogCollectSurface : IDatabaseEntity
	{
		public long JoblogId { get; set; }
		public long JoblogCollectId { get; set; }
		public long DeviceId { get; set; }
		public int PaperSize { get; set; }
		public bool TwoSided { get; set; }
		public bool Color { get; set; }
		public int NumSurfaces { get; set; }
		public int Report1Type { get; set; }
    }
}
