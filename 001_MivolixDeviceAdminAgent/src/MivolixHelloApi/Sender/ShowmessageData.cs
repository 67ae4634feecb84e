namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Showmessage API用インプットデータクラス
    /// </summary>
    public class ShowmessageData : MivolixHelloApiData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ShowmessageData()
        {
        }

        /// <summary>
        /// 表示するメッセージ
        /// </summary>
        public string display_message { get; set; }
    }
}
