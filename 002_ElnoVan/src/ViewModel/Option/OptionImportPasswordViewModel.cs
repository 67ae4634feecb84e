/*
 * Runs a modal dialog that collects an import file path, an optional password and an overwrite
 * choice. It returns the password and passes the path and the choice back through ref arguments.
 * Picking a file through OpenFrom decides whether a password is needed: a .csv file disables the
 * password field, and any other file enables it. OK checks the password only while it is enabled,
 * then closes through CloseDialogBox(true).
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
    class OptionImportPasswordViewModel : OptionViewModelBase
    {
        #region "プロパティ"

        private string _InitialPath;
        private string _PathOpenFrom;
        private string _ImportPassword;
        private int _IsEnablePassword;
        private int _IsCheckedOverwrite;
        private int _IsEnableOkButton;
        private Boolean _IsImportPasswordFocused;
        #endregion

        #region "コマンドフィールド"

        #endregion
        #region "Properties"

        public Action<bool> CloseDialogBox { get; set; }

        public Func<bool> ShowDialogBox { get; set; }

        public string ShowDialog(ref string initialPath, ref bool isOverwrite)
        {
            var view = new OptionImportPasswordView();
            view.DataContext = this;
            view.Owner = (Window)MainViewModel.View;

            // The caller's path is stored only as the first argument for ShowOpenFromDialog.
            _InitialPath = initialPath;
            IsEnableOkButton = 0;

            // ShowDialog
            if (ShowDialogBox())
            {
                // On OK the caller gets PathOpenFrom, which stays null if no file was picked. The
                // overwrite flag becomes a bool, where any non-zero value is true.
                initialPath = PathOpenFrom;
                isOverwrite = IsCheckedOverwrite != 0;
            }
            else
            {
                // On cancel only the path is cleared. isOverwrite keeps the caller's value, and
                // ImportPassword is still returned as typed.
                initialPath = "";
            }
            return ImportPassword;
        }

        public OptionImportPasswordViewModel() 
        {
            // By default the password is required and overwrite is checked, until a file choice or
            // the user changes them.
            IsEnablePassword = 1;
            IsCheckedOverwrite = 1;
        }
        #endregion

        #region "プロパティ"

        public string PathOpenFrom
        {
            get { return _PathOpenFrom; }
            set
            {
                if (_PathOpenFrom == value) return;
                _PathOpenFrom = value;
                RaisePropertyChanged("PathOpenFrom");
            }
        }

        /// <summary>
        /// 「パスワード」を取得または設定する。
        /// </summary>
        public string ImportPassword
        {
            get { return _ImportPassword; }
            set
            {
                if (_ImportPassword == value) return;
                _ImportPassword = value;
                RaisePropertyChanged("ImportPassword");
            }
        }

        /// <summary>
        /// 設定を使用可能か？(1=使用可能, 0=使用不可)
        /// </summary>
        public int IsEnablePassword
        {
            get { return _IsEnablePassword; }
            set
            {
                if (_IsEnablePassword == value) return;
                _IsEnablePassword = value;
                RaisePropertyChanged("IsEnablePassword");
            }
        }

        public int IsCheckedOverwrite
        {
            get { return _IsCheckedOverwrite; }
            set
            {
                if (_IsCheckedOverwrite == value) return;
                _IsCheckedOverwrite = value;
                RaisePropertyChanged("IsCheckedOverwrite");
            }
        }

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

        public bool IsImportPasswordFocused
        {
            get { return _IsImportPasswordFocused; }
            set
            {
                if (_IsImportPasswordFocused == value) return;
                _IsImportPasswordFocused = value;
                RaisePropertyChanged("IsImportPasswordFocused");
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
            // Cancel only closes with false. ShowDialog decides what the caller gets back.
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
            if (IsEnablePassword == 1 && !Regex.IsMatch(ImportPassword ?? "", "^[\\x20-\\x7e]+$"))
            {
                // While the password is required, a null or empty entry fails the one-or-more
                // printable ASCII check. Once a .csv choice has turned the password off, any entry
                // passes, even non-ASCII, and OK closes at once.
                MessageBox.Show(Resources.GENERAL_ERROR_INVALID_STRING, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsImportPasswordFocused = true;
                return;
            }

            CloseDialogBox(true);
        }

        public System.Windows.Input.ICommand OpenFromCommand
        {
            get
            {
                if (this._OpenFromCommand == null)
                {
                    this._OpenFromCommand = new RelayCommand(parameter => this.ExecuteOpenFromCommand());
                }
                return this._OpenFromCommand;
            }
        }

        // #11629 OpenFrom押下時
        private System.Windows.Input.ICommand _OpenFromCommand;

        /// <summary>
        /// OpenFromボタンを押したときの処理
        /// </summary>
        private void ExecuteOpenFromCommand()
        {
            // The filter starts with an *.edp label|pattern pair built here, followed after a bar
            // by the text of the Index1287 resource.
            string filter = Resources.Index621 + "|*.edp|" + Resources.Index1287;
            string retPath = OptionSystemPageViewModel.ShowOpenFromDialog(_InitialPath, filter);

            // A null or empty result leaves both the path and the password setting as they were.
            if (!string.IsNullOrEmpty(retPath))
            {
                PathOpenFrom = retPath;
                // The extension test ignores case and needs at least one character before ".csv".
                // For example, "a.csv" (length 5) and "x.CSV" disable the password, while ".csv"
                // alone (length 4) or "a.edp" enable it.
                if (retPath.Length >= 5 && retPath.Substring(retPath.Length - 4, 4).ToLower() == ".csv")
                {
                    // The typed password is not cleared here, so ShowDialog still returns whatever
                    // was entered before the .csv choice.
                    IsEnablePassword = 0;
                }
                else
                {
                    IsEnablePassword = 1;
                }
            }
        }

        #endregion
    }
}
