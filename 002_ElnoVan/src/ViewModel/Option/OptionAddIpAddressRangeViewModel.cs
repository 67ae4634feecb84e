/*
 * Runs a modal dialog for entering an IP address range, either as a new entry or as a replacement
 * for an existing one, and returns the validated range as an IPAddressSet. Both ShowDialog
 * overloads create the view, bind it to this instance and record the ranges already registered and
 * the index being edited. They then wait in ShowDialogBox until a command calls CloseDialogBox.
 * OkCommand validates both addresses, orders them numerically, rejects a range equal to another
 * registered one and limits the span; only after all of that does it fill InputAddressRange.
 * CancelCommand fills it with an empty pair instead.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;

namespace ElnoVan.ViewModel.Option
{
    internal class OptionAddIpAddressRangeViewModel : OptionViewModelBase
    {
        /// <summary>
        /// Numeric copy of a registered range, used only for the duplicate test in
        /// ExecuteOkCommand. Both ends go through the same StrIpAddrToUint32 conversion as the
        /// typed addresses, so like values are compared.
        /// </summary>
        private class Uint32IpAddrRange
        {
            private uint m_start;
            private uint m_end;

            public Uint32IpAddrRange(IPAddressSet addrSet)
            {
                m_start = IpAddressUtility.StrIpAddrToUint32(addrSet.IPAddress1);
                m_end = IpAddressUtility.StrIpAddrToUint32(addrSet.IPAddress2);
            }
            public uint Uint32Start
            {
                get { return m_start; }
                set { m_start = value; }
            }
            public uint Uint32End
            {
                get { return m_end; }
                set { m_end = value; }
            }
        }
        /// <summary>
        /// ShowDialog reads InputAddressRange right after ShowDialogBox returns, so that call must
        /// not return before a command has called CloseDialogBox with its result.
        /// </summary>
        public Action<bool> CloseDialogBox { get; set; }
        public Func<bool> ShowDialogBox { get; set; }
        /// <summary>
        /// Index in CurrentAddressRangeArray of the entry being edited, or -1 when adding. That
        /// entry is skipped in the duplicate check, so an unchanged range can be saved again.
        /// </summary>
        private int _ChangeIndex;
        private IPAddressSet[] _CurrentAddressRangeArray;
        private IPAddressSet _InputAddressRange;
        private string _StartIpAddress;
        private string _EndIpAddress;
        private bool _IsStartIpAddressFocused;
        private bool _IsEndIpAddressFocused;

        /// <summary>
        /// IP_ADDRESS_RANGEを追加するダイアログを表示
        /// </summary>
        /// <returns>入力された値、キャンセルの時空のアドレスを返す</returns>
        public IPAddressSet ShowDialog(IPAddressSet[] currRange)
        {
            // The view gets this instance as DataContext so its bindings reach the properties and
            // commands below. Owner is taken from MainViewModel, so that property must be set
            // before calling.
            OptionAddIpAddressRangeView view = new OptionAddIpAddressRangeView();
            view.DataContext = this;
            view.Owner = (Window)MainViewModel.View;
            CurrentAddressRangeArray = currRange;
            // -1 matches no array index, so every registered range takes part in the duplicate
            // check.
            ChangeIndex = -1;
            // The Boolean result is not used here; the returned value is whatever the closing
            // command stored in InputAddressRange.
            ShowDialogBox();
            return InputAddressRange;
        }

        /// <summary>
        /// IP_ADDRESS_RANGEを変更するダイアログを表示
        /// </summary>
        /// <param name="index">変更対象の登録番号</param>
        /// <param name="currRange">現在登録済みのアドレス配列</param>
        /// <returns>入力された値、キャンセルの時空を返す</returns>
        public IPAddressSet ShowDialog(int index, IPAddressSet[] currRange)
        {
            OptionAddIpAddressRangeView view = new OptionAddIpAddressRangeView();
            view.DataContext = this;
            view.Owner = (Window)MainViewModel.View;
            CurrentAddressRangeArray = currRange;
            ChangeIndex = index;
            // Prefills both text boxes with the stored pair so the user edits the existing range;
            // index must lie within currRange.
            StartIpAddress = currRange[index].IPAddress1;
            EndIpAddress = currRange[index].IPAddress2;
            ShowDialogBox();
            return InputAddressRange;
        }

        /// <summary>
        /// 変更対象の登録番号
        /// </summary>
        public int ChangeIndex
        {
            get { return _ChangeIndex; }
            set
            {
                if (_ChangeIndex == value)
                    return;
                _ChangeIndex = value;
            }
        }

        /// <summary>
        /// 現在登録済みのアドレス配列
        /// </summary>
        public IPAddressSet[] CurrentAddressRangeArray
        {
            get { return _CurrentAddressRangeArray; }
            set
            {
                if (_CurrentAddressRangeArray == value)
                    return;
                _CurrentAddressRangeArray = value;
            }
        }

        /// <summary>
        /// 入力されたIPアドレス
        /// </summary>
        public IPAddressSet InputAddressRange
        {
            get { return _InputAddressRange; }
            set
            {
                if (_InputAddressRange == value)
                    return;
                _InputAddressRange = value;
            }
        }

        /// <summary>
        /// 開始IPアドレス
        /// </summary>
        public string StartIpAddress
        {
            get { return _StartIpAddress; }
            set
            {
                if (_StartIpAddress == value)
                    return;
                _StartIpAddress = value;
                RaisePropertyChanged("StartIpAddress");
            }
        }

        /// <summary>
        /// 終了IPアドレス
        /// </summary>
        public string EndIpAddress
        {
            get { return _EndIpAddress; }
            set
            {
                if (_EndIpAddress == value)
                    return;
                _EndIpAddress = value;
                RaisePropertyChanged("EndIpAddress");
            }
        }

        /// <summary>
        /// 開始IPアドレスのフォーカス
        /// </summary>
        public bool IsStartIpAddressFocused
        {
            get { return _IsStartIpAddressFocused; }
            set
            {
                if (_IsStartIpAddressFocused == value)
                    return;
                _IsStartIpAddressFocused = value;
                RaisePropertyChanged("IsStartIpAddressFocused");
            }
        }

        /// <summary>
        /// 終了IPアドレスのフォーカス
        /// </summary>
        public bool IsEndIpAddressFocused
        {
            get { return _IsEndIpAddressFocused; }
            set
            {
                if (_IsEndIpAddressFocused == value)
                    return;
                _IsEndIpAddressFocused = value;
                RaisePropertyChanged("IsEndIpAddressFocused");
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
            // Each address is checked in turn and the first invalid one gets focus; both failures
            // show the same message.
            if (!IpAddressUtility.IsValidIpAddress(StartIpAddress))
            {
                MessageBox.Show(Resources.Index149, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsStartIpAddressFocused = true;
                return;
            }
            if (!IpAddressUtility.IsValidIpAddress(EndIpAddress))
            {
                MessageBox.Show(Resources.Index149, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsEndIpAddressFocused = true;
                return;
            }
            // Normalized before conversion so the numbers and the final strings come from the same
            // text.
            StartIpAddress = IpAddressUtility.ToZeroSuppressedIpAddr(StartIpAddress);
            EndIpAddress = IpAddressUtility.ToZeroSuppressedIpAddr(EndIpAddress);
            bool isSwapped = false;
            uint startAddr = IpAddressUtility.StrIpAddrToUint32(StartIpAddress);
            uint endAddr = IpAddressUtility.StrIpAddrToUint32(EndIpAddress);

            // Reversed input is accepted: if the start converts to a larger number than the end,
            // the two are swapped so later checks see start <= end. isSwapped records this so the
            // strings can be written back in ascending order.
            if (startAddr > endAddr)
            {
                uint tmp = startAddr;
                startAddr = endAddr;
                endAddr = tmp;
                isSwapped = true;
            }

            // With no registered ranges the duplicate search is skipped entirely.
            if (CurrentAddressRangeArray.Count() > 0) {
                int currCount = CurrentAddressRangeArray.Count();
                int flg = 0;
                int j = 0;
                System.Collections.Generic.List<Uint32IpAddrRange> tmpAddrRangeArray = new System.Collections.Generic.List<Uint32IpAddrRange>();
                for (int i = 0; i < currCount; i++)
                {
                    // flg becomes 1 once the edited entry is passed, so j = i - flg points at the
                    // element just added to tmpAddrRangeArray. For example, with ChangeIndex 1, i
                    // = 2 lands at list position 1.
                    if (i == ChangeIndex)
                    {
                        flg = 1;
                        continue;
                    }
                    tmpAddrRangeArray.Add(new Uint32IpAddrRange(CurrentAddressRangeArray[i]));
                    j = i - flg;
                    // Only an exact match of both ends counts as a duplicate; overlapping ranges
                    // are allowed.
                    if (tmpAddrRangeArray[j].Uint32Start == startAddr && endAddr == tmpAddrRangeArray[j].Uint32End)
                    {
                        MessageBox.Show(Resources.Index157, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        IsStartIpAddressFocused = true;
                        return;
                    }
                }
            }
            if (endAddr - startAddr + 1 > 65535)
            {
                MessageBox.Show(Resources.Index158, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                IsStartIpAddressFocused = true;
                return;
            }
            StartIpAddress = IpAddressUtility.ToZeroSuppressedIpAddr(StartIpAddress);
            EndIpAddress = IpAddressUtility.ToZeroSuppressedIpAddr(EndIpAddress);
            // The lower address always goes first: when swapped, the typed end string becomes
            // IPAddress1.
            InputAddressRange = (isSwapped ? new IPAddressSet(EndIpAddress, StartIpAddress, 1) : new IPAddressSet(StartIpAddress, EndIpAddress, 1));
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
            // ShowDialog returns this empty pair after Cancel, so the result is not null in that
            // case.
            InputAddressRange = new IPAddressSet("", "", 1);
            CloseDialogBox(false);
        }
    }
}
