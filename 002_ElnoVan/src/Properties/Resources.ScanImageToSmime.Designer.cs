namespace ElnoVan.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        /// <summary>
        ///   Looks up a localized string similar to 会社名/Company.
        /// </summary>
        public static string SCAN_IMAGE_COMPANY {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_COMPANY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 控え（複写）/Duplicate Receipt.
        /// </summary>
        public static string SCAN_IMAGE_DUPLICATERECEIPT {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_DUPLICATERECEIPT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to E-文書法向け（A4縮小） / Electronic Transaction（A4 Reduction）.
        /// </summary>
        public static string SCAN_IMAGE_E_DOCUMENT {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_E_DOCUMENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to e-文書（高圧縮） / E-Document（High compression）.
        /// </summary>
        public static string SCAN_IMAGE_EMAIL {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_EMAIL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 会計処理済（窓付き封筒）/ Processed through the Accounts（With window envelope）.
        /// </summary>
        public static string SCAN_IMAGE_ENVELOPE {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_ENVELOPE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 女の子1/Girl 1.
        /// </summary>
        public static string SCAN_IMAGE_GIRL {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_GIRL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 病院/Hospital.
        /// </summary>
        public static string SCAN_IMAGE_HOSPITAL {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_HOSPITAL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to jpeg/jpeg.
        /// </summary>
        public static string SCAN_IMAGE_JPEG {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_JPEG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 運転免許証/driver‘s license.
        /// </summary>
        public static string SCAN_IMAGE_LICENSE {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_LICENSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 男の子1/Boy 1.
        /// </summary>
        public static string SCAN_IMAGE_MAN {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_MAN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 外形記憶媒体/USB device및External storage media.
        /// </summary>
        public static string SCAN_IMAGE_MEMORYDEVICE {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_MEMORYDEVICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 外形記憶媒体/USB device및External storage media.
        /// </summary>
        public static string SCAN_IMAGE_MEMORYDEVICE_AND_USB {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_MEMORYDEVICE_AND_USB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 一度にスキャン/Original scan.
        /// </summary>
        public static string SCAN_IMAGE_MULTIORIGINALS {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_MULTIORIGINALS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ネットワーク/Network.
        /// </summary>
        public static string SCAN_IMAGE_NETWORKFOLDER {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_NETWORKFOLDER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to pdf/pdf.
        /// </summary>
        public static string SCAN_IMAGE_PDF {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_PDF", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PDF/A/PDF/A.
        /// </summary>
        public static string SCAN_IMAGE_PDFA {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_PDFA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 2人の写真/People Photos.
        /// </summary>
        public static string SCAN_IMAGE_PEOPLE {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_PEOPLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 写真(人物）/Charicature photo.
        /// </summary>
        public static string SCAN_IMAGE_PERSON {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_PERSON", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 調剤薬局/Pharmacy.
        /// </summary>
        public static string SCAN_IMAGE_PHARMACY {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_PHARMACY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to フォトブック/photo book.
        /// </summary>
        public static string SCAN_IMAGE_PHOTO {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_PHOTO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to はがき/Postcard.
        /// </summary>
        public static string SCAN_IMAGE_POSTCARD {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_POSTCARD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 納品伝票/Delivery slip.
        /// </summary>
        public static string SCAN_IMAGE_RECEIPT {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_RECEIPT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to コンピューターへスキャン/Scan to computer.
        /// </summary>
        public static string SCAN_IMAGE_SCANTOCOMPUTER {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_SCANTOCOMPUTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 学校/School.
        /// </summary>
        public static string SCAN_IMAGE_SCHOOL {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_SCHOOL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 1枚ごとにスキャン/Scan every sheet.
        /// </summary>
        public static string SCAN_IMAGE_SINGLEORIGINAL {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_SINGLEORIGINAL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to tiff/tiff.
        /// </summary>
        public static string SCAN_IMAGE_TIFF {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_TIFF", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 女の子2/Girl 2.
        /// </summary>
        public static string SCAN_IMAGE_WOMAN {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_WOMAN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 暗号化/Encrypt.
        /// </summary>
        public static string SCAN_IS_ENCRYPITON {
            get {
                return ResourceManager.GetString("SCAN_IS_ENCRYPITON", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 厚紙原稿/Thick Paper Copy.
        /// </summary>
        public static string SCAN_LAMINATEDCARD {
            get {
                return ResourceManager.GetString("SCAN_LAMINATEDCARD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 長尺原稿検知/Long Length Document detect.
        /// </summary>
        public static string SCAN_LENGTHDETECTION {
            get {
                return ResourceManager.GetString("SCAN_LENGTHDETECTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 1メール最大サイズ／1Email Max Size.
        /// </summary>
        public static string SCAN_MAIL_ATTACHEDMAXSIZE {
            get {
                return ResourceManager.GetString("SCAN_MAIL_ATTACHEDMAXSIZE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 自動分割 ／ Automatic division.
        /// </summary>
        public static string SCAN_MAIL_DIVIDE_EMAIL {
            get {
                return ResourceManager.GetString("SCAN_MAIL_DIVIDE_EMAIL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ファイルサイズで分割／Divided by file size.
        /// </summary>
        public static string SCAN_MAIL_DIVIDE_FILESIZE {
            get {
                return ResourceManager.GetString("SCAN_MAIL_DIVIDE_FILESIZE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to メール分割設定／E-mail division settings.
        /// </summary>
        public static string SCAN_MAIL_DIVISION_SETTING {
            get {
                return ResourceManager.GetString("SCAN_MAIL_DIVISION_SETTING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to メール設定／E-mail setting.
        /// </summary>
        public static string SCAN_MAIL_GRP {
            get {
                return ResourceManager.GetString("SCAN_MAIL_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 分割しない／Don‘t divide.
        /// </summary>
        public static string SCAN_MAIL_NOT_DEVIDE {
            get {
                return ResourceManager.GetString("SCAN_MAIL_NOT_DEVIDE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ファイルサイズ指定／Specify file size.
        /// </summary>
        public static string SCAN_MAIL_SPECIFY_FILESIZE {
            get {
                return ResourceManager.GetString("SCAN_MAIL_SPECIFY_FILESIZE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to メンテナンス/Maintenance.
        /// </summary>
        public static string SCAN_MAINTENANCECOUNT {
            get {
                return ResourceManager.GetString("SCAN_MAINTENANCECOUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to メンテナンス/Maintenance.
        /// </summary>
        public static string SCAN_MAINTENANCENOTIFICATION {
            get {
                return ResourceManager.GetString("SCAN_MAINTENANCENOTIFICATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to スキャンモード / Check mode.
        /// </summary>
        public static string SCAN_MODE {
            get {
                return ResourceManager.GetString("SCAN_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CLIENT/CLIENT.
        /// </summary>
        public static string SCAN_MODE_CLIENT {
            get {
                return ResourceManager.GetString("SCAN_MODE_CLIENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SERVER/SERVER.
        /// </summary>
        public static string SCAN_MODE_SERVER {
            get {
                return ResourceManager.GetString("SCAN_MODE_SERVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to モード ／ Mode.
        /// </summary>
        public static string SCAN_MODESETTING_GRP {
            get {
                return ResourceManager.GetString("SCAN_MODESETTING_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ネットワークスキャン有効/Network Check Enable.
        /// </summary>
        public static string SCAN_NETSCANENABLE {
            get {
                return ResourceManager.GetString("SCAN_NETSCANENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ノイズ除去/レベル/Denoise/Level.
        /// </summary>
        public static string SCAN_NOISEREDUCTIONLEVEL {
            get {
                return ResourceManager.GetString("SCAN_NOISEREDUCTIONLEVEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 原稿給紙方向/Feeding direction of Original.
        /// </summary>
        public static string SCAN_ORIENTORIGINAL {
            get {
                return ResourceManager.GetString("SCAN_ORIENTORIGINAL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 左とじ/Left-bound.
        /// </summary>
        public static string SCAN_ORIENTORIGINAL_LEFT {
            get {
                return ResourceManager.GetString("SCAN_ORIENTORIGINAL_LEFT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 上とじ/Top-bound.
        /// </summary>
        public static string SCAN_ORIENTORIGINAL_TOP {
            get {
                return ResourceManager.GetString("SCAN_ORIENTORIGINAL_TOP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 用紙保護モード設定/Paper Protection Mode Set.
        /// </summary>
        public static string SCAN_PAPERPROTECTIONMODE {
            get {
                return ResourceManager.GetString("SCAN_PAPERPROTECTIONMODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 強/High.
        /// </summary>
        public static string SCAN_PAPERPROTECTIONMODE_HIGH {
            get {
                return ResourceManager.GetString("SCAN_PAPERPROTECTIONMODE_HIGH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 弱/Low.
        /// </summary>
        public static string SCAN_PAPERPROTECTIONMODE_LOW {
            get {
                return ResourceManager.GetString("SCAN_PAPERPROTECTIONMODE_LOW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 中/Medium.
        /// </summary>
        public static string SCAN_PAPERPROTECTIONMODE_MEDIUM {
            get {
                return ResourceManager.GetString("SCAN_PAPERPROTECTIONMODE_MEDIUM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to オフ/Off.
        /// </summary>
        public static string SCAN_PAPERPROTECTIONMODE_OFF {
            get {
                return ResourceManager.GetString("SCAN_PAPERPROTECTIONMODE_OFF", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 中強/Slight High.
        /// </summary>
        public static string SCAN_PAPERPROTECTIONMODE_SLIGHTLY_HIGH {
            get {
                return ResourceManager.GetString("SCAN_PAPERPROTECTIONMODE_SLIGHTLY_HIGH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 変更可能 / Allow changing permission.
        /// </summary>
        public static string SCAN_PERMISSIONSEDITING {
            get {
                return ResourceManager.GetString("SCAN_PERMISSIONSEDITING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 印刷許可／Print Permissions.
        /// </summary>
        public static string SCAN_PERMISSIONSPRINTING {
            get {
                return ResourceManager.GetString("SCAN_PERMISSIONSPRINTING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 印刷／複写を許可するパスワード／Password permitting print / scan.
        /// </summary>
        public static string SCAN_PERMISSIONSPW {
            get {
                return ResourceManager.GetString("SCAN_PERMISSIONSPW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password：******.
        /// </summary>
        public static string SCAN_PERMISSIONSPW_NOTICE {
            get {
                return ResourceManager.GetString("SCAN_PERMISSIONSPW_NOTICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ホールドローラー回数／ Hold Roller Count.
        /// </summary>
        public static string SCAN_PICKUPROLLER {
            get {
                return ResourceManager.GetString("SCAN_PICKUPROLLER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ローラークリーニングページ数／Roller cleaning page count.
        /// </summary>
        public static string SCAN_PICKUPROLLERCOUNT {
            get {
                return ResourceManager.GetString("SCAN_PICKUPROLLERCOUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 電子文書法対応／e-Document Compliance.
        /// </summary>
        public static string SCAN_PRESETS_ECREGISTRATION {
            get {
                return ResourceManager.GetString("SCAN_PRESETS_ECREGISTRATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to メール設定／Email config.
        /// </summary>
        public static string SCAN_QUICKSEND {
            get {
                return ResourceManager.GetString("SCAN_QUICKSEND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ブラックドット除去／Remove black dot at edge.
        /// </summary>
        public static string SCAN_REMOVE_BLACKDOT {
            get {
                return ResourceManager.GetString("SCAN_REMOVE_BLACKDOT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 裏写り除去　メイン／Bleed through removal main.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to オフ／Off.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_0 {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to レベル1／Level 1.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_1 {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to レベル2／Level 2.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_2 {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to レベル3／Level 3.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_3 {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to レベル4／Level 4.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_4 {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 自動／Auto.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_AUTO {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_AUTO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to レベル1／Level 1.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_M1 {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_M1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to レベル2／Level 2.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_M2 {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_M2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to レベル3／Level 3.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_M3 {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_M3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to レベル4／Level 4.
        /// </summary>
        public static string SCAN_REMOVEBACKGROUND_M4 {
            get {
                return ResourceManager.GetString("SCAN_REMOVEBACKGROUND_M4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 影を除去／Remove shadow.
        /// </summary>
        public static string SCAN_REMOVESHADOW {
            get {
                return ResourceManager.GetString("SCAN_REMOVESHADOW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to スキャン解像度／Scan resolution.
        /// </summary>
        public static string SCAN_RESOLUTION {
            get {
                return ResourceManager.GetString("SCAN_RESOLUTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 200ｄｐｉ／200dpi.
        /// </summary>
        public static string SCAN_RESOLUTION_200DPI {
            get {
                return ResourceManager.GetString("SCAN_RESOLUTION_200DPI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 300ｄｐｉ／300ｄｐｉ.
        /// </summary>
        public static string SCAN_RESOLUTION_300DPI {
            get {
                return ResourceManager.GetString("SCAN_RESOLUTION_300DPI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 600ｄｐｉ／600ｄｐｉ.
        /// </summary>
        public static string SCAN_RESOLUTION_600DPI {
            get {
                return ResourceManager.GetString("SCAN_RESOLUTION_600DPI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ローラーセット通知／Roller Setting.
        /// </summary>
        public static string SCAN_ROLLERCOUNT_ALERT_SETTING {
            get {
                return ResourceManager.GetString("SCAN_ROLLERCOUNT_ALERT_SETTING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 傾き補正／Skew Correction.
        /// </summary>
        public static string SCAN_ROTATE {
            get {
                return ResourceManager.GetString("SCAN_ROTATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 180/180.
        /// </summary>
        public static string SCAN_ROTATE_180 {
            get {
                return ResourceManager.GetString("SCAN_ROTATE_180", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 270/270.
        /// </summary>
        public static string SCAN_ROTATE_270 {
            get {
                return ResourceManager.GetString("SCAN_ROTATE_270", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 90/90.
        /// </summary>
        public static string SCAN_ROTATE_90 {
            get {
                return ResourceManager.GetString("SCAN_ROTATE_90", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to オフ／Off.
        /// </summary>
        public static string SCAN_ROTATE_OFF {
            get {
                return ResourceManager.GetString("SCAN_ROTATE_OFF", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 原稿サイズ／Document size.
        /// </summary>
        public static string SCAN_SCANAREA {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A4横／A4L.
        /// </summary>
        public static string SCAN_SCANAREA_A4H {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_A4H", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A4縦／A4P.
        /// </summary>
        public static string SCAN_SCANAREA_A4V {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_A4V", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A5横／A5L.
        /// </summary>
        public static string SCAN_SCANAREA_A5H {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_A5H", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A5縦／A5P.
        /// </summary>
        public static string SCAN_SCANAREA_A5V {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_A5V", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A6N／A6N.
        /// </summary>
        public static string SCAN_SCANAREA_A6H {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_A6H", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A6T／A6T.
        /// </summary>
        public static string SCAN_SCANAREA_A6V {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_A6V", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 自動検知／Auto all.
        /// </summary>
        public static string SCAN_SCANAREA_AUTO {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_AUTO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to B5／B5.
        /// </summary>
        public static string SCAN_SCANAREA_B5V {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_B5V", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to リーガル／Legal.
        /// </summary>
        public static string SCAN_SCANAREA_LEGALV {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_LEGALV", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to レター／Letter.
        /// </summary>
        public static string SCAN_SCANAREA_LETTERV {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_LETTERV", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to プラスチック／Plastic.
        /// </summary>
        public static string SCAN_SCANAREA_PLASTIC {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_PLASTIC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 自由指定／User defined.
        /// </summary>
        public static string SCAN_SCANAREA_USERDEFINED {
            get {
                return ResourceManager.GetString("SCAN_SCANAREA_USERDEFINED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to セパレートローラー／Separation Roller.
        /// </summary>
        public static string SCAN_SEPARATIONROLLER {
            get {
                return ResourceManager.GetString("SCAN_SEPARATIONROLLER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to セパレートローラー回数／Roller cleaning page count.
        /// </summary>
        public static string SCAN_SEPARATIONROLLERCOUNT {
            get {
                return ResourceManager.GetString("SCAN_SEPARATIONROLLERCOUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to サーバーアドレス.
        /// </summary>
        public static string SCAN_SERVERADDR {
            get {
                return ResourceManager.GetString("SCAN_SERVERADDR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to サーバー情報/server info.
        /// </summary>
        public static string SCAN_SERVERINFO {
            get {
                return ResourceManager.GetString("SCAN_SERVERINFO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 白紙原稿除去／Blank page skip.
        /// </summary>
        public static string SCAN_SKIPBLANK {
            get {
                return ResourceManager.GetString("SCAN_SKIPBLANK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 件名／Mail Subject.
        /// </summary>
        public static string SCAN_SUBJECT {
            get {
                return ResourceManager.GetString("SCAN_SUBJECT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 千件／Thousand.
        /// </summary>
        public static string SCAN_THOUSAND_UNIT {
            get {
                return ResourceManager.GetString("SCAN_THOUSAND_UNIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 画像調整／Density of the text.
        /// </summary>
        public static string SCAN_THRESHOLD {
            get {
                return ResourceManager.GetString("SCAN_THRESHOLD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to クラウドサーバー／To cloud server.
        /// </summary>
        public static string SCAN_TO_CLOUD {
            get {
                return ResourceManager.GetString("SCAN_TO_CLOUD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan to PC (DCP)／Scan to PC (DCP).
        /// </summary>
        public static string SCAN_TO_DCP {
            get {
                return ResourceManager.GetString("SCAN_TO_DCP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Email送信／To Email.
        /// </summary>
        public static string SCAN_TO_EMAIL {
            get {
                return ResourceManager.GetString("SCAN_TO_EMAIL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Google Drive（Cloudサーバー）／Google Drive（Cloud server）.
        /// </summary>
        public static string SCAN_TO_GOOGLE_DRIVE {
            get {
                return ResourceManager.GetString("SCAN_TO_GOOGLE_DRIVE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 外部記憶/External storage.
        /// </summary>
        public static string SCAN_TO_MEMORYDEVICE {
            get {
                return ResourceManager.GetString("SCAN_TO_MEMORYDEVICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to USBメモリー＆外付けメディア／USB device & external storage media.
        /// </summary>
        public static string SCAN_TO_MEMORYDEVICE_AND_USB {
            get {
                return ResourceManager.GetString("SCAN_TO_MEMORYDEVICE_AND_USB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to USBメモリとしてスキャン／Scan as USB device及external storage media.
        /// </summary>
        public static string SCAN_TO_MEMORYDEVICE_AND_USB_FUNC {
            get {
                return ResourceManager.GetString("SCAN_TO_MEMORYDEVICE_AND_USB_FUNC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Microsoft OneDrive（Cloudサーバー）／Microsoft OneDrive（Cloud server）.
        /// </summary>
        public static string SCAN_TO_MICROSOFT_ONEDRIVE {
            get {
                return ResourceManager.GetString("SCAN_TO_MICROSOFT_ONEDRIVE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Microsoft SharePoint（Cloudサーバー）／Microsoft SharePoint（Cloud server）.
        /// </summary>
        public static string SCAN_TO_MICROSOFT_SHAREPOINT {
            get {
                return ResourceManager.GetString("SCAN_TO_MICROSOFT_SHAREPOINT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Microsoft Teams（Cloudサーバー）／Microsoft Teams（Cloud server）.
        /// </summary>
        public static string SCAN_TO_MICROSOFT_TEAMS {
            get {
                return ResourceManager.GetString("SCAN_TO_MICROSOFT_TEAMS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ネットワーク上のフォルダ／Network.
        /// </summary>
        public static string SCAN_TO_NETWORKFOLDER {
            get {
                return ResourceManager.GetString("SCAN_TO_NETWORKFOLDER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to USBメモリー／USB.
        /// </summary>
        public static string SCAN_TO_USB {
            get {
                return ResourceManager.GetString("SCAN_TO_USB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 重送検知／Multi feeding detect.
        /// </summary>
        public static string SCAN_ULTRASONICDETECTION {
            get {
                return ResourceManager.GetString("SCAN_ULTRASONICDETECTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to スキャン／Scan.
        /// </summary>
        public static string SCAN_UNIT {
            get {
                return ResourceManager.GetString("SCAN_UNIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to インチ／inch.
        /// </summary>
        public static string SCAN_UNIT_INCH {
            get {
                return ResourceManager.GetString("SCAN_UNIT_INCH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mm／mm.
        /// </summary>
        public static string SCAN_UNIT_MM {
            get {
                return ResourceManager.GetString("SCAN_UNIT_MM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 手差し給紙通知/Bypass Notification.
        /// </summary>
        public static string SCAN_WARNINGNITIFICATION {
            get {
                return ResourceManager.GetString("SCAN_WARNINGNITIFICATION", resourceCulture);
            }
        }

        /// <summary> 
        ///   Looks up a localized string similar to X／X.
        /// </summary>
        public static string SCAN_X {
            get {
                return ResourceManager.GetString("SCAN_X", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Y／Y.
        /// </summary>
        public static string SCAN_Y {
            get {
                return ResourceManager.GetString("SCAN_Y", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to この機能は、ご利用いただけません。/ This feature cannot be used.
        /// </summary>
        public static string SCANTO_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("SCANTO_NOT_AVAILABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 枠外情報漏洩防止対象初期値／Enclosed Information Leakage Prevention Targets Initial Value.
        /// </summary>
        public static string SECURITY_ALERT_MESSAGE {
            get {
                return ResourceManager.GetString("SECURITY_ALERT_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Only one SSL or IPsec certificate can be set because it is registered with a fixed registration name.※If you set a new certificate, the conventional certificate will be overwritten.
        /// </summary>
        public static string SECURITY_ATTENTION_MSG {
            get {
                return ResourceManager.GetString("SECURITY_ATTENTION_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 802.1Xサーバー認証証明書／802.1X Certification.
        /// </summary>
        public static string SECURITY_CERT_802DOT1X {
            get {
                return ResourceManager.GetString("SECURITY_CERT_802DOT1X", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 除外／Exclude.
        /// </summary>
        public static string SECURITY_CERT_802DOT1X_2 {
            get {
                return ResourceManager.GetString("SECURITY_CERT_802DOT1X_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 登録済み／Registered.
        /// </summary>
        public static string SECURITY_CERT_IMPORTED {
            get {
                return ResourceManager.GetString("SECURITY_CERT_IMPORTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 登録済み／Registered.
        /// </summary>
        public static string SECURITY_CERT_IMPORTED_2 {
            get {
                return ResourceManager.GetString("SECURITY_CERT_IMPORTED_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IPSec証明書／IPSec Certification.
        /// </summary>
        public static string SECURITY_CERT_IPSEC {
            get {
                return ResourceManager.GetString("SECURITY_CERT_IPSEC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 除外／Exclude.
        /// </summary>
        public static string SECURITY_CERT_IPSEC_2 {
            get {
                return ResourceManager.GetString("SECURITY_CERT_IPSEC_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 未登録／Not registered.
        /// </summary>
        public static string SECURITY_CERT_NONE {
            get {
                return ResourceManager.GetString("SECURITY_CERT_NONE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 自己署名/SelfSigned.
        /// </summary>
        public static string SECURITY_CERT_SELF {
            get {
                return ResourceManager.GetString("SECURITY_CERT_SELF", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SSL／TLSサーバー証明書／SSL/TLS Certification.
        /// </summary>
        public static string SECURITY_CERT_SSL {
            get {
                return ResourceManager.GetString("SECURITY_CERT_SSL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 除外／Exclude.
        /// </summary>
        public static string SECURITY_CERT_SSL_2 {
            get {
                return ResourceManager.GetString("SECURITY_CERT_SSL_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 常に表示／Always.
        /// </summary>
        public static string SECURITY_CHECKDIALLIST_ALWAYS {
            get {
                return ResourceManager.GetString("SECURITY_CHECKDIALLIST_ALWAYS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 一斉送信時のみ表示／Broadcast only，display.
        /// </summary>
        public static string SECURITY_CHECKDIALLIST_BROADCASTONLY {
            get {
                return ResourceManager.GetString("SECURITY_CHECKDIALLIST_BROADCASTONLY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You cannot set the number of times to perform certificate verification because no client certificate is registered..
        /// </summary>
        public static string SECURITY_ERROR_NOSELECT_CCERT {
            get {
                return ResourceManager.GetString("SECURITY_ERROR_NOSELECT_CCERT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You cannot set the number of times to perform certificate verification because no root certificate is registered..
        /// </summary>
        public static string SECURITY_ERROR_NOSELECT_SCERT {
            get {
                return ResourceManager.GetString("SECURITY_ERROR_NOSELECT_SCERT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 無効／Disable.
        /// </summary>
        public static string SECURITY_MISTRANSPROTECT_DISABLE {
            get {
                return ResourceManager.GetString("SECURITY_MISTRANSPROTECT_DISABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 有効／Enable.
        /// </summary>
        public static string SECURITY_MISTRANSPROTECT_ENABLE {
            get {
                return ResourceManager.GetString("SECURITY_MISTRANSPROTECT_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 2回／Twice.
        /// </summary>
        public static string SECURITY_MISTRANSPROTECT_TWICE {
            get {
                return ResourceManager.GetString("SECURITY_MISTRANSPROTECT_TWICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A3横／A3L.
        /// </summary>
        public static string SEND_PRIORITYDOCSIZE_A3LAND {
            get {
                return ResourceManager.GetString("SEND_PRIORITYDOCSIZE_A3LAND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A4横／A4L.
        /// </summary>
        public static string SEND_PRIORITYDOCSIZE_A4LAND {
            get {
                return ResourceManager.GetString("SEND_PRIORITYDOCSIZE_A4LAND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A4縦／A4P.
        /// </summary>
        public static string SEND_PRIORITYDOCSIZE_A4PORT {
            get {
                return ResourceManager.GetString("SEND_PRIORITYDOCSIZE_A4PORT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A5横／A5L.
        /// </summary>
        public static string SEND_PRIORITYDOCSIZE_A5LAND {
            get {
                return ResourceManager.GetString("SEND_PRIORITYDOCSIZE_A5LAND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to B4横／B4L.
        /// </summary>
        public static string SEND_PRIORITYDOCSIZE_B4LAND {
            get {
                return ResourceManager.GetString("SEND_PRIORITYDOCSIZE_B4LAND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to B5横／B5L.
        /// </summary>
        public static string SEND_PRIORITYDOCSIZE_B5LAND {
            get {
                return ResourceManager.GetString("SEND_PRIORITYDOCSIZE_B5LAND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to B5縦／B5P.
        /// </summary>
        public static string SEND_PRIORITYDOCSIZE_B5PORT {
            get {
                return ResourceManager.GetString("SEND_PRIORITYDOCSIZE_B5PORT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to なし／None.
        /// </summary>
        public static string SEND_PRIORITYDOCSIZE_NONE {
            get {
                return ResourceManager.GetString("SEND_PRIORITYDOCSIZE_NONE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Authentication operations might have been executed, or used for an administrator setting service.Use for creation and change of note in home..
        /// </summary>
        public static string SENTENCE_EDIT_HOME_NOTE_SVL {
            get {
                return ResourceManager.GetString("SENTENCE_EDIT_HOME_NOTE_SVL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Authentication operations might have been executed, or used for an administrator setting service.Use for creation and change of forwarding server and sentence in home..
        /// </summary>
        public static string SENTENCE_EDIT_HOME_SVL {
            get {
                return ResourceManager.GetString("SENTENCE_EDIT_HOME_SVL", resourceCulture);
            }
        }

        /// <summary>
        ///  Looks up a localized string similar to スキャン/Scan.
        /// </summary>
        public static string ShortcutScan {
            get {
                return ResourceManager.GetString("ShortcutScan", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 基本設定/Basic Config.
        /// </summary>
        public static string SLP_BASIC_GRP {
            get {
                return ResourceManager.GetString("SLP_BASIC_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 有効／Valid.
        /// </summary>
        public static string SLP_ENABLE {
            get {
                return ResourceManager.GetString("SLP_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to サービス広告／Service Advertise.
        /// </summary>
        public static string SLP_SERVICEADVERTISE {
            get {
                return ResourceManager.GetString("SLP_SERVICEADVERTISE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TTL(ホップ数)設定値/TTL (hop) setting value.
        /// </summary>
        public static string SLP_TTL {
            get {
                return ResourceManager.GetString("SLP_TTL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 暗号化アルゴリズム／Encrypt Algorism.
        /// </summary>
        public static string SMIME_ENCRYPT_ALGORITHM {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_ALGORITHM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 印刷データ／Print data.
        /// </summary>
        public static string SMIME_ENCRYPT_ATRUN {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_ATRUN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 内部保管→本体メモリー／Internal storage to main memory.
        /// </summary>
        public static string SMIME_ENCRYPT_B2M {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_B2M", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 内部保管→本体メモリー／Internal storage to main memory.
        /// </summary>
        public static string SMIME_ENCRYPT_B2M_ATRUN {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_B2M_ATRUN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 無効／Disable.
        /// </summary>
        public static string SMIME_ENCRYPT_DISABLE {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_DISABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 有効／Enable.
        /// </summary>
        public static string SMIME_ENCRYPT_ENABLE {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 外部メモリー→本体メモリー／External memory to main memory.
        /// </summary>
        public static string SMIME_ENCRYPT_F2M {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_F2M", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to S/MIME暗号化／S/MIME Encrypt Settings.
        /// </summary>
        public static string SMIME_ENCRYPT_GRP {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to スキャン→本体メモリー／Scan to main memory.
        /// </summary>
        public static string SMIME_ENCRYPT_S2M {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_S2M", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to スキャン→本体メモリー／Scan to main memory.
        /// </summary>
        public static string SMIME_ENCRYPT_S2M_ATRUN {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPT_S2M_ATRUN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 3DES/3DES.
        /// </summary>
        public static string SMIME_ENCRYPTALGORITHM_3DES {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPTALGORITHM_3DES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AES128bit/AES128bit.
        /// </summary>
        public static string SMIME_ENCRYPTALGORITHM_AES_128 {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPTALGORITHM_AES_128", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AES192bit/AES192bit.
        /// </summary>
        public static string SMIME_ENCRYPTALGORITHM_AES_192 {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPTALGORITHM_AES_192", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AES256bit/AES256bit.
        /// </summary>
        public static string SMIME_ENCRYPTALGORITHM_AES_256 {
            get {
                return ResourceManager.GetString("SMIME_ENCRYPTALGORITHM_AES_256", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 印刷／Printing.
        /// </summary>
        public static string SMIME_FUNC_ATRUN {
            get {
                return ResourceManager.GetString("SMIME_FUNC_ATRUN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to BOX→メモリー／BOX to memory.
        /// </summary>
        public static string SMIME_FUNC_B2M {
            get {
                return ResourceManager.GetString("SMIME_FUNC_B2M", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 外部メモリー→メモリー／External memory to main memory.
        /// </summary>
        public static string SMIME_FUNC_F2M {
            get {
                return ResourceManager.GetString("SMIME_FUNC_F2M", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to スキャン→メモリー／Scan to memory.
        /// </summary>
        public static string SMIME_FUNC_S2M {
            get {
                return ResourceManager.GetString("SMIME_FUNC_S2M", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 署名アルゴリズム／Signature Algorism.
        /// </summary>
        public static string SMIME_SIGNATURE_ALGORITHM {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_ALGORITHM", resourceCulture);
            }
        }
    }
}
