/*
 * Database entity for one job log collection run, with an integer condition and an optional
 * collected time.
 */
using System;
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class JoblogCollect : IDatabaseEntity
	{
		public long Id { get; set; }
		public int CollectCondition { get; set; }
		public DateTime? CollectedDatetime { get; set; }
    }
}
