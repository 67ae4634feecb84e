using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
	/*
	 * DBの整合性チェッククラス
	 */
	public static class DBValidator
	{
		/// <summary>
		/// DBの整合性チェック
		/// </summary>
		public static void Validate()
		{
			// Each table is checked on its own connection, so the first table that cannot be read
			// throws and stops the rest.
			Array.ForEach(GetAllTableNames(),
				t =>
				{
					// A table whose file is missing (a fresh DB folder) is created empty from its entity.
					if (!File.Exists(DBAccessCore.GetDbPath(DBAccessCore.GetDbNames(t).First())))
					{
						CreateTable(GetEntityTypes().First(e => EntityUtility.GetTableNames(e).First() == t));
					}
					ValidateTables(t);
				});
		}

		/// <summary>
		/// Creates the table file of an entity: one column per public property (base class first),
		/// typed as DBAccessUtility maps the property's type; "id" is the row id.
		/// </summary>
		public static void CreateTable(Type entityType)
		{
			var tableName = EntityUtility.GetTableNames(entityType).First();
			var columns = entityType.GetProperties()
				.OrderBy(p => p.DeclaringType == entityType ? 1 : 0)
				.Select(p => string.Concat("[", EntityUtility.PropertyNameToColumnName(p.Name), "] ", ToColumnType(p)));
			using (var db = new DBAccessCore())
			{
				db.CreateAndOpen(DBAccessCore.GetDbNames(tableName));
				db.ExecuteNonQuery(string.Concat("CREATE TABLE [", tableName, "] (", string.Join(", ", columns), ");"));
				db.Close();
			}
		}

		private static string ToColumnType(PropertyInfo property)
		{
			// fw_update_schedule_device.id is its schedule's id, shared by the schedule's devices
			if (property.Name == "Id" && property.DeclaringType != typeof(FwUpdateScheduleDevice))
			{
				return "INTEGER PRIMARY KEY";
			}
			switch (DBAccessUtility.ToDbType(property.PropertyType))
			{
				case DbType.Int32:
				case DbType.Int64:
					return "INTEGER";
				case DbType.Boolean:
					return "BOOLEAN";
				case DbType.Binary:
					return "BLOB";
				default:
					return "TEXT";
			}
		}

		private static Type[] GetEntityTypes()
		{
			return Assembly.GetExecutingAssembly().GetTypes()
				.Where(t => t.GetInterface(typeof(IDatabaseEntity).FullName) != null)
				.ToArray();
		}

		public static string[] GetAllTableNames()
		{
			// Only types in this assembly that implement IDatabaseEntity count, sorted by full
			// name so the check order is stable between runs.
			var list = Assembly.GetExecutingAssembly().GetTypes()
				.Where(
					t =>
					{
						return (t.GetInterface(typeof(IDatabaseEntity).FullName) != null);
					})
				.OrderBy(t => t.FullName)
				.Select(t => EntityUtility.GetTableNames(t).FirstOrDefault());
			return list.ToArray();
		}

		/// <summary>
		/// テーブルの整合性チェック
		/// </summary>
		/// <param name="tableNames"></param>
		private static void ValidateTables(string tableNames)
		{
			using (var db = new DBAccessCore())
			{
				db.Open(DBAccessCore.GetDbNames(tableNames));
				// LIMIT 1 keeps the read cheap; the point is only that the table exists and its
				// rows can be read, not what is in them.
				var selectSql = string.Concat("SELECT * FROM [", tableNames, "] LIMIT 1;");
				// テーブル読み込みを実施し、正常に読み込めることを確認する
				using (var reader = db.ExecuteReader(selectSql))
				{
					reader.Close();
				}
				db.Close();
			}
		}
	}
}
