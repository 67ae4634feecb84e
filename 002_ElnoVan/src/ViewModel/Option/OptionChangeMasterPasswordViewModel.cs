/*
 * Runs a modal dialog for changing a master password and returns the new password, or an empty
 * string on cancel. Text typed into the bound properties recomputes the OK flag on every edit. The
 * OK command checks that each entered password is printable ASCII and that the new entry matches
 * its confirmation. When an old password exists, it also checks that the current entry matches it,
 * and only then closes through CloseDialogBox(true). ShowDialog hands control to the ShowDialogBox
 * delegate, so both delegates must be non-null before it is called.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;

using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;
using ICSharpCode.SharpZipLib.Zip;

namespace ElnoVan.ViewModel.Option
{
    class OptionChangeMasterPasswordViewModel : OptionViewModelBase
    {
        #region "プロパティ"

        private int _IsEnableCurrentPassword;
        private string _CurrentPassword;
        private string _NewPassword;
        private string _NewPasswordConfirmation;
        private int _IsEnableOkButton;
        private Boolean _IsCurrentPasswordFocused;
        private Boolean _IsNewPasswordFocused;

        #endregion

        #region "コマンドフィールド"

        #endregion

        #region "Properties"

        public Action<bool> CloseDialogBox { get; set; }

        public Func<bool> ShowDialogBox { get; set; }

        public string ShowDialog()
        {
            // The view gets this object as DataContext and the main window as owner. It is not
            // touched again here, so showing and closing go only through the two delegates.
            var view = new OptionChangeMasterPasswordView();
            view.DataContext = this;
            view.Owner = (Window)MainViewModel.View;

            // ShowDialog; closing the window by its frame is a cancel too
            return ShowDialogBox() ? NewPassword : "";
        }

        /// <summary>
        /// Holds the password given to the constructor. ExecuteOkCommand compares it with
        /// CurrentPassword only when it is non-empty.
        /// </summary>
        private string OldPassword = "";

        public OptionChangeMasterPasswordViewModel(string currPassword)
        {
            // The current-password field is enabled only when a password already exists. For
            // example, null or "" gives 0, and then UpdateOkButton ignores CurrentPassword.
            IsEnableCurrentPassword = (!string.IsNullOrEmpty(currPassword)) ? 1 : 0;
            OldPassword = currPassword;
            // OK starts disabled because no field has text yet.
            IsEnableOkButton = 0;
        }

        #endregion

        #region "PublicMethods"

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 設定を使用可能か？(1=使用可能, 0=使用不可)
        /// </summary>
        public int IsEnableCurrentPassword
        {
            get { return _IsEnableCurrentPassword; }
            set
            {
                if (_IsEnableCurrentPassword == value) return;
                _IsEnableCurrentPassword = value;
                RaisePropertyChanged("IsEnableCurrentPassword");
            }
        }

        /// <summary>
        /// 「現在のパスワード」を取得または設定する。
        /// </summary>
        public string CurrentPassword
        {
            get { return _CurrentPassword; }
            set
            {
                if (_CurrentPassword == value) return;
                _CurrentPassword = value;
                RaisePropertyChanged("CurrentPassword");
                // Each text setter recomputes the OK flag after notifying, so the button follows
                // every edit. An unchanged value returns early and recomputes nothing.
                UpdateOkButton();
            }
        }

        /// <summary>
        /// 「新しいパスワード」を取得または設定する。
        /// </summary>
        public string NewPassword
        {
            get { return _NewPassword; }
            set
            {
                if (_NewPassword == value) return;
                _NewPassword = value;
                RaisePropertyChanged("NewPassword");
                UpdateOkButton();
            }
        }

        /// <summary>
        /// 「新しいパスワードの確認入力」を取得または設定する。
        /// </summary>
        public string NewPasswordConfirmation
        {
            get { return _NewPasswordConfirmation; }
            set
            {
                if (_NewPasswordConfirmation == value) return;
                _NewPasswordConfirmation = value;
                RaisePropertyChanged("NewPasswordConfirmation");
                UpdateOkButton();
            }
        }

        #region #11368 マスターパスワードを空にした場合、その後OKボタンが有効化されない不具合修正

        /// <summary>
        /// OKボタンの有効フラグ
        /// </summary>
        private void UpdateOkButton()
        {
            // OK is enabled when the current password is either not required or non-empty, and
            // both new fields are non-empty. Example: IsEnableCurrentPassword 1, CurrentPassword
            // "", and both new fields "x" gives 0. The same input with IsEnableCurrentPassword 0
            // gives 1. Clearing any required field drops it back to 0.
            if (((IsEnableCurrentPassword == 1 && !string.IsNullOrEmpty(CurrentPassword))
                || IsEnableCurrentPassword == 0)
                && (!string.IsNullOrEmpty(NewPassword))
                && (!string.IsNullOrEmpty(NewPasswordConfirmation)))
            {
                IsEnableOkButton = 1; return;
            }
            IsEnableOkButton = 0;
        }
        #endregion

        /// <summary>
        /// 「OK」ボタンを押したときのチェック
        /// </summary>
        public int IsEnableOkButton
        {
            get { return _IsEnableOkButton; }
            set
            {
                if (_IsEnableOkButton == value) return;
                _IsEnableOkButton = value;
                RaisePropertyChanged("IsEnableOkButton");
            }
        }

        public bool IsCurrentPasswordFocused
        {
            get { return _IsCurrentPasswordFocused; }
            set
            {
                if (_IsCurrentPasswordFocused == value) return;
                _IsCurrentPasswordFocused = value;
                RaisePropertyChanged("IsCurrentPasswordFocused");
            }
        }

        public bool IsNewPasswordFocused
        {
            get { return _IsNewPasswordFocused; }
            set
            {
                if (_IsNewPasswordFocused == value) return;
                _IsNewPasswordFocused = value;
                RaisePropertyChanged("IsNewPasswordFocused");
            }
        }

        #endregion

        #region "コマンドプロパティ"

        // #11629 OK押下時
        private System.Windows.Input.ICommand _OkCommand;

        public System.Windows.Input.ICommand OkCommand
        {
            get
            {
                if (this._OkCommand == null)
                {
                    this._OkCommand = new RelayCommand(parameter => this.ExecuteOkCommand());
                }
                return this._OkCommand;
            }
        }

        /// <summary>
        /// OKボタンを押したときの処理
        /// </summary>
        private void ExecuteOkCommand()
        {
            // #11625 文字列入力チェック
            if (IsEnableCurrentPassword == 1 
                && !Regex.IsMatch(CurrentPassword, "^[\\x20-\\x7e]+$"))
            {
                // The pattern accepts one or more characters from space through tilde, so an empty
                // string, a tab or a non-ASCII letter fails. The first failing check shows its
                // message, sets a focus flag and returns, so the dialog stays open with one
                // message per click.
                MessageBox.Show(Resources.GENERAL_ERROR_INVALID_STRING, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsCurrentPasswordFocused = true;
                return;
            }

            // #11625 文字列入力チェック
            if (!Regex.IsMatch(NewPassword, "^[\\x20-\\x7e]+$"))
            {
                MessageBox.Show(Resources.GENERAL_ERROR_INVALID_STRING, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsNewPasswordFocused = true;
                return;
            }

            // #11625 文字列入力チェック
            if (!Regex.IsMatch(NewPasswordConfirmation, "^[\\x20-\\x7e]+$"))
            {
                MessageBox.Show(Resources.GENERAL_ERROR_INVALID_STRING, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsNewPasswordFocused = true;
                return;
            }

            // 新パスワードと新パスワードの確認入力が一致しているかをチェック
            int ret = string.Compare(NewPassword, NewPasswordConfirmation);
            // ret ends at 0 only when the new entry equals its confirmation and, if an old
            // password exists, the current entry equals it too. The else branch also runs when the
            // new pair matches but there is no old password. In that case the new-password focus
            // flag is set, yet ret stays 0 and the dialog closes. Example: new "abc", confirmation
            // "abc", old "" closes with true.
            if (ret == 0 && !string.IsNullOrEmpty(OldPassword))
            {
                ret = string.Compare(CurrentPassword, OldPassword);
                if(ret != 0)
                {
                    IsCurrentPasswordFocused = true;
                }
            }
            else
            {
                IsNewPasswordFocused = true;
            }

            if (ret != 0)
            {
                // One message covers both a confirmation mismatch and a wrong current password.
                // The focus flag set above marks which field failed.
                MessageBox.Show(Resources.Index614, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            CloseDialogBox(true);
        }

        // #11629 Cancel押下時
        private System.Windows.Input.ICommand _CancelCommand;

        public System.Windows.Input.ICommand CancelCommand
        {
            get
            {
                if (this._CancelCommand == null)
                {
                    this._CancelCommand = new RelayCommand(parameter => this.ExecuteCancelCommand());
                }
                return this._CancelCommand;
            }
        }

        /// <summary>
        /// Cancelボタンを押したときの処理
        /// </summary>
        private void ExecuteCancelCommand()
        {
            // Clearing NewPassword also reruns UpdateOkButton, which sets OK back to 0. ShowDialog
            // returns "" for a false result either way.
            NewPassword = "";
            CloseDialogBox(false);
        }

        #endregion


    }
}
