/*
 * Runs a modal dialog that collects a password and a save path for exporting. It returns the
 * password and passes the chosen path back through a ref argument. The caller's initial path is
 * handed on to the Save As file dialog. OK checks that the password and its confirmation are
 * printable ASCII and identical, then closes through CloseDialogBox(true). A false result from
 * ShowDialogBox clears both outputs.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;

using Microsoft.Win32;
using Xceed.Wpf.DataGrid;
using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;

namespace ElnoVan.ViewModel.Option
{
    class OptionExportPasswordViewModel : OptionViewModelBase
    {
        #region "プロパティ"

        private string _InitialPath;
        private string _PathSaveAs;
        private string _NewPassword;
        private string _NewPasswordConfirmation;
        private int _IsEnableOkButton;
        private Boolean _IsNewPasswordFocused;
        #endregion

        #region "コマンドフィールド"

        #endregion
        #region "Properties"

        public Action<bool> CloseDialogBox { get; set; }

        public Func<bool> ShowDialogBox { get; set; }

        public string ShowDialog(ref string initialPath)
        {
            var view = new OptionExportPasswordView();
            view.DataContext = this;
            view.Owner = (Window)MainViewModel.View;

            // The incoming path is kept only as the first argument for ShowSaveAsDialog. The
            // caller's variable is overwritten below in both branches.
            _InitialPath = initialPath;
            IsEnableOkButton = 0;

            // ShowDialog
            if (ShowDialogBox())
            {
                // On OK the caller receives PathSaveAs, which is still null if Save As was never
                // used or never returned a path.
                initialPath = PathSaveAs;
            }
            else
            {
                // On cancel both the path and the password come back empty, so the return value is
                // "" in that case.
                initialPath = "";
                NewPassword = "";
            }
            return NewPassword;
        }

        #endregion

        #region "PublicMethods"

        #endregion

        #region "プロパティ"

        /// <summary>
        /// Holds the path chosen through Save As. In this class it is set only by
        /// ExecuteSaveAsCommand or through binding, and it is what ShowDialog hands back on OK.
        /// </summary>
        public string PathSaveAs
        {
            get { return _PathSaveAs; }
            set
            {
                if (_PathSaveAs == value) return;
                _PathSaveAs = value;
                RaisePropertyChanged("PathSaveAs");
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
            }
        }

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
            // Cancel only closes with false. ShowDialog then clears the outputs, and no validation
            // runs.
            CloseDialogBox(false);
        }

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
            if (!Regex.IsMatch(NewPassword ?? "", "^[\\x20-\\x7e]+$"))
            {
                // A null field is treated as "", so it fails the one-or-more printable ASCII
                // pattern instead of throwing. Both checks raise the new-password focus flag,
                // since there is no separate flag for the confirmation box.
                MessageBox.Show(Resources.GENERAL_ERROR_INVALID_STRING, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsNewPasswordFocused = true;
                return;
            }

            // #11625 文字列入力チェック
            if (!Regex.IsMatch(NewPasswordConfirmation ?? "", "^[\\x20-\\x7e]+$"))
            {
                MessageBox.Show(Resources.GENERAL_ERROR_INVALID_STRING, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsNewPasswordFocused = true;
                return;
            }

            // 新パスワードと新パスワードの確認入力が一致しているかをチェック
            if (NewPassword != NewPasswordConfirmation)
            {
                // The != operator compares ordinally, so "Abc" and "abc" count as different and
                // block closing.
                MessageBox.Show(Resources.Index614, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsNewPasswordFocused = true;
                return;
            }

            CloseDialogBox(true);
        }

        public System.Windows.Input.ICommand SaveAsCommand
        {
            get
            {
                if (this._SaveAsCommand == null)
                {
                    this._SaveAsCommand = new RelayCommand(parameter => this.ExecuteSaveAsCommand());
                }
                return this._SaveAsCommand;
            }
        }

        // #11629 SaveAs押下時
        private System.Windows.Input.ICommand _SaveAsCommand;

        /// <summary>
        /// SaveAsボタンを押したときの処理
        /// </summary>
        private void ExecuteSaveAsCommand()
        {
            // The proposed file name appends the current short date string from
            // DateTimeToStringConverter to a fixed prefix.
            string fileName = "DevicePasswordList" + DateTimeToStringConverter.GetShortDateStringOfNow();

            // The filter joins a resource label and the *.edp pattern with a bar, in the
            // label|pattern form that file dialog filters use.
            string retPath = OptionSystemPageViewModel.ShowSaveAsDialog(_InitialPath, fileName, Resources.Index621 + "|*.edp");

            // A null or empty result leaves the previously chosen path unchanged.
            if (! string.IsNullOrEmpty(retPath))
            {
                PathSaveAs = retPath;
            }
        }


        #endregion

    }
}
