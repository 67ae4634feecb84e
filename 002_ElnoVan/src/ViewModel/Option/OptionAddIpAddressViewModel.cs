/*
 * Runs a modal dialog for entering one unicast IP address and returns it in normalized form, or an
 * empty string when the dialog ends with a false result. ShowDialog binds a new view to this
 * instance, records the addresses already registered and waits in ShowDialogBox. OkCommand
 * validates, normalizes and rejects duplicates before closing with true, while CancelCommand
 * clears the input and closes with false.
 */
using System;
using System.Windows;
using System.Windows.Input;

using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;

namespace ElnoVan.ViewModel.Option
{
    internal class OptionAddIpAddressViewModel : OptionViewModelBase
    {
        public Action<bool> CloseDialogBox { get; set; }
        public Func<bool> ShowDialogBox { get; set; }

        /// <summary>
        /// Registered addresses checked on OK; this must not be null, since Array.IndexOf throws on
        /// a null array.
        /// </summary>
        private string[] _CurrentUnicastAddressArray;
        private string _InputIpAddress;
        private bool _IsIpAddressFocused;

        /// <summary>
        /// IPアドレスを追加するダイアログを表示
        /// </summary>
        /// <returns>入力された値、キャンセルの時""を返す</returns>
        public string ShowDialog(string[] currUniArray)
        {
            // DataContext links the view's bindings to this instance, and Owner comes from
            // MainViewModel, which must be set before calling.
            OptionAddIpAddressView view = new OptionAddIpAddressView();
            view.DataContext = this;
            view.Owner = (Window)MainViewModel.View;
            CurrentUnicastAddressArray = currUniArray;
            // A false result gives an empty string regardless of what InputIpAddress holds.
            if (!ShowDialogBox())
                return "";
            return InputIpAddress;
        }

        /// <summary>
        /// 現在登録済みのIPアドレスの配列
        /// </summary>
        public string[] CurrentUnicastAddressArray
        {
            get { return _CurrentUnicastAddressArray; }
            set
            {
                if (_CurrentUnicastAddressArray == value)
                    return;
                _CurrentUnicastAddressArray = value;
            }
        }

        /// <summary>
        /// 入力されたIPアドレス
        /// </summary>
        public string InputIpAddress
        {
            get { return _InputIpAddress; }
            set
            {
                if (_InputIpAddress == value)
                    return;
                _InputIpAddress = value;
            }
        }

        /// <summary>
        /// IPアドレスのフォーカス
        /// </summary>
        public bool IsIpAddressFocused
        {
            get { return _IsIpAddressFocused; }
            set
            {
                if (_IsIpAddressFocused == value)
                    return;
                _IsIpAddressFocused = value;
                RaisePropertyChanged("IsIpAddressFocused");
            }
        }

        /// <summary>
        /// OK
        /// </summary>
        private ICommand _OkCommand;
        public ICommand OkCommand
        {
            get
            {
                if (_OkCommand == null)
                    _OkCommand = new RelayCommand((parameter) => ExecuteOkCommand());
                return _OkCommand;
            }
        }

        /// <summary>
        /// OKボタンクリック処理
        /// </summary>
        private void ExecuteOkCommand()
        {
            // Invalid text keeps the dialog open and puts focus back in the address box.
            if (!IpAddressUtility.IsValidIpAddress(InputIpAddress))
            {
                MessageBox.Show(Resources.Index149, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsIpAddressFocused = true;
                return;
            }

            // Array.IndexOf compares strings exactly, so the duplicate test sees only the
            // normalized text, which is also the value ShowDialog returns.
            InputIpAddress = IpAddressUtility.ToZeroSuppressedIpAddr(InputIpAddress);

            // Any exact match among the registered addresses is refused with its own message, and
            // the dialog stays open.
            if (Array.IndexOf(CurrentUnicastAddressArray, InputIpAddress) >= 0)
            {
                MessageBox.Show(Resources.Index150, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsIpAddressFocused = true;
                return;
            }
            // InputIpAddress already holds the normalized text that ShowDialog will return.
            CloseDialogBox(true);
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        private ICommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (_CancelCommand == null)
                    _CancelCommand = new RelayCommand((parameter) => ExecuteCancelCommand());
                return _CancelCommand;
            }
        }

        /// <summary>
        /// キャンセルクリック処理
        /// </summary>
        private void ExecuteCancelCommand()
        {
            InputIpAddress = "";
            CloseDialogBox(false);
        }
    }
}
