/*
 * Database entity for a named firmware update schedule. It holds optional start, planned
 * completion, completion, creation and edit times, and an integer status.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class FwUpdateSchedule : IDatabaseEntity
	{
		public long Id { get; set; }
		public string ScheduleName { get; set; }
		public DateTime? StartDatetime { get; set; }
		public DateTime? CompleteScheduleDatetime { get; set; }
		public DateTime? CompleteDatetime { get; set; }
		public DateTime? CreateDatetime { get; set; }
		public DateTime? EditDatetime { get; set; }
		public int FwUpdateStatus { get; set; }
    }
}
