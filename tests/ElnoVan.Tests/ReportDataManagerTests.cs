/*
 * Creates a report that is only archived and a weekly schedule through EDAComClient, then lists
 * and deletes them through ReportDataManager.Instance. The client's date and time format options
 * are set and saved before the report requests are sent. The archive is produced asynchronously,
 * so the test polls the manager's archived list until it appears.
 */
using System;
using System.Linq;
using System.Threading;
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.ViewModel;
using Mivolix.EDAdmin.ComLib.Dto.Group;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using Xunit;

namespace ElnoVan.Tests
{
	public class ReportDataManagerTests
	{
		[Fact]
		public void ListsAndDeletesArchivedReportsAndSchedules()
		{
			AgentProcess.RunInClient(ListAndDelete);
		}

		private static string DeviceUsageFormat(EDAComClient client)
		{
			// Each call saves a new format with FormatId "0" and returns the assigned ID, so the
			// report and the schedule each get a format of their own.
			return client.SetReportFormat(new ReportFormat { FormatId = "0", ReportCondition = ReportConditionCode.DeviceUsage, FileFormat = "1", SortKey1 = "DES", OrderBy1 = "ASC", SortKey2 = "", OrderBy2 = "DESC", DeviceItems = new[] { new DeviceItem { item = "SN", Order = 1 } }, CollectedItems = new[] { new CollectedItem { item = "TPP", Order = 2 } } }).FormatId;
		}

		private static void ListAndDelete()
		{
			EDAComClient client = EDAComClient.GetInstance();
			int result;
			// the date format the client sends with its options (a fresh agent has none)
			client.GetOptionSettings(out result);
			CommonForms forms = OptionSettings.GetInstance().Forms;
			forms.DateTimeCultureName = "en-US";
			forms.CalendarName = "System.Globalization.GregorianCalendar";
			forms.CalendarType = "Localized";
			forms.ShortDatePattern = "M/d/yyyy";
			forms.ShortTimePattern = "h:mm tt";
			forms.DateSeparator = "/";
			forms.AMDesignator = "AM";
			forms.PMDesignator = "PM";
			client.SetOptionSettings(out result);
			Group office = client.SetGroup(new Group { GroupId = "0", GroupName = "Office", ParentId = "0", PreviousGroupId = "0", NextGroupId = "0" });
			var groups = new[] { new GroupId { Id = office.GroupId } };

			// a report made now (archive only) and a schedule, as the wizard's data sends them
			string today = DateTime.Today.ToUniversalTime().ToString("yyyyMMddTHHmmss");
			ReportService run;
			Assert.True(client.CreateReport(new ManualReportParameter { FormatId = DeviceUsageFormat(client), ReportName = "usage", Subscrivers = groups, NotifyType = NotifyTypes.SendNotify, MailAddress = "", MailSubject = "", ReportPeriod = ReportPeriodKind.Weekly, IsTimeRangeWholeDay = true, TimeRangeFrom = today, TimeRangeTo = today, DateRangePrevious = 1, DateRangePreviousUnit = 2, IsDateRangeFromGenerationDay = true, DateRangeFromDay = DateTime.Today }, out run));
			Assert.NotNull(client.SetReportSchedule(new Schedule { ScheduleId = "0", FormatId = DeviceUsageFormat(client), ReportName = "weekly", NotifyType = 0, Mail = new ReportMail { Address = "", Subject = "" }, GroupIdList = groups, RecurrenceType = 3, RecurrenceDayOfWeek = 1, StartDate = DateTime.Now.AddDays(1), ReportPeriod = 2, TimeRangeFlag = 1, TimeRangeFrom = DateTime.Today, TimeRangeTo = DateTime.Today, DateRangePrevious = 1, DateRangeSpan = 2, DateRangeFrom = DateTime.Today }));

			ReportDataManager manager = ReportDataManager.Instance;
			// Polls up to 120 times at 500 ms, about 60 seconds, reloading until the archive
			// appears.
			for (int i = 0; i < 120 && !manager.ArchivedReportList.Any(); i++)
			{
				Thread.Sleep(500);
				manager.LoadArchivedReportDataFromDatabase();
			}
			ArchivedReportData archive = Assert.Single(manager.ArchivedReportList);
			Assert.Equal("usage", archive.Name);
			Assert.Equal(7, archive.HasArchive);

			manager.LoadReportFormatFromDatabase();
			manager.LoadReportScheduleFromDatabase();
			ScheduledReportData schedule = Assert.Single(manager.ScheduledReportList);
			Assert.Equal("weekly", schedule.Schedule.ReportName);
			Assert.Equal(new[] { office.GroupId }, schedule.Schedule.Groups);
			// The schedule was sent with RecurrenceType 3 and is read back with a recurrence index
			// value of 2.
			Assert.Equal(2, schedule.Schedule.Schedule.RecurrenceTypeIndexValue);

			Assert.True(manager.DeleteSchedule(schedule));
			Assert.True(manager.DeleteArchivedReport(archive));
			manager.LoadArchivedReportDataFromDatabase();
			Assert.Empty(manager.ArchivedReportList);
			// The assertion expects no report format left at all, null rather than an empty list,
			// once the schedule and the archive are deleted.
			Assert.Null(client.GetAllReportFormatList());
		}
	}
}
