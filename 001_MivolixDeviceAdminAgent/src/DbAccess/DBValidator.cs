using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using System;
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
					ValidateTables(t);
				});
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
