/*
 * Holds one column definition: its name, SQL type-and-constraint text, and primary-key and
 * unique-key flags that default to false.
 */
namespace EDADBMigration
{
	public class TableData
	{
		public string Name { get; set; }
		public string Option { get; set; }
		public bool UsePrimaryKey { get; set; }
		public bool UseUniqueKey { get; set; }
		public TableData(string strName, string strOption, bool isPrimary = false, bool isUnique = false)
		{
			Name = strName;
			Option = strOption;
			UsePrimaryKey = isPrimary;
			UseUniqueKey = isUnique;
		}
	}
}
