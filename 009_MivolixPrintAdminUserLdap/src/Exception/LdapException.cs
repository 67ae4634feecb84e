using System;
using System.Runtime.Serialization;

using Mivolix.PrintAdmin.Common.Exception;

/*!
	@file LdapException.cs
	@brief LDAP独自の例外クラス

	@par機能
		LDAP独自の例外クラス
	@par制限事項
		ライセンス以外Serialize不要であるが念のためSerializableにしておく。
		特殊文字は不可
	@date		2009/09/09
*/


namespace Mivolix.PrintAdmin.User.Ldap.Exception
{
	/*!
		@brief LDAP独自の例外クラス
		@par機能
			LDAP独自の例外クラス
		@par処理概要
			<pre>
				・PrintAdmin共通の例外クラスの派生クラスとして定義する。
			</pre>
		@par制限事項
			なし
		@date		2009/09/09
	*/
	[Serializable()]
	public class LdapServerDBException : PrintAdminException
	{
		/*!
			@brief	初期処理
			@par機能
				引数無し初期化
			@par処理概要
				<pre>
					・なし
				</pre>
			
			@par制限事項
				なし
			@return なし
			@attention なし
			@history 2009/09/09 初版
		*/
		public LdapServerDBException() : base() { }

		/*!
			@brief	初期処理2
			@par機能
				エラーメッセージ記述の初期化
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal 
				@param message  エラーメッセージ
			@history 2009/09/09 初版
		*/
		public LdapServerDBException(string message) : base(message) { }

		/*!
			@brief	初期処理3
			@par機能
				エラーメッセージと内部例外
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal
				@param message エラーメッセージ
				@param innerException 内部例外クラス
			@history 2009/09/09 初版
		*/
		public LdapServerDBException(string message, System.Exception innerException) : base(message, innerException) { }

		/*!
			@brief	初期処理4
			@par機能
				Serialize用
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal 
				@param info シリアライズ化情報
				@param context ストリーミングコンテキスト
			@history 2009/09/09 初版
		*/
		protected LdapServerDBException(SerializationInfo info, StreamingContext context) : base(info, context) { }

	}


	/*!
		@brief LDAP独自の例外クラス
		@par機能
			LDAP独自の例外クラス
		@par処理概要
			<pre>
				・PrintAdmin共通の例外クラスの派生クラスとして定義する。
			</pre>
		@par制限事項
			なし
		@date		2009/09/09
	*/
	[Serializable()]
	public class LdapServerUnknownException : PrintAdminException
	{
		/*!
			@brief	初期処理
			@par機能
				引数無し初期化
			@par処理概要
				<pre>
					・なし
				</pre>
			
			@par制限事項
				なし
			@return なし
			@attention なし
			@history 2009/09/09 初版
		*/
		public LdapServerUnknownException() : base() { }

		/*!
			@brief	初期処理2
			@par機能
				エラーメッセージ記述の初期化
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal 
				@param message  エラーメッセージ
			@history 2009/09/09 初版
		*/
		public LdapServerUnknownException(string message) : base(message) { }

		/*!
			@brief	初期処理3
			@par機能
				エラーメッセージと内部例外
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal
				@param message エラーメッセージ
				@param innerException 内部例外クラス
			@history 2009/09/09 初版
		*/
		public LdapServerUnknownException(string message, System.Exception innerException) : base(message, innerException) { }

		/*!
			@brief	初期処理4
			@par機能
				Serialize用
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal 
				@param info シリアライズ化情報
				@param context ストリーミングコンテキスト
			@history 2009/09/09 初版
		*/
		protected LdapServerUnknownException(SerializationInfo info, StreamingContext context) : base(info, context) { }

	}


	/*!
		@brief LDAP独自の例外クラス
		@par機能
			LDAP独自の例外クラス
		@par処理概要
			<pre>
				・PrintAdmin共通の例外クラスの派生クラスとして定義する。
			</pre>
		@par制限事項
			なし
		@date		2009/09/09
	*/
	[Serializable()]
	public class LdapServerException : PrintAdminException
	{
		/*!
			@brief	初期処理
			@par機能
				引数無し初期化
			@par処理概要
				<pre>
					・なし
				</pre>
			
			@par制限事項
				なし
			@return なし
			@attention なし
			@history 2009/09/09 初版
		*/
		public LdapServerException() : base() { }

		/*!
			@brief	初期処理2
			@par機能
				エラーメッセージ記述の初期化
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal 
				@param message  エラーメッセージ
			@history 2009/09/09 初版
		*/
		public LdapServerException(string message) : base(message) { }

		/*!
			@brief	初期処理3
			@par機能
				エラーメッセージと内部例外
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal
				@param message エラーメッセージ
				@param innerException 内部例外クラス
			@history 2009/09/09 初版
		*/
		public LdapServerException(string message, System.Exception innerException) : base(message, innerException) { }

		/*!
			@brief	初期処理4
			@par機能
				Serialize用
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal 
				@param info シリアライズ化情報
				@param context ストリーミングコンテキスト
			@history 2009/09/09 初版
		*/
		protected LdapServerException(SerializationInfo info, StreamingContext context) : base(info, context) { }

	}


	/*!
		@brief LDAP独自の例外クラス
		@par機能
			LDAP独自の例外クラス
		@par処理概要
			<pre>
				・PrintAdmin共通の例外クラスの派生クラスとして定義する。
			</pre>
		@par制限事項
			なし
		@date		2009/09/09
	*/
	[Serializable()]
	public class LdapAuthenticationException : PrintAdminException
	{
		/*!
			@brief	初期処理
			@par機能
				引数無し初期化
			@par処理概要
				<pre>
					・なし
				</pre>
			
			@par制限事項
				なし
			@return なし
			@attention なし
			@history 2009/09/09 初版
		*/
		public LdapAuthenticationException() : base() { }

		/*!
			@brief	初期処理2
			@par機能
				エラーメッセージ記述の初期化
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal 
				@param message  エラーメッセージ
			@history 2009/09/09 初版
		*/
		public LdapAuthenticationException(string message) : base(message) { }

		/*!
			@brief	初期処理3
			@par機能
				エラーメッセージと内部例外
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal
				@param message エラーメッセージ
				@param innerException 内部例外クラス
			@history 2009/09/09 初版
		*/
		public LdapAuthenticationException(string message, System.Exception innerException) : base(message, innerException) { }

		/*!
			@brief	初期処理4
			@par機能
				Serialize用
			@par処理概要
				<pre>
					・なし
				</pre>
			@par制限事項
				なし
			@return なし
			@attention なし
			@internal 
				@param info シリアライズ化情報
				@param context ストリーミングコンテキスト
			@history 2009/09/09 初版
		*/
		protected LdapAuthenticationException(SerializationInfo info, StreamingContext context) : base(info, context) { }

	}
}
