/*
 * Builds a modal confirmation window owned by the given window and shows the system information
 * icon at the icon's own pixel size. The collect button reports true and the cancel button reports
 * false through DialogResult, and each then closes the window.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ElnoVan.View
{
    #region StartUpdateAllWindow

    /// <summary>
    /// StartUpdateAllWindow.xaml の相互作用ロジック
    /// </summary>
    ///
    public partial class StartUpdateAllWindow : Window
    {
        public StartUpdateAllWindow(System.Windows.Window view)
        {
            InitializeComponent();

            // ウィンドウの親設定（Main）
            this.Owner = view;

            // アイコン設定は非表示
            this.Icon = null;

            // システムアイコン
            System.Drawing.Icon _sysIcon = (System.Drawing.Icon)System.Drawing.SystemIcons.Information.Clone();
            // The default Int32Rect converts the whole icon. The image is then sized to the icon's
            // own width and height rather than to whatever the layout gives it.
            InfoIcon.Source = Imaging.CreateBitmapSourceFromHIcon(_sysIcon.Handle, new Int32Rect(), BitmapSizeOptions.FromEmptyOptions());
            InfoIcon.Width = _sysIcon.Width;
            InfoIcon.Height = _sysIcon.Height;
            // The clone, not the shared SystemIcons instance, is released once its handle has been
            // converted and its size read.
            _sysIcon.Dispose();
        }

        // OKボタンを押したとき
        private void collectButton_Click(object sender, RoutedEventArgs e)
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
    #endregion
}
