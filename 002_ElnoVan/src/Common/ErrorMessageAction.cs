/*
 * Shows an error-icon message box with an OK button only for the MessageEventArgs passed by the
 * trigger, then returns the message through its callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

using ElnoVan.ViewModel;

namespace ElnoVan.Common
{
    /// <summary>
    /// BindDataManagerのオブジェクト、RaiseMessageメソッドに渡されたパラメータから張り出すメッセージボックスの「エラー」画像を制御する
    /// </summary>
    public class ErrorMessageAction : TriggerAction<DependencyObject>
    {
        /// <summary>
        /// メッセージボックス表示処理。すべての場合に「true」をMessageクラスのResponseにセットする
        /// </summary>
        /// <param name="parameter">MessageEventArgsクラスのオブジェクト、もしくはnull</param>
        protected override void Invoke(object parameter)
        {
            // パラメータがない時は処理を抜ける
            if (!(parameter is MessageEventArgs e))
                return;

            // The box is modal, so the callback below runs only after the user dismisses it.
            MessageBox.Show(e.Message.Body.ToString(), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            e.Message.Response = true;
            // The same Message instance is returned, with Response always set to true.
            e.Callback(e.Message);
        }
    }
}
