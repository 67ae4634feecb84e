/*
 * Database entity for one job read during a job log collection. It holds the OapiJobId, the user
 * login, user and group names, and the start time. It also holds an integer state, abort reason
 * and job type, the print document name, the scan type and destination, and the device and
 * collection ids.
 */
using System;
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class JoblogCollectJobinfo : IDatabaseEntity
	{
		public long Id { get; set; }
		public long OapiJobId { get; set; }
		public string UserLoginId { get; set; }
		public string UserName { get; set; }
		public string GroupName { get; set; }
		public DateTime? StartTime { get; set; }
		public int State { get; set; }
		public int AbortedReason { get; set; }
		public int JobType { get; set; }
		public string PrintDocumentName { get; set; }
		public int ScanType { get; set; }
		public string ScanTo { get; set; }
		public long DeviceId { get; set; }
		public long JoblogCollectId { get; set; }
    }
}
