/*
 * Keeps the client's option settings in one app_setting row, keyed by ConfigId.Client, and mirrors
 * them in a static field. Load reads that row and inserts a default OptionSettings when the read
 * yields none. Save replaces the row by deleting and reinserting it in one transaction. Both Load
 * and Save then refresh the static field through the private OptionSettings setter. Load, Save and
 * both property accessors lock the same _databaseAccessLock. Reading the property before Load or
 * Save has stored a value throws SQLiteException NotFound.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using static Mivolix.DeviceAdmin.Agent.Utils.DBAccessUtility;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// アプリケーション設定情報アクセスクラス
    /// </summary>
    public sealed class AppSettingAccessor
    {
        // シングルトン実装正規化パターン

        #region Singleton Implements

        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        private static readonly AppSettingAccessor singleton = new AppSettingAccessor();

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static AppSettingAccessor GetInstance()
        {
            return singleton;
        }
        #endregion

        /// <summary>
        /// データベースアクセスロック
        /// </summary>
        private static readonly object _databaseAccessLock = new object();

        /// <summary>
        /// 動作設定ロックオブジェクト
        /// </summary>
        private static readonly object _optionSettingLock = new object();

        /// <summary>
        /// 動作設定情報
        /// </summary>
        private static OptionSettings optionSettings = null;

        /// <summary>
        /// 動作設定
        /// </summary>
        /// <remarks>読み込むだけでならこの値をそのまま使うこと</remarks>
        public OptionSettings OptionSettings
        {
            get
            {
                // The getter takes the same lock as Load and Save, so a read cannot observe the
                // field while either is mid-update.
                lock (_databaseAccessLock)
                {
                    if (optionSettings == null)
                    {
                        // Reached when neither Load nor Save has run yet in this process, since
                        // only they assign the field through the setter.
                        throw new SQLiteException(SQLiteErrorCode.NotFound, "app-setting record is not found.");
                    }

                    return optionSettings.DeepCopy();
                }
            }
            private set
            {
                lock (_databaseAccessLock)
                {
                    optionSettings = value.DeepCopy();
                }
            }
        }

        /// <summary>
        /// アプリケーション設定情報アクセスクラスの新しいインスタンスを初期化します。
        /// </summary>
        private AppSettingAccessor()
        {
        }

        /// <summary>
        /// オプション設定を取得する
        /// </summary>
        ///<returns><see cref="OptionSettings"/>オプション設定情報</returns>
        public OptionSettings Load()
        {
            lock (_databaseAccessLock)
            {
                using (var core = new DBAccessCore())
                {
                    var entity = new AppSetting();
                    var sql = $"SELECT * FROM app_setting WHERE id = @id";

                    // The database to open is resolved from the table name of the AppSetting
                    // entity, so Load and Save resolve it the same way.
                    core.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableName(entity)));

                    // The id parameter is the long value of ConfigId.Client, 1, the only key the
                    // code ever reads or writes.
                    using (var reader = core.ExecuteReader(sql, CreateParameter(DbType.Int64, "id", (long)AppSettingAccessor.ConfigId.Client)))
                    {
                        if (reader.HasRows)
                        {
                            var helper = new DatabaseReadHelper(reader);
                            // Only the first matching row is read; id is the filter, so at most
                            // one row is expected.
                            if (helper.Read(true))
                            {
                                entity = helper.GetEntity(entity);
                            }
                        }
                    }

                    // A null Options after the read is taken as a missing row, so a default
                    // OptionSettings is written and used instead.
                    if (entity.Options is null)
                    {
                        // レコードが無かったので初期データをインサート
                        var insert = $"INSERT INTO app_setting (id, options) VALUES (@id, @options)";
                        entity.Id = (long)AppSettingAccessor.ConfigId.Client;
                        entity.Options = new OptionSettings();

                        var parameters = CreateParameter(entity);

                        // The insert is wrapped in its own transaction and committed before the
                        // field is updated.
                        core.BeginTransaction();
                        core.ExecuteNonQuery(insert, parameters);
                        core.Commit();
                    }

                    // Assigning the property calls the setter, which locks _databaseAccessLock
                    // again; C# locks are reentrant for the owning thread, so this does not
                    // deadlock.
                    OptionSettings = entity.Options;

                    core.Close();
                }

                // The return goes through the getter, so callers get its DeepCopy result rather
                // than the object stored in the field.
                return OptionSettings;
            }
        }

        /// <summary>
        /// オプション設定を記録する
        /// </summary>
        /// <param name="options">作成中のオプション設定</param>
        ///<returns>保存件数</returns>
        public int Save(OptionSettings options)
        {
            lock (_databaseAccessLock)
            {
                var count = 0;
                using (var core = new DBAccessCore())
                {
                    var entity = new AppSetting()
                    {
                        Id = (long)AppSettingAccessor.ConfigId.Client,
                        Options = options,
                    };

                    var delete = $"DELETE FROM app_setting WHERE id = @id";
                    var insert = $"INSERT INTO app_setting (id, options) VALUES (@id, @options)";
                    // One parameter set built from the entity serves both statements; the delete
                    // uses only its id.
                    var parameters = CreateParameter(entity);

                    core.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableName(entity)));
                    // The delete and the insert share one transaction, committed only after the
                    // insert has run.
                    core.BeginTransaction();

                    // 現状は1レコードのみなので単純に削除して追加する
                    core.ExecuteNonQuery(delete, parameters);
                    // Only the insert's affected-row count is kept, so a successful save returns 1
                    // whether or not an old row was deleted.
                    count = core.ExecuteNonQuery(insert, parameters);

                    core.Commit();

                    core.Close();
                }

                // 動作設定を更新します。
                OptionSettings = options;

                return count;
            }
        }

        /// <summary>
        /// コンフィグ識別子
        /// </summary>
        /// <remarks>現状クライアント用の設定しかないためそれ以外の値は取り得ないため無視しても良い</remarks>
        public enum ConfigId : long
        {
            /// <summary>
            /// クライアント用の設定
            /// </summary>
            Client = 1
        }
    }
}
