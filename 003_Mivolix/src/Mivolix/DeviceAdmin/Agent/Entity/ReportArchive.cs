/*
 * Database entity for one produced report. It holds the report name, group, mail address, subject
 * and body, and file name. It also holds CSV, HTML and PDF content strings, a long HasArchive
 * value and an optional creation time.
 */
using System;
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class ReportArchive : IDatabaseEntity
	{
		public long Id { get; set; }
		public string ReportName { get; set; }
		public string GroupName { get; set; }
		public string MailAddress { get; set; }
		public string MailSubject { get; set; }
		public string MailBody { get; set; }
		public string FileName { get; set; }
		public long HasArchive { get; set; }
		public string Csv { get; set; }
		public string Html { get; set; }
		public string Pdf { get; set; }
		public DateTime? CreatedDatetime { get; set; }
    }
}
