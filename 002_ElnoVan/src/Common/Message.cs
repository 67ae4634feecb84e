namespace ElnoVan.Common
{
    /// <summary>
    /// 画面で表示するメッセージを管理する
    /// </summary>
    public class Message
    {
        /// <summary>
        /// アプリケーションが画面に表示すべきメッセージを保持する
        /// </summary>
        public object Body { get; set; }

        /// <summary>
        /// 質問系メッセージの[OK]ボタンが押されたら「true」、[Cancel]ボタンが押されたら「false」を保持する
        /// </summary>
        public object Response { get; set; }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="body">アプリケーションが画面に表示すべきメッセージ</param>
        public Message(object body) { Body = body; }
    }
}
