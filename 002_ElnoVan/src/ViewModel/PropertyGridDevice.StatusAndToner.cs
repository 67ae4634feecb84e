/*
 * Exposes one device's status, license state and consumables readings as properties for an Xceed
 * WPF Toolkit PropertyGrid, so the grid builds its rows from the attributes rather than from code.
 * Category places each value under a group heading, DisplayName gives its row label, and
 * PropertyOrder sorts rows inside that group. Most rows carry ReadOnly(true) and the
 * ReadOnlyTextEditor. The toner and ink remaining-amount rows carry neither attribute, so the grid
 * uses its own default editor for those int? values. InfoType marks each value as General or
 * Toner. ConsumablesDate is the only member with logic: its getter shows the stored timestamp only
 * when DeviceDataUtility allows it.
 */
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    public partial class PropertyGridDevice
    {
        // SNMPv1ステータス
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index2842")]
        [System.ComponentModel.DisplayName("Index2834")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string SNMPv1Status { get; set; }

        // SNMPv3ステータス
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index2842")]
        [System.ComponentModel.DisplayName("Index2835")]
        [PropertyOrder(2)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string SNMPv3Status { get; set; }

        #region 原稿台
        // ポケット数
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index2405")]
        [System.ComponentModel.DisplayName("Index2406")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public int? PocketNumber { get; set; }

        // 光源種別
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index2405")]
        [System.ComponentModel.DisplayName("Index2407")]
        [PropertyOrder(2)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string LightSourceType { get; set; }

        // 原稿台スキャン速度
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index2405")]
        [System.ComponentModel.DisplayName("Index2408")]
        [PropertyOrder(3)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public int? ScanSpeed { get; set; }

        // 磁気カード読取機能
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index2405")]
        [System.ComponentModel.DisplayName("Index2409")]
        [PropertyOrder(4)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string ReadMagneticCard { get; set; }
        #endregion

        // プリントセット印刷認証情報
        #region
        // 印刷認証 ステータス
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("ADMIN_LICENSE_PRINTSETS")]
        [System.ComponentModel.DisplayName("Index2729")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string LicenseAuthenticationGroupPrintStatus { get; set; }

        // 印刷認証 残日数
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("ADMIN_LICENSE_PRINTSETS")]
        [System.ComponentModel.DisplayName("Index2730")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public int? LicenseAuthenticationGroupPrintRemaindays { get; set; }
        #endregion

        // 朱入れ消し認証情報
        #region
        // 朱入れ消し認証 ステータス
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("ADMIN_LICENSE_RED_ERASER")]
        [System.ComponentModel.DisplayName("Index2729")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string LicenseAuthenticationRedRemovalScanStatus { get; set; }

        // 朱入れ消し認証 残日数
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("ADMIN_LICENSE_RED_ERASER")]
        [System.ComponentModel.DisplayName("Index2730")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public int? LicenseAuthenticationRedRemovalScanRemaindays { get; set; }
        #endregion

        // OCR認証情報
        #region
        // OCR認証 ステータス
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("ADMIN_LICENSE_OCR")]
        [System.ComponentModel.DisplayName("Index2729")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string LicenseAuthenticationSearchablePDFStatus { get; set; }

        // OCR認証 残日数
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("ADMIN_LICENSE_OCR")]
        [System.ComponentModel.DisplayName("Index2730")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public int? LicenseAuthenticationSearchablePDFRemaindays { get; set; }
        #endregion

        // IP-FAX認証情報
        #region
        // IP-FAX認証 ステータス
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("ADMIN_LICENSE_IPFAX")]
        [System.ComponentModel.DisplayName("Index2729")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string LicenseAuthenticationIPFaxStatus { get; set; }

        // IP-FAX認証 残日数
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("ADMIN_LICENSE_IPFAX")]
        [System.ComponentModel.DisplayName("Index2730")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public int? LicenseAuthenticationIPFaxRemaindays { get; set; }
        #endregion

        // オープンプラットフォーム
        #region
        // オープンプラットフォーム ライセンス認証
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1858")]
        [System.ComponentModel.DisplayName("Index750")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string OpenPlatformActivation { get; set; }

        // オープンプラットフォーム ファームウェアバージョン
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1858")]
        [System.ComponentModel.DisplayName("Index967")]
        [PropertyOrder(2)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string OpenPlatformVersion { get; set; }
        #endregion

        // ローカル認証情報
        #region
        // ローカル認証情報 認証
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index2361")]
        [System.ComponentModel.DisplayName("Index2344")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string LocalAuthenticationActivation { get; set; }
        #endregion

        // Authentication Functions
        #region
        // Authentication Functions Activation
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("PANE_AUTHFUNCSETTINGS")]
        [System.ComponentModel.DisplayName("Index750")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string ScannerLocalAuthenticationActivation { get; set; }
        #endregion

        // MIVOLIX Remote Services
        #region
        // Mivolix Remote Services ステータス
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("MIVOLIX_REMOTE_SERVICES")]
        [System.ComponentModel.DisplayName("Index750")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string MivolixRemoteServiceStatus { get; set; }
        #endregion

        // Epsonデバイス用USBエージェント
        #region
        // Epsonデバイス用USBエージェント ステータス
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index2410")]
        [System.ComponentModel.DisplayName("Index2411")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string MivolixDeviceUSBAgent { get; set; }
        #endregion

        // 複合機クラウド
        #region
        // 複合機クラウド 連携状況
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("LOFTWARE_CLOUD")]
        [System.ComponentModel.DisplayName("Index750")]
        [PropertyOrder(1)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string LoftwareCloudStates { get; set; }
        #endregion


        // 複合機情報
        #region
        // StatusCode
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index750")]
        [System.ComponentModel.DisplayName("Index751")]
        [PropertyOrder(40)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string StatusCode { get; set; }

        // Status
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index750")]
        [System.ComponentModel.DisplayName("Index750")]
        [PropertyOrder(41)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string Status { get; set; }

        // CardReaderStatus
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index750")]
        [System.ComponentModel.DisplayName("Index2114")]
        [PropertyOrder(42)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string CardReaderStatus { get; set; }

        // StatusDate
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index750")]
        [System.ComponentModel.DisplayName("Index1352")]
        [PropertyOrder(43)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string StatusDate { get; set; }
        #endregion


        // 消耗品情報
        #region
        // 消耗品情報 取得日時
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index895")]
        [System.ComponentModel.DisplayName("Index895")]
        [PropertyOrder(50)]
        [InfoType(InfoTypeAttribute.InformationType.General)]
        public string ConsumablesDate
        {
            // The getter checks on every read, including reads by the property grid while it
            // builds or refreshes rows. So the value returned follows whatever
            // IsGettableConsumablesInfo says at that moment, not what it said when the date was
            // stored. Nothing here raises a change notification, so a grid that is already showing
            // this object sees a new result only when it reads the property again.
            get
            {
                // The whole instance is passed, not just the date, so the decision can depend on
                // any state of this device object. The other properties in this file have no such
                // gate: a toner count or model number set alongside this date stays readable even
                // while the date is hidden.
                if (!DeviceDataUtility.IsGettableConsumablesInfo(this))
                {
                    // Hiding gives null, not an empty string, and the stored date is kept. Every
                    // caller that reads ConsumablesDate gets this null, not only the grid. For
                    // example, after ConsumablesDate = "A" is set while the check returns false, a
                    // read gives null. If the check later returns true, a read gives "A" again
                    // without the property being reassigned.
                    return null;
                }
                // This is reached only when the check returns true. It gives whatever was last
                // assigned through the setter, and that may be null if nothing has been set yet.
                return _consumablesDate;
            }
            // Setting is not gated, so a value can be stored at any time, even while reads of it
            // return null. Because of this, reading the property straight after setting it can
            // give a different result from what was written. Code that copies ConsumablesDate from
            // one object to another therefore passes along the gated result, not the stored field.
            set
            {
                // The value goes into _consumablesDate unchanged, with no check for null or
                // format. The getter reads this same field, so it is the one place the timestamp
                // lives.
                _consumablesDate = value;
            }
        }

        // シアントナー 使用済トナー容器数累積値
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1229")]
        [System.ComponentModel.DisplayName("Index1567")]
        [PropertyOrder(62)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? CyanUsedTonerReplacements { get; set; }

        // シアントナー 残量
        [System.ComponentModel.Category("Index1229")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(60)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? CyanTonerRemaining { get; set; }

        // シアントナー トナーカートリッジ交換回数
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1229")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(61)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? CyanTonerReplacements { get; set; }

        // シアントナー 型番
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1229")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(63)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public string CyanTonerModelNumber { get; set; }


        // マゼンダトナー 使用済トナー容器数累積値
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1230")]
        [System.ComponentModel.DisplayName("Index1567")]
        [PropertyOrder(66)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? MagentaUsedTonerReplacements { get; set; }

        // マゼンダトナー 残量
        [System.ComponentModel.Category("Index1230")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(64)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? MagentaTonerRemaining { get; set; }

        // マゼンダトナー トナーカートリッジ交換回数
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1230")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(65)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? MagentaTonerReplacements { get; set; }

        // マゼンダトナー 型番
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1230")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(67)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public string MagentaTonerModelNumber { get; set; }


        // イエロートナー 使用済トナー容器数累積値
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1231")]
        [System.ComponentModel.DisplayName("Index1567")]
        [PropertyOrder(70)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? YellowUsedTonerReplacements { get; set; }

        // イエロートナー 残量
        [System.ComponentModel.Category("Index1231")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(68)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? YellowTonerRemaining { get; set; }

        // イエロートナー トナーカートリッジ交換回数
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1231")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(69)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? YellowTonerReplacements { get; set; }

        // イエロートナー 型番
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1231")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(71)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public string YellowTonerModelNumber { get; set; }


        // ブラックトナー 使用済トナー容器数累積値
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1232")]
        [System.ComponentModel.DisplayName("Index1567")]
        [PropertyOrder(74)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? BlackUsedTonerReplacements { get; set; }

        // ブラックトナー 残量
        [System.ComponentModel.Category("Index1232")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(72)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? BlackTonerRemaining { get; set; }

        // ブラックトナー トナーカートリッジ交換回数
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1232")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(73)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? BlackTonerReplacements { get; set; }

        // ブラックトナー 型番
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1232")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(75)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public string BlackTonerModelNumber { get; set; }

        // シアンインク 容量(単一インクジェット)
        [System.ComponentModel.Category("Index1233")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(80)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? CyanInkRemaining { get; set; }

        // シアンインク 容量カートリッジC1(大容量二色インクジェット)
        [System.ComponentModel.Category("Index1233")]
        [System.ComponentModel.DisplayName("Index946")]
        [PropertyOrder(81)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? CyanInkRemainingC1 { get; set; }

        // シアンインク 容量カートリッジC2(大容量二色インクジェット)
        [System.ComponentModel.Category("Index1233")]
        [System.ComponentModel.DisplayName("Index947")]
        [PropertyOrder(82)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? CyanInkRemainingC2 { get; set; }

        // シアンインク インクカートリッジ交換回数(単一インクジェット)
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1233")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(83)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? CyanInkReplacements { get; set; }

        // シアンインク インクカートリッジ交換回数C1(大容量二色インクジェット)
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1233")]
        [System.ComponentModel.DisplayName("Index949")]
        [PropertyOrder(84)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? CyanInkReplacementsC1 { get; set; }

        // シアンインク インクカートリッジ交換回数C2(大容量二色インクジェット)
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1233")]
        [System.ComponentModel.DisplayName("Index950")]
        [PropertyOrder(85)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public int? CyanInkReplacementsC2 { get; set; }

        // シアンインク 型番(単一インクジェット)
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1233")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(86)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public string CyanInkModelNumber { get; set; }

        // シアンインク 型番C1(大容量二色インクジェット)
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1233")]
        [System.ComponentModel.DisplayName("Index952")]
        [PropertyOrder(87)]
        [InfoType(InfoTypeAttribute.InformationType.Toner)]
        public string CyanInkModelNumberC1 { get; set; }
        #endregion
    }
}
