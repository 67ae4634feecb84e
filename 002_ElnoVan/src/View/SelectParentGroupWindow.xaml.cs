using System.Windows;

namespace ElnoVan.View
{
    /// <summary>
    /// SelectParentGroupWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectParentGroupWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelectParentGroupWindow()
        {
            // Only the OK button has a handler here, and it closes without setting DialogResult.
            InitializeComponent();
        }

        /// <summary>
        /// [OK]ボタンをクリックした時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            // 画面を閉じる
            Close();
        }
    }
}
