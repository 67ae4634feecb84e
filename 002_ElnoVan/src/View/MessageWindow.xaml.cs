/*
 * Builds a modal message box owned by the window passed in. The constructor fills the title, the
 * body text and the OK button label from its arguments, and shows the standard information icon.
 * The OK handler reports true and the Cancel handler reports false through DialogResult, and each
 * then closes the window.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace ElnoVan.View
{
    /// <summary>
    /// MessageWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MessageWindow : Window
    {
        public MessageWindow(System.Windows.Window view, string title, string mainMsg, string buttonOkContent)
        {
            InitializeComponent();

            // ウィンドウの親設定（Option画面）
            this.Owner = view;

            // ウィンドウタイトルの設定
            this.Title = title;

            // OKボタンテキストの設定
            this.OkButton.Content = buttonOkContent;

            // 本文テキストの設定
            this.MainMessage.Text = mainMsg;

            // アイコン設定は非表示
            this.Icon = null;

            // システムアイコン
            System.Drawing.Icon _sysIcon = (System.Drawing.Icon)System.Drawing.SystemIcons.Information.Clone();
            // The default Int32Rect is all zeros, which converts the whole icon. The clone is what
            // gets disposed on the next line, not the shared SystemIcons instance.
            InfoIcon.Source = Imaging.CreateBitmapSourceFromHIcon(_sysIcon.Handle, new System.Windows.Int32Rect(), BitmapSizeOptions.FromEmptyOptions());
            _sysIcon.Dispose();
        }

        // OKボタンを押したとき
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // OKを選択した状態にする
            DialogResult = true;

            // Dialogを閉じる
            this.Close();
        }

        // Cancelボタンを押したとき
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancelを選択した状態にする
            this.DialogResult = false;

            // Dialogを閉じる
            this.Close();
        }

    }
}
