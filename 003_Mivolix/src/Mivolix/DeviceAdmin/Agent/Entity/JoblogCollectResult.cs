/*
 * Database entity recording an integer collected status for one collection run and device.
 */
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class JoblogCollectResult : IDatabaseEntity
	{
		public long JoblogCollectId { get; set; }
        public long DeviceId { get; set; }
        public int CollectedStatus { get; set; }
    }
}
