/*
 * Database entity linking one device to one firmware file. It holds model name, base and update
 * versions in short and full form, start and completion times, integer type and status, and an RCX
 * header string.
 */
using System;
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class FwUpdateScheduleDevice : IDatabaseEntity
	{
		public long Id { get; set; }
		public long DeviceId { get; set; }
		public long FirmwarefileId { get; set; }
		public int Type { get; set; }
		public string ModelName { get; set; }
		public string UpdateVersion { get; set; }
		public string BaseVersion { get; set; }
		public DateTime? StartDatetime { get; set; }
		public DateTime? CompleteDatetime { get; set; }
		public int FwUpdateStatus { get; set; }
		public string HeaderFileRcx { get; set; }
		public string BaseFullVersion { get; set; }
		public string UpdateFullVersion { get; set; }
    }
}
