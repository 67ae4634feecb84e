/*
 * Backs an option page that edits network-address discovery settings: a list of address/subnet
 * pairs, two 0/1 discovery switches and a multicast TTL. The setters for the switches, the TTL and
 * the address array write through to the shared DiscoverConditionSetting. They call
 * OptionSettings.NotifyChanged only when the model's value really differs. The list is held twice,
 * as an array mirrored into the model and as an ObservableCollection for display, and each edit
 * (add, delete, reset, sort) leaves both with the same entries in the same order. Button and TTL
 * enable flags are recomputed after each change from the switches and the list size, and column
 * clicks sort the list numerically.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel.Option;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ElnoVan.ViewModel.SubViewModel
{
    /// <summary>
    /// Every flag is an int holding 1 for on and 0 for off, matching the DiscoverConditionSetting
    /// values it is compared with and assigned to.
    /// </summary>
    class OptionSearchConditionNwAddressPageViewModel : OptionViewModelBase
    {
        #region プライベートメンバ

        /// <summary>
        /// Settings object passed in. The constructor reads from it, and the setters write back
        /// into it as soon as a value changes.
        /// </summary>
        DiscoverConditionSetting _DiscoverCondition = null;
        ObservableCollection<IPAddressSet> _NetworkAddressList = null;

        /// <summary>
        /// Upper bound on list entries. With 299 entries the add button stays enabled, and adding
        /// one more disables it.
        /// </summary>
        const int MAX_NETWORK_RANGE = 300;

        /// <summary>
        /// Backing fields start at 0, so assigning 0 through a setter the first time is a no-op
        /// because of that setter's equality check.
        /// </summary>
        int _IsEnableAddButton;
        int _IsEnableDeleteButton;
        int _IsEnableTtl;
        int _TtlValue;
        int _IsEnableNetworkAddress;
        int _IsEnableMulticast;

        /// <summary>
        /// 現在のネットワークアドレスを一時的に保持するコレクションの配列
        /// </summary>
        IPAddressSet[] _NetworkAddressArray;

        /// <summary>
        /// 選択されているネットワークアドレス
        /// </summary>
        IPAddressSet _NetworkAddress;

        #region command

        ICommand _AddNetworkAddress = null;
        ICommand _DeleteNetworkAddress = null;

        ICommand _FactoryReset = null;

        // ネットワークアドレス情報列の内容表示ソートを指定するコマンド
        ICommand _OnClickNwAddrColumn = null;
        ICommand _OnClickSubnetColumn = null;

        // ネットワークアドレス情報を表示するためのコレクション(ObservableCollection)のソート方向フラグ
        SortDirection[] Direction = new SortDirection[2];

        /// <summary>
        /// Sub Net列とNw Addr列のそれぞれ行要素を入れ替えるときに使用する抽象化型
        /// </summary>
        public class Uint32IpAddrSet
        {
            /// <summary>
            /// Nw Addr列用のuint型IPアドレス
            /// </summary>
            uint m_ipAddr;
            /// <summary>
            /// Sub Net列用のuint型IPアドレス
            /// </summary>
            uint m_subnet;

            /// <summary>
            /// 文字列型IPアドレスのデータを設定必須のクラスコンストラクタ
            /// </summary>
            /// <param name="addrSet">文字列型IPアドレスのコレクション要素</param>
            public Uint32IpAddrSet(IPAddressSet addrSet)
            {
                // Both strings are converted to uint so that sorting compares numbers rather than
                // text.
                m_ipAddr = IpAddressUtility.StrIpAddrToUint32(addrSet.IPAddress1);
                m_subnet = IpAddressUtility.StrIpAddrToUint32(addrSet.IPAddress2);
            }

            /// <summary>
            /// Nw Addr列用のuint型IPアドレス
            /// </summary>
            public uint Uint32IpAddr
            {
                get { return m_ipAddr; }
                set { m_ipAddr = value; }
            }

            /// <summary>
            /// Sub Net列用のuint型IPアドレス
            /// </summary>
            public uint Uint32Subnet
            {
                get { return m_subnet; }
                set { m_subnet = value; }
            }
        }
        #endregion command

        #endregion プライベートメンバ

        #region public メソッド/プロパティ
        /// <summary>
        /// 検索条件設定をもとに、ネットワークアドレスページのViewModelを作成する。
        /// </summary>
        /// <param name="setting">検索条件</param>
        public OptionSearchConditionNwAddressPageViewModel(DiscoverConditionSetting setting)
            : base()
        {
            // Assigning the model's own array back to NetworkAddressArray finds the two equal, so
            // construction raises no change notification; the switch and TTL values read below
            // behave the same way.
            _DiscoverCondition = setting;

            // 対象ネットワークアドレスリスト
            // 表示はオプションダイアログ実行前のものを表示
            NetworkAddressArray = _DiscoverCondition.NetworkAddresses;
            // Must be set before the two switch properties below, because their setters read
            // NetworkAddressList.Count.
            NetworkAddressList = new ObservableCollection<IPAddressSet>(NetworkAddressArray);

            // 初期状態を更新
            IsEnableNetworkAddress = _DiscoverCondition.DiscoverByNetworkAddress;
            IsEnableMulticast = _DiscoverCondition.DiscoverByMulticastPacket;
            // The flags are computed explicitly here because a switch whose model value is 0
            // equals the field's default, so its setter returns early and never recomputes them.
            // With 300 entries, or with address search off, add starts disabled.
            IsEnableAddButton = (NetworkAddressList.Count >= MAX_NETWORK_RANGE || IsEnableNetworkAddress == 0) ? 0 : 1;
            // Nothing is selected yet, so delete starts disabled.
            IsEnableDeleteButton = 0;
            // TTL is offered only when both switches are 1 and at least one address range exists.
            IsEnableTtl = ((IsEnableNetworkAddress == 1) && (IsEnableMulticast == 1)
                && (NetworkAddressList.Count >= 1)) ? 1 : 0;
            // The setter finds that the model already holds this value and skips NotifyChanged.
            TtlValue = _DiscoverCondition.MulticastTTL;
        }

        /// <summary>
        /// 追加ボタンの有効/無効
        /// 1 - 有効 / 0=無効
        /// </summary>
        public int IsEnableAddButton
        {
            get { return _IsEnableAddButton; }
            set
            {
                // The equality guard suppresses redundant PropertyChanged events; every property
                // below uses the same pattern.
                if (_IsEnableAddButton == value)
                    return;

                _IsEnableAddButton = value;
                this.RaisePropertyChanged("IsEnableAddButton");
            }
        }

        /// <summary>
        /// 削除ボタンの有効/無効
        /// 1 - 有効 / 0=無効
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
        /// マルチキャストTTLコンボボックスの表示/非表示。
        /// 1 - 表示 / 0=非表示.
        /// </summary>
        public int IsEnableTtl
        {
            get { return _IsEnableTtl; }
            set
            {
                if (_IsEnableTtl == value)
                    return;

                _IsEnableTtl = value;
                this.RaisePropertyChanged("IsEnableTtl");
            }
        }

        /// <summary>
        /// マルチキャストTTL値。
        /// </summary>
        public int TtlValue
        {
            get { return _TtlValue; }
            set
            {
                if (_TtlValue == value)
                    return;

                _TtlValue = value;
                // Only a real difference from the model triggers NotifyChanged, so echoing the
                // model's own value back does not mark the options as changed.
                if (_DiscoverCondition.MulticastTTL != value)
                {
                    _DiscoverCondition.MulticastTTL = value;

                    // モデルに変更を通知する
                    OptionSettings.GetInstance().NotifyChanged();
                }

                this.RaisePropertyChanged("TtlValue");
            }
        }

        /// <summary>
        /// [ネットワークアドレスの対象範囲]の「ネットワークアドレスの対象範囲」ラジオボタン有効/無効
        /// 1 - 有効 / 0=無効
        /// </summary>
        public int IsEnableNetworkAddress
        {
            get { return _IsEnableNetworkAddress; }
            set
            {
                if (_IsEnableNetworkAddress == value)
                    return;

                _IsEnableNetworkAddress = value;
                if (_DiscoverCondition.DiscoverByNetworkAddress != value)
                {
                    _DiscoverCondition.DiscoverByNetworkAddress = value;

                    // モデルに変更を通知する
                    OptionSettings.GetInstance().NotifyChanged();
                }

                // Turning address search off disables add, delete and TTL together. Turning it on
                // enables add below 300 entries, delete only when an entry is selected, and TTL
                // only when multicast is on and the list is not empty.
                IsEnableAddButton = ((value == 1) && (NetworkAddressList.Count < MAX_NETWORK_RANGE)) ? 1 : 0;
                IsEnableDeleteButton = ((value == 1) && (NetworkAddress != null)) ? 1 : 0;
                IsEnableTtl = ((value == 1) && (IsEnableMulticast == 1) && (NetworkAddressList.Count >= 1)) ? 1 : 0;

                this.RaisePropertyChanged("IsEnableNetworkAddress");
            }
        }

        /// <summary>
        /// [ネットワークアドレスの対象範囲]の「マルチキャスト ADVERTISE パケット」ラジオボタン有効/無効
        /// 1 - 有効 / 0=無効
        /// </summary>
        public int IsEnableMulticast
        {
            get { return _IsEnableMulticast; }
            set
            {
                if (_IsEnableMulticast == value)
                    return;

                _IsEnableMulticast = value;
                if (_DiscoverCondition.DiscoverByMulticastPacket != value)
                {
                    _DiscoverCondition.DiscoverByMulticastPacket = value;

                    // モデルに変更を通知する
                    OptionSettings.GetInstance().NotifyChanged();
                }

                // Multicast affects only TTL; add and delete depend on the address switch alone.
                IsEnableTtl = ((IsEnableNetworkAddress == 1) && (value == 1) && (NetworkAddressList.Count >= 1)) ? 1 : 0;

                this.RaisePropertyChanged("IsEnableMulticast");
            }
        }

        /// <summary>
        /// 対象ネットワークアドレスリスト
        /// </summary>
        public ObservableCollection<IPAddressSet> NetworkAddressList
        {
            get { return _NetworkAddressList; }
            set
            {
                if (_NetworkAddressList == value)
                    return;

                _NetworkAddressList = value;
                this.RaisePropertyChanged("NetworkAddressList");
            }
        }

        /// <summary>
        /// 対象ネットワークアドレス
        /// </summary>
        public IPAddressSet[] NetworkAddressArray
        {
            get { return _NetworkAddressArray; }
            set
            {
                // Comparison is by reference, so a change reaches the model only when a new array
                // is assigned; every edit path here builds one with ToArray.
                if (_NetworkAddressArray == value)
                    return;

                _NetworkAddressArray = value;
                if (_DiscoverCondition.NetworkAddresses != value)
                {
                    _DiscoverCondition.NetworkAddresses = value;

                    // モデルに変更を通知する
                    OptionSettings.GetInstance().NotifyChanged();
                }
            }
        }

        /// <summary>
        /// 選択されているネットワークアドレス
        /// </summary>
        public IPAddressSet NetworkAddress
        {
            get { return _NetworkAddress; }
            set
            {
                if (_NetworkAddress == value)
                    return;

                _NetworkAddress = value;
                // Selection drives only the delete button. Deselecting (null), or having address
                // search off, keeps it disabled.
                IsEnableDeleteButton = ((IsEnableNetworkAddress == 1) && (NetworkAddress != null)) ? 1 : 0;
            }
        }
        #endregion public メソッド/プロパティ

        #region command

        /// <summary>
        /// 追加ボタンのコマンド
        /// </summary>
        public ICommand AddNetworkAddress
        {
            get
            {
                // The command is created on first access and cached, so later reads return the
                // same instance.
                if (_AddNetworkAddress == null)
                    _AddNetworkAddress = new Common.RelayCommand(parameter =>
                    {
                        this.ExecuteAddNetworkAddress();
                    });
                return _AddNetworkAddress;
            }
        }

        /// <summary>
        /// 追加ボタンのコマンド実行
        /// </summary>
        private void ExecuteAddNetworkAddress()
        {
            //ネットワークアドレス範囲追加ボタンが押された時のコマンド
            //オプション用　ネットワークアドレス範囲追加画面のインスタンスを生成
            OptionAddNwAddressViewModel window = new OptionAddNwAddressViewModel()
            {
                MainViewModel = this.MainViewModel
            };

            // ウィンドウ表示
            var ipAddress = window.ShowDialog(NetworkAddressArray);

            // A null result, or an empty address or subnet, leaves the list unchanged, but the
            // button states below are still refreshed.
            if ((null != ipAddress) &&
                (!ipAddress.IPAddress1.Equals("")) && (!ipAddress.IPAddress2.Equals("")))
            {
                // 既存ネットワークアドレス情報とマージ
                var networkAddressList = new List<IPAddressSet>(NetworkAddressArray);
                // The new entry is appended at the end, so it does not follow any sort order
                // currently shown.
                networkAddressList.Add(ipAddress);
                // A fresh array makes the reference check in NetworkAddressArray see a change and
                // write it to the model; the collection is then rebuilt from that array so the two
                // stay in step.
                NetworkAddressArray = networkAddressList.ToArray();
                NetworkAddressList = new ObservableCollection<IPAddressSet>(NetworkAddressArray);
            }

            // Going from 299 to 300 entries disables add here.
            IsEnableAddButton = ((NetworkAddressList.Count >= MAX_NETWORK_RANGE) || (IsEnableNetworkAddress == 0)) ? 0 : 1;
            IsEnableTtl = ((IsEnableNetworkAddress == 1) && (IsEnableMulticast == 1) && (NetworkAddressList.Count >= 1)) ? 1 : 0;
        }

        /// <summary>
        /// 削除ボタンのコマンド
        /// </summary>
        public ICommand DeleteNetworkAddress
        {
            get
            {
                if (_DeleteNetworkAddress == null)
                    _DeleteNetworkAddress = new Common.RelayCommand(parameter =>
                    {
                        this.ExecuteDeleteNetworkAddress();
                    });
                return _DeleteNetworkAddress;
            }
        }

        /// <summary>
        /// 削除ボタンを押した時のコマンド実行
        /// </summary>
        private void ExecuteDeleteNetworkAddress()
        {
            // Removes the selected entry by reference. The array is then rebuilt from the
            // collection so the model receives the new contents.
            NetworkAddressList.Remove(NetworkAddress);
            NetworkAddressArray = NetworkAddressList.ToArray();

            // Delete is disabled because the removed entry is no longer selectable; a later
            // selection re-enables it through the NetworkAddress setter.
            IsEnableDeleteButton = 0;
            IsEnableAddButton = (NetworkAddressList.Count >= MAX_NETWORK_RANGE || IsEnableNetworkAddress == 0) ? 0 : 1;
            IsEnableTtl = ((IsEnableNetworkAddress == 1) && (IsEnableMulticast == 1) && (NetworkAddressList.Count >= 1)) ? 1 : 0;
        }

        /// <summary>
        /// 初期値に戻すボタンのコマンド
        /// </summary>
        public ICommand FactoryReset
        {
            get
            {
                if (_FactoryReset == null)
                    _FactoryReset = new Common.RelayCommand(parameter =>
                    {
                        this.ExecuteFactoryReset();
                    });
                return _FactoryReset;
            }
        }

        /// <summary>
        /// 初期値に戻すボタンを押した時のコマンド実行
        /// </summary>
        private void ExecuteFactoryReset()
        {
            // The list is emptied first, so the switch setters below, which read its Count, see
            // zero entries.
            this.NetworkAddressList = new ObservableCollection<IPAddressSet>();
            NetworkAddressArray = NetworkAddressList.ToArray();

            // Assigned before multicast, so that when IsEnableMulticast recomputes TTL, address
            // search is already off and TTL ends up 0.
            IsEnableNetworkAddress = 0;   // ネットワークアドレス範囲検索を「対象としない」とする
            IsEnableMulticast = 1;        // マルチキャストパケット検索を「対象とする」とする
            IsEnableAddButton = 0;        // 追加ボタンを「無効」とする
            IsEnableDeleteButton = 0;     // 削除ボタンを「無効」とする
            TtlValue = 1;                 // マルチキャストTTL を「1」とする
        }

        /// <summary>
        /// Nw Addrクリックしたときのコマンド
        /// </summary>
        public ICommand OnClickNwAddrColumn
        {
            get
            {
                if (_OnClickNwAddrColumn == null)
                    _OnClickNwAddrColumn = new Common.RelayCommand(parameter =>
                    {
                        this.ExecuteOnClickNwAddrColumn();
                    });
                return _OnClickNwAddrColumn;
            }
        }

        /// <summary>
        /// Nw Addrクリックしたときのコマンド実行
        /// </summary>
        private void ExecuteOnClickNwAddrColumn()
        {
            // Each column keeps its own entry in Direction, so clicking one column does not reset
            // the other column's direction.
            ToggleSortNwAddrs((int)SortColumn.NWADDR);
        }

        /// <summary>
        /// Subnetクリックしたときのコマンド
        /// </summary>
        public ICommand OnClickSubnetColumn
        {
            get
            {
                if (_OnClickSubnetColumn == null)
                    _OnClickSubnetColumn = new Common.RelayCommand(parameter =>
                    {
                        this.ExecuteOnClickSubnetColumn();
                    });
                return _OnClickSubnetColumn;
            }
        }

        /// <summary>
        /// Subnetクリックしたときのコマンド実行
        /// </summary>
        private void ExecuteOnClickSubnetColumn()
        {
            ToggleSortNwAddrs((int)SortColumn.SUBNET);
        }
        #endregion command

        /// <summary>
        /// ネットワークアドレス情報をソートして表示するメソッド
        /// </summary>
        /// <param name="column">選択した列番号</param>
        private void ToggleSortNwAddrs(int column)
        {
            // With zero or one entry there is nothing to reorder, and the direction flag is left
            // untouched.
            if (NetworkAddressList.Count <= 1)
            {
                return;
            }

            int count = NetworkAddressList.Count;


            List<Uint32IpAddrSet> temp = new List<Uint32IpAddrSet>();
            // Reads NetworkAddressArray up to the collection's count, relying on the two holding
            // the same entries in the same order.
            for (int i = 0; i < count; i++)
            {
                temp.Add(new Uint32IpAddrSet(NetworkAddressArray[i]));
            }

            if ((int)SortColumn.NWADDR == column)
            {
                // Direction starts as UNSORTED, so the first click on a column sorts ascending and
                // later clicks alternate between descending and ascending.
                if (Direction[column] == SortDirection.ASCENDING)
                {
                    // Comparing b against a reverses the order to give a descending sort.
                    temp.Sort((a, b) => { return b.Uint32IpAddr.CompareTo(a.Uint32IpAddr); });
                    Direction[column] = SortDirection.DESCENDING;
                }
                else
                {
                    temp.Sort((a, b) => { return a.Uint32IpAddr.CompareTo(b.Uint32IpAddr); });
                    Direction[column] = SortDirection.ASCENDING;
                }
            }
            else
            {
                // The subnet branch mirrors the address branch but compares subnet values.
                // List.Sort is not stable, so entries with equal subnets keep no guaranteed
                // relative order.
                if (Direction[column] == SortDirection.ASCENDING)
                {
                    temp.Sort((a, b) => { return b.Uint32Subnet.CompareTo(a.Uint32Subnet); });
                    Direction[column] = SortDirection.DESCENDING;
                }
                else
                {
                    temp.Sort((a, b) => { return a.Uint32Subnet.CompareTo(b.Uint32Subnet); });
                    Direction[column] = SortDirection.ASCENDING;
                }
            }

            List<IPAddressSet> list = new List<IPAddressSet>();

            for (int i = 0; i < count; i++)
            {
                // Nw Addr列のIPアドレス情報（uint型 ⇒ 文字列型 に変換）
                byte[] ipbytes = BitConverter.GetBytes(temp[i].Uint32IpAddr);
                // GetBytes follows machine byte order; reversing on little-endian hardware puts
                // the most significant byte first. For example, 0xC0A80100 gives the bytes C0 A8
                // 01 00 and the string 192.168.1.0.
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(ipbytes);
                }
                string ipStr = string.Format("{0}.{1}.{2}.{3}",
                    ipbytes[0], ipbytes[1], ipbytes[2], ipbytes[3]);

                // Sub Net列のIPアドレス情報（uint型 ⇒ 文字列型 に変換）
                byte[] subnetbytes = BitConverter.GetBytes(temp[i].Uint32Subnet);
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(subnetbytes);
                }
                string subnetIpStr = string.Format("{0}.{1}.{2}.{3}",
                    subnetbytes[0], subnetbytes[1], subnetbytes[2], subnetbytes[3]);

                // uint型を入れ替え後に文字列型に変換されたIPアドレス情報をリスト型で格納
                list.Add(new IPAddressSet(ipStr, subnetIpStr, 1));
            }

            // New IPAddressSet objects replace the old ones, so both the array and the collection
            // are reassigned, and the model is notified of the reordered list.
            NetworkAddressArray = list.ToArray();
            NetworkAddressList = new ObservableCollection<IPAddressSet>(NetworkAddressArray);
        }

        /// <summary>
        /// Only ASCENDING is tested. Any other value, including the default UNSORTED, makes the
        /// next click sort ascending.
        /// </summary>
        private enum SortDirection
        {
            UNSORTED,
            ASCENDING,
            DESCENDING
        }

        /// <summary>
        /// The values double as indexes into the two-element Direction array, so adding a column
        /// also means enlarging that array.
        /// </summary>
        private enum SortColumn
        {
            NWADDR,
            SUBNET
        }
    }
}
