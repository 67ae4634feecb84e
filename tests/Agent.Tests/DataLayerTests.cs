/*
 * Tests the agent's data layer by round-tripping devices, groups, device passwords, option
 * settings, config, alert, report and firmware schedules through DBAccessProcedure and
 * AppSettingAccessor. Each [Fact] only hands the name of a private static body to the shared
 * AgentDatabaseDomain fixture, which runs that body. The constructor runs Validate that way before
 * every test, because xUnit builds a new instance of the class for each test.
 * ReadHelperMapsDuplicatesAndNulls is the exception: it works on an in-memory SQLite connection
 * and reads no agent files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Services;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Xunit;

namespace Agent.Tests
{
	/// <summary>
	/// The agent's data layer on a fresh DB folder: each body runs in the domain whose config names
	/// that folder.
	/// </summary>
	public class DataLayerTests : IClassFixture<AgentDatabaseDomain>
	{
		/// <summary>
		/// IClassFixture gives every test of this class the same fixture instance, so the bodies
		/// use distinct MACs and names and do not trip over rows another body left.
		/// </summary>
		private readonly AgentDatabaseDomain db;

		public DataLayerTests(AgentDatabaseDomain db)
		{
			this.db = db;
			// Validate is what creates the table files, so TablesBody and every other body expect
			// them to exist already.
			db.Run(typeof(DataLayerTests), nameof(Validate));
		}

		private static void Validate()
		{
			DBValidator.Validate();
		}

		private static Device AddDevice(string mac, string model)
		{
			// Only the MAC and model vary; DeviceBody relies on AddDevice matching on the MAC.
			return DBAccessProcedure.AddDevice(false, new Device { Mac = mac, Modelname = model, Ip = "192.0.2.1", CreatedDatetime = DateTime.Now });
		}

		[Fact]
		public void FreshFolderGetsEveryTableFile()
		{
			db.Run(typeof(DataLayerTests), nameof(TablesBody));
		}

		private static void TablesBody()
		{
			var tables = DBValidator.GetAllTableNames();
			// The count of table names DBValidator knows; it must change whenever a table is added
			// or dropped.
			Assert.Equal(33, tables.Length);
			// Each table is its own file, "<table>.db", in the database directory; the table name
			// is the assertion's message, so a failure names the missing file.
			Assert.All(tables, t => Assert.True(File.Exists(Path.Combine(DBAccessCore.GetDatabaseDirectory(), t + ".db")), t));
		}

		[Fact]
		public void DeviceWithKnownMacIsNotAddedTwice()
		{
			db.Run(typeof(DataLayerTests), nameof(DeviceBody));
		}

		private static void DeviceBody()
		{
			var first = AddDevice("00:26:ab:00:00:01", "first");
			// Same MAC, new model: AddDevice gives back the stored row rather than inserting a
			// second one.
			var second = AddDevice("00:26:ab:00:00:01", "second");

			Assert.Equal(first.Id, second.Id);
			// The stored model is still "first", so the second call did not update the existing
			// row either.
			Assert.Equal("first", DBAccessProcedure.GetDevice(first.Id).Single().Modelname);
		}

		[Fact]
		public void GroupDeleteTakesMembersAndChildGroups()
		{
			db.Run(typeof(DataLayerTests), nameof(GroupBody));
		}

		private static void GroupBody()
		{
			var device = AddDevice("00:26:ab:00:00:02", "member");
			var parent = DBAccessProcedure.AddGroup(new Group { Name = "floor", ParentId = 0 });
			// ParentId links the child to the parent's id, so deleting the parent reaches it.
			var child = DBAccessProcedure.AddGroup(new Group { Name = "room", ParentId = parent });
			DBAccessProcedure.AddGroupMember(new List<GroupMember> { new GroupMember { GroupId = parent, DeviceId = device.Id }, new GroupMember { GroupId = child, DeviceId = device.Id } });
			// Only direct members count: the device is in the child group too, but the parent
			// lists one member.
			Assert.Single(DBAccessProcedure.GetGroupMember(parent));

			// The returned count is 1 even though the child group and its member go as well.
			Assert.Equal(1, DBAccessProcedure.DeleteGroupRelationTableByGroupId(parent));

			Assert.Empty(DBAccessProcedure.GetGroup(parent));
			Assert.Empty(DBAccessProcedure.GetGroup(child));
			Assert.Empty(DBAccessProcedure.GetGroupMember(child));
		}

		[Fact]
		public void DevicePasswordIsReplacedPerMac()
		{
			db.Run(typeof(DataLayerTests), nameof(PasswordBody));
		}

		private static void PasswordBody()
		{
			const string mac = "00:26:ab:00:00:03";
			// DeleteInsertDeviceParam deletes the rows for the MAC before inserting, so the second
			// call leaves a single row.
			DBAccessProcedure.DeleteInsertDeviceParam(new List<DeviceParam> { new DeviceParam { Mac = mac, Param = "old", Use = 1 } });
			DBAccessProcedure.DeleteInsertDeviceParam(new List<DeviceParam> { new DeviceParam { Mac = mac, Param = "new", Use = 1 } });

			Assert.Equal("new", DBAccessProcedure.GetDeviceParam(mac).Single().Param);
		}

		[Fact]
		public void OptionSettingsSurviveSaveAndLoad()
		{
			db.Run(typeof(DataLayerTests), nameof(OptionsBody));
		}

		private static void OptionsBody()
		{
			var options = AppSettingAccessor.GetInstance().Load();
			options.Alert.CheckInterval = 123456;
			AppSettingAccessor.GetInstance().Save(options);

			Assert.Equal(123456, AppSettingAccessor.GetInstance().Load().Alert.CheckInterval);
			// The setting written through AppSettingAccessor is read back both through it and
			// straight from the DB.
			Assert.Equal(123456, DBAccessProcedure.GetAppSetting().Alert.CheckInterval);
		}

		[Fact]
		public void ConfigTemplateIsStoredWithItsDataFolder()
		{
			db.Run(typeof(DataLayerTests), nameof(ConfigTemplateBody));
		}

		private static void ConfigTemplateBody()
		{
			var exInfo = new ConfigrationExternalInfo();
			// exInfo is passed by ref and filled by the call; its TemplateUid must be the Uid
			// stored on the row.
			var id = DBAccessProcedure.AddConfigTemplate(new ConfigTemplate { Name = "office", Xml = "<config/>", XmlSaveFormat = 1 }, ref exInfo);

			var stored = DBAccessProcedure.GetConfigTemplate(id).Single();
			Assert.Equal("office", stored.Name);
			Assert.Equal(exInfo.TemplateUid, stored.Uid);
		}

		[Fact]
		public void AlertTemplateIsReadBackById()
		{
			db.Run(typeof(DataLayerTests), nameof(AlertTemplateBody));
		}

		private static void AlertTemplateBody()
		{
			var id = DBAccessProcedure.AddAlertTemplate(new AlertTemplate { TemplateName = "paper", AlertType = "1", MailAddress = "admin@example.com", MailSubject = "s", MailBody = "b", SendSameAlertAgainInterval = 60 });

			var stored = DBAccessProcedure.GetAlertTemplate(new List<long> { id }).Single();
			Assert.Equal("paper", stored.TemplateName);
			Assert.Equal("admin@example.com", stored.MailAddress);
		}

		[Fact]
		public void ReportScheduleIsReadBackById()
		{
			db.Run(typeof(DataLayerTests), nameof(ReportScheduleBody));
		}

		private static void ReportScheduleBody()
		{
			// A fixed whole-second value, compared exactly after the round trip.
			var start = new DateTime(2026, 1, 5, 8, 30, 0);
			var id = DBAccessProcedure.AddReportScheduleCollection(new ReportScheduleContainer
			{
				ReportSchedule = new ReportSchedule { ReportName = "weekly", MailAddress = "admin@example.com", StartDatetime = start },
				ReportGroupList = new List<ReportGroup>(),
			});

			var stored = DBAccessProcedure.GetReportSchedule(id).Single();
			Assert.Equal("weekly", stored.ReportName);
			Assert.Equal(start, stored.StartDatetime);
		}

		[Fact]
		public void FirmwareScheduleIsReadBackById()
		{
			db.Run(typeof(DataLayerTests), nameof(FirmwareScheduleBody));
		}

		private static void FirmwareScheduleBody()
		{
			var id = DBAccessProcedure.AddFWUpdateSchedule(new Mivolix.DeviceAdmin.Agent.DTO.ScheduleSummary
			{
				ScheduleName = "night",
				StartScheduleDate = DTOConverter.FromDateTime(DateTime.Now.AddDays(1)),
				ScheduleStatus = 10,
			}, null);

			// The lookup takes the id as a string; the summary's ScheduleStatus comes back as
			// FwUpdateStatus.
			var stored = DBAccessProcedure.GetFWUpdateScheduleDetail(id.ToString()).Single().FirmwareUpdateSchedule;
			Assert.Equal("night", stored.ScheduleName);
			Assert.Equal(10, stored.FwUpdateStatus);
		}

		/// <summary>Reading rows: names differing only in case get their own keys, a NULL read as int gives
		/// 0 (columns added by a migration hold NULL), and a second entity takes its own copy of a
		/// duplicated column.</summary>
		[Fact]
		public void ReadHelperMapsDuplicatesAndNulls()
		{
			using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=:memory:"))
			{
				c.Open();
				// Id and ID differ only by case: the first keeps "id", the second is keyed "id#1".
				// The NULL column read as int gives 0.
				using (var r = new System.Data.SQLite.SQLiteCommand("SELECT NULL AS section_b1, 1 AS Id, 2 AS ID", c).ExecuteReader())
				{
					var helper = new Mivolix.DeviceAdmin.Agent.Utils.DatabaseReadHelper(r);
					Assert.True(helper.Read());
					Assert.Equal(0, helper.GetValue<int>("section_b1"));
					Assert.Equal(2L, helper.GetValue<long>("id#1"));
				}
				using (var r = new System.Data.SQLite.SQLiteCommand("SELECT 5 AS id, 'm' AS modelname, 7 AS id, 'floor' AS name", c).ExecuteReader())
				{
					// With entity types given, the repeated id column is split in order: 5 goes to
					// the Device, 7 to the Group.
					var helper = new Mivolix.DeviceAdmin.Agent.Utils.DatabaseReadHelper(r, typeof(Device), typeof(Group));
					Assert.True(helper.Read());
					Assert.Equal(5L, helper.GetEntity(new Device()).Id);
					Assert.Equal(7L, helper.GetEntity(new Group()).Id);
				}
			}
		}
	}
}
