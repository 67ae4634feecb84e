/*
 * Lets a view model ask the view to show a message. Raise wraps the message and callback in
 * MessageEventArgs and fires Raised, which MessageTrigger subscribes to by name.
 */
using System;

namespace ElnoVan.Common
{
    /// <summary>
    /// 画面にメッセージを表示する処理
    /// </summary>
    public class Messenger
    {
        /// <summary>
        /// 画面にメッセージを表示する
        /// </summary>
        public event EventHandler<MessageEventArgs> Raised;

        /// <summary>
        /// 画面にメッセージを表示する
        /// </summary>
        /// <param name="message">表示するメッセージを保持するMessageクラスのオブジェクトへの参照</param>
        /// <param name="callback">質問系メッセージの[OK][Cancel]ボタンが押した時のリターン値を利用するメソッドへの参照</param>
        public void Raise(Message message, Action<Message> callback)
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot cause a null reference.
            EventHandler<MessageEventArgs> raised = Raised;
            // With no subscriber, nothing is shown and the callback is never called.
            if (raised != null)
                raised(this, new MessageEventArgs(message, callback));
        }
    }
}
