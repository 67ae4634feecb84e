/*
 * Keeps the client's option settings in one app_setting row (id 1) and in a process-wide cached
 * copy. Load reads that row, writes a row with default options when the read leaves none, fills
 * the cache and returns a copy. Save replaces the row by a delete and an insert in one
 * transaction, then refreshes the cache. The OptionSettings getter throws until Load or Save has
 * filled the cache. The database methods and the property all take the same lock, so a read of the
 * cache waits for any database call in progress.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using System;
using System.Data.SQLite;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions.TableIDTypeExtension;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    public sealed class AppSettingAccessor
    {
        public enum ConfigId : long
        {
            Client = 1,
        }

        static readonly AppSettingAccessor singleton = new AppSettingAccessor();
        public static AppSettingAccessor GetInstance()
        {
            // シングルトン
            return singleton;
        }

        static readonly object _databaseAccessLock = new object();
        static readonly object _optionSettingLock = new object();

        /// <summary>
        /// Shared cache behind OptionSettings; the setter stores a deep copy and the getter hands
        /// out another, so callers never hold the cached instance itself.
        /// </summary>
        static Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings optionSettings = null;
        public Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings OptionSettings
        {
            get
            {
                lock (_databaseAccessLock)
                {
                    if (optionSettings /* Load済チェック */ == null)
                    {
                        // No database is touched here; this only signals that neither Load nor
                        // Save has filled the cache yet.
                        throw new SQLiteException(SQLiteErrorCode.NotFound, "app-setting record is not found.");
                    }

                    return CloneableExtention.DeepCopy(optionSettings) /* 複製して返す */;
                }
            }

            private set
            {
                lock (_databaseAccessLock)
                {
                    optionSettings = CloneableExtention.DeepCopy(value) /* 複製して格納 */;
                }
            }
        }

        private AppSettingAccessor()
        {
        }

        public Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings Load()
        {
            lock (_databaseAccessLock)
            {
                using (var dacc = new DBAccessCore())
                {
                    var appSetting = new AppSetting();
                    var sql = "SELECT * FROM app_setting WHERE id = @id";

                    dacc.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableName(appSetting)));
                    using (var reader = dacc.ExecuteReader(sql, DBAccessUtility.CreateParameter(System.Data.DbType.Int64, "id", (long)ConfigId.Client)))
                    {
                        if (reader.HasRows)
                        {
                            var helper = new DatabaseReadHelper(reader);
                            if (helper.Read())
                            {
                                appSetting = helper.GetEntity(appSetting);
                            }
                        }
                    }

                    // Reached when the read left Options null, either because no row with id 1
                    // exists or because its options read back as null. A default OptionSettings is
                    // then written in its own transaction so the next Load finds it.
                    if (appSetting.Options == null)
                    {
                        var sqlInsert = "INSERT INTO app_setting (id, options) VALUES (@id, @options)";

                        appSetting.Id = (long)ConfigId.Client;
                        appSetting.Options = new Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings();

                        var param = DBAccessUtility.CreateParameter(appSetting);
                        dacc.BeginTransaction();
                        dacc.ExecuteNonQuery(sqlInsert, param);
                        dacc.Commit();
                    }

                    // Goes through the private setter, which takes _databaseAccessLock again; C#
                    // lock is re-entrant on the same thread, so this does not deadlock.
                    OptionSettings = appSetting.Options;

                    dacc.Close();
                }

                // Read through the getter, so the caller gets a separate deep copy and not the
                // cached object.
                return OptionSettings;
            }
        }

        public int Save(Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings options)
        {
            lock (_databaseAccessLock)
            {
                int res = 0;

                using (var dacc = new DBAccessCore())
                {
                    var appSetting = new AppSetting()
                    {
                        Id = (long)ConfigId.Client,
                        Options = options,
                    };

                    // Delete then insert replaces the single row; if no row exists the delete
                    // affects nothing and the insert still runs.
                    var sqlDelete = @"DELETE FROM app_setting WHERE id = @id";
                    var sqlInsert = @"INSERT INTO app_setting (id, options) VALUES (@id, @options)";

                    var param = DBAccessUtility.CreateParameter(appSetting);

                    dacc.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableName(appSetting)));
                    dacc.BeginTransaction();
                    dacc.ExecuteNonQuery(sqlDelete, param);
                    // Only the insert's affected-row count is returned, normally 1.
                    res = dacc.ExecuteNonQuery(sqlInsert, param);
                    dacc.Commit();
                    dacc.Close();
                }

                // Set only after the commit; an exception from any earlier step leaves the cache
                // holding its previous value.
                OptionSettings = options;

                return res;
            }
        }
    }
}
