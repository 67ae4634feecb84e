/*
 * Wraps System.Data.SQLite access for the agent. GetConnection opens a database file (or
 * ':memory:'), CreateCommand binds parameters, and the Execute methods run SQL on a connection the
 * caller owns; ExecuteNonQuery and ExecuteReader retry while SQLite reports Busy or Locked.
 * AttachDatabase and DettachDatabase build ATTACH and DETACH statements from paths and aliases
 * quoted through Enclosed and Escape. ToDbType, ToDbValue and the CreateParameter overloads turn
 * CLR values and IDatabaseEntity properties into SQLiteParameter objects, storing DateTime values
 * as text and serialized objects as BLOBs. Every method is static and takes its connection from
 * the caller, who must dispose it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Xml;

using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    static class DBAccessUtility
    {
        #region プライベートフィールド
        private static IEnumerable<string> _databaseFiles = new List<string>();
        #endregion

        /// <summary>
        /// Throws a SQLiteException with CantOpen when the path names no existing file. The
        /// ':memory:' test ignores case, so ':MEMORY:' is also skipped.
        /// </summary>
        private static void ThrowIfNotFoundDatabase(string dbPath)
        {
            // メモリ上のデータベースはチェックしない
            if (dbPath.ToLowerInvariant() == ":memory:")
            {
                return;
            }

            if (!File.Exists(dbPath))
            {
                throw new SQLiteException(SQLiteErrorCode.CantOpen, "not found database file - " + dbPath);
            }
        }

        /// <summary>
        /// Returns an already opened connection that the caller owns and must dispose. With
        /// isCreate false, a missing file throws before any connection object is built; with
        /// isCreate true the existence check is skipped, so Open is reached even for a path that
        /// does not exist yet. The path is wrapped in single quotes with any embedded quote
        /// doubled, so C:\it's\a.db becomes 'C:\it''s\a.db' in the connection string.
        /// </summary>
        public static SQLiteConnection GetConnection(string dbPath, bool isCreate = false)
        {
            ArgumentChecker.ThrowIfNullOrEmpty(dbPath, "dbPath");

            if (!isCreate)
            {
                ThrowIfNotFoundDatabase(dbPath);
            }

            SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0};", Enclosed(dbPath, "'")));
            
            // パスワード設定 (Windows only: the system libsqlite3 elsewhere has no sqlite3_key, and Open
            // would throw)
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // SetPassword is called before Open, which is when the provider applies the key to
                // the database being opened.
                connection.SetPassword(AuthenticationUtility.GetPassword());
            }

            connection.Open();

            return connection;
        }

        /// <summary>
        /// Builds the command but does not run it; the caller owns and disposes it. A null args
        /// array, passed explicitly, adds no parameters, and each SQLiteParameter is added exactly
        /// as given.
        /// </summary>
        public static SQLiteCommand CreateCommand(SQLiteConnection conn, string sql, params SQLiteParameter[] args)
        {
            ArgumentChecker.ThrowIfNull(conn, "conn");
            ArgumentChecker.ThrowIfNullOrEmpty(sql, "sql");
            var command = conn.CreateCommand();
            command.CommandText = sql;

            if (args != null)
            {
                foreach (SQLiteParameter arg in args)
                {
                    command.Parameters.Add(arg);
                }
            }
            return command;
        }

        /// <summary>
        /// SQLを実行する（リトライ機能込み）
        /// </summary>
        /// <param name="conn">DB接続</param>
        /// <param name="sql">実行するSQL</param>
        /// <param name="args">引数</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(SQLiteConnection conn, string sql, params SQLiteParameter[] args)
        {
            ArgumentChecker.ThrowIfNull(conn, "conn");
            ArgumentChecker.ThrowIfNullOrEmpty(sql, "sql");

            // tryCount counts only Busy/Locked failures; execCount holds the affected-row count of
            // the run that succeeded.
            int tryCount = 0;
            int execCount = 0;
            while (true)
            {
                try
                {
                    // A fresh command is created on every attempt and disposed right after it
                    // runs, so each retry starts from the same SQL and parameters.
                    using (SQLiteCommand cmd = CreateCommand(conn, sql, args))
                    {
                        execCount = cmd.ExecuteNonQuery();
                    }
                    break;
                }
                catch (SQLiteException ex)
                {
                    // Busy and Locked are transient contention errors, so they are retried. The
                    // 21st such failure is rethrown: tryCount reaches 21 only after 20 sleeps of
                    // 200 ms, about 4 seconds of waiting in total.
                    if (ex.ResultCode == SQLiteErrorCode.Busy || ex.ResultCode == SQLiteErrorCode.Locked)
                    {
                        tryCount++;
                    }
                    else
                    {
                        // Busy/Locked以外が来た場合は即座にリトライを打ち切る
                        tryCount = 100;
                    }

                    // Setting tryCount to 100 above makes any other error pass this test on its
                    // first occurrence; throw; keeps the original stack trace.
                    if (tryCount > 20)
                    {
                        throw;
                    }

                    Thread.Sleep(200);
                }
            }

            return execCount;
        }
        
        /// <summary>
        /// Runs once, without the Busy/Locked retry loop used by ExecuteNonQuery and ExecuteReader,
        /// so a locked database throws immediately. The result is the first column of the first
        /// row.
        /// </summary>
        public static object ExecuteScalar(SQLiteConnection conn, string sql, params SQLiteParameter[] args)
        {
            ArgumentChecker.ThrowIfNull(conn, "conn");
            ArgumentChecker.ThrowIfNullOrEmpty(sql, "sql");
            using (SQLiteCommand cmd = CreateCommand(conn, sql, args))
            {
                return cmd.ExecuteScalar();
            }
        }

        public static bool ExecuteCommand(SQLiteConnection conn, string sql, params SQLiteParameter[] args)
        {
            ArgumentChecker.ThrowIfNull(conn, "conn");
            ArgumentChecker.ThrowIfNullOrEmpty(sql, "sql");
            // Failures arrive as exceptions from ExecuteNonQuery, so the result only separates a
            // non-negative count (true) from a negative one (false).
            return 0 <= ExecuteNonQuery(conn, sql, args);
        }

        /// <summary>
        /// SQLを実行する（リトライ機能込み）
        /// </summary>
        /// <param name="conn">DB接続</param>
        /// <param name="sql">実行するSQL</param>
        /// <param name="args">引数</param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteReader(SQLiteConnection conn, string sql, params SQLiteParameter[] args)
        {
            ArgumentChecker.ThrowIfNull(conn, "conn");
            ArgumentChecker.ThrowIfNullOrEmpty(sql, "sql");

            int tryCount = 0;
            SQLiteDataReader reader = null;
            while (true)
            {
                try
                {
                    using (SQLiteCommand cmd = CreateCommand(conn, sql, args))
                    {
                        reader = cmd.ExecuteReader();
                    }
                    break;
                }
                catch (SQLiteException ex)
                {
                    // Same retry rule as ExecuteNonQuery but with 100 ms sleeps: the 21st
                    // Busy/Locked failure is rethrown after about 2 seconds of waiting, and any
                    // other SQLite error is rethrown at once.
                    if (ex.ResultCode == SQLiteErrorCode.Busy || ex.ResultCode == SQLiteErrorCode.Locked)
                    {
                        tryCount++;
                    }
                    else
                    {
                        // Busy/Locked以外が来た場合は即座にリトライを打ち切る
                        tryCount = 100;
                    }

                    if (tryCount > 20)
                    {
                        throw;
                    }

                    Thread.Sleep(100);
                }
            }

            // The caller owns the returned reader and must dispose it; it is never null here,
            // because the loop is left only after ExecuteReader has returned.
            return reader;
        }

        /// <summary>
        /// Makes another database file's tables reachable on conn under alias. For example, dbPath
        /// C:\data\jobs.db with no alias runs ATTACH DATABASE 'C:\data\jobs.db' AS 'jobs'. Both
        /// values pass through Enclosed, so a single quote inside them is doubled instead of ending
        /// the literal.
        /// </summary>
        public static void AttachDatabase(SQLiteConnection conn, string dbPath, string alias = null)
        {
            ArgumentChecker.ThrowIfNull(conn, "conn");
            ArgumentChecker.ThrowIfNullOrEmpty(dbPath, "dbPath");

            // 接続したいDBが存在しなければ終了する
            ThrowIfNotFoundDatabase(dbPath);

            if (string.IsNullOrEmpty(alias))
            {
                alias = Path.GetFileNameWithoutExtension(dbPath);
            }

            var sb = new System.Text.StringBuilder();
            sb.Append("ATTACH DATABASE ").Append(Enclosed(dbPath, "'"));
            sb.Append(" AS ").Append(Enclosed(alias, "'"));
            ExecuteCommand(conn, sb.ToString());
        }

        /// <summary>
        /// Detaches by the file name without its extension, so it only undoes an AttachDatabase
        /// call that used the default alias: for C:\data\jobs.db it runs DETACH DATABASE 'jobs'.
        /// Unlike AttachDatabase, it does not check that the file exists.
        /// </summary>
        public static void DettachDatabase(SQLiteConnection conn, string dbPath)
        {
            ArgumentChecker.ThrowIfNull(conn, "conn");
            ArgumentChecker.ThrowIfNullOrEmpty(dbPath, "dbPath");
            // 待ち受けマネージャーではaliasを使用してないし、使用しないことがわかっているなら問題ない
            ExecuteCommand(conn, "DETACH DATABASE " + Enclosed(Path.GetFileNameWithoutExtension(dbPath), "'"));
        }

        /// <summary>
        /// '$'を'$$'にエスケープ.
        /// escapeがnullの場合、エラー
        /// </summary> 
        /// <param name="str">エスケープ対象文字列</param>
        /// <param name="escape">エスケープ文字列</param>
        /// <returns>エスケープ後文字列</returns>
        public static string Escape( string str, string escape )
        {
            // Doubles every occurrence of escape, so Escape("it's", "'") gives "it''s", the form
            // SQL uses for a quote inside a quoted literal. A null str comes back as null and an
            // empty str as empty.
            ArgumentChecker.ThrowIfNullOrEmpty( escape, "escape" );
            if ( null == str )
            {
                return str;
            }
            return str.Replace( escape, escape + escape );
        }
              
        /// <summary>
        /// strの前後にenclosを挿入する. isEscape指定でstr内にあるenclosをエスケープしてから処理する
        /// </summary>
        /// <param name="str">対象文字列</param>
        /// <param name="enclos">囲み文字</param>
        /// <param name="isEscape">turn:囲み文字をエスケープする false:u囲み文字をエスケープしない</param>
        /// <returns>変換後文字列</returns>
        public static string Enclosed( string str, string enclos = "'", bool isEscape = true )
        {
            // A null str stays null instead of becoming two quote characters. With isEscape true,
            // enclos must be non-empty and is first doubled inside str, so Enclosed("a'b") gives
            // 'a''b'. With isEscape false the text is wrapped unchanged, so Enclosed("a'b", "'",
            // false) gives 'a'b'.
            if ( null == str )
            {
                return str;
            }
            if ( isEscape )
            {
                ArgumentChecker.ThrowIfNullOrEmpty( enclos, "enclos" );
                str = Escape( str, enclos );
            }
            return string.Format( "{0}{1}{0}", enclos, str );
        }

        /// <summary>
        /// C#のタイプをDBのタイプに変換する
        /// </summary>
        /// <param name="type">C#の型</param>
        /// <returns>DBの型</returns>
        public static DbType ToDbType(Type type)
        {
            // 文字
            if (type == typeof(string))
            {
                return DbType.String;
            }

            // 数値
            if (type == typeof(Int32))
            {
                return DbType.Int32;
            }
            if (type == typeof(Int64))
            {
                return DbType.Int64;
            }
            
            // ブーリアン
            if (type == typeof(bool))
            {
                return DbType.Boolean;
            }
            // 日時をString
            if (type == typeof(DateTime))
            {
                // Dates map to String because ToDbValue stores them as text produced by
                // DatabaseConverter.DateToString.
                return DbType.String;
            }
            if (type == typeof(DateTime?))
            {
                return DbType.String;
            }
            
            // バイナリ列はシリアライズして、BLOB
            if (type.IsClass)
            {
                // Order matters here: string is handled above because it is also a class. Every
                // other reference type, arrays included, maps to Binary. Value types not listed
                // above, such as double or an enum, end at the NotSupportedException.
                return DbType.Binary;
            }

            // 配列はそのままBLOB扱い
            if (type.IsArray)
            {
                return DbType.Binary;
            }

            // 対応できない
            throw new NotSupportedException(type.ToString());
        }

        public static object ToDbValue(DbType type, object value)
        {
            // Null becomes DBNull.Value for every DbType, which the provider binds as SQL NULL.
            if (value == null)
            {
                return DBNull.Value;
            }

            // 日時をDB用の書式に変換
            if (value is DateTime)
            {
                // A DateTime is formatted to text whatever DbType was passed, matching the String
                // mapping in ToDbType.
                return DatabaseConverter.DateToString((DateTime)value);
            }
            if (value is DateTime?)
            {
                return DatabaseConverter.DateToString((DateTime?)value);
            }

            // バイナリの場合
            if (type == DbType.Binary)
            {
                // 既にbyte[]なら変換は必要ない
                if (value is byte[])
                {
                    // Passing the bytes through MemoryStream.ToArray gives the parameter a new
                    // copy rather than the caller's array.
                    using (var stream = new MemoryStream(value as byte[]))
                    {
                        return stream.ToArray();
                    }
                }
                else
                {
                    // 配列の場合はそのままDBに放り込む
                    if (value.GetType().IsArray)
                    {
                        // Arrays other than byte[] are handed to the provider as they are, without
                        // serialization.
                        return value;
                    }

                    using (var stream = new MemoryStream())
                    {
                        Type valueType = value.GetType();

                        // DataContractSerializerでシリアライズ可能であれば、それを利用する
                        if (Attribute.GetCustomAttribute(valueType, typeof(DataContractAttribute)) != null)
                        {
                            // DataContract types are written with the binary XML writer, so the
                            // BLOB must be read back with a DataContractSerializer for the same
                            // type over XmlDictionaryReader.CreateBinaryReader.
                            var ser = new DataContractSerializer(valueType);
                            using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
                            {
                                ser.WriteObject(writer, value);
                                writer.Flush();

                                // 反映
                                stream.Position = 0;
                                // Flush has already pushed the writer's output into the stream,
                                // and ToArray copies the whole buffer whatever Position is.
                                return stream.ToArray();
                            }
                        }
                        // Serializableな属性を持っていれば、BinaryFormattorでシリアライズする
                        else if (Attribute.GetCustomAttribute(valueType, typeof(SerializableAttribute)) != null)
                        {
                            // Types marked [Serializable] but not [DataContract] are stored in
                            // BinaryFormatter format; when a type carries both attributes, the
                            // DataContract branch above is taken.
                            var formatter = new BinaryFormatter();
                            formatter.Serialize(stream, value);
                            // 反映
                            stream.Position = 0;
                            return stream.ToArray();
                        }
                        else
                        {
                            // 対応できない
                            throw new NotSupportedException(valueType.ToString());
                        }
                    }
                }
            }
            else
            {
                // ほかの型は変更に手間はないので、そのままDBパラメータに入れる
                return value;
            }
        }

        /// <summary>
        /// パラメータを生成する
        /// </summary>
        /// <param name="dbType">パラメータの型</param>
        /// <param name="name">パラメータの名前</param>
        /// <param name="value">フィールドの値</param>
        /// <returns>パラメータ</returns>
        public static SQLiteParameter CreateParameter(DbType dbType, string name, object value)
        {
            // For DateTime and Binary requests, the DbType is recomputed from the runtime value: a
            // DateTime becomes a String parameter holding formatted text, and a class value
            // becomes Binary holding its serialized bytes. A null value has no type to inspect, so
            // it yields a String or Binary parameter holding DBNull.
            if (dbType == DbType.DateTime)
            {
                if (value == null)
                {
                    return new SQLiteParameter
                    {
                        DbType = DbType.String,
                        ParameterName = name,
                        Value = DBNull.Value
                    };
                }
                else
                {
                    // A value type that ToDbType cannot map, for example a double passed with
                    // DbType.DateTime, throws NotSupportedException here.
                    var newDBType = ToDbType(value.GetType());
                    var newDBValue = ToDbValue(newDBType, value);
                    return new SQLiteParameter
                    {
                        DbType = newDBType,
                        ParameterName = name,
                        Value = newDBValue
                    };
                }
            }
            if (dbType == DbType.Binary)
            {
                if (value == null)
                {
                    return new SQLiteParameter
                    {
                        DbType = DbType.Binary,
                        ParameterName = name,
                        Value = DBNull.Value
                    };
                }
                else
                {
                    var newDBType = ToDbType(value.GetType());
                    var newDBValue = ToDbValue(newDBType, value);

                    return new SQLiteParameter
                    {
                        DbType = newDBType,
                        ParameterName = name,
                        Value = newDBValue
                    };
                }
            }

            // Any other DbType is bound as given; only null is replaced, by DBNull.Value, and
            // values are not reformatted on this path.
            return new SQLiteParameter
            {
                DbType = dbType,
                ParameterName = name,
                Value = value == null ? DBNull.Value : value
            };
        }


        /// <summary>
        /// エンティティからパラメータ生成
        /// </summary>
        /// <typeparam name="T">エンティティの型</typeparam>
        /// <param name="entity">エンティティのインスタンス</param>
        /// <returns>生成されたパラメータ</returns>
        public static SQLiteParameter[] CreateParameter<T>(T entity) where T : IDatabaseEntity
        {
            // 全ての公開プロパティを取得
            var properties = entity.GetType().GetProperties();
            var result = new List<SQLiteParameter>(properties.Length);
            // Properties come from the runtime type of entity, not from T, so a derived entity
            // contributes its extra public properties. A single property of an unsupported type,
            // such as double, makes the whole call throw. The SQL must refer to each parameter by
            // the name that PropertyNameToColumnName produces.
            foreach (var prop in properties)
            {
                // プロパティの値を取得
                var dbType = ToDbType(prop.PropertyType);

                var parameter = new SQLiteParameter
                {
                    DbType = dbType,
                    ParameterName = EntityUtility.PropertyNameToColumnName(prop.Name),
                    Value = ToDbValue(dbType, prop.GetValue(entity, null)),
                };

                result.Add(parameter);
            }
            return result.ToArray();
        }
    }
}
