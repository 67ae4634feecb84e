/*
 * Builds, for a named table and a schema version, the ordered list of that table's columns at that
 * version. Each column is a TableData holding the column name and its SQL type-and-constraint
 * text. GetTableData picks a per-table Migrate method by exact name. That method copies a static
 * base list holding the table's earliest layout. Then, for each version threshold the given
 * version reaches, it inserts the columns added at that version at fixed positions. Thresholds are
 * checked in ascending order, so every insert index assumes all earlier blocks have already run.
 */
using System.Collections.Generic;

using EDADBMigration.Properties;

namespace EDADBMigration
{
	public static class DBTableData
	{
		/// <summary>
		/// Versions are packed one component per byte from the top: major in the high byte, then
		/// minor. The third byte is zero in every constant here, and the patch sits in the low
		/// byte. So 0x02010000 is 2.1.0 and 0x02000001 is 2.0.1. Plain integer comparison orders
		/// versions correctly as long as each component stays below 256.
		/// </summary>
		public const int VERSION_200 = 0x02000000;
		public const int VERSION_201 = 0x02000001;
		public const int VERSION_210 = 0x02010000;
		public const int VERSION_211 = 0x02010001;
		public const int VERSION_300 = 0x03000000;
		public const int VERSION_310 = 0x03010000;
		public const int VERSION_330 = 0x03030000;
		public const int VERSION_331 = 0x03030001;
		public const int VERSION_400 = 0x04000000;
		public const int VERSION_401 = 0x04000001;
		public const int VERSION_440 = 0x04040000;
		public const int VERSION_450 = 0x04050000;
		public const int VERSION_460 = 0x04060000;
		public const int VERSION_461 = 0x04060001;
		public const int VERSION_481 = 0x04080001;
		/// <summary>
		/// Minor 14 is stored as 0x0E, which is why the name reads 4140 while the value is
		/// 0x040E0000. It still compares above 0x04080001 (4.8.1) because the minor byte is checked
		/// before the patch byte.
		/// </summary>
		public const int VERSION_4140 = 0x040E0000;
		public const int VERSION_4150 = 0x040F0000;
		public const int VERSION_4170 = 0x04110000;
		public const int VERSION_4201 = 0x04140001;
		public const int VERSION_500 = 0x05000000;
		public const int VERSION_570 = 0x05070000;

		/// <summary>
		/// Expects nVersion in the packed form above. A version below every threshold of a table,
		/// including zero or a negative number, yields just that table's base layout. Matching on
		/// strName is exact and case-sensitive, so "Device" or "device " falls through to null.
		/// </summary>
		public static List<TableData> GetTableData(string strName, int nVersion)
		{
			if (strName == "device_info_collect_date")
			{
				return Migrate_device_info_collect_date(nVersion);
			}
			else if (strName == "report_archive")
			{
				return Migrate_report_archive(nVersion);
			}
			else if (strName == "report_schedule")
			{
				return Migrate_report_schedule(nVersion);
			}
			else if (strName == "device")
			{
				return Migrate_device(nVersion);
			}
			else if (strName == "alert_log")
			{
				return Migrate_alert_log(nVersion);
			}
			else if (strName == "alert_notified")
			{
				return Migrate_alert_notified(nVersion);
			}
			else if (strName == "alert_template")
			{
				return Migrate_alert_template(nVersion);
			}
			else if (strName == "group")
			{
				return Migrate_group(nVersion);
			}
			else if (strName == "fw_update_schedule_device")
			{
				return Migrate_fw_update_schedule_device(nVersion);
			}
			else if (strName == "fw_update_schedule")
			{
				return Migrate_fw_update_schedule(nVersion);
			}
			else if (strName == "firmware_file_info")
			{
				return Migrate_firmware_file_info(nVersion);
			}
			else if (strName == "firmware_clause")
			{
				return Migrate_firmware_clause(nVersion);
			}
			else if (strName == "joblog_collect")
			{
				return Migrate_joblog_collect(nVersion);
			}
			else if (strName == "joblog_collect_date")
			{
				return Migrate_joblog_collect_date(nVersion);
			}
			else if (strName == "joblog_collect_jobinfo")
			{
				return Migrate_joblog_collect_jobinfo(nVersion);
			}
			else if (strName == "joblog_collect_result")
			{
				return Migrate_joblog_collect_result(nVersion);
			}
			else if (strName == "joblog_collect_surface")
			{
				return Migrate_joblog_collect_surface(nVersion);
			}
			else if (strName == "config_send_log")
			{
				return Migrate_config_send_log(nVersion);
			}
			else if (strName == "config_send_log_detail")
			{
				return Migrate_config_send_log_detail(nVersion);
			}
			else if (strName == "config_template")
			{
				return Migrate_config_template(nVersion);
			}
			else if (strName == "data_collect_date")
			{
				return Migrate_data_collect_date(nVersion);
			}

			// Reached for any unmatched name, including a null strName, since == against a string
			// literal is false for null rather than throwing.
			return null;
		}

