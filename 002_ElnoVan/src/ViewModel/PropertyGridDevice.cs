/*
 * Holds one device's details for display in an Xceed WPF Toolkit PropertyGrid, as auto-properties
 * whose attributes control the layout. ExtendCategoryOrder gives each category key a sort number,
 * so groups follow that number. Within a category, rows follow PropertyOrderAttribute, and its
 * numbering starts again in each category. Members marked Browsable(false) get no row.
 * ReadOnly(true) together with ReadOnlyTextEditor shows a value that cannot be edited. InfoType
 * tags each member as LIST or MIB data. Category and DisplayName take key strings such as Index892
 * rather than literal text.
 */
namespace ElnoVan.ViewModel
{
    using ElnoVan.Common;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;

    using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

    //xceed属性编辑器分组排序
    [ExtendCategoryOrder("Index892", 1)]
    [ExtendCategoryOrder("Index893", 2)]
    [ExtendCategoryOrder("Index894", 3)]
    [ExtendCategoryOrder("Index747", 4)]
    [ExtendCategoryOrder("Index2842", 5)]
    [ExtendCategoryOrder("Index2405", 6)]
    [ExtendCategoryOrder("ADMIN_LICENSE_PRINTSETS", 7)]
    [ExtendCategoryOrder("ADMIN_LICENSE_RED_ERASER", 8)]
    [ExtendCategoryOrder("ADMIN_LICENSE_OCR", 9)]
    [ExtendCategoryOrder("ADMIN_LICENSE_IPFAX", 10)]
    [ExtendCategoryOrder("Index1858", 11)]
    [ExtendCategoryOrder("Index2361", 12)]
    [ExtendCategoryOrder("PANE_AUTHFUNCSETTINGS", 13)]
    [ExtendCategoryOrder("MIVOLIX_REMOTE_SERVICES", 14)]
    [ExtendCategoryOrder("Index2410", 15)]
    [ExtendCategoryOrder("LOFTWARE_CLOUD", 16)]
    [ExtendCategoryOrder("Index750", 17)]
    [ExtendCategoryOrder("Index895", 18)]
    [ExtendCategoryOrder("Index1229", 19)]
    [ExtendCategoryOrder("Index1230", 20)]
    [ExtendCategoryOrder("Index1231", 21)]
    [ExtendCategoryOrder("Index1232", 22)]
    [ExtendCategoryOrder("Index1233", 23)]
    [ExtendCategoryOrder("Index1234", 24)]
    [ExtendCategoryOrder("Index1235", 25)]
    [ExtendCategoryOrder("Index1236", 26)]
    [ExtendCategoryOrder("Index1237", 27)]
    [ExtendCategoryOrder("Index1238", 28)]
    [ExtendCategoryOrder("Index1239", 29)]
    [ExtendCategoryOrder("Index1240", 30)]
    [ExtendCategoryOrder("Index1241", 31)]
    [ExtendCategoryOrder("Index1242", 32)]
    [ExtendCategoryOrder("Index1243", 33)]
    [ExtendCategoryOrder("Index1244", 34)]
    [ExtendCategoryOrder("Index1245", 35)]
    [ExtendCategoryOrder("Index1246", 36)]
    [ExtendCategoryOrder("Index1247", 37)]
    [ExtendCategoryOrder("Index1248", 38)]
    [ExtendCategoryOrder("Index1560", 39)]
    [ExtendCategoryOrder("Index1328", 40)]
    [ExtendCategoryOrder("Index1254", 41)]
    [ExtendCategoryOrder("Index1249", 42)]
    [ExtendCategoryOrder("Index1250", 43)]
    [ExtendCategoryOrder("Index1251", 44)]
    [ExtendCategoryOrder("Index1252", 45)]
    [ExtendCategoryOrder("Index1253", 46)]
    [ExtendCategoryOrder("Index2598", 47)]
    [ExtendCategoryOrder("Index2605", 48)]
    [ExtendCategoryOrder("Index2507", 49)]
    [ExtendCategoryOrder("Index2511", 50)]
    [ExtendCategoryOrder("Index1255", 60)]
    [ExtendCategoryOrder("Index1256", 61)]
    [ExtendCategoryOrder("Index1257", 62)]
    [ExtendCategoryOrder("Index1258", 63)]
    [ExtendCategoryOrder("Index920", 70)]
    [ExtendCategoryOrder("Index1170", 71)]
    [ExtendCategoryOrder("Index1171", 72)]
    [ExtendCategoryOrder("Index1172", 73)]
    [ExtendCategoryOrder("Index1173", 74)]
    [ExtendCategoryOrder("Index1225", 80)]
    [ExtendCategoryOrder("Index1226", 81)]
    [ExtendCategoryOrder("Index1227", 82)]
    [ExtendCategoryOrder("Index1228", 83)]
    [ExtendCategoryOrder("Index1174", 90)]
    [ExtendCategoryOrder("Index1176", 100)]
    [ExtendCategoryOrder("Index1177", 110)]
    [ExtendCategoryOrder("Index1178", 111)]
    [ExtendCategoryOrder("Index1179", 112)]
    [ExtendCategoryOrder("Index1180", 113)]
    [ExtendCategoryOrder("Index1181", 120)]
    [ExtendCategoryOrder("Index1182", 130)]
    [ExtendCategoryOrder("Index931", 300)]
    [ExtendCategoryOrder("Index932", 301)]
    [ExtendCategoryOrder("Index933", 302)]
    [ExtendCategoryOrder("Index934", 303)]
    [ExtendCategoryOrder("Index935", 304)]
    [ExtendCategoryOrder("Index936", 310)]
    [ExtendCategoryOrder("Index937", 311)]
    [ExtendCategoryOrder("Index938", 312)]
    [ExtendCategoryOrder("Index939", 320)]
    [ExtendCategoryOrder("Index2607", 321)]
    [ExtendCategoryOrder("Index2609", 322)]
    [ExtendCategoryOrder("Index2612", 323)]
    [ExtendCategoryOrder("Index1876", 330)]
    [ExtendCategoryOrder("Index941", 340)]
    [ExtendCategoryOrder("Index942", 341)]
    [ExtendCategoryOrder("Index943", 342)]
    [ExtendCategoryOrder("Index944", 343)]
    [ExtendCategoryOrder("Index2690", 344)]
    [ExtendCategoryOrder("Index2098", 345)]
    [ExtendCategoryOrder("Index2099", 346)]
    [ExtendCategoryOrder("Index1872", 350)]
    [ExtendCategoryOrder("Index1873", 351)]
    [ExtendCategoryOrder("Index1874", 352)]
    [ExtendCategoryOrder("Index1875", 353)]
    [ExtendCategoryOrder("Index2097", 355)]
    [ExtendCategoryOrder("Index1384", 360)]
    [ExtendCategoryOrder("Index1385", 361)]
    [ExtendCategoryOrder("Index1386", 362)]
    [ExtendCategoryOrder("Index1387", 363)]
    [ExtendCategoryOrder("Index1388", 364)]
    [ExtendCategoryOrder("Index2224", 365)]
    [ExtendCategoryOrder("Index1877", 370)]
    [ExtendCategoryOrder("Index1878", 371)]
    [ExtendCategoryOrder("Index1879", 372)]
    [ExtendCategoryOrder("Index1880", 373)]
    [ExtendCategoryOrder("Index2503", 375)]
    [ExtendCategoryOrder("Index2502", 376)]
    [ExtendCategoryOrder("Index2501", 377)]
    [ExtendCategoryOrder("Index2670", 377)]
    [ExtendCategoryOrder("Index2671", 378)]
    [ExtendCategoryOrder("Index2672", 379)]
    [ExtendCategoryOrder("Index925", 380)]
    [ExtendCategoryOrder("Index2024", 381)]
    [ExtendCategoryOrder("Index2030", 382)]
    [ExtendCategoryOrder("Index2487", 383)]
    [ExtendCategoryOrder("Index2413", 390)]
    [ExtendCategoryOrder("Index1881", 400)]
    [ExtendCategoryOrder("Index2418", 490)]
    [ExtendCategoryOrder("Index2650", 500)]
    [ExtendCategoryOrder("Index954", 600)]
    [ExtendCategoryOrder("Index955", 700)]

