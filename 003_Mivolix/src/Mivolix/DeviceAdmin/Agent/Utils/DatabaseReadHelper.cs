/*
 * Maps rows of a SQLiteDataReader onto entity objects by matching column names to property names.
 * The constructor records each column under its lowercase name, renaming repeated names with a #n
 * suffix. It then builds property-to-column bindings for each given entity type and reassigns
 * repeated columns so the nth type sharing a column name reads the nth such column. GetEntity
 * fills an object from the current row using cached bindings, and GetValue converts single
 * columns, reading dates from text and class instances from blobs written by
 * DBAccessUtility.ToDbValue. The constructor does not call Read, so a row must be read first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Data;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Collections;
using System.Linq.Expressions;

using System.Runtime.CompilerServices;
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    /// <summary>
    /// SQLiteDataReader の ORM的な振る舞いを提供します。
    /// 
    /// ※ExecuteCommand系メソッドでの実行後、直ぐに利用する
    ///   場合、クエリ実行後にReadメソッドを実行していません。
    ///   ※以前は事前にクエリを実行する形にしていたが、リソース解放をユーザが意識しなくてはならなくするのは
    ///     よろしくないとの判断
    ///   パフォーマンスを考慮して、最初にReadメソッドを実行するか、
    ///   メソッドを通じて実行して下さい。
    /// </summary>
    internal sealed class DatabaseReadHelper
    {
        public SQLiteDataReader                 Reader      { get; set; }
        private Dictionary<String, Int32>       Columns     { get; set; }
        private List<Type>                      EntityTypeList { get; set; }
        /// <summary>
        /// One binding list per type in EntityTypeList, at the same index.
        /// </summary>
        private List<IEnumerable<BindData>>     BindsList   { get; set; }

        private DatabaseReadHelper()
        {
            ;
        }

        /// <summary>
        /// With isAllResult true, empty result sets are skipped: the reader moves to the next
        /// result set until a row is found, and false means every remaining set was empty. Columns
        /// and bindings still describe the result set current at construction.
        /// </summary>
        public Boolean Read( Boolean isAllResult = true )
        {
            if ( isAllResult )
            {
                do
                {
                    if ( Reader.Read() )
                    {
                        return true;
                    }
                } while ( false != Reader.NextResult() );

                return false;
            }
            else
            {
                return Reader.Read();
            }
        }

        /// <summary>
        /// Unlike Reader.HasRows, the all-results form advances past result sets with no rows, so
        /// it changes which result set later reads use.
        /// </summary>
        public Boolean HasRows( Boolean isAllResult = true )
        {
            if ( isAllResult )
            {
                do
                {
                    if ( Reader.HasRows )
                    {
                        return true;
                    }
                } while ( false != Reader.NextResult() );

                return false;
            }
            else
            {
                return Reader.HasRows;
            }
        }

        public Boolean NextResult()
        {
            return Reader.NextResult();
        }

        public T GetEntity<T>( T entity ) where T : class, new()
        {
            // A null entity is replaced by a new T, so GetEntity<T>(null) creates and fills a new
            // object.
            if ( null == entity )
            {
                entity = new T();
            }

            // Bindings for a type not given to the constructor are built now and cached; passing
            // true re-runs the duplicate-column correction once two or more types are known.
            var binds2 = AddBindList( entity.GetType(), true );

            foreach ( var info in binds2 )
            {
                var type = info.PropertyInfo.PropertyType;
                // Properties without a matching column get no binding and are left untouched.
                info.PropertyInfo.SetValue( entity, GetValue( type, info.ColumnIndex ), null );
            }

            return entity;
        }

        public DatabaseReadHelper( SQLiteDataReader reader, params Type[] entityTypes )
        {
            Reader = reader;

            EntityTypeList = new List<Type>();
            BindsList = new List<IEnumerable<BindData>>();

            // Columns must exist before AddBindList, since bindings are joined against it.
            InitalizeColumnsInfo();
            foreach ( var type in entityTypes )
            {
                AddBindList( type, false );
            }
            // Correction runs once after all types are registered, so the order of entityTypes
            // decides which type gets which repeated column.
            CorrectionBindLists();
        }

        private void InitalizeColumnsInfo()
        {
            var reader = this.Reader;
            var columns = new Dictionary<String, Int32>( reader.FieldCount );
            for ( int i = 0 ; i < reader.FieldCount ; i++ )
            {
                var name = reader.GetName( i ).ToLower();
                if ( columns.ContainsKey( name ) )
                {
                    // Example: columns id, name, id, id. The second id finds one key matching id
                    // or id#n and becomes id#1 at index 2. The third finds id and id#1 and becomes
                    // id#2 at index 3.
                    var count = columns.Where( a => Regex.IsMatch( a.Key, String.Format( @"^{0}(#\d+$)?$", name ) ) ).Count();
                    name = String.Format( @"{0}#{1}", name, count );
                }
                columns.Add( name.ToLower(), i );
            }

            this.Columns = columns;
        }

        private IEnumerable<BindData> AddBindList( Type entityType, Boolean isCorrection )
        {
            var index = EntityTypeList.IndexOf( entityType );
            if ( index < 0 )
            {
                // The join needs exact keys, so a repeated column name binds first to its
                // unsuffixed first occurrence.
                var binds = entityType.GetProperties()
                                        .Join(
                                            Columns,
                                            o => EntityUtility.PropertyNameToColumnName( o.Name ),
                                            i => i.Key,
                                            ( o, i ) => new BindData
                                            {
                                                PropertyInfo = o,
                                                ColumnIndex = i.Value,
                                                ColumnName = i.Key
                                            }
                                        ).ToList();

                EntityTypeList.Add( entityType );
                BindsList.Add( binds );

                if ( isCorrection && 1 < EntityTypeList.Count )
                {
                    CorrectionBindLists();
                }

                return binds;
            }
            else
            {
                return BindsList[index];
            }
        }

        private void CorrectionBindLists()
        {
            var binds = this.BindsList;
            var countData = new Dictionary<String, Int32>();   // ColumnName に対する対象数。
            // Suffixed columns are visited in key order. For each one, bindings sharing its base
            // name are counted across all types in registration order, starting from 0.
            foreach ( var column in Columns.Where( a => Regex.IsMatch( a.Key, @"#\d+$" ) ).OrderBy( a => a.Key ) )
            {
                var split = column.Key.Split( '#' );
                var columnName = split[0];
                var no = int.Parse( split[1] );
                countData.Clear();

                foreach ( var bind in binds )
                {
                    foreach ( var target in bind.Where( a => a.ColumnName.Split( '#' )[0] == columnName ) )
                    {
                        if ( countData.ContainsKey( columnName ) )
                        {
                            countData[columnName] = countData[columnName] + 1;
                        }
                        else
                        {
                            countData.Clear();
                            countData.Add( columnName, 0 );
                        }

                        // Example: types A and B both bind id, and column id#1 is at index 5. For
                        // id#1 the count is 0 at A and 1 at B, so B's binding moves to index 5
                        // while A keeps the first id column. Because the count uses the base name
                        // before '#', bindings already moved still count in later passes.
                        if ( no == countData[columnName] )
                        {
                            target.ColumnName = column.Key;
                            target.ColumnIndex = column.Value;
                        }
                    }
                }
            }
        }

        private static Object GetObject( SQLiteDataReader reader, Int32 columnIndex, Type type )
        {
            using ( MemoryStream stream = new MemoryStream() )
            {
                // The blob is copied in 1024-byte chunks, each GetBytes call starting at the
                // running offset, until a call returns 0.
                Int64 offset = 0;
                Byte[] buffer = new Byte[1024];
                var size = buffer.Length;
                var readSize = reader.GetBytes( columnIndex, offset, buffer, 0, size );
                while ( 0 < readSize )
                {
                    stream.Write( buffer, 0, (Int32)readSize );
                    offset += readSize;
                    readSize = reader.GetBytes( columnIndex, offset, buffer, 0, size );
                }
                // Rewound so the deserializer reads from the start.
                stream.Position = 0;

                // Attributes are checked in the same order as DBAccessUtility.ToDbValue, so a
                // value reads back with the serializer that wrote it.
                if ( null != Attribute.GetCustomAttribute( type, typeof( DataContractAttribute ) ) )
                {
                    DataContractSerializer serializer = new DataContractSerializer( type );
                    using ( XmlDictionaryReader xmlDictionaryReader = XmlDictionaryReader.CreateBinaryReader( stream, XmlDictionaryReaderQuotas.Max ) )
                    {
                        return serializer.ReadObject( xmlDictionaryReader );
                    }
                }
                else if ( null != Attribute.GetCustomAttribute( type, typeof( SerializableAttribute ) ) )
                {
                    var formatter = new BinaryFormatter();
                    return formatter.Deserialize( stream );
                }

                throw new NotSupportedException( type.ToString() );
            }
        }

        // ※以降、自動生成クラスで利用される想定
        private Object GetValue( Type type, Int32 columnIndex )
        {
            // A NULL column gives DateTime.MinValue for DateTime, which cannot hold null, and null
            // for every other type.
            if ( Reader.IsDBNull( columnIndex ) )
            {
                if ( type == typeof( DateTime ) )
                {
                    return DateTime.MinValue;
                }
                return null;
            }

            // String is tested before IsClass, as in DBAccessUtility.ToDbType.
            if ( type == typeof( String ) )
            {
                return Reader.GetString( columnIndex );
            }
            if ( type == typeof( Int32 ) )
            {
                return Reader.GetInt32( columnIndex );
            }
            if ( type == typeof( Int64 ) )
            {
                return Reader.GetInt64( columnIndex );
            }
            if ( type == typeof( DateTime ) )
            {
                // Dates are stored as text, so the column is read as a string and parsed back by
                // DatabaseConverter.
                return DatabaseConverter.StringToDate( Reader.GetString( columnIndex ) ).Value;
            }
            if ( type == typeof( Nullable<DateTime> ) )
            {
                return DatabaseConverter.StringToDate( Reader.GetString( columnIndex ) );
            }
            if ( type.IsClass )
            {
                return GetObject( Reader, columnIndex, type );
            }
            // Any other value type is returned as the reader supplies it, without conversion.
            return Reader.GetValue( columnIndex );
        }

        public T GetValue<T>( String columnName )
        {
            // Column keys are lowercase, with #n for repeats, so columnName must be given in that
            // form; an unknown name throws KeyNotFoundException.
            var columnIndex = Columns[columnName];
            return this.GetValue<T>( columnIndex );
        }

        public T GetValue<T>( Int32 columnIndex )
        {
            // A null result becomes default(T), for example 0 for Int32, and the dynamic cast
            // converts the object to T at run time.
            return (dynamic)( GetValue( typeof( T ), columnIndex ) ?? default( T ) );
        }

        /// <summary>
        /// Mutable because CorrectionBindLists rewrites ColumnName and ColumnIndex after a binding
        /// is created.
        /// </summary>
        private sealed class BindData
        {
            public Int32 ColumnIndex { get; set; }
            public String ColumnName { get; set; }
            public PropertyInfo PropertyInfo { get; set; }
        }
    }
}
