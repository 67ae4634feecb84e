/*
 * Creates or edits one alert through a modal dialog whose DataContext is an
 * AlertEditWindowViewModel built from the mode and alert passed in. Text and selection handlers
 * clean each text box and keep OK and Group enabled only while a title and at least one mail
 * address are present. OK runs the duplicate-name, alert-count, address and body checks in that
 * order and stops with an error at the first failure. It then shows non-blocking reminders about
 * mail settings, commits through the view model and sets DialogResult. Group reuses the OK path
 * and records success in AlertNextEditGroup, and after closing the committed ID is read from
 * AlertEditingId.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// AlertEditWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AlertEditWindow : Window
    {
        private MailHistoryWindow MailHistory;

        private ElnoVan.ViewModel.AlertEditMode EditMode;
        /// <summary>
        /// Cast of DataContext; it is null if DataContext is ever replaced by an object of another
        /// type.
        /// </summary>
        private AlertEditWindowViewModel ViewModel => DataContext as AlertEditWindowViewModel;

        /// <summary>
        /// Set only by button_Group_Click, so it stays false when the dialog is closed with OK or
        /// when Group stops at a validation error.
        /// </summary>
        private bool m_alertNextEditGroup;
        /// <summary>
        /// 編集したアラートをグループ一括編集のために後続処理に引き継ぐ場合はTrueを返す
        /// </summary>
        public bool AlertNextEditGroup => this.m_alertNextEditGroup;

        /// <summary>
        /// 編集中のアラートID
        /// </summary>
        private ulong m_newId;
        /// <summary>
        /// Written by ViewModel.Commit through the ref argument in button_OK_Click; it holds the
        /// default 0 until Commit writes it.
        /// </summary>
        public ulong AlertEditingId { get { return this.m_newId; } }

        public AlertDataManager DataManager
        {
            get { return AlertDataManager.Instance; }
        }
        /// <summary>
        /// Name the alert had when the dialog opened in edit mode, or empty for a new alert; the
        /// duplicate-name check uses it so an alert's own name is not counted as a clash.
        /// </summary>
        private string OldName = "";
        public AlertEditWindow(AlertEditMode mode, AlertData data = null)
        {
            this.InitializeComponent();
            this.DataContext = new ElnoVan.ViewModel.AlertEditWindowViewModel(mode, data);
            // The edit title and OldName need both Edit mode and a non-null alert; Edit mode with
            // null data gets the new-alert title and an empty OldName, but EditMode is still Edit,
            // so the alert-count check is skipped.
            if (mode == AlertEditMode.Edit && data != null)
            {
                this.Title = Properties.Resources.Index1646;
                OldName = data.Name;
            }
            else
            {
                this.Title = Properties.Resources.Index1645;
                OldName = "";
            }
            EditMode = mode;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the button state once for the values the view model supplied, before any text
            // change has run checkRequiredField.
            this.checkRequiredField();
        }

        private void button_OK_Click(object sender, RoutedEventArgs e)
        {
            // 同名のアラートが既に存在する場合はエラー
            string name = this.textBox_AlertTitle.Text.Trim();
            // The name is trimmed before comparing. Editing "A" and keeping "A" passes because it
            // equals OldName; changing it to "B" fails when getAlertData("B") finds an existing
            // alert.
            if (OldName != name && DataManager.getAlertData(name) != null)
            {
                AlertMessageBox.Show(this, Properties.Resources.Index296, MessageBoxImage.Error);
                return;
            }

            // アラート数が上限に達している場合は新規追加できない
            if (EditMode == AlertEditMode.New
                && AlertDataManager.MaxAlertCount <= DataManager.AlertListCount)
            {
                // Reached when a new alert would make the count exceed MaxAlertCount, that is when
                // AlertListCount is already equal to or above it; edits are exempt because they
                // add no entry.
                AlertMessageBox.Show(this, Properties.Resources.Index539, MessageBoxImage.Error);
                return;
            }

            // メールアドレスのチェック。個数が上限を超える、またメールアドレスが空欄になっている場合はエラー
            if (!this.ViewModel.ValidateMailAddress())
            {
                AlertMessageBox.Show(this, Properties.Resources.Index540, MessageBoxImage.Error);
                return;
            }

            // メール本文の差し込み変数（%COUNT%）が正しく設定されているか確認する。
            if (!this.ViewModel.ValidateMailBody())
            {
                AlertMessageBox.Show(this, Properties.Resources.Index1835, MessageBoxImage.Error);
                return;
            }

            // The two mail-setting checks only show an information message and then fall through,
            // so saving still goes ahead. Which check runs depends on MailAccountSetting being 0
            // or 1; any other value skips both.
            if (OptionSettings.GetInstance().SMTPSetting.MailAccountSetting == 0 && !this.ViewModel.ValidateMailServerSetting())
            {
                // メールサーバの設定がされているか確認し、されていなければ確認を促す
                AlertMessageBox.Show(this, Properties.Resources.Index1369, MessageBoxImage.Information);
            }

            if (OptionSettings.GetInstance().SMTPSetting.MailAccountSetting == 1 && !this.ViewModel.ValidateMailServiceSetting())
            {
                // 電子メールサービスの認証情報の確認を促す
                AlertMessageBox.Show(this, Properties.Resources.Index2909 + "\r\n" + Properties.Resources.Index2910, MessageBoxImage.Information);
            }


            // comNETにデータを送信
            if (this.ViewModel.Commit(ref m_newId))
            {
                // Setting DialogResult on a window shown with ShowDialog closes it. The false
                // value on failure closes it as well, after the error message.
                this.DialogResult = true;
            }
            else
            {
                // 失敗
                AlertMessageBox.Show(this, Properties.Resources.Index542, MessageBoxImage.Error);
                this.DialogResult = false;
            }
        }

        // メール送信履歴を呼び出すボタン
        private void buttonMailHistory_Click(object sender, RoutedEventArgs e)
        {
            // The Closing handler is attached before ShowDialog because ShowDialog blocks until
            // the history window closes. Selected addresses are merged into MailTo only when that
            // window's DialogResult is true; null counts as false.
            MailHistoryWindow mailHistory = new MailHistoryWindow();
            mailHistory.Closing += (obj_sender, ev_args) =>
            {
                if (((MailHistoryWindow)obj_sender).DialogResult ?? false)
                {
                    ViewModel.MailTo = ((MailHistoryWindow)obj_sender).AddSelectedAddressToString(ViewModel.MailTo);
                }
            };
            mailHistory.Owner = this;
            mailHistory.ShowDialog();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (MailHistory != null)
            {
                MailHistory.Close();
                MailHistory = null;
            }
        }

        // 入力時に不正文字を除去して、文字の終端を検査する
        private void textBox_AlertTitle_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each text box is passed by ref to CleanTextBox; the title, address and subject boxes
            // use false, false, while the body box uses true, true.
            ElnoVan.Common.TextBoxUtility.CleanTextBox(
                ref this.textBox_AlertTitle, false, false);
            this.checkRequiredField();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.checkRequiredField();
        }

        /// <summary>
        /// メールアドレスのテキストボックスのテキスト変更処理
        /// </summary>
        private void textBox_MailAddress_TextChanged(object sender, TextChangedEventArgs e)
        {
            ElnoVan.Common.TextBoxUtility.CleanTextBox(
                ref this.textBox_MailAddress, false, false);
            this.checkRequiredField();
        }

        private void textBox_MailSubject_TextChanged(object sender, TextChangedEventArgs e)
        {
            ElnoVan.Common.TextBoxUtility.CleanTextBox(
                ref this.textBox_MailSubject, false, false);
        }

        private void textBox_MailBody_TextChanged(object sender, TextChangedEventArgs e)
        {
            ElnoVan.Common.TextBoxUtility.CleanTextBox(
                ref this.textBox_MailBody, true, true);
        }

        /// <summary>
        /// A title that trims to empty, such as "  ", fails the check. The address text is split
        /// with MailAddressUtility.Split and stripped of display names, and it must yield at least
        /// one entry. The null checks cover handlers that fire while InitializeComponent has not
        /// yet assigned later named controls.
        /// </summary>
        private bool checkRequiredField()
        {
            bool complete = true;

            if (this.textBox_AlertTitle == null
                || this.textBox_AlertTitle.Text.Trim().Length <= 0)
            {
                complete = false;
            }

            if (this.comboBox_AlertType == null)
            {
                complete = false;
            }
            
            if (this.textBox_MailAddress == null
                || ElnoVan.Common.MailAddressUtility.RemoveDisplayName(
                    ElnoVan.Common.MailAddressUtility.Split(this.textBox_MailAddress.Text)
                ).Count <= 0)
            {
                complete = false;
            }

            if (this.button_OK != null)
            {
                button_OK.IsEnabled = complete;
            }

            if (this.button_Group != null)
            {
                button_Group.IsEnabled = complete;
            }

            if (this.comboBox_AlertInterval == null
                || this.comboBox_AlertInterval.SelectedIndex < 0
                || this.comboBox_AlertInterval.SelectedIndex >= this.comboBox_AlertInterval.Items.Count)
            {
                complete = false;
            }

            return complete;
        }

        private void button_Group_Click(object sender, RoutedEventArgs e)
        {
            // Runs the whole OK path. If a validation returns early, DialogResult stays null and
            // the flag keeps its value; otherwise the flag follows the commit result.
            button_OK_Click(sender, e);

            if (this.DialogResult.HasValue)
            {
                if (this.DialogResult.Value)
                {
                    this.m_alertNextEditGroup = true;
                }
                else
                {
                    this.m_alertNextEditGroup = false;
                }
            }
        }

        private void ComboBox_Interval_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.checkRequiredField();
        }
    }
}
