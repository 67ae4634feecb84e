/*
 * Drives the dialog for adding or editing one SNMPv3 entry. Each ShowDialog overload creates the
 * view with this instance as its DataContext, fills the algorithm pick lists (and the field values
 * when editing), then calls ShowDialogBox and returns whatever InputCommonSettings holds
 * afterwards. The OK command checks the fields in a fixed order and stops at the first failure,
 * after a warning box and a focus flag for that field. On success it builds a new
 * CommonSettingsGroup and closes with true; Cancel stores a placeholder group and closes with
 * false. ShowDialogBox and CloseDialogBox are invoked without a null check, so they must be
 * assigned before a dialog is shown or a command runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Text.RegularExpressions;
using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;

namespace ElnoVan.ViewModel.Option
{
    /// <summary>
    /// [ViewModel]SNMPv3情報画面ViewModelクラス
    /// </summary>
    public class OptionAddSNMPv3InfoViewModel : OptionViewModelBase
    {
        /// <summary>
        /// 入力文字列長：最大値 32バイト(ASCII文字)
        /// </summary>
        private const int PARAMETER_MAXVALUE = 32;
        /// <summary>
        /// 入力文字列長：最小値 8バイト(ASCII文字)
        /// </summary>
        private const int PASSWORD_MINVALUE = 8;
        /// <summary>
        /// 入力文字列長：最大値 100バイト(UTF-8)
        /// </summary>
        private const int REMARK_MAXVALUE = 100;
        /// <summary>
        /// UTF-8 エンコーディング情報
        /// </summary>
        private Encoding _encUTF8 = Encoding.GetEncoding("UTF-8");
        /// <summary>
        /// US-ASCII エンコーディング情報
        /// </summary>
        private Encoding _encUSASCII = Encoding.GetEncoding("US-ASCII");

        /// <summary>
        /// 認証アルゴリズム定義(int -> string)。
        /// </summary>
        static Dictionary<int, string> AuthAlgorithmConverter = new Dictionary<int, string>
        {
            {1, Properties.Resources.SNMP_V3ALGORITHM_MD5},
            {2, Properties.Resources.SNMP_V3ALGORITHM_SHA1},
            {3, Properties.Resources.SNMP_V3ALGORITHM_SHA224},
            {4, Properties.Resources.SNMP_V3ALGORITHM_SHA256},
            {5, Properties.Resources.SNMP_V3ALGORITHM_SHA384},
            {6, Properties.Resources.SNMP_V3ALGORITHM_SHA512}
        };
        /// <summary>
        /// 認証アルゴリズム
        /// </summary>
        private int m_AuthAlgorithmValue = 1;

        /// <summary>
        /// 暗号化アルゴリズム定義(int -> string)。
        /// </summary>
        static Dictionary<int, string> EncAlgorithmConverter = new Dictionary<int, string>
        {
            {1, Properties.Resources.SNMP_V3ALGORITHM_DES},
            {2, Properties.Resources.SNMP_V3ALGORITHM_AES128}
        };
        /// <summary>
        /// 暗号化アルゴリズム
        /// </summary>
        private int m_EncAlgorithmValue = 1;
        /// <summary>
        /// 編集対象SNMPv3情報のインデックス
        /// </summary>
        private int settingIndex = -1;

        /// <summary>
        /// Optionsダイアログ表示
        /// </summary>
        /// <param name="currCommonSettings">設定済みの共通設定グループ</param>
        /// <returns>OKボタン押下時の入力値</returns>
        public CommonSettingsGroup ShowDialog(CommonSettingsGroup[] currCommonSettings)
        {
            // The view gets this instance as DataContext so its bindings read these properties.
            // Only the owner is set on this local; displaying the dialog goes through the
            // ShowDialogBox delegate.
            OptionAddSNMPv3InfoView optioninfo_view = new OptionAddSNMPv3InfoView();
            optioninfo_view.DataContext = this;
            optioninfo_view.Owner = MainViewModel.View;

            // 編集対象データ設定
            this.CurrentCommonSettingsArray = currCommonSettings;

            // 認証アルゴリズムプルダウンの値設定
            AuthAlgorithmList = AuthAlgorithmConverter.Values.ToList();
            // A new entry starts on key 2, the SHA1 entry, not on the field's initial 1. The
            // SelectedAuthAlgorithm setter looks the string up again, so m_AuthAlgorithmValue
            // becomes 2 here.
            SelectedAuthAlgorithm = AuthAlgorithmConverter[2];

            // 暗号化アルゴリズムプルダウンの値設定
            EncAlgorithmList = EncAlgorithmConverter.Values.ToList();
            // In the same way, the encryption choice defaults to key 2, the AES128 entry, and
            // m_EncAlgorithmValue becomes 2.
            SelectedEncAlgorithm = EncAlgorithmConverter[2];

            // The return value is whatever OK or Cancel stored. On a fresh instance where neither
            // command ran, it is still null.
            ShowDialogBox.Invoke();
            return InputCommonSettings;
        }

        /// <summary>
        /// Optionsダイアログ表示
        /// </summary>
        /// <param name="index">編集対象設定のインデックス</param>
        /// <param name="currCommonSettings">設定済みの共通設定リスト</param>
        /// <returns>OKボタン押下時の入力値</returns>
        public CommonSettingsGroup ShowDialog(int index, CommonSettingsGroup[] currCommonSettings)
        {
            // Edit mode: index must lie inside currCommonSettings, and the stored algorithm
            // numbers must be keys of the tables (1–6 for authentication, 1–2 for encryption).
            // Otherwise the array access or the dictionary indexer throws before the dialog
            // appears.
            OptionAddSNMPv3InfoView optioninfo_view = new OptionAddSNMPv3InfoView();
            optioninfo_view.DataContext = this;
            optioninfo_view.Owner = MainViewModel.View;
            // 編集対象データ設定
            this.CurrentCommonSettingsArray = currCommonSettings;

            this.SNMPv3UserName = currCommonSettings[index].SNMPv3UserName;

            // 認証アルゴリズムプルダウンの値設定
            AuthAlgorithmList = AuthAlgorithmConverter.Values.ToList();
            // The indexer throws KeyNotFoundException for an AuthAlgorithm outside 1–6. The setter
            // then maps the string back to the same key.
            SelectedAuthAlgorithm = AuthAlgorithmConverter[currCommonSettings[index].AuthAlgorithm];

            this.AuthPassword = currCommonSettings[index].AuthPassword;

            // 暗号化アルゴリズムプルダウンの値設定
            EncAlgorithmList = EncAlgorithmConverter.Values.ToList();
            SelectedEncAlgorithm = EncAlgorithmConverter[currCommonSettings[index].EncAlgorithm];

            this.EncPassword = currCommonSettings[index].EncPassword;

            this.ContextName = currCommonSettings[index].ContextName;

            this.Remark = currCommonSettings[index].Remark;

            // A non-negative settingIndex makes ExecuteOkCommand treat the result as an overwrite
            // of this position rather than a new entry.
            this.settingIndex = index;

            ShowDialogBox.Invoke();
            return InputCommonSettings;
        }

        /// <summary>
        /// ダイアログを閉じるアクション。
        /// </summary>
        public Action<Boolean> CloseDialogBox { get; set; }

        /// <summary>
        /// ダイアログを表示する処理(displays WPF style)。
        /// </summary>
        public Func<Boolean> ShowDialogBox { get; set; }

        #region プロパティ
        /// <summary>
        /// Unlike the focus properties below, the setters in this region raise no change
        /// notification. A value changed from code after the view has read it is not announced to
        /// bindings.
        /// </summary>
        private CommonSettingsGroup[] _CurrentCommonSettingsArray = null;

        /// <summary>
        /// 現在の共通設定グループのプロパティ。
        /// </summary>
        public CommonSettingsGroup[] CurrentCommonSettingsArray
        {
            get
            {
                return _CurrentCommonSettingsArray;
            }
            set
            {
                // 対象の入力情報と同じであれば何もしない。
                if (_CurrentCommonSettingsArray == value)
                {
                    return;
                }

                _CurrentCommonSettingsArray = value;
            }
        }

        private CommonSettingsGroup _InputCommonSettings = null;

        /// <summary>
        /// 入力した共通設定情報。
        /// </summary>
        public CommonSettingsGroup InputCommonSettings
        {
            get
            {
                return _InputCommonSettings;
            }
            set
            {
                if (_InputCommonSettings == value)
                {
                    return;
                }

                _InputCommonSettings = value;
            }
        }

        private string _SNMPv3UserName;

        /// <summary>
        /// SNMPv3ユーザー名。
        /// </summary>
        public string SNMPv3UserName
        {
            get
            {
                return _SNMPv3UserName;
            }
            set
            {
                if (_SNMPv3UserName == value)
                {
                    return;
                }
                _SNMPv3UserName = value;
            }
        }

        /// <summary>
        /// 認証アルゴリズムプルダウンリスト。
        /// </summary>
        public List<String> AuthAlgorithmList { get; set; }

        private string _SelectedAuthAlgorithm;

        /// <summary>
        /// 選択した認証アルゴリズムプルダウン。
        /// </summary>
        public string SelectedAuthAlgorithm
        {
            get
            {
                return _SelectedAuthAlgorithm;
            }
            set
            {
                if (_SelectedAuthAlgorithm == value)
                {
                    return;
                }

                _SelectedAuthAlgorithm = value;
                // The ContainsValue guard skips values not in the table, such as null, and keeps
                // the previous key. So m_AuthAlgorithmValue only ever holds one of the keys 1–6.
                if (AuthAlgorithmConverter.ContainsValue(value))
                {
                    // This is a reverse lookup, a linear scan over the six pairs that returns the
                    // key of the first entry whose display string equals the selection.
                    m_AuthAlgorithmValue = AuthAlgorithmConverter.First((x) => { return x.Value == value; }).Key;
                }
            }
        }

        private string _AuthPassword;

        /// <summary>
        /// 認証パスワード。
        /// </summary>
        public string AuthPassword
        {
            get
            {
                return _AuthPassword;
            }
            set
            {
                if (_AuthPassword == value)
                {
                    return;
                }
                _AuthPassword = value;
            }
        }

        /// <summary>
        /// 暗号化アルゴリズムプルダウンリスト。
        /// </summary>
        public List<String> EncAlgorithmList { get; set; }

        private string _SelectedEncAlgorithm;

        /// <summary>
        /// 選択した暗号化アルゴリズムプルダウン。
        /// </summary>
        public string SelectedEncAlgorithm
        {
            get
            {
                return _SelectedEncAlgorithm;
            }
            set
            {
                if (_SelectedEncAlgorithm == value)
                {
                    return;
                }

                _SelectedEncAlgorithm = value;
                // As with authentication, an unknown string leaves m_EncAlgorithmValue on its last
                // valid key, 1 or 2.
                if (EncAlgorithmConverter.ContainsValue(value))
                {
                    m_EncAlgorithmValue = EncAlgorithmConverter.First((x) => { return x.Value == value; }).Key;
                }
            }
        }

        private string _EncPassword;

        /// <summary>
        /// 暗号化パスワード。
        /// </summary>
        public string EncPassword
        {
            get
            {
                return _EncPassword;
            }
            set
            {
                if (_EncPassword == value)
                {
                    return;
                }
                _EncPassword = value;
            }
        }

        private string _ContextName;

        /// <summary>
        /// コンテキスト名。
        /// </summary>
        public string ContextName
        {
            get
            {
                return _ContextName;
            }
            set
            {
                if (_ContextName == value)
                {
                    return;
                }
                _ContextName = value;
            }
        }

        private string _Remark;

        /// <summary>
        /// 備考。
        /// </summary>
        public string Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                if (_Remark == value)
                {
                    return;
                }
                _Remark = value;
            }
        }

        /// <summary>
        /// SettingNo is a 1-based position that ExecuteOkCommand computes just before building the
        /// result.
        /// </summary>
        private int _SettingNo;

        /// <summary>
        /// 出荷設定No。
        /// </summary>
        public int SettingNo
        {
            get
            {
                return _SettingNo;
            }
            set
            {
                if (_SettingNo == value)
                {
                    return;
                }
                _SettingNo = value;
            }
        }
        #endregion プロパティ

        #region Focusプロパティ
        /// <summary>
        /// The focus flags raise PropertyChanged, so the view can react. Because the setter returns
        /// early on an unchanged value, a second failure on the same field sends no new
        /// notification unless the flag was reset to false in between.
        /// </summary>
        private bool _IsSNMPv3UserNameFocused;

        /// <summary>
        /// SNMPv3ユーザー名へのフォーカスを設定する。
        /// </summary>
        public bool IsSNMPv3UserNameFocused
        {
            get { return _IsSNMPv3UserNameFocused; }
            set
            {
                if (_IsSNMPv3UserNameFocused == value)
                {
                    return;
                }
                _IsSNMPv3UserNameFocused = value;
                RaisePropertyChanged("IsSNMPv3UserNameFocused");
            }
        }

        private bool _IsAuthPasswordFocused;

        /// <summary>
        /// 認証パスワードへのフォーカスを設定する。
        /// </summary>
        public bool IsAuthPasswordFocused
        {
            get { return _IsAuthPasswordFocused; }
            set
            {
                if (_IsAuthPasswordFocused == value)
                {
                    return;
                }
                _IsAuthPasswordFocused = value;
                RaisePropertyChanged("IsAuthPasswordFocused");
            }
        }

        private bool _IsEncPasswordFocused;

        /// <summary>
        /// 暗号化パスワードへのフォーカスを設定する。
        /// </summary>
        public bool IsEncPasswordFocused
        {
            get { return _IsEncPasswordFocused; }
            set
            {
                if (_IsEncPasswordFocused == value)
                {
                    return;
                }
                _IsEncPasswordFocused = value;
                RaisePropertyChanged("IsEncPasswordFocused");
            }
        }

        private bool _IsContextNameFocused;

        /// <summary>
        /// コンテキスト名へのフォーカスを設定する。
        /// </summary>
        public bool IsContextNameFocused
        {
            get { return _IsContextNameFocused; }
            set
            {
                if (_IsContextNameFocused == value)
                {
                    return;
                }
                _IsContextNameFocused = value;
                RaisePropertyChanged("IsContextNameFocused");
            }
        }

        private bool _IsRemarkFocused;

        /// <summary>
        /// 備考へのフォーカスを設定する。
        /// </summary>
        public bool IsRemarkFocused
        {
            get { return _IsRemarkFocused; }
            set
            {
                if (_IsRemarkFocused == value)
                {
                    return;
                }
                _IsRemarkFocused = value;
                RaisePropertyChanged("IsRemarkFocused");
            }
        }
        #endregion Focusプロパティ

        #region コマンド
        private ICommand _OkCommand;
        /// <summary>
        /// 「実行」ボタンコマンド
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                if (_OkCommand == null)
                {
                    // The command is created once on first access and reused. The command
                    // parameter is ignored.
                    _OkCommand = new RelayCommand(parameter => this.ExecuteOkCommand());
                }
                return this._OkCommand;
            }
        }

        private ICommand _CancelCommand;
        /// <summary>
        /// 「キャンセル」ボタンコマンド
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (_CancelCommand == null)
                {
                    _CancelCommand = new RelayCommand(parameter => this.ExecuteCancelCommand());
                }
                return this._CancelCommand;
            }
        }
        /// <summary>
        /// 「OK」ボタンコマンドの実装
        /// </summary>
        private void ExecuteOkCommand()
        {
            // Username rules: it is required, must contain no control characters (any other
            // character, including non-ASCII, is allowed), and must be at most 32 bytes in UTF-8.
            // For example, eleven 3-byte Japanese characters make 33 bytes and fail, even though
            // that is only 11 characters.
            if (String.IsNullOrEmpty(this.SNMPv3UserName))
            {
                MessageBox.Show(Properties.Resources.GENERAL_ERROR_LENGTH_1MORE,
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                IsSNMPv3UserNameFocused = true;
                return;
            }
            else
            {
                if (!TextCheckStringCode(this.SNMPv3UserName, true))
                {
                    IsSNMPv3UserNameFocused = true;
                    return;
                }
                if (!TextCheckStringMaxByteLength(this.SNMPv3UserName, PARAMETER_MAXVALUE, true))
                {
                    IsSNMPv3UserNameFocused = true;
                    return;
                }
            }
            // Authentication password rules: at least 8 characters (null or empty also fails
            // here), printable ASCII 0x20–0x7E only, and at most 32 bytes. After the ASCII check,
            // bytes equal characters, so the valid length is 8–32.
            if (!TextCheckStringMinLength(this.AuthPassword, PASSWORD_MINVALUE))
            {
                IsAuthPasswordFocused = true;
                return;
            }
            else
            {
                if (!TextCheckStringCode(this.AuthPassword, false))
                {
                    IsAuthPasswordFocused = true;
                    return;
                }
                if (!TextCheckStringMaxByteLength(this.AuthPassword, PARAMETER_MAXVALUE, false))
                {
                    IsAuthPasswordFocused = true;
                    return;
                }
            }
            // The encryption password follows exactly the same rules as the authentication
            // password: 8–32 printable ASCII characters.
            if(!TextCheckStringMinLength(this.EncPassword, PASSWORD_MINVALUE))
            {
                IsEncPasswordFocused = true;
                return;
            }
            else
            {
                if (!TextCheckStringCode(this.EncPassword, false))
                {
                    IsEncPasswordFocused = true;
                    return;
                }
                if (!TextCheckStringMaxByteLength(this.EncPassword, PARAMETER_MAXVALUE, false))
                {
                    IsEncPasswordFocused = true;
                    return;
                }
            }
            // The context name is optional. When present, it gets the same character and 32-byte
            // UTF-8 limits as the username.
            if(!String.IsNullOrEmpty(this.ContextName))
            {
                if (!TextCheckStringCode(this.ContextName, true))
                {
                    IsContextNameFocused = true;
                    return;
                }
                if (!TextCheckStringMaxByteLength(this.ContextName, PARAMETER_MAXVALUE, true))
                {
                    IsContextNameFocused = true;
                    return;
                }
            }
            // The remark is optional too. Its limit counts characters (str.Length), not bytes, so
            // 100 Japanese characters pass.
            if (!String.IsNullOrEmpty(this.Remark))
            {
                if (!TextCheckStringCode(this.Remark, true))
                {
                    IsRemarkFocused = true;
                    return;
                }
                if (!TextCheckStringMaxLength(this.Remark, REMARK_MAXVALUE))
                {
                    IsRemarkFocused = true;
                    return;
                }
            }

            // 新規入力か上書き入力かを判断
            if(this.settingIndex < 0)
            {
                // A new entry is numbered after the existing ones; for example, 3 existing entries
                // give SettingNo 4. CurrentCommonSettingsArray must be non-null here, or Count()
                // throws.
                SettingNo = CurrentCommonSettingsArray.Count() + 1;
            }
            else
            {
                // An edit keeps the entry's own position; for example, index 0 gives SettingNo 1.
                SettingNo = this.settingIndex + 1;
            }
            // The algorithms are passed as the integer keys kept by the selection setters, not the
            // display strings. The last argument is always an empty array.
            InputCommonSettings = new CommonSettingsGroup(this.SNMPv3UserName, m_AuthAlgorithmValue, this.AuthPassword, m_EncAlgorithmValue, this.EncPassword, this.ContextName, Remark, SettingNo, new string[] { });

            CloseDialogBox.Invoke(true);
        }

        /// <summary>
        /// 文字列バイト数の取得
        /// </summary>
        /// <param name="str">対象文字列</param>
        /// <param name="utf8flag">文字エンコードフラグ（ true:UTF-8 ）</param>
        /// <returns>バイト数</returns>
        private int TextChangeByteCount(string str, bool utf8flag)
        {
            // str must be non-null. Every call path reaches this only after the string has already
            // passed a non-empty check.
            if (str.Length == 0)
            {
                return 0;
            }
            if (utf8flag)
            {
                // UTF-8 counts ASCII as 1 byte and, for example, "あ" as 3 bytes. This is why the
                // username and context limits are in bytes.
                return _encUTF8.GetByteCount(str);
            }
            else
            {
                // Under US-ASCII each character counts as one byte. The inputs on this path are
                // already limited to 0x20–0x7E by TextCheckStringCode.
                return _encUSASCII.GetByteCount(str);
            }
        }

        /// <summary>
        /// 文字列コードチェック
        /// </summary>
        /// <param name="str">対象文字列</param>
        /// <param name="utf8flag">文字エンコードフラグ（ true:UTF-8 , false:M_ASCII ）</param>
        /// <returns>
        /// true:UTF-8:コード有効
        /// true:M_ASCII:コード有効
        /// false:コード無効
        /// </returns>
        private bool TextCheckStringCode(string str, bool utf8flag)
        {
            String pattern = "";
            // With utf8flag set, the pattern rejects only C0 control characters and DEL; otherwise
            // only the printable ASCII range from space to tilde is accepted. In both patterns, +
            // requires at least one character, so an empty string fails.
            if (utf8flag)
            {
                pattern = "^[^\\x00-\\x1f\\x7F]+$";
            }
            else
            {
                pattern = "^[\\x20-\\x7e]+$";
            }
            // Regex.IsMatch throws on a null input; the callers check for null or empty
            // beforehand. Each checker shows its own warning, so ExecuteOkCommand only sets the
            // focus flag and returns.
            if (!Regex.IsMatch(str, pattern))
            {
                MessageBox.Show(Resources.Index2831,
                                BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字列サイズ（バイト）チェック
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <param name="max">入力文字列長MAX文字チェック</param>
        /// <param name="utf8flag">文字エンコードフラグ（ true:UTF-8 ）</param>
        /// <returns>true:チェックOK false:チェックNG</returns>
        private bool TextCheckStringMaxByteLength(string str, int max, bool utf8flag)
        {
            // The comparison is strictly greater than, so exactly 32 bytes passes and 33 fails.
            if (TextChangeByteCount(str, utf8flag) > max)
            {
                MessageBox.Show(Resources.Index2846,
                                BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文字列サイズ（文字数）チェック
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <param name="max">入力文字列長MAX文字チェック</param>
        /// <returns>true:チェックOK false:チェックNG</returns>
        private bool TextCheckStringMaxLength(string str, int max)
        {
            // Here too only exceeding the limit fails: 100 characters pass, 101 fail.
            if (str.Length > max)
            {
                MessageBox.Show(Resources.Index2833,
                                BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文字列サイズ（文字数）チェック(最小文字数)
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <param name="min">入力文字列長MIN文字チェック</param>
        /// <returns>true:チェックOK false:チェックNG</returns>
        private bool TextCheckStringMinLength(string str, int min)
        {
            // Null or empty fails before the length comparison. With min 8, a 7-character password
            // fails and an 8-character one passes.
            if (String.IsNullOrEmpty(str) || str.Length < min)
            {
                MessageBox.Show(Resources.Index2832,
                                BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 「キャンセル」ボタンコマンドの実装
        /// </summary>
        private void ExecuteCancelCommand()
        {
            // Cancel returns a non-null placeholder rather than null: empty strings, and -1 for
            // both algorithm keys and SettingNo. -1 is outside every key of the algorithm tables.
            InputCommonSettings = new CommonSettingsGroup("", -1, "", -1, "", "", "", -1, new string[] { });
            CloseDialogBox.Invoke(false);
        }
        #endregion コマンド
    }
}
