/*
 * Modal dialog that asks for a name for a copied alert. It accepts the name only if
 * AlertDataManager has no alert of that name and the alert list is below its maximum size.
 * Unusable characters are replaced as the user types, and the caller learns the outcome from
 * DialogResult.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ElnoVan.ViewModel;
using ElnoVan.Common;

namespace ElnoVan.View
{
    /// <summary>
    /// AlertCopyWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AlertCopyWindow : Window
    {
        /// <summary>
        /// データマネージャ
        /// </summary>
        /// <value>データマネージャ</value>
        public AlertDataManager DataManager
        {
            get { return AlertDataManager.Instance; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AlertCopyWindow()
        {
            InitializeComponent();

            this.textBoxAlertName.MaxLength = 1024;
            this.Title = Properties.Resources.Index1647;
        }

        /// <summary>
        /// OKボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // A non-null lookup means the name is taken. This check runs before the count limit,
            // so a duplicate name reports that error even when the list is full.
            if (this.DataManager.getAlertData(textBoxAlertName.Text) != null)
            {
                AlertMessageBox.Show(this, Properties.Resources.Index296, MessageBoxImage.Error);
                return;
            }
            // Example: with the list already holding MaxAlertCount alerts, the copy is refused and
            // the dialog stays open.
            if (AlertDataManager.MaxAlertCount <= this.DataManager.AlertListCount)
            {
                AlertMessageBox.Show(this, Properties.Resources.Index539, MessageBoxImage.Error);
                return;
            }
            this.DialogResult = true;
        }

        /// <summary>
        /// アラート内容テキスト変更の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxAlertName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // 使用不可文字列の置き換え
            TextBoxUtility.CleanTextBox(ref textBoxAlertName);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.textBoxAlertName.Focus();
            // Selecting zero characters at Text.Length puts the caret after any prefilled name.
            this.textBoxAlertName.Select(this.textBoxAlertName.Text.Length, 0);
        }
    }
}
