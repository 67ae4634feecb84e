/*
 * Database entity for a scheduled report. It holds a report format id, name, integer notification
 * type, mail address and subject, an optional start time, an end date flag with an optional end
 * date, and the last start and finish times. It also holds integer recurrence type and
 * day-of-week, day-of-month and day-of-year values, a report period, and a time range and date
 * range, each with an integer flag and optional bounds.
 */
using System;
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class ReportSchedule : IDatabaseEntity
	{
		public long Id { get; set; }
		public long ReportFormatId { get; set; }
		public string ReportName { get; set; }
		public int NotifyType { get; set; }
		public string MailAddress { get; set; }
		public string MailSubject { get; set; }
		public DateTime? StartDatetime { get; set; }
		public int EndDateFlag { get; set; }
		public DateTime? EndDate { get; set; }	
		public DateTime? LastExecStartDatetime { get; set; }
		public DateTime? LastExecDatetime { get; set; }
		public int RecurrenceType { get; set; }
		public int RecurrenceDayOfWeek { get; set; }
		public int RecurrenceDayOfMonth { get; set; }
		public int RecurrenceDayOfYear { get; set; }
		public int ReportPeriod { get; set; }
		public int TimeRangeFlag { get; set; }
		public DateTime? TimeRangeFrom { get; set; }
		public DateTime? TimeRangeTo { get; set; }
		public int DateRangePrevious { get; set; }
		public int DateRangeSpan { get; set; }
		public int DateRangeFromFlag { get; set; }
		public DateTime? DateRangeFrom { get; set; }
    }
}
