using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace ElnoVan.Common
{
    /// <summary>
    /// EventTriggerで定義したイベントを発生させるトリガーに指定する
    /// </summary>
    public class MessageTrigger : System.Windows.Interactivity.EventTrigger
    {
        /// <summary>
        /// EventTriggerで定義したイベントの名前を指定する
        /// </summary>
        /// <returns>イベントの名前「Raised」。</returns>
        protected override string GetEventName() { return "Raised"; }
    }
}
