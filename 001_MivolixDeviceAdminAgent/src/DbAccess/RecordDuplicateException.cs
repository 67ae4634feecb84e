using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// レコード重複例外
    /// </summary>
    [Serializable()]
    public class RecordDuplicateException : Exception
    {
        /// <summary>
        /// 新しいインスタンスを初期化します
        /// </summary>
        public RecordDuplicateException()
        {
        }
        /// <summary>
        /// 新しいインスタンスを初期化します
        /// </summary>
        /// <param name="message">メッセージ</param>
        public RecordDuplicateException(string message) : base(message)
        {
        }
        /// <summary>
        /// 新しいインスタンスを初期化します
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="inner">内部例外</param>
        public RecordDuplicateException(string message, Exception inner) : base(message, inner)
        {
        }
        /// <summary>
        /// シリアライズ用の新しいインスタンスを初期化します
        /// </summary>
        /// <param name="info">情報</param>
        /// <param name="context">コンテキスト</param>
        protected RecordDuplicateException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
