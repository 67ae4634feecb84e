/*
 * Maps rows of a SQLite data reader onto entity objects by matching each property name, converted
 * through EntityUtility.PropertyNameToColumnName, against lower-cased result column names. The
 * constructor builds the column-name-to-index map once and then a property-to-column bind list for
 * each entity type. When a query returns the same column name more than once, the later copies get
 * a #n suffix and CorrectionBindLists hands them to the entity types in registration order. Read
 * and HasRows move the reader across result sets, GetEntity fills an object from the current row,
 * and GetValue converts single columns, deserializing class-typed ones.
 */
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Xml;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	internal sealed class DatabaseReadHelper
	{
		public SQLiteDataReader Reader { get; set; }

		private Dictionary<string, int> Columns { get; set; }

		private List<Type> EntityTypeList { get; set; }

		private List<IEnumerable<BindData>> BindsList { get; set; }

		/// <summary>
		/// With isAllResult, an exhausted or empty result set is skipped by moving to the next one
		/// until a row is found, so a caller looping on Read walks the rows of every result set in
		/// turn. The column map stays the one built from the first result set at construction.
		/// </summary>
		public bool Read( bool isAllResult = true )
		{
			if( isAllResult )
			{
				do
				{
					if( Reader.Read() )
					{
						return true;
					}
				}
				while( Reader.NextResult() );

				return false;
			}
			else
			{
				return this.Reader.Read();
			}
		}

		/// <summary>
		/// Stored dates are always read back as local time (DatabaseConverter), so isUTC2Local asks for what Read already does.
		/// </summary>
		public bool Read( bool isUTC2Local, bool isAllResult = true )
			=> Read( isAllResult );

		/// <summary>
		/// This moves the reader forward to the first result set that has rows, so calling it with
		/// isAllResult can skip result sets before any Read.
		/// </summary>
		public bool HasRows( bool isAllResult = true )
		{
			if( isAllResult )
			{
				do
				{
					if( this.Reader.HasRows )
					{
						return true;
					}
				}
				while( this.Reader.NextResult() );

				return false;
			}
			else
			{
				return this.Reader.HasRows;
			}
		}

		public bool NextResult()
			=> Reader.NextResult();

		/// <summary>
		/// A null entity is replaced by a new T. A type not passed to the constructor gets its bind
		/// list on first use here, and the duplicate-column correction is then rerun across all
		/// registered types.
		/// </summary>
		public T GetEntity<T>( T entity ) where T : class, new()
		{
			Type type;
			if( entity == null )
			{
				type = typeof( T );
				entity = new T();
			}
			else
			{
				type = entity.GetType();
			}

			var binds = AddBindList( entity.GetType(), true );
			SQLiteDataReader reader = Reader;
			foreach( var bind in binds )
			{
				var propType = bind.PropertyInfo.PropertyType;
				if( type.IsArray )
				{
					var value = ( byte[] )( dynamic )entity;
					if( !Reader.IsDBNull( bind.ColumnIndex ) )
					{
						reader.GetBytes( bind.ColumnIndex, 0L, value, 0, value.Length );
					}
				}
				else
				{
					// Each property is read from its bound column through GetValue, which picks
					// the reader call from the property type.
					var value = GetValue( propType, bind.ColumnIndex );
					bind.PropertyInfo.SetValue( entity, value, null );
				}
			}
			return entity;
		}

		private DatabaseReadHelper()
		{
			// NOP
		}

		public DatabaseReadHelper( SQLiteDataReader reader, params Type[] entityTypes )
		{
			this.Reader = reader;
			this.EntityTypeList = new List<Type>();
			this.BindsList = new List<IEnumerable<BindData>>();

			InitalizeColumnsInfo();

			foreach( var type in entityTypes )
			{
				AddBindList( type, false );
			}

			CorrectionBindLists();
		}

		private void InitalizeColumnsInfo()
		{
			var reader = this.Reader;
			var dict = new Dictionary<string, int>( reader.FieldCount );
			for( int i = 0; i < reader.FieldCount; i++ )
			{
				// Names are lower-cased so lookups ignore case. A repeated name gets #n, where n
				// counts the keys already equal to the name or to the name plus a suffix, so
				// columns id, name, id, id map to id=0, name=1, id#1=2, id#2=3.
				var colName = reader.GetName( i ).ToLowerInvariant();
				if( dict.ContainsKey( colName ) )
				{
					var count = dict.Where( a => Regex.IsMatch( a.Key, $"^{colName}(#\\d+$)?$" ) ).Count();
					colName = $"{colName}#{count}";
				}
				dict.Add( colName.ToLowerInvariant(), i );
			}
			this.Columns = dict;
		}

		private IEnumerable<BindData> AddBindList( Type entityType, bool isCorrection )
		{
			IEnumerable<BindData> result;

			// Bind lists are cached by type in two parallel lists that share an index, so
			// EntityTypeList and BindsList must always be appended together.
			var index = this.EntityTypeList.IndexOf( entityType );
			if( index >= 0 )
			{
				result = this.BindsList[index];
			}
			else
			{
				// プロパティ情報とタイプのカラム情報を紐付け
				result = entityType.GetProperties()
					.Join(
						this.Columns,
						o => EntityUtility.PropertyNameToColumnName( o.Name ),
						i => i.Key,
						( o, i ) => new BindData() { PropertyInfo = o, ColumnIndex = i.Value, ColumnName = i.Key }
					).ToList();

				// The join binds only to keys equal to the converted property name, so every
				// property for a repeated column starts on its first, unsuffixed copy until
				// CorrectionBindLists moves it.
				this.EntityTypeList.Add( entityType );
				this.BindsList.Add( result );

				// Correction matters only once a second type shares the column map. The
				// constructor passes false and runs the correction once, after all its types are
				// added.
				if( isCorrection && this.EntityTypeList.Count > 1 )
				{
					this.CorrectionBindLists();
				}
			}

			return result;
		}

		/// <summary>
		/// # でカラム名を差別化していると影響を受けるカラム情報の補正
		/// </summary>
		private void CorrectionBindLists()
		{
			var list = this.BindsList;

			// SQLのカラム数が多いほどループ数が増えてしまうので直接ごにょごにょ
			var dict = new Dictionary<string, int>();
			// Example: if Parent and Child both have an Id and the columns are id and id#1, the
			// pass for id#1 counts Parent.Id as 0 and Child.Id as 1, so Child.Id moves to id#1 and
			// that column's index.
			var duplicateCols = Columns.Where( a => Regex.IsMatch( a.Key, @"#\d+$" ) ).OrderBy( a => a.Key );
			foreach( var c in duplicateCols )
			{
				// カラム情報をセットするタイプ
				var tmp = c.Key.Split( '#' );
				var columnName = tmp[0];
				var cnt = int.Parse( tmp[1] );
				// The n-th bind of the name, counted from 0 in entity order, takes "name#n"; binds
				// already moved to a suffixed column keep their place in the count.
				dict.Clear();
				var collectBinds = list.Select( a => a.Where( b => b.ColumnName.Split( '#' )[0] == columnName ) );
				foreach( var binds in collectBinds )
				{
					foreach( var bind in binds )
					{
						// カラム番号が合致するかカウントして次の番号をセット
						if( dict.ContainsKey( columnName ) )
						{
							dict[columnName]++;
						}
						else
						{
							// 次のカラムはないので初期化しておく
							dict.Add( columnName, 0 );
						}

						// 番号が一致したらカラム情報設定
						if( cnt == dict[columnName] )
						{
							bind.ColumnName = c.Key;
							bind.ColumnIndex = c.Value;
						}
					}
				}
			}
		}

		private sealed class BindData
		{
			public int ColumnIndex { get; set; }

			public string ColumnName { get; set; }

			public PropertyInfo PropertyInfo { get; set; }
		}

		/// <summary>
		/// Reads a BLOB column. A byte array is sized by a GetBytes call with a null buffer, then
		/// read in one call and returned both as the result and through hoge. Other types are read
		/// in 1024-byte chunks until GetBytes returns 0 and then deserialized: DataContract types
		/// as binary XML, Serializable types with BinaryFormatter, and anything else is rejected
		/// with NotSupportedException. hoge holds the data only on the array path.
		/// </summary>
		private static object GetObject( SQLiteDataReader reader, int columnIndex, Type type, out byte[] hoge )
		{
			using( var webStream = new MemoryStream() )
			{
				var startIndex = 0L;
				var retval = 0L;
				var bufferSize = 1024;
				var buffer = new byte[bufferSize];

				if( type.IsArray )
				{
					// sqlite側の配列の長さを取る
					// なお SQLite c++ (maybe C)側の実装にて、NULLは0バイトでヒットすることはまずない。(NULLっぽい戻り値は、DBNULLかboolかバッファによる制御によって表現されている)
					var size = reader.GetBytes( columnIndex, startIndex, null, 0, 0 );
					hoge = new byte[size];
					reader.GetBytes( columnIndex, startIndex, hoge, 0, ( int )size );
					return hoge;
				}
				hoge = new byte[1];

				retval = reader.GetBytes( columnIndex, startIndex, buffer, 0, bufferSize );
				while( retval > 0 )
				{
					webStream.Write( buffer, 0, ( int )retval );

					startIndex += retval;
					retval = reader.GetBytes( columnIndex, startIndex, buffer, 0, bufferSize );
				}
				webStream.Position = 0;

				Attribute attr = type.GetCustomAttribute( typeof( DataContractAttribute ) );
				if( attr != null )
				{
					var serializer = new DataContractSerializer( type );
					using( var reader2 = XmlDictionaryReader.CreateBinaryReader( webStream, XmlDictionaryReaderQuotas.Max ) )
					{
						return serializer.ReadObject( reader2 );
					}
				}
				attr = type.GetCustomAttribute( typeof( SerializableAttribute ) );
				if( attr != null )
				{
					var serializer = new BinaryFormatter();
					return serializer.Deserialize( webStream );
				}
				throw new NotSupportedException( type.ToString() );
			}
		}

		private object GetValue( Type type, int columnIndex )
		{
			// NULL maps to DateTime.MinValue for DateTime, 0 for long, and null for every other
			// type, including int and bool; GetValue<T> turns that null into default(T).
			if( Reader.IsDBNull( columnIndex ) )
			{
				// 値が入っていない場合は、既定の値を返す
				if( type == typeof( DateTime ) )
				{
					return DateTime.MinValue;
				}
				if( type == typeof( long ) )
				{
					return 0L;
				}
				return null;
			}
			// Order matters here: string is a class, so it must be matched before the IsClass
			// branch would try to deserialize it.
			if( type == typeof( string ) )
			{
				return Reader.GetString( columnIndex );
			}
			if( type == typeof( int ) )
			{
				return Reader.GetInt32( columnIndex );
			}
			if( type == typeof( long ) )
			{
				return Reader.GetInt64( columnIndex );
			}
			if( type == typeof( bool ) )
			{
				return Reader.GetBoolean( columnIndex );
			}
			if( type == typeof( DateTime ) )
			{
				// StringToDate yields a nullable date, and if it returns null here, .Value throws
				// InvalidOperationException. The DateTime? branch below passes that null through
				// instead.
				return DatabaseConverter.StringToDate( Reader.GetString( columnIndex ) ).Value;
			}
			if( type == typeof( DateTime? ) )
			{
				return DatabaseConverter.StringToDate( Reader.GetString( columnIndex ) );
			}
			if( type.IsArray )
			{
				byte[] result;
				GetObject( Reader, columnIndex, type, out result );
				return result;
			}
			if( type.IsClass )
			{
				byte[] hoge;
				var obj = GetObject( Reader, columnIndex, type, out hoge );
				return obj;
			}
			// Other types get the reader's raw value and are converted to T only by the dynamic
			// cast in GetValue<T>.
			return Reader.GetValue( columnIndex );
		}

		public T GetValue<T>( string columnName )
		{
			// Keys are lower-case and repeated columns carry their #n suffix, so the name must be
			// given in that form; an unknown name throws KeyNotFoundException.
			var columnIndex = this.Columns[columnName];
			return GetValue<T>( columnIndex );
		}

		public T GetValue<T>( int columnIndex )
			=> ( T )( dynamic )( GetValue( typeof( T ), columnIndex ) ?? default( T ) );
	}
}
