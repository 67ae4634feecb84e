using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;

namespace ElnoVan.ViewModel.Option
{
    internal class OptionAddNwAddressViewModel : OptionViewModelBase
    {
        public Action<bool> CloseDialogBox { get; set; }
        public Func<bool> ShowDialogBox { get; set; }
        /// <summary>
        /// Registered pairs for the duplicate tests. They are copied into a List on each OK
        /// attempt, so this must not be null.
        /// </summary>
        private IPAddressSet[] _CurrentNetworkAddressArray;
        private IPAddressSet _InputNetworkAddress;
        private string _NetworkAddress;
        private string _SubnetMask;
        private bool _IsNetworkAddressFocused;
        private bool _IsSubnetMaskFocused;

        /// <summary>
        /// ネットワークアドレスを追加するダイアログを表示
        /// </summary>
        /// <returns>入力された値、キャンセルの時空のアドレスを返す</returns>
        public IPAddressSet ShowDialog(IPAddressSet[] currNwAddr)
        {
            OptionAddNwAddressView view = new OptionAddNwAddressView();
            view.DataContext = this;
            view.Owner = (Window)MainViewModel.View;
            CurrentNetworkAddressArray = currNwAddr;
            // On a false result, any candidate left in InputNetworkAddress by a failed OK attempt
            // is replaced by the empty pair.
            if (!ShowDialogBox())
                InputNetworkAddress = new IPAddressSet("", "", 1);
            return InputNetworkAddress;
        }

        /// <summary>
        /// 現在登録済みのネットワークアドレスの配列
        /// </summary>
        public IPAddressSet[] CurrentNetworkAddressArray
        {
            get { return _CurrentNetworkAddressArray; }
            set
            {
                if (_CurrentNetworkAddressArray == value)
                    return;
                _CurrentNetworkAddressArray = value;
            }
        }

        /// <summary>
        /// 入力されたネットワークアドレス
        /// </summary>
        public IPAddressSet InputNetworkAddress
        {
            get { return _InputNetworkAddress; }
            set
            {
                if (_InputNetworkAddress == value)
                    return;
                _InputNetworkAddress = value;
            }
        }

        /// <summary>
        /// ネットワークアドレス
        /// </summary>
        public string NetworkAddress
        {
            get { return _NetworkAddress; }
            set
            {
                if (_NetworkAddress == value)
                    return;
                _NetworkAddress = value;
            }
        }

        /// <summary>
        /// サブネットマスク
        /// </summary>
        public string SubnetMask
        {
            get { return _SubnetMask; }
            set
            {
                if (_SubnetMask == value)
                    return;
                _SubnetMask = value;
            }
        }

        /// <summary>
        /// ネットワークアドレスのフォーカス
        /// </summary>
        public bool IsNetworkAddressFocused
        {
            get { return _IsNetworkAddressFocused; }
            set
            {
                if (_IsNetworkAddressFocused == value)
                    return;
                _IsNetworkAddressFocused = value;
                RaisePropertyChanged("IsNetworkAddressFocused");
            }
        }

        /// <summary>
        /// サブネットマスクのフォーカス
        /// </summary>
        public bool IsSubnetMaskFocused
        {
            get { return _IsSubnetMaskFocused; }
            set
            {
                if (_IsSubnetMaskFocused == value)
                    return;
                _IsSubnetMaskFocused = value;
                RaisePropertyChanged("IsSubnetMaskFocused");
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
            if (!IpAddressUtility.IsValidIpAddress(NetworkAddress))
            {
                MessageBox.Show(Resources.Index149, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsNetworkAddressFocused = true;
                return;
            }
            // The mask has its own validity check, but a failure shows the same message as a bad
            // address.
            if (!IpAddressUtility.IsValidSubnetMask(SubnetMask))
            {
                MessageBox.Show(Resources.Index149, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsSubnetMaskFocused = true;
                return;
            }
            NetworkAddress = IpAddressUtility.ToZeroSuppressedIpAddr(NetworkAddress);
            SubnetMask = IpAddressUtility.ToZeroSuppressedIpAddr(SubnetMask);
            // Set before the duplicate loop because the loop compares against it. If a later check
            // fails, the dialog stays open and this value is overwritten on the next attempt, or
            // by ShowDialog on cancel.
            InputNetworkAddress = new IPAddressSet(NetworkAddress, SubnetMask, 1);

            var list = new List<IPAddressSet>(CurrentNetworkAddressArray);
            // First pass: the normalized pair exactly as typed.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == InputNetworkAddress)
                {
                    MessageBox.Show(Resources.Index150, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    IsNetworkAddressFocused = true;
                    return;
                }
            }
            uint startAddr = IpAddressUtility.StrIpAddrToUint32(NetworkAddress);
            uint subnetMask = IpAddressUtility.StrIpAddrToUint32(SubnetMask);
            if (startAddr != (startAddr & subnetMask))
            {
                if ((startAddr & subnetMask) == 0)
                {
                    MessageBox.Show(Resources.Index167, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    IsNetworkAddressFocused = true;
                    return;
                }
                // Keeps the typed address for the messages below.
                string tmpNwAddr = NetworkAddress;
                // GetBytes follows the machine's byte order. Reversing on little-endian hardware
                // puts the most significant byte first, so bytes[0] is printed as the first octet.
                byte[] tmpBytes = BitConverter.GetBytes(startAddr & subnetMask);

                if (BitConverter.IsLittleEndian)
                    Array.Reverse(tmpBytes);

                string fixNwAddr = string.Format("{0}.{1}.{2}.{3}", tmpBytes[0], tmpBytes[1], tmpBytes[2], tmpBytes[3]);
                InputNetworkAddress = new IPAddressSet(fixNwAddr, SubnetMask, 1);

                // Second pass: the corrected address may itself be registered, and the message
                // names both the typed and the corrected form.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] == InputNetworkAddress)
                    {
                        MessageBox.Show(string.Format(Resources.Index168, tmpNwAddr, InputNetworkAddress.IPAddress1), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        IsNetworkAddressFocused = true;
                        return;
                    }
                }

                // The user must approve the correction. Cancel returns with the dialog still open
                // and NetworkAddress unchanged, while InputNetworkAddress keeps the corrected
                // candidate.
                if (MessageBox.Show(string.Format(Resources.Index166, tmpNwAddr, fixNwAddr), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel)
                    return;
                NetworkAddress = fixNwAddr;
            }
            // Rebuilt from NetworkAddress, which is either the original aligned address or the
            // approved correction.
            InputNetworkAddress = new IPAddressSet(NetworkAddress, SubnetMask, 1);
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
            InputNetworkAddress = new IPAddressSet("", "", 1);
            CloseDialogBox(false);
        }
    }
}
