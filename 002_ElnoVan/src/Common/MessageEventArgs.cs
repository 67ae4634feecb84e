using System;

namespace ElnoVan.Common
{
    /// <summary>
    /// EventTriggerで定義したイベントの引数をカスタマイズする
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Message用クラスオブジェクトへの参照
        /// </summary>
        public Message Message { get; private set; }

        /// <summary>
        /// Messageクラス用のコールバック
        /// </summary>
        public Action<Message> Callback { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">表示するメッセージを保持するMessageクラスのオブジェクト</param>
        /// <param name="callback">Messageクラスオブジェクトにセットされたパラメータを利用するメソッド</param>
        public MessageEventArgs(Message message, Action<Message> callback)
        {
            // Both values are fixed at construction; the message actions write Response into this
            // same Message before calling back.
            Message = message;
            Callback = callback;
        }
    }
}
