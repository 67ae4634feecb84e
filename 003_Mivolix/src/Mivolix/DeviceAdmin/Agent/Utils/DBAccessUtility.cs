/*
 * Static helpers around System.Data.SQLite. GetConnection opens a connection to an existing or new
 * database file and sets on it the password from AuthenticationUtility before opening. The Execute
 * methods build a command through CreateCommand, run it and dispose of it. AttachDatabase and
 * DettachDatabase compose ATTACH and DETACH statements whose path and alias are quoted through
 * Enclosed and Escape. ToDbType, ToDbValue and the CreateParameter overloads map .NET values to
 * SQLite parameters: dates become text, class instances become serialized byte arrays, and null
 * becomes DBNull, which DatabaseReadHelper reverses when reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.SQLite;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Data;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using System.Reflection;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    internal static class DBAccessUtility
    {
        /// <summary>
        /// The SQLite in-memory name is compared case-insensitively and needs no file; any other
        /// path must exist on disk or a CantOpen SQLiteException is thrown.
        /// </summary>
        private static void ThrowIfNotFoundDatabase( String dbPath )
        {
            if ( ":memory:" == dbPath.ToLower() )
            {
                return;
            }
            else if ( !File.Exists( dbPath ) )
            {
                throw new SQLiteException( SQLiteErrorCode.CantOpen, "not found database file - " + dbPath );
            }
        }

        /// <summary>
        /// 指定した名前のデータベースから SQLite コネクションを取得します。
        /// </summary>
        /// <param name="dbPath">データベース名。</param>
        /// <param name="isCreate">
        /// データベースが存在しない場合動作。
        /// 
        /// true:空の新規データベースを作成する。
        /// false:例外を送出する。
        /// </param>
        public static SQLiteConnection GetConnection( String     dbPath,
                                                      Boolean    isCreate = false )
        {
            ArgumentChecker.ThrowIfNullOrEmpty( dbPath, "dbPath" );
            // With isCreate true the existence check is skipped, and opening a missing file
            // creates an empty database.
            if ( !isCreate )
            {
                ThrowIfNotFoundDatabase( dbPath );
            }

            // The path is wrapped in single quotes with any quote inside doubled, so a path a'b.db
            // is written as 'a''b.db'.
            SQLiteConnection retVal = new SQLiteConnection( String.Format( "Data Source={0};", Enclosed( dbPath, "'" ) ) );
            // SetPassword comes before Open so the database is opened with the key derived in
            // AuthenticationUtility; the caller owns the open connection and must dispose it.
            retVal.SetPassword( AuthenticationUtility.GetPassword() );
            retVal.Open();

            return retVal;
        }

        /// <summary>
        /// 指定したコネクションとクエリから SQLite コマンドを作成して返します。
        /// </summary>
        /// <param name="conn">対象のコネクション。</param>
        /// <param name="sql">実行する SQL クエリ。</param>
        /// <param name="args">必要に応じて設定する SQLite パラメータ。</param>
        /// <returns>生成した SQLite コマンド。</returns>
        public static SQLiteCommand CreateCommand( SQLiteConnection     conn,
                                                   String               sql,
                                                   params SQLiteParameter[]      args )
        {
            ArgumentChecker.ThrowIfNull( conn, "conn" );
            ArgumentChecker.ThrowIfNullOrEmpty( sql, "sql" );

            SQLiteCommand retVal = conn.CreateCommand();
            retVal.CommandText = sql;

            // args is null only when a caller passes null explicitly; calling with no arguments
            // gives params an empty array.
            if ( null != args )
            {
                foreach ( SQLiteParameter arg in args )
                {
                    retVal.Parameters.Add( arg );
                }
            }
            return retVal;
        }

        /// <summary>
        /// 実行結果のレコードセットを返しません。
        /// </summary>
        /// <param name="conn">対象のコネクション。</param>
        /// <param name="sql">実行する SQL クエリ。</param>
        /// <param name="args">必要に応じて設定する SQLite パラメータ。</param>
        /// <returns>コマンドによって影響を受けた行数。</returns>
        public static Int32 ExecuteNonQuery( SQLiteConnection      conn,
                                             String                sql,
                                             params SQLiteParameter[]       args )
        {
            ArgumentChecker.ThrowIfNull( conn, "conn" );
            ArgumentChecker.ThrowIfNullOrEmpty( sql, "sql" );

            // The command is disposed as soon as the affected-row count is returned.
            using ( SQLiteCommand cmd = CreateCommand( conn, sql, args ) )
            {
                return cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// クエリを実行して、先頭列の先頭行を返します。
        /// </summary>
        /// <param name="conn">対象のコネクション。</param>
        /// <param name="sql">実行する SQL クエリ。</param>
        /// <param name="args">必要に応じて設定する SQLite パラメータ。</param>
        /// <returns>クエリの結果に含まれる先頭行の最初の列。</returns>
        public static Object ExecuteScalar( SQLiteConnection        conn,
                                            String                  sql,
                                            params SQLiteParameter[]         args )
        {
            ArgumentChecker.ThrowIfNull( conn, "conn" );
            ArgumentChecker.ThrowIfNullOrEmpty( sql, "sql" );

            using ( SQLiteCommand cmd = CreateCommand( conn, sql, args ) )
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// SQL クエリを実行します。
        /// </summary>
        /// <param name="conn">対象のコネクション。</param>
        /// <param name="sql">実行する SQL クエリ。</param>
        /// <param name="args">必要に応じて設定する SQLite パラメータ。</param>
        /// <returns>成否 true:成功, false:失敗。</returns>
        public static Boolean ExecuteCommand( SQLiteConnection         conn,
                                              String                   sql,
                                              params SQLiteParameter[]          args )
        {
            ArgumentChecker.ThrowIfNull( conn, "conn" );
            ArgumentChecker.ThrowIfNullOrEmpty( sql, "sql" );

            // True whenever the affected-row count is zero or more; SQLite errors arrive as
            // exceptions from ExecuteNonQuery rather than as false.
            return 0 <= ExecuteNonQuery( conn, sql, args );
        }

        /// <summary>
        /// SQL クエリを実行して、読み取り専用で前方にしかスクロールしない SQLiteDataReader を返します。
        /// </summary>
        /// <param name="conn">対象のコネクション。</param>
        /// <param name="sql">実行する SQL クエリ。</param>
        /// <param name="args">必要に応じて設定する SQLite パラメータ。</param>
        /// <returns>SQLiteDataReader。</returns>
        public static SQLiteDataReader ExecuteReader( SQLiteConnection      conn,
                                                      String                sql,
                                                      params SQLiteParameter[]       args )
        {
            ArgumentChecker.ThrowIfNull( conn, "conn" );
            ArgumentChecker.ThrowIfNullOrEmpty( sql, "sql" );

            // The returned reader is the caller's to dispose; DatabaseReadHelper can wrap it for
            // entity mapping.
            using ( SQLiteCommand cmd = CreateCommand( conn, sql, args ) )
            {
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// 指定ファイルを attach する
        /// </summary>
        /// <param name="conn">対象のコネクション。</param>
        /// <param name="dbPath">DBファイルのパス</param>
        /// <param name="alias">別名</param>
        public static void AttachDatabase( SQLiteConnection conn, String dbPath, String alias = null )
        {
            ArgumentChecker.ThrowIfNull( conn, "conn" );
            ArgumentChecker.ThrowIfNullOrEmpty( dbPath, "dbPath" );
            // Unlike GetConnection, attaching always requires the file to exist, apart from the
            // in-memory name.
            ThrowIfNotFoundDatabase( dbPath );

            if ( String.IsNullOrEmpty( alias ) )
            {
                // The default alias is the file name without extension: data/logs.db is attached
                // as 'logs'.
                alias = Path.GetFileNameWithoutExtension( dbPath );
            }

            StringBuilder builder = new StringBuilder();
            builder.Append( "ATTACH DATABASE " ).Append( Enclosed( dbPath, "'" ) );
            builder.Append( " AS " ).Append( Enclosed( alias, "'" ) );

            // The statement reads ATTACH DATABASE 'path' AS 'alias', with quotes inside either
            // value doubled.
            ExecuteCommand( conn, builder.ToString() );
        }

        /// <summary>
        /// 指定ファイルをdetach する
        /// </summary>
        /// <param name="conn">対象のコネクション。</param>
        /// <param name="dbPath">DBファイルのパス</param>
        public static void DettachDatabase( SQLiteConnection conn, String dbPath )
        {
            ArgumentChecker.ThrowIfNull( conn, "conn" );
            ArgumentChecker.ThrowIfNullOrEmpty( dbPath, "dbPath" );

            // The alias is derived from the path as AttachDatabase does by default, so a database
            // attached under a custom alias is not matched by this call.
            ExecuteCommand( conn, "DETACH DATABASE " + Enclosed( Path.GetFileNameWithoutExtension( dbPath ), "'" ) );
        }

        /// <summary>
        /// 指定した文字列の中に出現する、指定したエスケープ文字列を
        /// 二重にしてエスケープします。
        /// </summary>
        /// <param name="str">対象文字列。</param>
        /// <param name="escape">
        /// 単純なエスケープ文字列。
        /// 対象文字列に出現した場合に二重に書き換えるエスケープ文字列。
        /// </param>
        /// <returns>エスケープされた文字列。</returns>
        public static String Escape( String str, String escape )
        {
            // A null or empty escape throws, while a null str is passed back unchanged. Example:
            // Escape("O'Neil", "'") returns O''Neil.
            ArgumentChecker.ThrowIfNullOrEmpty( escape, "escape" );

            if ( null == str )
            {
                return str;
            }

            return str.Replace( escape, escape + escape );
        }
        /// <summary>
        /// 指定した文字列を指定した文字列で囲んで返します。
        /// string を指定した場合、当該文字列と一致する文字に escape 指定した文字列を前方に追
        /// 加して返します。
        /// </summary>
        /// <param name="str">エスケープ対象文字列。</param>
        /// <param name="enclos">str を囲む文字列。</param>
        /// <param name="isEscape">
        /// 囲む前にエスケープを行うかどうか。
        /// true: エスケープする。
        /// false: エスケープしない。
        /// </param>
        /// <returns>エスケープされた文字列。</returns>
        public static String Enclosed( String str, String enclos = "'", Boolean isEscape = true )
        {
            // A null str returns null before enclos is checked, so nothing is quoted and no
            // exception is raised.
            if ( null == str )
            {
                return str;
            }

            if ( isEscape )
            {
                // enclos is validated only when escaping; with isEscape false a null enclos
                // concatenates as an empty string.
                ArgumentChecker.ThrowIfNullOrEmpty( enclos, "enclos" );
                str = Escape( str, enclos );
            }

            // Example: Enclosed("it's") returns 'it''s'.
            return enclos + str + enclos;
        }

        /// <summary>
        /// .NET Framework の型から、Db型を取得します。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DbType ToDbType( Type type )
        {
            // String is tested before IsClass, since String is itself a class and would otherwise
            // map to Binary.
            if ( type == typeof( String ) )
            {
                return DbType.String;
            }
            if ( type == typeof( Int32 ) )
            {
                return DbType.Int32;
            }
            if ( type == typeof( Int64 ) )
            {
                return DbType.Int64;
            }
            // Dates are stored as text, matching the DateToString conversion in ToDbValue and the
            // StringToDate read in DatabaseReadHelper.
            if ( type == typeof( DateTime ) )
            {
                return DbType.String;
            }
            if ( type == typeof( Nullable<DateTime> ) )
            {
                return DbType.String;
            }
            // Any other reference type, arrays included, is stored as a serialized blob; value
            // types not listed above, such as Boolean or Double, throw NotSupportedException.
            if ( type.IsClass )
            {
                return DbType.Binary;
            }
            throw new NotSupportedException( type.ToString() );
        }

        /// <summary>
        /// .NET FrameworkのオブジェクトをDB型へ変換します。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Object ToDbValue( DbType type, Object value )
        {
            // Null becomes DBNull whatever the type.
            if ( null == value )
            {
                return DBNull.Value;
            }
            // Dates are converted before type is consulted, so a DateTime becomes text even when
            // type is Binary.
            if ( value is DateTime )
            {
                return DatabaseConverter.DateToString( (DateTime)value );
            }
            if ( value is DateTime? )
            {
                return DatabaseConverter.DateToString( (DateTime?)value );
            }
            // Only Binary triggers serialization; values for any other DbType are returned
            // unchanged at the end.
            if ( type == DbType.Binary )
            {
                using ( MemoryStream stream = new MemoryStream() )
                {
                    var valueType = value.GetType();

                    // DataContractAttribute takes precedence: a type carrying both attributes is
                    // written as binary XML by DataContractSerializer.
                    // DatabaseReadHelper.GetObject checks in the same order when reading.
                    if ( null != Attribute.GetCustomAttribute( valueType, typeof( DataContractAttribute ) ) )
                    {
                        DataContractSerializer serializer = new DataContractSerializer( valueType );
                        using ( XmlDictionaryWriter xmlDictionaryWriter = XmlDictionaryWriter.CreateBinaryWriter( stream ) )
                        {
                            serializer.WriteObject( xmlDictionaryWriter, value );
                            xmlDictionaryWriter.Flush();
                            stream.Position = 0;
                            return stream.ToArray();
                        }
                    }
                    else if ( null != Attribute.GetCustomAttribute( valueType, typeof( SerializableAttribute ) ) )
                    {
                        var formatter = new BinaryFormatter();
                        formatter.Serialize( stream, value );
                        stream.Position = 0;
                        return stream.ToArray();
                    }

                    // A class with neither attribute cannot be stored and throws.
                    throw new NotSupportedException( valueType.ToString() );
                }
            }

            return value;
        }

        public static SQLiteParameter CreateParameter( DbType dbType, String name, Object value )
        {
            // DBNullはデータ型情報だけでは値の格納できないので、値の格納をマッピングせずに、
            // 入力情報をそのまま保持する形をとる。
            if ( dbType == DbType.DateTime )
            {
                // For DateTime and Binary the declared type is replaced by ToDbType of the value's
                // runtime type, so a DateTime value is sent as String and a class instance as
                // Binary.
                if ( null != value )
                {
                    dbType = ToDbType( value.GetType() );
                    return new SQLiteParameter { DbType = dbType, ParameterName = name, Value = ToDbValue( dbType, value ) };
                }
                else
                {
                    // A null date keeps DbType.String, matching how non-null dates are stored.
                    return new SQLiteParameter { DbType = DbType.String, ParameterName = name, Value = DBNull.Value };
                }
            }
            else if ( dbType == DbType.Binary )
            {
                if ( null != value )
                {
                    dbType = ToDbType( value.GetType() );
                    return new SQLiteParameter { DbType = dbType, ParameterName = name, Value = ToDbValue( dbType, value ) };
                }
                else
                {
                    return new SQLiteParameter { DbType = DbType.Binary, ParameterName = name, Value = DBNull.Value };
                }
            }

            // Other types pass the value through unconverted; only null is replaced by DBNull.
            Object dbValue = value ?? DBNull.Value;
            return new SQLiteParameter { DbType = dbType, ParameterName = name, Value = dbValue };
        }

        public static SQLiteParameter[] CreateParameter<T>( T entity ) where T : IDatabaseEntity
        {
            // Every public property of the runtime type becomes a parameter, so one property type
            // that ToDbType does not support makes the whole call throw.
            var properties = entity.GetType().GetProperties();
            var retVal = new List<SQLiteParameter>( properties.Length );
            foreach ( var prop in properties )
            {
                var type = DBAccessUtility.ToDbType( prop.PropertyType );
                // The parameter name is the column name derived from the property name, the same
                // conversion DatabaseReadHelper uses to bind columns back to properties.
                var param = new SQLiteParameter { DbType = type, ParameterName = EntityUtility.PropertyNameToColumnName( prop.Name ) };
                param.Value = DBAccessUtility.ToDbValue( type, prop.GetValue( entity, null ) );

                retVal.Add( param );
            }
            return retVal.ToArray();
        }
    }
}
