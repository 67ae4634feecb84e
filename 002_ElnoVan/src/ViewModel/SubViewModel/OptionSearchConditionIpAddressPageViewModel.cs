/*
 * Edits the unicast addresses that are searched one at a time, and the switch that turns searching
 * by address on or off. Each edit writes straight into the DiscoverConditionSetting, and
 * OptionSettings.NotifyChanged is called only when the stored value really differs. The address
 * array is shared with the setting and is never changed in place: add, delete and reset each build
 * a new array, assign it through UnicastAddressArray, and rebuild or edit the list the page binds
 * to. The Add button is on whenever searching by address is on; Delete is on only when searching
 * by address is on and an address is selected.
 */
using ElnoVan.Common;
using ElnoVan.View;
using ElnoVan.ViewModel.Option;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ElnoVan.ViewModel.SubViewModel
{
    /// <summary>
    /// 探索条件（IPアドレス指定）ページのViewModel: the unicast addresses searched one by one, and
    /// whether they are searched at all. Edits write straight into the DiscoverConditionSetting.
    /// </summary>
    class OptionSearchConditionIpAddressPageViewModel : OptionViewModelBase
    {
        DiscoverConditionSetting _DiscoverCondition = null;
        ObservableCollection<string> _UnicastAddressList = null;
        /// <summary>
        /// Holds the same array as _DiscoverCondition.UnicastAddresses. The setter compares
        /// references, so only a new array counts as a change.
        /// </summary>
        string[] _UnicastAddressArray;
        string _UnicastAddress;
        int _IsEnableIpAddress;
        int _IsEnableAddButton;
        int _IsEnableDeleteButton;

        ICommand _AddUnicastAddress = null;
        ICommand _DeleteUnicastAddress = null;
        ICommand _FactoryReset = null;

        /// <summary>
        /// 検索条件設定をもとに、IPアドレスページのViewModelを作成する。
        /// </summary>
        public OptionSearchConditionIpAddressPageViewModel(DiscoverConditionSetting setting)
        {
            _DiscoverCondition = setting;

            // At this point the setter finds the setting already holds this array, so it stores it
            // without NotifyChanged. Opening the page therefore marks nothing as changed.
            UnicastAddressArray = _DiscoverCondition.UnicastAddresses;
            UnicastAddressList = new ObservableCollection<string>(UnicastAddressArray);
            // The value already equals the setting's, so the setter raises no NotifyChanged. When
            // the value is 1, the setter also turns Add on and keeps Delete off, because nothing
            // is selected yet.
            IsEnableIpAddress = _DiscoverCondition.DiscoverByIPAddress;
            IsEnableAddButton = IsEnableIpAddress;
            // No address is selected when the page opens, so Delete starts off.
            IsEnableDeleteButton = 0;
        }

        /// <summary>
        /// The page, set by the page itself; it scrolls the list to the selected address.
        /// </summary>
        public OptionSearchConditionIpAddressPage View { get; set; }

        /// <summary>
        /// IPアドレス指定で探索するか 1 - する / 0 - しない
        /// </summary>
        public int IsEnableIpAddress
        {
            get { return _IsEnableIpAddress; }
            set
            {
                if (_IsEnableIpAddress == value)
                    return;

                _IsEnableIpAddress = value;
                if (_DiscoverCondition.DiscoverByIPAddress != value)
                {
                    _DiscoverCondition.DiscoverByIPAddress = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }

                IsEnableAddButton = value;
                IsEnableDeleteButton = ((value == 1) && (UnicastAddress != null)) ? 1 : 0;
                this.RaisePropertyChanged("IsEnableIpAddress");
            }
        }

        /// <summary>
        /// 追加ボタンの有効/無効 1 - 有効 / 0=無効
        /// </summary>
        public int IsEnableAddButton
        {
            get { return _IsEnableAddButton; }
            set
            {
                if (_IsEnableAddButton == value)
                    return;

                _IsEnableAddButton = value;
                this.RaisePropertyChanged("IsEnableAddButton");
            }
        }

        /// <summary>
        /// 削除ボタンの有効/無効 1 - 有効 / 0=無効
        /// </summary>
        public int IsEnableDeleteButton
        {
            get { return _IsEnableDeleteButton; }
            set
            {
                if (_IsEnableDeleteButton == value)
                    return;

                _IsEnableDeleteButton = value;
                this.RaisePropertyChanged("IsEnableDeleteButton");
            }
        }

        /// <summary>
        /// 対象IPアドレスリスト
        /// </summary>
        public ObservableCollection<string> UnicastAddressList
        {
            get { return _UnicastAddressList; }
            set
            {
                if (_UnicastAddressList == value)
                    return;

                _UnicastAddressList = value;
                this.RaisePropertyChanged("UnicastAddressList");
            }
        }

        /// <summary>
        /// 対象IPアドレス: the array is shared with the settings, so edits replace it as a whole.
        /// </summary>
        public string[] UnicastAddressArray
        {
            get { return _UnicastAddressArray; }
            set
            {
                if (_UnicastAddressArray == value)
                    return;

                _UnicastAddressArray = value;
                // This is a reference comparison. An array with the same contents but a new
                // instance still replaces the setting's array and notifies.
                if (_DiscoverCondition.UnicastAddresses != value)
                {
                    _DiscoverCondition.UnicastAddresses = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
            }
        }

        /// <summary>
        /// 選択されているIPアドレス
        /// </summary>
        public string UnicastAddress
        {
            get { return _UnicastAddress; }
            set
            {
                if (_UnicastAddress == value)
                    return;

                _UnicastAddress = value;
                // This applies the same rule as the IsEnableIpAddress setter, seen from the
                // selection's side.
                IsEnableDeleteButton = ((IsEnableIpAddress == 1) && (value != null)) ? 1 : 0;
                this.RaisePropertyChanged("UnicastAddress");
            }
        }

        /// <summary>
        /// 追加ボタンのコマンド
        /// </summary>
        public ICommand AddUnicastAddress
        {
            get
            {
                if (_AddUnicastAddress == null)
                    _AddUnicastAddress = new RelayCommand(parameter => this.ExecuteAddUnicastAddress());
                return _AddUnicastAddress;
            }
        }

        /// <summary>
        /// A cancelled dialog returns "", and nothing is added then. The added address is
        /// selected and scrolled into view.
        /// </summary>
        private void ExecuteAddUnicastAddress()
        {
            string ipAddress = new OptionAddIpAddressViewModel() { MainViewModel = this.MainViewModel }.ShowDialog(UnicastAddressArray);
            if (string.IsNullOrEmpty(ipAddress))
            {
                return;
            }

            // Copies into a new list so the shared array is left untouched. Assigning the new
            // array writes it to the setting and raises NotifyChanged.
            var list = new List<string>(UnicastAddressArray);
            list.Add(ipAddress);
            UnicastAddressArray = list.ToArray();
            // Rebuilt from the array so the list and the array keep the same order, with the new
            // address last.
            UnicastAddressList = new ObservableCollection<string>(UnicastAddressArray);
            // Selecting the new address turns Delete on while searching by address is on.
            UnicastAddress = ipAddress;
            if (View != null)
            {
                View.OptionSearchIpAddressListScroll();
            }
        }

        /// <summary>
        /// 削除ボタンのコマンド
        /// </summary>
        public ICommand DeleteUnicastAddress
        {
            get
            {
                if (_DeleteUnicastAddress == null)
                    _DeleteUnicastAddress = new RelayCommand(parameter => this.ExecuteDeleteUnicastAddress());
                return _DeleteUnicastAddress;
            }
        }

        private void ExecuteDeleteUnicastAddress()
        {
            // Removes the first equal string. The array is then rebuilt from the list, so both
            // stay in the same order.
            UnicastAddressList.Remove(UnicastAddress);
            UnicastAddressArray = UnicastAddressList.ToArray();
            // Clearing the selection turns Delete off.
            UnicastAddress = null;
        }

        /// <summary>
        /// 初期値に戻すボタンのコマンド: no addresses, not searched by address.
        /// </summary>
        public ICommand FactoryReset
        {
            get
            {
                if (_FactoryReset == null)
                    _FactoryReset = new RelayCommand(parameter => this.ExecuteFactoryReset());
                return _FactoryReset;
            }
        }

        private void ExecuteFactoryReset()
        {
            UnicastAddressList = new ObservableCollection<string>();
            // A new empty array differs by reference from the setting's, so it is always stored
            // and NotifyChanged runs, even if the list was already empty.
            UnicastAddressArray = UnicastAddressList.ToArray();
            UnicastAddress = null;
            // Runs last: its setter stores 0 in the setting and turns Add off; Delete stays off
            // because the selection was already cleared.
            IsEnableIpAddress = 0;
        }
    }
}