		static List<TableData> Migrate_device_info_collect_date(int nVersion)
		{
			// The copy keeps the insert below from altering the shared template. The TableData
			// elements are still the same instances as in the template, so changing one through
			// its public setters would change every later result too.
			List<TableData> a = new List<TableData>(Table_device_info_collect_date_20);
			if (VERSION_210 <= nVersion)
			{
				// Index 1 places the column between device_id and last_collected_datetime, giving
				// four columns from 2.1.0 on.
				a.Insert(1, new TableData("last_success_collected_datetime", "TEXT"));
			}
			return a;
		}
		static List<TableData> Migrate_report_archive(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_report_archive_20);
			if (VERSION_210 <= nVersion)
			{
				// With the ten base columns, index 7 lands before csv, pushing csv, html and
				// created_datetime to 8–10. pdf then goes in at 10, before created_datetime,
				// leaving 12 columns.
				a.Insert(7, new TableData("has_archive", "INTEGER DEFAULT 3"));
				a.Insert(10, new TableData("pdf", "TEXT"));
			}
			if (VERSION_400 <= nVersion)
			{
				// The list has 12 columns here only because the 2.1.0 block ran, which any version
				// reaching 4.0.0 guarantees. Indices 12–15 therefore append in order, for 16
				// columns. List.Insert throws ArgumentOutOfRangeException if an index exceeds the
				// current count.
				a.Insert(12, new TableData("report_type", "INTEGER DEFAULT 0"));
				a.Insert(13, new TableData("csv_delimiter", "INTEGER DEFAULT 0"));
				a.Insert(14, new TableData("culture_name", "TEXT DEFAULT ''"));
				a.Insert(15, new TableData("format", "TEXT DEFAULT ''"));
			}
			return a;
		}
		static List<TableData> Migrate_report_schedule(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_report_schedule_20);
			if (VERSION_210 <= nVersion)
			{
				// Index 14 puts the column after recurrence_day_of_month and before report_period,
				// growing 22 columns to 23.
				a.Insert(14, new TableData("recurrence_day_of_year", "INTEGER NOT NULL default 0"));
			}
			if (VERSION_300 <= nVersion)
			{
				// Index 23 equals the count left by the 2.1.0 insert, so this appends at the end.
				a.Insert(23, new TableData("next_schedule_datetime", "TEXT"));
			}
			return a;
		}
		static List<TableData> Migrate_device(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_device_20);
			if (VERSION_300 <= nVersion)
			{
				// Index 17 places userinput4 after userinput3 and before enpc, giving 20 columns.
				a.Insert(17, new TableData("userinput4", "TEXT"));
			}
			if (VERSION_310 <= nVersion)
			{
				// Inserting at 14 (after firmwareversion) shifts every later column by one, so
				// userinput4 moves to 18 and delete_flag to 20. product_id at 21 then appends at
				// the end. Swapping the order of these blocks would change the resulting column
				// order.
				a.Insert(14, new TableData("firmwareversion_full", "TEXT"));
				a.Insert(21, new TableData("product_id", "TEXT"));
			}
			if (VERSION_330 <= nVersion)
			{
				// With 22 columns at this point, indices 22–24 append in turn, giving 25 columns
				// in all.
				a.Insert(22, new TableData("host_name", "TEXT"));
				a.Insert(23, new TableData("additional_information", "INTEGER NOT NULL default 0"));
				a.Insert(24, new TableData("enable_client_function", "INTEGER NOT NULL default 0"));
			}
			return a;
		}
		static List<TableData> Migrate_alert_log(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_alert_log_20);
			if (VERSION_300 <= nVersion)
			{
				// Indices 6–9 append after mail_body to the six base columns. The 4.6.0 block then
				// appends at 10–12, for 13 columns.
				a.Insert(6, new TableData("modelname", "TEXT"));
				a.Insert(7, new TableData("ip", "TEXT"));
				a.Insert(8, new TableData("mac", "TEXT"));
				a.Insert(9, new TableData("sn", "TEXT"));
			}
			if (VERSION_460 <= nVersion)
			{
				a.Insert(10, new TableData("device_id", "INTEGER"));
				a.Insert(11, new TableData("status_code", "TEXT"));
				a.Insert(12, new TableData("invisible", "BOOLEAN"));
			}
			return a;
		}
		static List<TableData> Migrate_alert_notified(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_alert_notified_20);
			if (VERSION_460 <= nVersion)
			{
				// Appends after send_datetime, leaving the two primary-flagged base columns first.
				a.Insert(3, new TableData("condition", "INTEGER NOT NULL DEFAULT 0"));
			}
			return a;
		}
		static List<TableData> Migrate_alert_template(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_alert_template_20);
			if (VERSION_300 <= nVersion)
			{
				// Appends after mail_body as the seventh column.
				a.Insert(6, new TableData("send_same_alert_again_interval", "INTEGER NOT NULL DEFAULT '-1'"));
			}
			return a;
		}
		static List<TableData> Migrate_group(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_group_20);
			if (VERSION_300 <= nVersion)
			{
				// Both columns append after auto_flag, at 4 and 5.
				a.Insert(4, new TableData("previous_id", "INTEGER"));
				a.Insert(5, new TableData("next_id", "INTEGER"));
			}
			return a;
		}
		static List<TableData> Migrate_firmware_file_info(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_firmware_file_info_31);
			if (VERSION_460 <= nVersion)
			{
				// Appends after fw_update_schedule_id as the fourth column.
				a.Insert(3, new TableData("file_ext", "INTEGER"));
			}
			return a;
		}
		static List<TableData> Migrate_fw_update_schedule_device(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_fw_update_schedule_device_31);
			if (VERSION_460 <= nVersion)
			{
				// Indices 13–16 append after update_full_version to the 13-column base, giving 17.
				a.Insert(13, new TableData("section_b1", "INTEGER NOT NULL default 0"));
				a.Insert(14, new TableData("section_b3", "INTEGER NOT NULL default 0"));
				a.Insert(15, new TableData("section_b4", "INTEGER NOT NULL default 0"));
				a.Insert(16, new TableData("file_ext", "INTEGER NOT NULL default 0"));
			}
			return a;
		}
		static List<TableData> Migrate_fw_update_schedule(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_fw_update_schedule_31);
			if (VERSION_460 <= nVersion)
			{
				// Indices 8–10 append after fw_update_status to the 8-column base, giving 11.
				a.Insert(8, new TableData("mode", "INTEGER"));
				a.Insert(9, new TableData("recurrent_day", "INTEGER"));
				a.Insert(10, new TableData("recurrent_datetime", "TEXT"));
			}
			return a;
		}
		static List<TableData> Migrate_firmware_clause(int nVersion)
		{
			// nVersion is not read: the layout is the same at every version. A fresh copy is still
			// returned, so callers can modify the list.
			return new List<TableData>(Table_firmware_clause_31);
		}
		static List<TableData> Migrate_joblog_collect(int nVersion)
		{
			// Same layout at every version; nVersion is not read.
			return new List<TableData>(Table_joblog_collect_40);
		}
		static List<TableData> Migrate_joblog_collect_date(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_joblog_collect_date_40);
			if (VERSION_481 <= nVersion)
			{
				// Appends after next_sequential_number as the eighth column.
				a.Insert(7, new TableData("retry_flag", "BOOLEAN default 0"));
			}
			return a;
		}
		static List<TableData> Migrate_joblog_collect_jobinfo(int nVersion)
		{
			// Same layout at every version; nVersion is not read.
			return new List<TableData>(Table_joblog_collect_jobinfo_40);
		}
		static List<TableData> Migrate_joblog_collect_result(int nVersion)
		{
			// Same layout at every version; nVersion is not read.
			return new List<TableData>(Table_joblog_collect_result_40);
		}
		static List<TableData> Migrate_joblog_collect_surface(int nVersion)
		{
			// Same layout at every version; nVersion is not read.
			return new List<TableData>(Table_joblog_collect_surface_40);
		}
		static List<TableData> Migrate_config_send_log(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_config_send_log_401);
			// Versions below 4.0.1, including 4.0.0, get only the five base columns. From 4.0.1
			// on, indices 5 and 6 append the two format columns.
			if (VERSION_401 <= nVersion)
			{
				a.Insert(5, new TableData("xml_save_format_config_tmplate", "INTEGER default 0"));
				a.Insert(6, new TableData("xml_save_format_apply_device_info", "INTEGER default 0"));
			}
			return a;
		}
		static List<TableData> Migrate_config_send_log_detail(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_config_send_log_detail_401);
			if (VERSION_401 <= nVersion)
			{
				// Appends after config_xml as the fifth column.
				a.Insert(4, new TableData("xml_save_format", "INTEGER default 0"));
			}
			if (VERSION_450 <= nVersion)
			{
				// Index 5 appends only because the 4.0.1 block already ran. sn passes isUnique
				// true, joining config_send_log_id and mac as UseUniqueKey columns.
				a.Insert(5, new TableData("sn", "TEXT NOT NULL DEFAULT ''", false, true));
			}
			return a;
		}
		static List<TableData> Migrate_config_template(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_config_template_401);
			if (VERSION_401 <= nVersion)
			{
				// Appends after xml as the fourth column.
				a.Insert(3, new TableData("xml_save_format", "INTEGER default 0"));
			}
			if (VERSION_4150 <= nVersion)
			{
				// VERSION_4150 is 4.15.0, so 4.14.0 and earlier stop at four columns. uid appends
				// at index 4.
				a.Insert(4, new TableData("uid", "TEXT NOT NULL DEFAULT ''"));
			}
			return a;
		}
		static List<TableData> Migrate_data_collect_date(int nVersion)
		{
			List<TableData> a = new List<TableData>(Table_data_collect_date_480);
			if (VERSION_481 <= nVersion)
			{ 
				// Appends after last_collected_status as the seventh column.
				a.Insert(6, new TableData("retry_flag", "BOOLEAN default 0"));
			}
			return a;
		}

		//-----------------------------------------------------------------------------

		#region device_info_collect_date

		static List<TableData> Table_device_info_collect_date_20 = new List<TableData>() {
			new TableData("device_id", "INTEGER UNIQUE NOT NULL PRIMARY KEY"),
			new TableData("last_collected_datetime", "TEXT NOT NULL"),
			new TableData("collected_status", "INTEGER NOT NULL")
		};

		#endregion

		#region report_archive

		/// <summary>
		/// Ten-column layout that Migrate_report_archive inserts into. Its indices count positions
		/// in this list, so adding or reordering entries here shifts where later columns land.
		/// </summary>
		static List<TableData> Table_report_archive_20 = new List<TableData>() {
			new TableData("id", "INTEGER UNIQUE NOT NULL PRIMARY KEY"),
			new TableData("report_name", "TEXT"),
			new TableData("group_name", "TEXT"),
			new TableData("mail_address", "TEXT"),
			new TableData("mail_subject", "TEXT"),
			new TableData("mail_body", "TEXT"),
			new TableData("file_name", "TEXT"),
			new TableData("csv", "TEXT"),
			new TableData("html", "TEXT"),
			new TableData("created_datetime", "TEXT")
		};

		#endregion

		#region report_schedule

		/// <summary>
		/// 22 columns; the indices 14 and 23 in Migrate_report_schedule assume this exact count and
		/// order.
		/// </summary>
		static List<TableData> Table_report_schedule_20 = new List<TableData>() {
			new TableData("id", "INTEGER UNIQUE NOT NULL PRIMARY KEY"),
			new TableData("report_format_id", "INTEGER NOT NULL"),
			new TableData("report_name", "TEXT NOT NULL"),
			new TableData("notify_type", "INTEGER NOT NULL"),
			new TableData("mail_address", "TEXT"),
			new TableData("mail_subject", "TEXT"),
			new TableData("start_datetime", "TEXT"),
			new TableData("end_date_flag", "INTEGER NOT NULL"),
			new TableData("end_date", "TEXT"),
			new TableData("last_exec_start_datetime", "TEXT"),
			new TableData("last_exec_datetime", "TEXT"),
			new TableData("recurrence_type", "INTEGER NOT NULL"),
			new TableData("recurrence_day_of_week", "INTEGER NOT NULL"),
			new TableData("recurrence_day_of_month", "INTEGER NOT NULL"),
			new TableData("report_period", "INTEGER NOT NULL"),
			new TableData("time_range_flag", "INTEGER NOT NULL"),
			new TableData("time_range_from", "TEXT"),
			new TableData("time_range_to", "TEXT"),
			new TableData("date_range_previous", "INTEGER NOT NULL"),
			new TableData("date_range_span", "INTEGER NOT NULL"),
			new TableData("date_range_from_flag", "INTEGER NOT NULL"),
			new TableData("date_range_from", "TEXT")
		};

		#endregion

		#region device

		/// <summary>
		/// 19 columns. Besides id, only mac is declared UNIQUE, and that is done in its Option text
		/// rather than through the UseUniqueKey flag.
		/// </summary>
		static List<TableData> Table_device_20 = new List<TableData>() {
			new TableData("id", "INTEGER UNIQUE NOT NULL PRIMARY KEY"),
			new TableData("created_datetime", "TEXT"),
			new TableData("manufacturer", "TEXT"),
			new TableData("modelname", "TEXT"),
			new TableData("ip", "TEXT"),
			new TableData("dhcp", "INTEGER NOT NULL"),
			new TableData("mac", "TEXT UNIQUE NOT NULL"),
			new TableData("sn", "TEXT"),
			new TableData("memorysize", "TEXT"),
			new TableData("usbid", "TEXT"),
			new TableData("usbport", "TEXT"),
			new TableData("usbemulation", "TEXT"),
			new TableData("adapter", "TEXT"),
			new TableData("firmwareversion", "TEXT"),
			new TableData("userinput1", "TEXT"),
			new TableData("userinput2", "TEXT"),
			new TableData("userinput3", "TEXT"),
			new TableData("enpc", "INTEGER NOT NULL"),
			new TableData("delete_flag", "INTEGER NOT NULL DEFAULT 0")
		};

		#endregion

		#region alert_notified

		/// <summary>
		/// device_id and alert_identity pass true for isPrimary. This marks two columns with
		/// UsePrimaryKey instead of writing a PRIMARY KEY clause into Option.
		/// </summary>
		static List<TableData> Table_alert_notified_20 = new List<TableData>() {
			new TableData("device_id", "INTEGER NOT NULL", true),
			new TableData("alert_identity", "TEXT NOT NULL", true),
			new TableData("send_datetime", "TEXT")
		};

		#endregion

		#region alert_log

		/// <summary>
		/// Six columns, extended to 13 by Migrate_alert_log.
		/// </summary>
		static List<TableData> Table_alert_log_20 = new List<TableData>() {
			new TableData("id", "INTEGER UNIQUE NOT NULL PRIMARY KEY"),
			new TableData("created_datetime", "TEXT"),
			new TableData("alert_template_name", "TEXT NOT NULL"),
			new TableData("mail_address", "TEXT"),
			new TableData("mail_subject", "TEXT"),
			new TableData("mail_body", "TEXT")
		};

		#endregion

		#region alert_template

		/// <summary>
		/// template_name is unique through its Option text; Migrate_alert_template appends one
		/// column after mail_body.
		/// </summary>
		static List<TableData> Table_alert_template_20 = new List<TableData>() {
			new TableData("id", "INTEGER UNIQUE NOT NULL PRIMARY KEY"),
			new TableData("template_name", "TEXT UNIQUE NOT NULL"),
			new TableData("alert_type", "TEXT NOT NULL"),
			new TableData("mail_address", "TEXT"),
			new TableData("mail_subject", "TEXT"),
			new TableData("mail_body", "TEXT")
		};

		#endregion

		#region group

		/// <summary>
		/// Four columns; the 3.0.0 link columns append after auto_flag.
		/// </summary>
		static List<TableData> Table_group_20 = new List<TableData>() {
			new TableData("id", "INTEGER UNIQUE NOT NULL PRIMARY KEY"),
			new TableData("name", "TEXT NOT NULL"),
			new TableData("parent_id", "INTEGER NOT NULL"),
			new TableData("auto_flag", "INTEGER NOT NULL")
		};

		#endregion

		#region firmware_file_info

		/// <summary>
		/// Tables with a 3.1 base start from this layout whatever nVersion is. The Migrate methods
		/// only insert and never remove columns.
		/// </summary>
		static List<TableData> Table_firmware_file_info_31 = new List<TableData>() {
			new TableData("id", "INTEGER NOT NULL UNIQUE PRIMARY KEY"),
			new TableData("rcx_data", "BLOB"),
			new TableData("fw_update_schedule_id", "INTEGER")
		};

		#endregion

		#region fw_update_schedule_device

		/// <summary>
		/// id and device_id are both primary-flagged; the remaining eleven columns are not.
		/// </summary>
		static List<TableData> Table_fw_update_schedule_device_31 = new List<TableData>() {
			new TableData("id", "INTEGER NOT NULL", true),
			new TableData("device_id", "INTEGER NOT NULL", true),
			new TableData("firmwarefile_id", "INTEGER"),
			new TableData("update_version", "TEXT"),
			new TableData("base_version", "TEXT"),
			new TableData("type", "INTEGER"),
			new TableData("model_name", "TEXT"),
			new TableData("start_datetime", "TEXT"),
			new TableData("complete_datetime", "TEXT"),
			new TableData("fw_update_status", "INTEGER"),
			new TableData("header_file_rcx", "TEXT"),
			new TableData("base_full_version", "TEXT"),
			new TableData("update_full_version", "TEXT")
		};

		#endregion

		#region fw_update_schedule

		/// <summary>
		/// Eight columns; the 4.6.0 scheduling columns append after fw_update_status.
		/// </summary>
		static List<TableData> Table_fw_update_schedule_31 = new List<TableData>() {
			new TableData("id", "INTEGER NOT NULL UNIQUE PRIMARY KEY"),
			new TableData("schedule_name", "TEXT NOT NULL"),
			new TableData("start_datetime", "TEXT"),
			new TableData("complete_schedule_datetime", "TEXT"),
			new TableData("complete_datetime", "TEXT"),
			new TableData("create_datetime", "TEXT"),
			new TableData("edit_datetime", "TEXT"),
			new TableData("fw_update_status", "INTEGER")
		};

		#endregion

		#region firmware_clause

		/// <summary>
		/// firmwarefile_id and language are primary-flagged; the other three columns are not.
		/// </summary>
		static List<TableData> Table_firmware_clause_31 = new List<TableData>() {
			new TableData("firmwarefile_id", "INTEGER NOT NULL", true),
			new TableData("fw_update_schedule_id", "INTEGER NOT NULL"),
			new TableData("device_id", "INTEGER NOT NULL"),
			new TableData("language", "TEXT NOT NULL", true),
			new TableData("clause", "TEXT NOT NULL")
		};

		#endregion

		// 4.0.0

		#region joblog_collect

		static List<TableData> Table_joblog_collect_40 = new List<TableData>() {
			new TableData("id", "INTEGER NOT NULL UNIQUE PRIMARY KEY"),
			new TableData("collect_condition", "INTEGER NOT NULL"),
			new TableData("collected_datetime", "TEXT NOT NULL")
		};

		#endregion

		#region joblog_collect_date

		/// <summary>
		/// collect_condition and device_id are primary-flagged; retry_flag from 4.8.1 lands after
		/// next_sequential_number at index 7.
		/// </summary>
		static List<TableData> Table_joblog_collect_date_40 = new List<TableData>() {
			new TableData("collect_condition", "INTEGER NOT NULL", true),
			new TableData("device_id", "INTEGER NOT NULL", true),
			new TableData("first_collected_datetime", "TEXT"),
			new TableData("last_collected_datetime", "TEXT"),
			new TableData("last_data_collect_id", "INTEGER NOT NULL"),
			new TableData("last_collected_status", "INTEGER NOT NULL"),
			new TableData("next_sequential_number", "INTEGER NOT NULL")
		};

		#endregion
		
		#region joblog_collect_jobinfo

		/// <summary>
		/// Fourteen columns with id as the only PRIMARY KEY, set in its Option text.
		/// </summary>
		static List<TableData> Table_joblog_collect_jobinfo_40 = new List<TableData>() {
			new TableData("id", "INTEGER NOT NULL UNIQUE PRIMARY KEY"),
			new TableData("oapi_job_id", "INTEGER NOT NULL"),
			new TableData("user_login_id", "TEXT"),
			new TableData("user_name", "TEXT"),
			new TableData("group_name", "TEXT"),
			new TableData("start_time", "TEXT"),
			new TableData("state", "INTEGER"),
			new TableData("aborted_reason", "INTEGER"),
			new TableData("job_type", "INTEGER"),
			new TableData("print_document_name", "TEXT"),
			new TableData("scan_type", "INTEGER"),
			new TableData("scan_to", "TEXT"),
			new TableData("device_id", "INTEGER NOT NULL"),
			new TableData("joblog_collect_id", "INTEGER NOT NULL")
		};

		#endregion

		#region joblog_collect_result

		/// <summary>
		/// joblog_collect_id and device_id are primary-flagged.
		/// </summary>
		static List<TableData> Table_joblog_collect_result_40 = new List<TableData>() {
			new TableData("joblog_collect_id", "INTEGER NOT NULL", true),
			new TableData("device_id", "INTEGER NOT NULL", true),
			new TableData("collected_status", "INTEGER NOT NULL")
		};

		#endregion

		#region joblog_collect_surface

		/// <summary>
		/// No column carries a primary flag or a PRIMARY KEY clause.
		/// </summary>
		static List<TableData> Table_joblog_collect_surface_40 = new List<TableData>() {
			new TableData("joblog_id", "INTEGER"),
			new TableData("joblog_collect_id", "INTEGER NOT NULL"),
			new TableData("device_id", "INTEGER NOT NULL"),
			new TableData("paper_size", "INTEGER"),
			new TableData("two_sided", "BOOLEAN"),
			new TableData("color", "BOOLEAN"),
			new TableData("num_surfaces", "INTEGER"),
			new TableData("report1_type", "INTEGER")
		};

		#endregion

		// 4.0.1

		#region config_send_log

		static List<TableData> Table_config_send_log_401 = new List<TableData>() {
			new TableData("id", "INTEGER NOT NULL UNIQUE PRIMARY KEY"),
			new TableData("send_datetime", "TEXT"),
			new TableData("config_tmplate_name", "TEXT"),
			new TableData("config_tmplate_xml", "TEXT"),
			new TableData("apply_device_info_xml", "TEXT")
		};

		#endregion

		#region config_send_log_detail

		/// <summary>
		/// Uses the fourth constructor argument: config_send_log_id and mac pass isPrimary false
		/// and isUnique true.
		/// </summary>
		static List<TableData> Table_config_send_log_detail_401 = new List<TableData>() {
			new TableData("id", "INTEGER NOT NULL UNIQUE PRIMARY KEY"),
			new TableData("config_send_log_id", "INTEGER NOT NULL", false, true),
			new TableData("mac", "TEXT NOT NULL", false, true),
			new TableData("config_xml", "TEXT")
		};

		#endregion

		#region config_template

		/// <summary>
		/// name is unique through its Option text; xml_save_format and uid append after xml.
		/// </summary>
		static List<TableData> Table_config_template_401 = new List<TableData>() {
			new TableData("id", "INTEGER NOT NULL UNIQUE PRIMARY KEY"),
			new TableData("name", "TEXT NOT NULL UNIQUE"),
			new TableData("xml", "TEXT")
		};

		#endregion

		// data_collect_date
		#region data_collect_date

		static List<TableData> Table_data_collect_date_480 = new List<TableData>() {
			new TableData("collect_condition", "INTEGER NOT NULL", true),
			new TableData("device_id", "INTEGER NOT NULL", true),
			new TableData("first_collected_datetime", "TEXT"),
			new TableData("last_collected_datetime", "TEXT"),
			new TableData("last_data_collect_id", "INTEGER NOT NULL"),
			new TableData("last_collected_status", "INTEGER NOT NULL")
		};

		#endregion
	}
}
