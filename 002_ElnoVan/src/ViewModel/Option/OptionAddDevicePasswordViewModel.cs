/*
 * Provides the data and commands for a dialog that adds or edits a device password for a
 * twelve-hex-digit MAC address. The caller builds the view model, assigns the ShowDialogBox and
 * CloseDialogBox delegates and then calls ShowDialog, which binds a new view to it. The OK command
 * checks the MAC address and the password, and the cancel command clears the password, before each
 * closes the dialog through CloseDialogBox. When ShowDialogBox returns true, ShowDialog packs
 * MacAddress and NewPassword into a PasswordSet; otherwise it returns null.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using ElnoVan.Common;
using Mivolix.EDAdmin.ComLib.Dto.Base;
using ElnoVan.Properties;
using ElnoVan.View;
using ElnoVan.View.Option;


namespace ElnoVan.ViewModel.Option
{
    internal class OptionAddDevicePasswordViewModel : OptionViewModelBase
    {
        /// <summary>
        /// The mode only picks the window title in the constructor; validation and the result do
        /// not depend on it.
        /// </summary>
        public enum Mode
        {
            Add,
            Edit
        }

        public string WindowTitleDevicePassword { get; set; }

        private string _MacAddress;
        public string MacAddress
        {
            get
            {
                return _MacAddress;
            }

            set
            {
                if (_MacAddress == value)
                {
                    return;
                }

                _MacAddress = value;
            }
        }

        private string _NewPassword;
        public string NewPassword
        {
            get { return _NewPassword; }
            set
            {
                if (_NewPassword == value)
                {
                    return;
                }
                _NewPassword = value;

                // change state
                RaisePropertyChanged("NewPassword");
            }
        }

        private string _NewPasswordConfirmation;
        public string NewPasswordConfirmation
        {
            get { return _NewPasswordConfirmation; }
            set
            {
                if (_NewPasswordConfirmation == value)
                {
                    return;
                }
                _NewPasswordConfirmation = value;

                // change state
                RaisePropertyChanged("NewPasswordConfirmation");
            }
        }

        private int _IsEnableMacAddress;
        public int IsEnableMacAddress
        {
            get
            {
                return _IsEnableMacAddress;
            }
            set
            {
                if (_IsEnableMacAddress == value)
                {
                    return;
                }

                _IsEnableMacAddress = value;

                // change state
                RaisePropertyChanged("IsEnableMacAddress");
            }
        }
        public Action<bool> CloseDialogBox { get; set; }
        public Func<bool> ShowDialogBox { get; set; }

        private string _VisiblePassword;
        /// <summary>
        /// The setter copies the value into NewPassword, so the password that OK checks and
        /// ShowDialog returns is always the latest text set through either property. Setting
        /// NewPassword directly does not update this property.
        /// </summary>
        public string VisiblePassword
        {
            get
            {
                return _VisiblePassword;
            }
            set
            {
                if (_VisiblePassword == value)
                {
                    return;
                }

                _VisiblePassword = value;
                NewPassword = value;

                RaisePropertyChanged("VisiblePassword");
            }
        }

        /// <summary>
        /// ShowDialogBox must be assigned before this call, since its result alone decides whether
        /// a PasswordSet or null is returned.
        /// </summary>
        public PasswordSet ShowDialog()
        {            
            var dialog = new OptionAddDevicePasswordView();
            dialog.DataContext = this;
            dialog.Owner = this.MainViewModel.View;

            PasswordSet retPassword = null;

            if (ShowDialogBox())
            {
                // 戻りパスワード情報
                retPassword = new PasswordSet(this.MacAddress, this.NewPassword, 1);
            }

            return retPassword;
        }

        /// <summary>
        /// With Mode.Add and no MAC, the title is the add text, MacAddress is "" and
        /// IsEnableMacAddress is 1. With Mode.Edit and a MAC such as "001A2B3C4D5E", the title is
        /// the edit text, the address is preset and IsEnableMacAddress is 0.
        /// </summary>
        public OptionAddDevicePasswordViewModel(string mac, Mode mode = Mode.Add)
        {
            if (mode == Mode.Add)
            {
                this.WindowTitleDevicePassword = Properties.Resources.Index209; // 項目追加.
            }
            else
            {
                this.WindowTitleDevicePassword = Properties.Resources.Index1057; // 項目編集.
            }

            if (string.IsNullOrEmpty(mac))
            {
                this.MacAddress = "";
                this.IsEnableMacAddress = 1;    // 有効にする
            }
            else
            {
                this.MacAddress = mac;
                this.IsEnableMacAddress = 0;    // 無効にする
            }
        }

        private ICommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (_CancelCommand == null)
                {
                    _CancelCommand = new RelayCommand(parameter => ExecuteCancelCommand());
                }
                return _CancelCommand;
            }
        }

        /// <summary>
        /// NewPassword is cleared before the dialog closes, so a cancelled dialog does not keep the
        /// typed password.
        /// </summary>
        private void ExecuteCancelCommand()
        {
            // 設定をキャンセルしたら、空にしておく

            this.NewPassword = "";
            this.CloseDialogBox(false);
        }
        private bool _IsMacAddressFocused = false;
        /// <summary>
        /// The view sets focus from this flag after a failed MAC check. The setter ignores equal
        /// values, so the notification fires only when the flag changes.
        /// </summary>
        public bool IsMacAddressFocused
        {
            get
            {
                return _IsMacAddressFocused;
            }
            set
            {
                if (_IsMacAddressFocused == value)
                {
                    return;
                }

                _IsMacAddressFocused = value;
                RaisePropertyChanged("IsMacAddressFocused");
            }
        }
        private bool _IsPasswordFocused = false;
        public bool IsPasswordFocused
        {
            get
            {
                return _IsPasswordFocused;
            }
            set
            {
                if (_IsPasswordFocused == value)
                {
                    return;
                }

                _IsPasswordFocused = value;
                RaisePropertyChanged("IsPasswordFocused");
            }
        }

        private ICommand _OkCommand;
        public ICommand OkCommand
        {
            get
            {
                if (_OkCommand == null)
                {
                    _OkCommand = new RelayCommand(parameter => ExecuteOkCommand());
                }
                return _OkCommand;
            }
        }

        /// <summary>
        /// The checks run in order: the MAC address first, then an empty password, which closes
        /// with true and skips the character check, then the character check. Any failure shows a
        /// warning, sets a focus flag and leaves the dialog open.
        /// </summary>
        private void ExecuteOkCommand()
        {

            // mac アドレスのチェック
            if (this.IsValidMacAddressWithoutDelimiter(this.MacAddress) == false)
            {
                MessageBox.Show(Properties.Resources.Index1032/* MACアドレスの形式が正しくありません。有効なMACアドレスを入力してください。*/, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                this.IsMacAddressFocused = true;
                return;
            }

            if (string.IsNullOrEmpty(this.NewPassword))
            {
                // Password が空の場合は、パスワード設定OFFとして設定する.
                this.CloseDialogBox(true);
                return;
            }

            // 入力内容がOKかを確認する.
            const string REGEX_ASCII_ALL = "^[\\x20-\\x7e]+$";
            // The pattern needs one or more printable ASCII characters, space through tilde. "pass
            // word" matches; any character outside that range, such as an accented letter, fails
            // the whole string.
            if (!Regex.IsMatch(this.NewPassword, REGEX_ASCII_ALL))
            {
                MessageBox.Show(Properties.Resources.GENERAL_ERROR_INVALID_STRING, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                this.IsPasswordFocused = true;
                return;
            }

            this.CloseDialogBox(true);
        }

        /// <summary>
        /// macアドレスの検査（ハイフンが含まれない）
        /// </summary>
        /// <param name="mac"></param>
        /// <returns></returns>
        private bool IsValidMacAddressWithoutDelimiter(string mac)
        {
            if (string.IsNullOrEmpty(mac))
            {
                return false;
            }

            // Only the bare form is accepted. "001A2B3C4D5E" passes, while "00-1A-2B-3C-4D-5E" has
            // 17 characters and fails here.
            if (mac.Length != 12)
            {
                return false;
            }

            char[] ch = mac.ToCharArray();

            for (int k = 0; k < 12; k++)
            {
                // Uri.IsHexDigit accepts 0-9, a-f and A-F, so mixed case such as "001a2B3c4D5e" is
                // valid.
                if (!Uri.IsHexDigit(ch[k]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
