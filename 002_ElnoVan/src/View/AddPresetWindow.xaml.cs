/*
 * Dialog that takes a preset view name and either saves the caller's PresetViewData to the view
 * database (Add) or only renames it (Rename). The constructor keeps the caller's object and the
 * mode, sets the title by mode and, for Rename, fills the box with the current name. While the
 * user types, the combo box's inner text box is cleaned, and OK is enabled only for non-blank
 * text; input is capped at 255 characters once the box has loaded. On OK the trimmed name is
 * checked against reserved names and the shared CustomViewList, written into the shared data
 * object, and DialogResult closes the dialog.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// ビューの登録画面
    /// </summary>
    public partial class AddPresetWindow : Window
    {
        /// <summary>
        /// 画面モード
        /// </summary>
        private AddPresetWindowMode mode { get; set; }

        /// <summary>
        /// カスタムビューデータ
        /// </summary>
        private PresetViewData data = null;

        /// <summary>
        /// データマネージャー
        /// </summary>
        public BindDataManager DataManager
        {
            get
            {
                // Returns the singleton on every read, so this window and any other reader see the
                // same CustomViewList.
                return BindDataManager.Instance;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">PresetViewDataクラスのオブジェクト</param>
        /// <param name="mode">ビュー登録画面のモード</param>
        public AddPresetWindow(ref PresetViewData data, AddPresetWindowMode mode)
        {
            this.mode = mode;
            this.data = data;

            InitializeComponent();

            DataContext = new AddPresetWindowViewModel();

            if (mode == AddPresetWindowMode.Add)
            {
                Title = Properties.Resources.Index40;
            }
            else if (mode == AddPresetWindowMode.Rename)
            {
                Title = Properties.Resources.Index239;
                // Only Rename fills the box. Any other mode value leaves both the title and the
                // text as they were set up.
                comboBoxPresetName.Text = data.Name;
            }
        }

        /// <summary>
        /// OKボタンをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // 入力された文字列の前後の空白を削除したものを編集済み名称とする
            string editedName = comboBoxPresetName.Text.Trim();

            if (mode == AddPresetWindowMode.Add)
            {
                // Trim never yields null, so this only rejects blank input. In that case the
                // handler does nothing and the window stays open.
                if (editedName != null && editedName != "")
                {
                    // ビュー名が予約語に含まれている時はメッセージを表示
                    if (PresetViewUtility.IsReservedName(editedName))
                    {
                        MessageBox.Show(this, Properties.Resources.Index1184, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    // ビュー呼び出し用コンボボックスと編集用コンボボックスで
                    // 名称が重複しているかチェック
                    PresetViewData pvd = DataManager.CustomViewList.GetByName(editedName);

                    // ビュー名が重複している時
                    if (pvd != null)
                    {
                        // データを編集するか確認
                        if (MessageBoxResult.OK != MessageBox.Show(this, Properties.Resources.Index627, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question))
                        {
                            // Declining the overwrite keeps the dialog open so that another name
                            // can be entered.
                            return;
                        }
                        // 登録時のIDを使用してデータベースを更新する
                        pvd.Data = data.Data;
                        // The caller's object takes the existing entry's name and ID, so the save
                        // below overwrites that entry instead of adding one. The list entry
                        // already holds the new Data by this point.
                        data.Name = pvd.Name;
                        data.ID = pvd.ID;
                    }
                    else
                    {
                        // 件数確認
                        if (DataManager.CustomViewList.IsFull())
                        {
                            MessageBox.Show(this, Properties.Resources.Index625, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                            // Unlike the reserved-name case, a full list closes the dialog with a
                            // false result.
                            DialogResult = false;
                            return;
                        }
                        data.Name = editedName;
                        // New names get ID "0", unlike the overwrite branch, which reuses the
                        // existing entry's ID.
                        data.ID = "0";
                    }

                    // ビューデータベースを更新する
                    if (PresetSubViewModel.DBSetViewData(data))
                    {
                        // Setting DialogResult closes the modal dialog and tells the caller
                        // whether the database write succeeded.
                        DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(this, Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                        DialogResult = false;
                    }
                }
            }
            else
            {
                // Any mode other than Add lands here. Nothing is written to the database; only the
                // Name of the caller's object changes.
                if (editedName != null && editedName != "")
                {
                    // ビュー名が予約語に含まれている時はメッセージを表示
                    if (PresetViewUtility.IsReservedName(editedName))
                    {
                        MessageBox.Show(this, Properties.Resources.Index1184, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }

                    // ビュー呼び出し用コンボボックスと編集用コンボボックスで
                    // 名称が重複しているかチェック
                    PresetViewData pvd = DataManager.CustomViewList.GetByName(editedName);

                    // Any existing entry with that name blocks the rename and keeps the dialog
                    // open.
                    if (pvd != null)
                    {
                        // エラー処理
                        MessageBox.Show(this, Properties.Resources.Index1334, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    data.Name = editedName;
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// コンボボックスがロードされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxPresetName_Loaded(object sender, RoutedEventArgs e)
        {
            Control control = comboBoxPresetName;
            // The editable text of a WPF ComboBox lives in the template part named
            // PART_EditableTextBox. The lookup returns null when the template has no such part.
            TextBox textArea = control.Template.FindName("PART_EditableTextBox", control) as TextBox;

            if (null != textArea)
            {
                // Caps typed input at 255 characters, since the ComboBox itself has no length
                // property to set.
                textArea.MaxLength = 255;
            }
        }

        /// <summary>
        /// ボタンの状態を更新する
        /// </summary>
        private void updateButtonState()
        {
            // テキストボックス内に文字列がある場合は成功ボタン有効要素を
            // 文字列がない場合は成功ボタン無効要素を返す
            buttonOK.IsEnabled = comboBoxPresetName.Text.Trim().Length > 0;
        }

        /// <summary>
        /// プリセット保存名入力欄の文字を置き換えて、置き換え後の文字に対するステータスを保つ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxPresetName_TextChanged(object sender, TextChangedEventArgs e)
        {
            Control control = comboBoxPresetName;
            TextBox textArea = control.Template.FindName("PART_EditableTextBox", control) as TextBox;

            if (null != textArea)
            {
                // The inner text box is cleaned in place through TextBoxUtility before the button
                // state is read, so the check sees the cleaned text.
                TextBoxUtility.CleanTextBox(ref textArea, false, false);
            }

            // Example: text of three spaces trims to length 0, so OK is disabled.
            updateButtonState();
        }
    }
}
