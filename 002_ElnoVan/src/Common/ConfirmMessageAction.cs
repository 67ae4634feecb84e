/*
 * Shows an OK/Cancel question box for the MessageEventArgs passed by the trigger. It records the
 * user's choice on the message and hands the message back through its callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

using ElnoVan.ViewModel;

namespace ElnoVan.Common
{
    /// <summary>
    /// BindDataManagerのオブジェクト、RaiseMessageメソッドに渡されたパラメータから張り出すメッセージボックスの[OK]ボタン、[キャンセル]ボタンを制御する
    /// </summary>
    public class ConfirmMessageAction : TriggerAction<DependencyObject>
    {
        /// <summary>
        /// メッセージボックス表示処理。[OK]ボタン押下時は「true」、[キャンセル]ボタン押下時は「false」をMessageクラスのResponseにセットする
        /// </summary>
        /// <param name="parameter">MessageEventArgsクラスのオブジェクト、もしくはnull</param>
        protected override void Invoke(object parameter)
        {
            // パラメータがない時は処理を抜ける
            if (!(parameter is MessageEventArgs e))
                return;

            // 確認ダイアログの表示
            var result = MessageBox.Show(e.Message.Body.ToString(), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question);
            // Only OK counts as consent. Cancel, and closing the box, which MessageBox reports as
            // Cancel for OK/Cancel, both give false.
            if (result == MessageBoxResult.OK)
            {
                e.Message.Response = true;
            }
            else
            {
                e.Message.Response = false;
            }
            
            // The callback gets the same Message instance, so the caller reads the choice from
            // Response as a boxed bool.
            e.Callback(e.Message);
        }
    }
}