    /// <summary>
    /// xceed grid属性表示するオブジェクトの定義
    /// </summary>
    [TypeConverter(typeof(ElnoVan.ViewModel.ExtendTypeConverter))]
    public partial class PropertyGridDevice
    {
        // These private string fields hold per-instance state outside the attribute-driven layout.
        // Fields are not properties, so Category, DisplayName or Browsable cannot be attached
        // here. Each one stays null until it is assigned.
        private String _MivolixDeviceUSBAgent;
        private String _consumablesDate;

        #region 機器情報

        /// デバイスID
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Browsable(false)]
        [InfoType(eInfoTypeEnum.LIST)]
        public string DeviceID { get; set; }

        /// デバイス分類情報
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Browsable(false)]
        [InfoType(eInfoTypeEnum.LIST)]
        public string StatusCategory { get; set; }

        /// LFPか否か
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Browsable(false)]
        [InfoType(eInfoTypeEnum.LIST)]
        public bool? IsLFP { get; set; }

        // This is the device category, and it is nullable so that "not set" stays null and is not
        // confused with a real category value. Browsable(false) gives it no grid row, like the
        // other LIST-tagged members, and the ReadOnlyTextEditor attribute would only take effect
        // if that hiding were removed.
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Browsable(false)]
        [InfoType(eInfoTypeEnum.LIST)]
        public DeviceCategory? DevCategory { get; set; }

        /// 取得対象情報
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Browsable(false)]
        [InfoType(eInfoTypeEnum.LIST)]
        public AquiredSystemInfo AquiredSysInfo { get; set; }

        /// ソート用情報
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Browsable(false)]
        [InfoType(eInfoTypeEnum.LIST)]
        public int? DimUnitInfo { get; set; }

        /// CMCUNIT
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Browsable(false)]
        [InfoType(eInfoTypeEnum.LIST)]
        public int? CMCUNIT { get; set; }

        /// CMCMAX
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Browsable(false)]
        [InfoType(eInfoTypeEnum.LIST)]
        public int? CMCMAX { get; set; }

        /// 機器アイコン
        [Category("Index892")]
        [DisplayName("Index965")]
        [PropertyOrderAttribute(0)]
        [InfoType(eInfoTypeEnum.MIB)]
        public BitmapImage UnitImage { get; set; }

        /// メーカー名
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index745")]
        [PropertyOrderAttribute(1)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string Manufacturer { get; set; }

        /// モデル名
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index746")]
        [PropertyOrderAttribute(2)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string ModelName { get; set; }

        /// DNS名
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index742")]
        [PropertyOrderAttribute(3)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string DNSName { get; set; }

        /// MACアドレス
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index744")]
        [PropertyOrderAttribute(4)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string MACAddress { get; set; }

        /// IPアドレス
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index743")]
        [PropertyOrderAttribute(5)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string IPAddress { get; set; }
        
        /// 取得日時
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1282")]
        [PropertyOrderAttribute(7)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string AcquiredDate { get; set; }
        
        /// UTC TIME 取得日時
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1351")]
        [PropertyOrderAttribute(8)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string AcquiredDateUTC { get; set; }

        /// 容量
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index748")]
        [PropertyOrderAttribute(9)]
        [InfoType(eInfoTypeEnum.MIB)]
        public int? Memory { get; set; }

        /// 標準_両面ユニット
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index989")]
        [PropertyOrderAttribute(10)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string Duplexer { get; set; }

        /// 標準_PPU1
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1383")]
        [PropertyOrderAttribute(11)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUMP { get; set; }

        /// 標準_PPU(前面手差し)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1391")]
        [PropertyOrderAttribute(12)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUFrontManual { get; set; }

        /// 標準_PPU(背面手差し)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1389")]
        [PropertyOrderAttribute(13)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPURearManual { get; set; }

        /// 標準_PPU(前面ボルト)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1392")]
        [PropertyOrderAttribute(14)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUFrontMP { get; set; }

        /// 標準_PPU(背面ボルト)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1390")]
        [PropertyOrderAttribute(15)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPURearMP { get; set; }

        /// 標準_PPU(サイドボルト)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("PAPERSRC_SIDEASF_GRP")]
        [PropertyOrderAttribute(16)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUSideMP { get; set; }

        /// 標準_PPU(未定)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index999")]
        [PropertyOrderAttribute(17)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPU_UndefinedUnit { get; set; }

        /// 標準_PPU(カセット1_1段目)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1384")]
        [PropertyOrderAttribute(18)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUCassete1 { get; set; }

        /// 標準_PPU(カセット1_2段目)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1385")]
        [PropertyOrderAttribute(19)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUCassete2 { get; set; }

        /// 標準_PPU(カセット1_3段目)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1386")]
        [PropertyOrderAttribute(20)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUCassete3 { get; set; }

        /// 標準_PPU(カセット1_4段目)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1387")]
        [PropertyOrderAttribute(21)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUCassete4 { get; set; }

        /// 標準_PPU(カセット1_5段目)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1388")]
        [PropertyOrderAttribute(22)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUCassete5 { get; set; }

        /// 標準_PPU(HCF)
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index2224")]
        [PropertyOrderAttribute(23)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PPUHCF { get; set; }

        /// FAX
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1164")]
        [PropertyOrderAttribute(24)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string Fax { get; set; }

        /// スキャナタイプ
        [Category("Index892")]
        [DisplayName("Index1945")]
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [PropertyOrderAttribute(25)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string ScannerType { get; set; }

        /// 利用開始日
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1946")]
        [PropertyOrderAttribute(26)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string StartUseDate { get; set; }

        /// 機器接続方法
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1921")]
        [PropertyOrderAttribute(27)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string ConnectionMethod { get; set; }

        /// 登録日
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index892")]
        [DisplayName("Index1342")]
        [PropertyOrderAttribute(28)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string RegisteredDate { get; set; }

        /// 部署名
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index893")]
        [DisplayName("Index753")]
        [PropertyOrderAttribute(20)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string Department { get; set; }

        /// 設置場所
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index893")]
        [DisplayName("Index754")]
        [PropertyOrderAttribute(21)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string Location { get; set; }

        /// 備考
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index893")]
        [DisplayName("Index755")]
        [PropertyOrderAttribute(22)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string Remark { get; set; }

        /// 備考2
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index893")]
        [DisplayName("Index1961")]
        [PropertyOrderAttribute(23)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string Remark2 { get; set; }

        /// FWバージョン
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("Index2104")]
        [PropertyOrderAttribute(1)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string FirmwareVersion { get; set; }

        /// 最新FWバージョン
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("Index966")]
        [PropertyOrderAttribute(2)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string LatestFirmwareVersion { get; set; }

        /// フィニッシャー本体
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("Index2100")]
        [PropertyOrderAttribute(3)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string FinisherMainVersion { get; set; }

        /// フィニッシャーブート
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("Index2101")]
        [PropertyOrderAttribute(4)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string FinisherBootVersion { get; set; }

        /// フィニッシャーサブ
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("Index2581")]
        [PropertyOrderAttribute(5)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string FinisherSubVersion { get; set; }

        /// 大容量給紙ユニット本体
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("Index2102")]
        [PropertyOrderAttribute(6)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string HighCapacityUnitMainVersion { get; set; }

        /// 大容量給紙ユニットブート
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("Index2103")]
        [PropertyOrderAttribute(7)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string HighCapacityUnitBootVersion { get; set; }

        /// 中間ユニット
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("Index2095")]
        [PropertyOrderAttribute(8)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string MiddleUnitVersion { get; set; }

        /// 穴あけ
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("KS_SSMODE_PNC_UNIT")]
        [PropertyOrderAttribute(9)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string PunchUnitVersion { get; set; }

        /// 中綴じ
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index894")]
        [DisplayName("KS_SSMODE_MID_BINDING_UNIT")]
        [PropertyOrderAttribute(10)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string SaddleUnitVersion { get; set; }

        /// シリアルナンバー
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index747")]
        [DisplayName("Index2104")]
        [PropertyOrderAttribute(1)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string SerialNumber { get; set; }

        /// フィニッシャーのシリアルナンバー
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index747")]
        [DisplayName("Index2094")]
        [PropertyOrderAttribute(2)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string FinisherSN { get; set; }

        /// 大容量給紙ユニット本体のシリアルナンバー
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index747")]
        [DisplayName("Index2224")]
        [PropertyOrderAttribute(3)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string HighCapacityUnitSN { get; set; }

        /// 中間ユニットのシリアルナンバー
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index747")]
        [DisplayName("Index2095")]
        [PropertyOrderAttribute(4)]
        [InfoType(eInfoTypeEnum.MIB)]
        public string MiddleUnitSN { get; set; }
        #endregion
    }
}
