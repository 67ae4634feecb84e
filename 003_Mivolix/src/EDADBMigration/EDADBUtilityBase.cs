/*
 * Declares a COM-visible interface with a fixed GUID that sets a database directory and runs
 * migration, option-update and master-pass operations returning bool.
 */
using System;
using System.Runtime.InteropServices;

namespace EDADBMigration
{
    [Guid("9A076603-7808-432D-9908-8742D99F62B9"), ComVisible(true)]
	public interface EDADBUtilityBase
	{
		void SetDBDir(string strDBDir);
		bool MigrateDatabase(int nNewVersion,int nOldVersion);
		bool MigrateDatabase(string strNewVersion,string strOldVersion);
		bool OptionSettingsUpdate();
		bool ClearMasterPass();
	}
}
