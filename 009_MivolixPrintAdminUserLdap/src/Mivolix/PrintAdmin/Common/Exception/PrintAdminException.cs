using System;
using System.Runtime.Serialization;

/*!
	@file PrintAdminException.cs
	@brief Print Admin例外クラス群定義

	@par機能
		PrintAdmin例外クラス群定義
	@par処理概要
		<pre>
			・各モジュール毎に、共通の例外クラスの派生クラスを定義。
			 そして、そのクラスの派生クラスとして、各モジュール固有の例外クラスを実装する。		
			・上記のプロジェクト毎に、エラー名前空間を用意する。
			・共通の例外クラスは、汎用的な例外クラスの派生クラスとして実装する。
		</pre>
	@par制限事項
		ライセンス以外Serialize不要であるが念のためSerializableにしておく。
		特殊文字は不可
	@date		2009/08/31
*/


namespace Mivolix.PrintAdmin.Common.Exception
{
	/*!
		@brief Print Admin例外クラス群定義
		@par機能
			PrintAdmin全体の例外クラス定義
		@par処理概要
			<pre>
				・標準の例外クラス　Exceptionの派生クラスとして定義する。
			</pre>
		@par制限事項
			なし
		@date		2009/08/31
	*/
	[Serializable()]
	public class PrintAdminException : System.Exception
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
			@history 2009/08/31 初版
		*/
		public PrintAdminException() : base() { }       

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
			@history 2009/08/31 初版
		*/
		public PrintAdminException(string message) : base(message) { }
      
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
			@history 2009/08/31 初版
		*/
		public PrintAdminException(string message, System.Exception innerException) : base(message, innerException) { }
	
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
			@history 2009/08/31 初版
		*/
		protected PrintAdminException(SerializationInfo info, StreamingContext context) : base(info, context) { }
		
	}

	/*!
		@brief Print Admin引数例外クラス群定義
		@par機能
			PrintAdmin全体での引数の異常例外クラス定義
		@par制限事項
			なし
		@date		2009/08/31
	*/
	
	[Serializable()]
	public class PrintAdminArgumentException : PrintAdminException
	{
		/*!
			@brief	初期処理
			@par機能
				初期化
			@par処理概要
				<pre>
					・なし
				</pre>
			
			@par制限事項
				なし
			@return なし
			@attention なし
			@history 2009/08/31 初版
		*/
		public PrintAdminArgumentException() : base() { }
       
		/*!
			@brief	初期処理2
			@par機能
				エラーメッセージの初期化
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
			@history 2009/08/31 初版
		*/
		public PrintAdminArgumentException(string message) : base(message) { }
    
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
			@history 2009/08/31 初版
		*/
		public PrintAdminArgumentException(string message, System.Exception innerException) : base(message, innerException) { }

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
			@history 2009/08/31 初版
		*/
		protected PrintAdminArgumentException(SerializationInfo info, StreamingContext context) : base(info, context) { }

	}
	
}
