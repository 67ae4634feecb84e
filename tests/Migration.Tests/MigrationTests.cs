/*
 * Checks EDADBUtility's database migration on SQLite files in a temp folder the utility is pointed
 * at, with one .db file per table, named after the table. CreateOldSet builds a table set the way
 * DBTableData describes it for an old version, with one row per table, and saves option settings
 * through AppSettingAccessor. A test then calls MigrateDatabase or one of the option and job-log
 * helpers and reads the files back with Rows and Columns. The 5.7.0 layout from DBTableData is the
 * target every migrated table is compared with.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using EDADBMigration;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using Xunit;

namespace Migration.Tests
{
	public class MigrationTests : IDisposable
	{
		// the agent's DB folder is a lower-case path on Linux
		readonly string dir = Path.Combine(Path.GetTempPath(), "migration" + Guid.NewGuid().ToString("N"));
		readonly EDADBUtility utility = new EDADBUtility();

		/// <summary>
		/// Firmware tables are added from VERSION_310 and job-log tables from VERSION_400, as
		/// CreateOldSet does it; OtherTables are in every version.
		/// </summary>
		static readonly string[] FwTables = { "fw_update_schedule", "fw_update_schedule_device", "firmware_file_info", "firmware_clause" };
		static readonly string[] JoblogTables = { "joblog_collect", "joblog_collect_date", "joblog_collect_jobinfo", "joblog_collect_result", "joblog_collect_surface" };
		static readonly string[] OtherTables = { "device_info_collect_date", "report_archive", "report_schedule", "device", "alert_log", "alert_notified", "alert_template", "group",
			"config_send_log", "config_send_log_detail", "config_template", "data_collect_date" };

		public MigrationTests()
		{
			Directory.CreateDirectory(dir);
			// The DB folder is set before any table is made, and the AppSetting table is created
			// ahead of the Save and Load calls the tests make.
			utility.SetDBDir(dir);
			DBValidator.CreateTable(typeof(AppSetting));
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		// A DB set of the layout at the version: one file per table as DBTableData defines it, one row each.
		void CreateOldSet(int version, Dictionary<string, object> values, OptionSettings options)
		{
			var tables = OtherTables.Concat(version >= DBTableData.VERSION_310 ? FwTables : new string[0])
				.Concat(version >= DBTableData.VERSION_400 ? JoblogTables : new string[0]);
			foreach (var table in tables)
			{
				var columns = DBTableData.GetTableData(table, version);
				// Key columns become one composite PRIMARY KEY clause, which is left out when no
				// column is a key.
				var keys = columns.Where(c => c.UsePrimaryKey).Select(c => c.Name).ToArray();
				using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, table + ".db")))
				{
					conn.Open();
					Execute(conn, "CREATE TABLE '" + table + "'(" + string.Join(",", columns.Select(c => c.Name + " " + c.Option))
						+ (keys.Length > 0 ? ", PRIMARY KEY(" + string.Join(",", keys) + ")" : "") + ")");
					// A value in values goes to every table that has a column of that name, so
					// fw_update_status 10 lands in both firmware schedule tables. All other
					// columns take SampleValue.
					Execute(conn, "INSERT INTO '" + table + "'(" + string.Join(",", columns.Select(c => c.Name)) + ") VALUES("
						+ string.Join(",", columns.Select(c => "@" + c.Name)) + ")",
						columns.Select(c => new SQLiteParameter("@" + c.Name, values.ContainsKey(c.Name) ? values[c.Name] : SampleValue(c))).ToArray());
				}
			}
			AppSettingAccessor.GetInstance().Save(options);
		}

		/// <summary>
		/// Integer and boolean columns always get a value, even when nullable: 1 for id and *_id,
		/// so the single rows all refer to id 1, and 0 otherwise. Other nullable columns get null.
		/// NOT NULL columns get a date string if the name holds "date", else "x". For example,
		/// device_id INTEGER gives 1, and a NOT NULL last_collected_datetime gives the date string.
		/// </summary>
		static object SampleValue(TableData column)
		{
			if (column.Option.StartsWith("INTEGER") || column.Option.StartsWith("BOOLEAN"))
			{
				return column.Name == "id" || column.Name.EndsWith("_id") ? 1 : 0;
			}
			if (!column.Option.Contains("NOT NULL"))
			{
				return null;
			}
			return column.Name.Contains("date") ? "2020-01-02T03:04:05.0000000Z" : "x";
		}

		static void Execute(SQLiteConnection conn, string sql, params SQLiteParameter[] args)
		{
			using (var cmd = new SQLiteCommand(sql, conn))
			{
				cmd.Parameters.AddRange(args);
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Each row becomes a map from column name to value. SQLite integers come back as long,
		/// hence the 1L-style expectations.
		/// </summary>
		List<Dictionary<string, object>> Rows(string table)
		{
			var rows = new List<Dictionary<string, object>>();
			using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, table + ".db")))
			using (var cmd = new SQLiteCommand("SELECT * FROM '" + table + "'", conn))
			{
				conn.Open();
				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue));
					}
				}
			}
			return rows;
		}

		List<string> Columns(string table)
		{
			using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, table + ".db")))
			using (var cmd = new SQLiteCommand("PRAGMA table_info('" + table + "')", conn))
			{
				conn.Open();
				var names = new List<string>();
				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						names.Add(reader.GetString(1));
					}
				}
				return names;
			}
		}

		static List<string> Layout570(string table)
		{
			return DBTableData.GetTableData(table, DBTableData.VERSION_570).Select(c => c.Name).ToList();
		}

		/// <summary>
		/// DeviceUsageCollectTime is stored in the "03/30" form so that OptionSettingsUpdate has a
		/// time to rewrite.
		/// </summary>
		static OptionSettings Options(string version)
		{
			var options = new OptionSettings() { Version = version };
			options.DeviceDataCollection.DeviceUsageCollectTime = "03/30";
			options.SMTPSetting.Password = "smtp-secret";
			options.PassManager.MasterPW = "master";
			options.PassManager.UseMasterPW = 1;
			return options;
		}

		[Fact]
		// the agent creates a fresh DB from its entities; where DBTableData defines a table, the columns agree
		public void FreshAgentTablesHaveThe57Columns()
		{
			// Validate builds the tables from the agent entities; the comparison sorts the names
			// and so ignores column order.
			DBValidator.Validate();

			foreach (var table in OtherTables.Concat(FwTables).Concat(JoblogTables))
			{
				Assert.Equal(Layout570(table).OrderBy(n => n), Columns(table).OrderBy(n => n));
			}
		}

		[Fact]
		public void MigrateDatabase_OldSetReaches57()
		{
			CreateOldSet(DBTableData.VERSION_400, new Dictionary<string, object> { { "name", "Factory Settings (All)" }, { "fw_update_status", 10 } }, Options("4.0.0.0"));

			// The utility takes versions in the "5.7.0000" form, while the saved options use the
			// dotted four-part form.
			Assert.True(utility.MigrateDatabase("5.7.0000", "4.0.0000"));

			foreach (var table in OtherTables.Concat(FwTables.Take(2)).Concat(JoblogTables))
			{
				Assert.Equal(Layout570(table), Columns(table));
				Assert.Single(Rows(table));
			}
			// Old rows get save-format value 1, except the config_template row carrying the "name"
			// override, which gets 2 plus the fixed uid.
			Assert.Equal(1L, Rows("config_send_log")[0]["xml_save_format_config_tmplate"]);
			Assert.Equal(1L, Rows("config_send_log_detail")[0]["xml_save_format"]);
			Assert.Equal(2L, Rows("config_template")[0]["xml_save_format"]);
			Assert.Equal("4c8e4175f4d342a294cae98b71cf6165", Rows("config_template")[0]["uid"]);
			// A schedule status of 10 reads 11 after migration, and the same 10 in the
			// schedule-device table reads 56.
			Assert.Equal(11L, Rows("fw_update_schedule")[0]["fw_update_status"]);
			Assert.Equal(56L, Rows("fw_update_schedule_device")[0]["fw_update_status"]);
			// the firmware files are made anew, empty
			Assert.Empty(Rows("firmware_file_info"));
			Assert.Equal("5.7.0.0", AppSettingAccessor.GetInstance().Load().Version);
		}

		[Fact]
		public void MigrateDatabase_From20_CreatesJoblogAndFirmwareTablesAndFixesOldValues()
		{
			CreateOldSet(DBTableData.VERSION_200, new Dictionary<string, object> { { "enpc", -1 }, { "dhcp", -1 } }, Options("2.0.0.0"));

			Assert.True(utility.MigrateDatabase("5.7.0000", "2.0.0000"));

			foreach (var table in JoblogTables.Concat(FwTables))
			{
				Assert.Equal(Layout570(table), Columns(table));
			}
			var device = Rows("device")[0];
			// The -1 values of enpc and dhcp read 2 afterwards, and additional_information reads
			// 1.
			Assert.Equal(new object[] { 2L, 2L, 1L }, new[] { device["enpc"], device["dhcp"], device["additional_information"] });
			Assert.Equal(3L, Rows("report_archive")[0]["has_archive"]);
			var collectDate = Rows("device_info_collect_date")[0];
			// The last-success time is filled from the last-collected time.
			Assert.Equal(collectDate["last_collected_datetime"], collectDate["last_success_collected_datetime"]);
		}

		[Fact]
		public void MigrateDatabase_SameVersion_KeepsRowsAndRenumbersFirmwareStates()
		{
			CreateOldSet(DBTableData.VERSION_570, new Dictionary<string, object> { { "fw_update_status", 10 }, { "firmwarefile_id", 7 } }, Options("5.7.0.0"));

			Assert.True(utility.MigrateDatabase("5.7.0000", "5.7.0000"));

			Assert.Equal(Layout570("device"), Columns("device"));
			Assert.Single(Rows("device"));
			Assert.Equal(11L, Rows("fw_update_schedule")[0]["fw_update_status"]);
			var scheduleDevice = Rows("fw_update_schedule_device")[0];
			// Even with no version change, the status 10 becomes 11 and 56, and firmwarefile_id 7
			// is reset to 0.
			Assert.Equal(new object[] { 56L, 0L }, new[] { scheduleDevice["fw_update_status"], scheduleDevice["firmwarefile_id"] });
		}

		[Fact]
		public void MigrateDatabase_UnknownVersion_ReturnsFalseAndLeavesTheFiles()
		{
			CreateOldSet(DBTableData.VERSION_210, new Dictionary<string, object>(), Options("2.1.0.0"));

			// Asking for 2.2 fails without touching the 2.1 files or adding job-log ones.
			Assert.False(utility.MigrateDatabase("5.7.0000", "2.2.0000"));

			Assert.Equal(DBTableData.GetTableData("device", DBTableData.VERSION_210).Select(c => c.Name), Columns("device"));
			Assert.False(File.Exists(Path.Combine(dir, "joblog_collect.db")));
		}

		[Fact]
		public void OptionSettingsUpdate_EncryptsPasswordsAndFixesTimes()
		{
			AppSettingAccessor.GetInstance().Save(Options("4.6.1.0"));

			Assert.True(utility.OptionSettingsUpdate());

			var options = AppSettingAccessor.GetInstance().Load();
			Assert.Equal("5.7.0.0", options.Version);
			Assert.Equal("smtp.office365.com", options.SMTPSetting.SvcSMTPHostName);
			Assert.Equal("03:30", options.DeviceDataCollection.DeviceUsageCollectTime);
			Assert.False(string.IsNullOrEmpty(options.SMTPSetting.Password));
			// The password stays non-empty but is no longer the plain text that was saved.
			Assert.NotEqual("smtp-secret", options.SMTPSetting.Password);
		}

		[Fact]
		public void ClearMasterPass_ClearsTheMasterPassword()
		{
			AppSettingAccessor.GetInstance().Save(Options("5.7.0.0"));

			Assert.True(utility.ClearMasterPass());

			var options = AppSettingAccessor.GetInstance().Load();
			Assert.Equal("", options.PassManager.MasterPW);
			Assert.Equal(0, options.PassManager.UseMasterPW);
		}

		[Fact]
		public void JobLogDuplicates_AreFoundDatedAndRemoved()
		{
			// CreateOldSet gives the job-info row id 1, device_id 1, joblog_collect_id 1, and
			// oapi_job_id 5 from the override.
			CreateOldSet(DBTableData.VERSION_570, new Dictionary<string, object> { { "collect_condition", 13 }, { "oapi_job_id", 5 } }, Options("5.7.0.0"));
			using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "joblog_collect_jobinfo.db")))
			{
				// the same printer job stored again by a second run
				conn.Open();
				Execute(conn, "INSERT INTO joblog_collect_jobinfo(id, oapi_job_id, device_id, joblog_collect_id) VALUES(2, 5, 1, 2)");
			}

			var duplicates = utility.GetDuplicateJobLogCollectID();
			// Only the earlier collect id, 1, is reported for the job stored twice. Its date
			// string starts with the id in brackets, and removal leaves just the row of collect id
			// 2.
			Assert.Equal(new List<long> { 1 }, duplicates);
			Assert.Equal("[1] ", utility.GetJobLogCollectDate(duplicates).Single().Substring(0, 4));
			utility.RemoveDuplicateJobLogRecord(duplicates);
			Assert.Equal(new object[] { 2L }, Rows("joblog_collect_jobinfo").Select(r => r["joblog_collect_id"]));
		}
	}
}
