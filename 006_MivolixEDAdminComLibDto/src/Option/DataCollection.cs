/*
 * Defines the option-setting data contracts: data collection, alerts, outside access, SMTP,
 * discovery conditions, SNMP credentials, scheduling and smaller switches. They are serialized
 * under the camel-case keys in each DataMember Name. Most classes seed their defaults in a
 * parameterless constructor. IPAddressSet and CommonSettingsGroup instead copy constructor
 * arguments into backing fields that their properties read and write. On/off options are ints that
 * use 0 and 1 rather than bools. Clock times are HH:mm strings computed in UTC from a local time
 * when the object is constructed, and array members start as zero-length arrays rather than null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Globalization;

namespace Mivolix.EDAdmin.ComLib.Dto.Option
{

    /// <summary>
    /// DataCollectionクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class DataCollection
    {

        #region プロパティ

		/// <summary>
        /// サーバに収集した台帳/ジョブログを保存する期間（週単位、固定値: 2）
        /// </summary>
		[DataMember( Name = "keepDataStore" )]
		public int KeepDataStore { get; set; }
		
		/// <summary>
        /// サーバに収集したジョブログを保存する期間（週単位、固定値: 2）
        /// </summary>
		[DataMember( Name = "keepDataStoreJobLog" )]
		public int KeepDataStoreJobLog { get; set; }
		
		/// <summary>
        /// サーバで作成した帳票を保存する期間（週単位、固定値: 2）
        /// </summary>
		[DataMember( Name = "keepReport" )]
		public int KeepReport { get; set; }
		
		/// <summary>
        /// クライアントのログを保存する日数（固定値: 30）
        /// </summary>
        [DataMember( Name = "keepLog" )]
        public int KeepLog { get; set; }

		/// <summary>
        /// 台帳収集の開始時刻（UTC） 00:00〜23:59
        /// </summary>
		[DataMember( Name = "deviceUsageCollectTime" )]
		public string DeviceUsageCollectTime { get; set; }
		
		/// <summary>
        /// 消耗品収集の開始時刻（UTC） 00:00〜23:59
        /// </summary>
		[DataMember( Name = "supplyUsageCollectTime" )]
		public string SupplyUsageCollectTime { get; set; }
		
		/// <summary>
        /// アクセサリ収集の開始時刻（UTC） 00:00〜23:59
        /// </summary>
		[DataMember( Name = "accessaryCollectTime" )]
		public string AccessaryCollectTime { get; set; }
		
		/// <summary>
        /// ジョブログ収集の開始時刻（UTC） 00:00〜23:59
        /// </summary>
		[DataMember( Name = "jobLogCollectTime" )]
		public string JobLogCollectTime { get; set; }

		/// <summary>
        /// 台帳を収集する
		/// 0:しない
		/// 1:する
        /// </summary>
		[DataMember( Name = "collectDeviceUsage" )]
		public int CollectDeviceUsage { get; set; }
		
		/// <summary>
        /// 消耗品を収集する
		/// 0:しない
		/// 1:する
        /// </summary>
		[DataMember( Name = "collectSupplyUsage" )]
		public int CollectSupplyUsage { get; set; }
		
		/// <summary>
        /// アクセサリを収集する
		/// 0:しない
		/// 1:する
        /// </summary>
		[DataMember( Name = "collectAccessary" )]
		public int CollectAccessary { get; set; }
		
		/// <summary>
		/// 時間帯別ピークデータを収集する
		/// 0:しない
		/// 1:する
		/// </summary>
		[DataMember( Name = "collectHourlyPeak" )]
		public int CollectHourlyPeak { get; set; }
		
		/// <summary>
        /// ジョブログを収集する
		/// 0:しない
		/// 1:する
        /// </summary>
		[DataMember( Name = "collectJobLog" )]
		public int CollectJobLog { get; set; }
		
		/// <summary>
        /// ジョブログのジョブ名情報をマスクする
		/// 0:しない
		/// 1:する
        /// </summary>
		[DataMember( Name = "maskJobName" )]
		public int MaskJobName { get; set; }

		/// <summary>
		/// データ収集時のセキュリティレベルを指定する
		/// 0:高 HTTPSで通信
		/// 1:中 HTTPOverSSLで通信
		/// </summary>
		[DataMember( Name = "dataTraffic" )]
		public int DataTraffic { get; set; }

		/// <summary>
		/// This flag has no descriptive comment. Like its neighbours it is an int rather than a
		/// bool, and the constructor sets it to 0.
		/// </summary>
		[DataMember( Name = "useHmac" )]
		public int UseHmac { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Seeds the defaults: retention of 2 weeks for stored data, job logs and reports, and 30
        /// days for client logs. Every collection switch is on, job names are not masked,
        /// DataTraffic is 1 and UseHmac is 0. These values apply only to objects created with new.
        /// DataContractSerializer and DataContractJsonSerializer build instances without running
        /// constructors, so any member missing from incoming data stays 0 or null.
        /// </summary>
        public DataCollection()
        {
            this.KeepDataStore = 2;
            this.KeepDataStoreJobLog = 2;
            this.KeepReport = 2;
            this.KeepLog = 30;

            // Parses 13:00 as today's local time on the host and converts it to UTC. For example,
            // a UTC+9 host yields 04:00 and a UTC-5 host yields 18:00. The default therefore
            // depends on the machine's time zone and on daylight saving on the day of
            // construction. The null provider means the current culture is used for parsing.
            DateTime dt = DateTime.Parse("13:00", null, DateTimeStyles.AssumeLocal).ToUniversalTime();
            // The HH pattern with the invariant culture gives a zero-padded 24-hour string, such
            // as 04:00, in any current culture. This matches the 00:00 to 23:59 range in the
            // property comments. The same dt feeds all four collection times, so they start
            // identical.
            this.DeviceUsageCollectTime = dt.ToString("HH:mm", CultureInfo.InvariantCulture);
            this.SupplyUsageCollectTime = dt.ToString("HH:mm", CultureInfo.InvariantCulture);
            this.AccessaryCollectTime = dt.ToString("HH:mm", CultureInfo.InvariantCulture);
            this.JobLogCollectTime = dt.ToString("HH:mm", CultureInfo.InvariantCulture);

            // A value of 1 switches collection on, so device usage, supplies, accessories, hourly
            // peaks and job logs are all collected by default.
            this.CollectDeviceUsage = 1;
            this.CollectSupplyUsage = 1;
            this.CollectAccessary = 1;
            this.CollectHourlyPeak = 1;
            this.CollectJobLog = 1;
            this.MaskJobName = 0;
            // DataTraffic 1 selects the middle security level listed on the property, and UseHmac
            // starts off.
            this.DataTraffic = 1;
            this.UseHmac = 0;
        }

        #endregion

    }

    /// <summary>
    /// ローカル認証設定
    /// </summary>
    public class LocalAuthentication
    {

        /// <summary>
        /// ローカル認証設定を有効にする
		/// 0:しない
		/// 1:する
        /// </summary>
		[DataMember( Name = "enableLocalAuthenticationSettings" )]
		public int EnableLocalAuthenticationSettings { get; set; }

        #region Constructor

        /// <summary>
        /// The flag starts at 0, so local authentication settings are disabled until it is set to
        /// 1.
        /// </summary>
        public LocalAuthentication()
        {
            this.EnableLocalAuthenticationSettings = 0;
        }

        #endregion

    }

    /// <summary>
    /// OuterSiteAccessクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class OuterSiteAccess
    {

        #region プロパティ

		/// <summary>
		/// 起動時に更新をチェックする
		/// 0:しない
		/// 1:する
		/// </summary>
		[DataMember(Name = "checkForUpdateAtStartUp")]
		public int CheckForUpdateAtStartUp { get; set; }
		
		/// <summary>
		/// EDCメインプログラムの更新が可能な場合、「最新の情報を取得」ボタンを押下可能にする
		/// 0:しない
		/// 1:する
		/// </summary>
		[DataMember(Name = "enableUpdateButton")]
		public int EnableUpdateButton { get; set; }
		
		/// <summary>
        /// デバイスのファームウエア更新状況を問い合わせる
		/// 0:しない
		/// 1:する
        /// </summary>
        [DataMember(Name = "checkDeviceFirmwareLatest")]
		public int CheckDeviceFirmwareLatest { get; set; }
		
		/// <summary>
		/// プロキシの指定
		/// 1:ブラウザ監修を利用する。
		/// 2:プロキシサーバのアドレスを明示的に指定する。
		/// 3:クライアントコンピュータに登録されているホスト名を利用しない。
		/// クライアントコンピュータからインターネットへの直接アクセスを行う。
		/// </summary>
		[DataMember(Name = "useProxySettingType")]
		public int UseProxySettingType { get; set; }
		
		/// <summary>
        /// プロキシホスト名
        /// </summary>
		[DataMember(Name = "proxySettingHostName")]
		public string ProxySettingHostName { get; set; }
		
        /// <summary>
		/// プロキシポート番号
        /// </summary>
		[DataMember(Name = "proxySettingPortNumber")]
		public int ProxySettingPortNumber { get; set; }
		
		/// <summary>
		/// プロキシユーザID
		/// </summary>
		[DataMember(Name = "proxySettingLoginID")]
		public string ProxySettingLoginID { get; set; }
		
		/// <summary>
		/// プロキシパスワード
		/// </summary>
		[DataMember(Name = "proxySettingPassword")]
		public string ProxySettingPassword { get; set; }

		/// <summary>
		/// インターネットアクセスを許可するかどうか
		/// 0:するしない
		/// 1:する(修正機能・通知機能を使用可能)
		/// </summary>
		[DataMember(Name = "allowInternetAccess")]
		public int AllowInternetAccess { get; set; }

		#endregion

		#region Constructor

		/// <summary>
		/// Update checks, the update button and the firmware query start at 0. The proxy host,
		/// login and password start as empty strings, not null, so a new instance serializes text
		/// values even when no proxy is used. The proxy port starts at 8080.
		/// </summary>
		public OuterSiteAccess()
		{
			this.CheckForUpdateAtStartUp = 0;
			this.EnableUpdateButton = 0;
			this.CheckDeviceFirmwareLatest = 0;

			this.UseProxySettingType = 0;
			this.ProxySettingHostName = "";
			this.ProxySettingPortNumber = 8080;
			this.ProxySettingLoginID = "";
			this.ProxySettingPassword = "";

			// Internet access starts allowed (1), which per the property comment enables the
			// correction and notification features.
			this.AllowInternetAccess = 1;
        }

        #endregion

    }

    /// <summary>
    /// AlertSettingクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class AlertSetting
    {

        #region プロパティ

		/// <summary>
        /// デバイスをチェックする間隔（[ms]、固定値: 60000）
        /// </summary>
		[DataMember( Name = "checkInterval" )]
		public int CheckInterval { get; set; }
		
		/// <summary>
        /// 同じ警告を再通知する間隔（[ms]、固定値:10800000）
        /// </summary>
		[DataMember( Name = "sendSameAlertAgainInterval" )]
		public int SendSameAlertAgainInterval { get; set; }
		
		/// <summary>
        /// 原稿紙詰まりを通知対象にする
		/// 0:しない
		/// 1:する
        /// </summary>
		[DataMember( Name = "enableAlertScannerPaperJam" )]
		public int EnableAlertScannerPaperJam { get; set; }
		
		/// <summary>
        /// 通知対象の原稿紙詰まりがあった場合にデバイスをチェックする間隔（[秒]）
        /// </summary>
		[DataMember( Name = "checkScannerPaperJamInterval" )]
		public int CheckScannerPaperJamInterval { get; set; }

        #endregion

        #region Constructor
 
        /// <summary>
        /// CheckInterval 60000 ms is one minute. SendSameAlertAgainInterval 10800000 ms is three
        /// hours, since 10800000 / 3600000 = 3. The paper-jam recheck value of 10 is in seconds per
        /// its property comment, so it uses a different unit from the other two.
        /// </summary>
        public AlertSetting()
        {
            this.CheckInterval = 60000;
            this.SendSameAlertAgainInterval = 10800000;
            this.EnableAlertScannerPaperJam = 0;
            this.CheckScannerPaperJamInterval = 10;
        }

        #endregion

    }

    /// <summary>
    /// ConfigSetting
    /// </summary>
    [DataContract]
    public class ConfigSetting
    {

        #region プロパティ

        /// <summary>
        /// 設定ファイルで初期化を行う
        /// </summary>
        [DataMember( Name = "useInitializeTemplate" )]
        public int UseInitializeTemplate { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialization from a settings file is on (1) by default.
        /// </summary>
        public ConfigSetting()
        {
            this.UseInitializeTemplate = 1;
        }

        #endregion
    }

    /// <summary>
    /// USBAgentセッティング用のクラスです。
    /// </summary>
    [DataContract]
    public class USBAgentSetting
    {
        #region プロパティ
        /// <summary>
        /// USBAgentのポート
        /// </summary>
        [DataMember(Name = "usbAgentPort")]
        public int UsbAgentPort { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// The USB agent port defaults to 64122. It is a plain int and is not range-checked here.
        /// </summary>
        public USBAgentSetting()
        {
            this.UsbAgentPort = 64122;
        }

        #endregion
    }

    /// <summary>
    /// Holds the device password-management options. Every flag starts at 0 and the master password
    /// starts as an empty string.
    /// </summary>
    [DataContract]
    //デバイスPW管理クラスのDataContractです。
    public class PWManagement
    {

        #region プロパティ

        /// <summary>
        /// 自動PW管理機能
        /// </summary>
        [DataMember(Name = "autoPWManagement")]
        public int AutoPWManagement { get; set; }

        /// <summary>
        /// This flag for using MasterPW is an int and defaults to 0.
        /// </summary>
        [DataMember(Name = "useMasterPW")]
        public int UseMasterPW { get; set; }

        /// <summary>
        /// The master password is carried as a plain string under the key masterPW and starts empty
        /// rather than null.
        /// </summary>
        [DataMember(Name = "masterPW")]
        public string MasterPW { get; set; }

        /// <summary>
        /// This flag for multiple accounts is an int and defaults to 0.
        /// </summary>
        [DataMember(Name = "useMultiAccount")]
        public int UseMultiAccount { get; set; }

        #endregion

        #region Constructor

        public PWManagement()
        {
            this.AutoPWManagement = 0;
            this.UseMasterPW = 0;
            this.MasterPW = "";
            this.UseMultiAccount = 0;
        }

        #endregion
    }

    /// <summary>
    /// DiscoverConditionSettingクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class DiscoverConditionSetting
    {

        #region プロパティ

        /// <summary>
        /// IPアドレスによる探索
        /// 0:探索しない
        /// 1:探索する
        /// </summary>
        [DataMember(Name = "discoverByIPAddress")]
        public int DiscoverByIPAddress { get; set; }

        /// <summary>
        /// 指定したIPアドレス
        /// </summary>
        [DataMember(Name = "unicastAddresses")]
        public string[] UnicastAddresses { get; set; }

        /// <summary>
        /// IPアドレスの範囲指定による探索
        /// 0:探索しない
        /// 1:探索する
        /// </summary>
        [DataMember(Name = "discoverByIPAddressRange")]
        public int DiscoverByIPAddressRange { get; set; }

        /// <summary>
        /// ipAddress1からipAddress2までの範囲オブジェクトの配列
        /// Jsonで</br>
        /// "ipAddress1 ": "203.0.113.4 ", "ipAddress2 ": "203.0.113.35 "<br />
        /// または<br />
        /// "ipAddress1 ": "0:2:1:3::FF ", "ipAddress2 ": "0:2:1:3::FFF ", "network "</br>
        /// </summary>
        [DataMember(Name = "ipAddrRanges")]
        public IPAddressSet[] IPAddrRanges { get; set; }

        /// <summary>
        /// マルチキャストパケットによる探索
        /// 0:探索しない
        /// 1:探索する
        /// </summary>
        [DataMember(Name = "discoverByMulticastPacket")]
        public int DiscoverByMulticastPacket { get; set; }

        /// <summary>
        /// ネットワークアドレスによる探索
        /// 0:探索しない
        /// 1:探索する
        /// </summary>
        [DataMember(Name = "discoverByNetworkAddress")]
        public int DiscoverByNetworkAddress { get; set; }

        /// <summary>
        /// 指定したネットワークアドレス
        /// Jsonで</br>
        /// "ipAddress1 ": "203.0.113.4 ", "ipAddress2 ": "203.0.113.35 "<br />
        /// または<br />
        /// "ipAddress1 ": "0:2:1:3::FF ", "ipAddress2 ": "0:2:1:3::FFF ", "network "</br>
        /// </summary>
        [DataMember(Name = "networkAddresses")]
        public IPAddressSet[] NetworkAddresses { get; set; }

        /// <summary>
        /// マルチキャストを疎通できる範囲を設定 1～255
        /// </summary>
        [DataMember(Name = "multicastTTL")]
        public int MulticastTTL { get; set; }

        /// <summary>
        /// 個別にコミュニティ名を指定して使用する
        /// 0:探索しない
        /// 1:探索する
        /// </summary>
        [DataMember(Name = "useUserCommunityName")]
        public int UseUserCommunityName { get; set; }

        /// <summary>
        /// SNMPv1で使用するコミュニティ名(1～50まで)
        /// </summary>
        [DataMember(Name = "snmpCommunities")]
        public string[] SNMPCommunityNames { get; set; }

        /// <summary>
        /// USB接続のデバイスも対象に加える(USB IPを利用する)
        ///  0:使用しない
        ///  1:使用する
        /// </summary>
        [DataMember(Name = "usbDiscovery")]
        public int UsbDiscovery { get; set; }

        /// <summary>
        /// SNMPを使用する(SNMPv1, SNMPv3)
        ///  0:使用しない
        ///  1:使用する
        /// </summary>
        [DataMember(Name = "snmpDiscovery")]
        public int SnmpDiscovery { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// A new instance enables only multicast, USB and SNMP discovery. IP address, range and
        /// network-address discovery start off. Each array member is built from an empty List via
        /// ToArray, which yields a zero-length array, so code iterating a new instance needs no
        /// null check and serialization emits an empty array.
        /// </summary>
        public DiscoverConditionSetting()
        {
            this.DiscoverByIPAddress = 0;
            List<String> listUnicast = new List<string>();
            this.UnicastAddresses = listUnicast.ToArray();
            this.DiscoverByIPAddressRange = 0;
            List<IPAddressSet> listIpaddr = new List<IPAddressSet>();
            this.IPAddrRanges = listIpaddr.ToArray(); ;
            this.DiscoverByMulticastPacket = 1;
            this.DiscoverByNetworkAddress = 0;
            // A TTL of 1, the low end of the 1 to 255 range, keeps multicast packets from being
            // forwarded past the first router.
            this.MulticastTTL = 1;
            List<IPAddressSet> listIpaddrN = new List<IPAddressSet>();
            this.NetworkAddresses = listIpaddrN.ToArray();
            // User community names start off and the community name array is empty, so no SNMPv1
            // community is listed until one is added.
            this.UseUserCommunityName = 0;
            List<String> snmp = new List<string>();
            this.SNMPCommunityNames = snmp.ToArray();
            this.UsbDiscovery = 1;
            this.SnmpDiscovery = 1;
        }

        #endregion
    }

    /// <summary>
    /// SMTPServerSettingクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class SMTPServerSetting
    {

        #region プロパティ

		/// <summary>
        /// メールアカウントの設定方法
		/// 0:SMTPサーバのみを指定
		/// 1:インターネットメールアカウントの情報を指定
        /// </summary>
		[DataMember( Name = "mailAccountSetting" )]
		public int MailAccountSetting { get; set; }
		
        /// <summary>
        /// SMTPサーバのホスト名
        /// </summary>
		[DataMember( Name = "smtpHostName" )]
		public string SMTPHostName { get; set; }
		
		/// <summary>
        /// SMTPサーバのポート番号（default：25）
		/// </summary>
		[DataMember( Name = "smtpPortNumber" )]
		public int SMTPPortNumber { get; set; }
		
		/// <summary>
        /// メールの送信元アドレス
		/// </summary>
		[DataMember( Name = "sourceMailAddress" )]
		public string SourceMailAddress { get; set; }
		
		/// <summary>
		/// 送信するメールに添付するファイルの最大送信サイズ（default：2097152）
		/// </summary>
		[DataMember( Name = "attachedMaxSize" )]
		public int AttachedMaxSize { get; set; }
		
		/// <summary>
        /// セキュアSMTPを利用する
		/// 0:しない
		/// 1:する
        /// </summary>
		[DataMember( Name = "secureSMTP" )]
		public int SecureSMTP { get; set; }
		
		/// <summary>
        /// セキュアSMTPのメソッド
		/// 0:POP before SMTPに従ったアクセスを行う
		/// 1:SMTP-AUTHに従ったアクセスを行う
        /// </summary>
		[DataMember( Name = "secSMTPMethod" )]
		public int SecSMTPMethod { get; set; }
		
		/// <summary>
        /// POP before SMTPに従ったアクセスを行う
		/// スマートSMTPのメソッドでPOPを利用する場合に、Authentificationを行う
		/// 0:認証しない
		/// 1:認証する
        /// </summary>
		[DataMember( Name = "authentification" )]
		public int Authentification { get; set; }
		
		/// <summary>
        /// SMTP-AUTH
		/// 0:SMTPサーバに対して NULL認証を行う
		/// 1:SMTPサーバに対して PLAIN認証を行う
		/// 2:SMTPサーバに対して LOGIN認証を行う
		/// 3:SMTPサーバに対して CRAM-MD5認証を行う
        /// </summary>
		[DataMember( Name = "authMethod" )]
		public int AuthMethod { get; set; }
		
		/// <summary>
        /// POPサーバの情報
        /// SMTPサーバのホストを利用
		/// 0:使用しない
		/// 1:使用する
        /// </summary>
		[DataMember( Name = "useSMTPHost" )]
		public int UseSMTPHost { get; set; }
		
		/// <summary>
        /// POPサーバのホスト名
        /// </summary>
		[DataMember( Name = "popHostName" )]
		public string PopHostName { get; set; }
		
		/// <summary>
        /// POPサーバのログインID
        /// </summary>
		[DataMember( Name = "loginID" )]
		public string LoginID { get; set; }
		
		/// <summary>
        /// POPサーバのパスワード
        /// </summary>
		[DataMember( Name = "password" )]
		public string Password { get; set; }

		/// <summary>
		/// SMTPサーバのサービス
		/// 0:その他
		/// 1:Office 365
		/// 固定値は0
		/// </summary>
		[DataMember( Name = "service" )]
		public int Service { get; set; }

		/// <summary>
        /// SMTPサーバのホスト名
        /// </summary>
		[DataMember( Name = "svcSMTPHostName" )]
		public string SvcSMTPHostName { get; set; }
		
		/// <summary>
		/// SMTPサーバのポート番号
		/// </summary>
		[DataMember( Name = "svcSMTPPortNumber" )]
		public int SvcSMTPPortNumber { get; set; }

		/// <summary>
		/// SMTPサーバの送信元アドレス
		/// </summary>
		[DataMember( Name = "svcSrcMailAddr" )]
		public string SvcSrcMailAddr { get; set; }
		
		/// <summary>
        /// サービスログイン有効期限
        /// </summary>
		[DataMember( Name = "svcLogInExpiration" )]
		public string SvcLogInExpiration { get; set; }
		
		/// <summary>
		/// Token取得状況
		/// 0:未取得
		/// 1:取得済
		/// 固定値は0
		/// </summary>
		[DataMember( Name = "tokenStatus" )]
		public int TokenStatus { get; set; }

		#endregion

		#region Constructor

		/// <summary>
		/// Sets the SMTP defaults: port 25, an attachment limit of 2097152 bytes (2 × 1024 × 1024,
		/// i.e. 2 MiB), secure SMTP off, and method and auth method 0. UseSMTPHost is 1, so the POP
		/// side uses the SMTP host. All text fields start as empty strings, not null.
		/// </summary>
		public SMTPServerSetting()
		{
            this.MailAccountSetting = 0;
            this.SMTPHostName = "";
			this.SMTPPortNumber = 25;
			this.SourceMailAddress = "";
			this.AttachedMaxSize = 2097152;
			
			this.SecureSMTP = 0;
			this.SecSMTPMethod = 0;
			this.Authentification = 0;
			this.AuthMethod = 0;
			this.UseSMTPHost = 1;

			this.PopHostName = "";
			this.LoginID = "";
			this.Password = "";

			// Service 0 selects the other-server setting, yet the service host and port 587 are
			// still prefilled. Switching Service to 1 therefore finds them already set. The
			// service sender address and login expiration start empty, and the token status starts
			// at 0, meaning not obtained.
			this.Service = 0;
			this.SvcSMTPHostName = "smtp.office365.com";
			this.SvcSMTPPortNumber = 587;
			this.SvcSrcMailAddr = "";
			this.SvcLogInExpiration = "";
			this.TokenStatus = 0;
        }

        #endregion

    }

    /// <summary>
    /// AutoSortingGroupクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class AutoSortingGroup
    {

        #region プロパティ

        /// <summary>
		/// グループの識別子
        /// </summary>
		[DataMember( Name = "groupID" )]
		public string GroupID { get; set; }
		
		/// <summary>
        /// グループ内で指定条件と次の条件の関係（AND/OR）
		/// 0:AND
		/// 1:OR
        /// </summary>
		[DataMember( Name = "andOr" )]
		public int AndOr { get; set; }
		
		/// <summary>
		/// 判定のターゲット
		/// 0:機種
		/// 1:管理番号
		/// 2:機器名
		/// </summary>
		[DataMember( Name = "targetItem" )]
		public int TargetItem { get; set; }
		
		/// <summary>
		/// 判定条件
		/// 0:を含む
		/// 1:で始まる
		/// 2:で終わる
		/// 3:と一致する
		/// </summary>
		[DataMember( Name = "condition" )]
		public int Condition { get; set; }
		
		/// <summary>
        /// 判定値（文字列）
        /// </summary>
		[DataMember( Name = "value" )]
		public string Value { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// GroupID and Value start as the string "0", not empty. AndOr, TargetItem and Condition
        /// start at 0, which the property comments map to AND, model and contains.
        /// </summary>
        public AutoSortingGroup()
        {
            this.GroupID = "0";
            this.AndOr = 0;
            this.TargetItem = 0;
            this.Condition = 0;
            this.Value = "0";
        }

        #endregion

    }

    /// <summary>
    /// IPAddrRangesおよびnetworkAddressクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class IPAddressSet
    {
        /// <summary>
        /// These are the backing fields read and written by the three properties below.
        /// </summary>
        private string m_IPAddress1;
        private string m_IPAddress2;
        private int m_isChecked;

        /// <summary>
        /// This class has no parameterless constructor, so code that creates one must supply both
        /// addresses and the check state. The DataContract serializers do not need a parameterless
        /// constructor. For example, (a, a, 1) is a checked single address, (a, b, 0) is an
        /// unchecked range, and (prefix, "network", 1) is a network entry, per the IPAddress2
        /// comment.
        /// </summary>
        public IPAddressSet(string ip1,string ip2,int isChecked)
        {
            this.m_IPAddress1 = ip1;
            this.m_IPAddress2 = ip2;
            this.m_isChecked = isChecked;
        }

        /// <summary>
        /// IPv4のアドレスまたはIPv6プレフィックスアドレス
        /// Jsonで</br>
        /// "ipAddress1 ": "203.0.113.4 ", "ipAddress2 ": "203.0.113.35 "<br />
        /// または<br />
        /// "ipAddress1 ": "0:2:1:3::FF ", "ipAddress2 ": "0:2:1:3::FFF ", "network "</br>
        /// </summary>
        [DataMember(Name = "ipAddress1")]
        public string IPAddress1
        {
            get
            {
                return this.m_IPAddress1;
            }
            // The setter stores the text as given. The address is neither parsed nor validated
            // here, so malformed text passes through unchanged.
            set
            {
                this.m_IPAddress1 = value;
            }
        }

        /// <summary>
        /// 終了アドレス </br>
        /// ipAddress1と2が同じものはシングルアドレス、2が異なる場合はIPアドレスの範囲、2にnetworkが入
        /// ている場合はネットワークアドレスという意味で使用</br>
        /// IPv6ネットワークアドレスの場合は、ipAddress1にプレフィックスアドレス、値は"network"を入れ
        /// れる
        /// </summary>
        [DataMember(Name = "ipAddress2")]
        public string IPAddress2
        {
            get
            {
                return this.m_IPAddress2;
            }
            // The setter accepts any text, including the network marker, and does not compare it
            // with IPAddress1.
            set
            {
                this.m_IPAddress2 = value;
            }
        }

        /// <summary>
        /// チェック状態
        /// 0:チェックOFF
        /// 1:チェックON
        /// </summary>
        [DataMember(Name = "isChecked")]
        public int IsChecked
        {
            get { return this.m_isChecked; }
            // The value is not limited to 0 or 1; any int set here is serialized as it is.
            set { this.m_isChecked = value; }
        }

    }
    /// <summary>
    /// MivolixConnectSettingクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class MivolixConnectSetting
    {
        private string m_UserId;
        private string m_UserPwd;

        /// <summary>
        /// Both credentials start as string.Empty, so a new instance serializes empty strings
        /// rather than null.
        /// </summary>
        public MivolixConnectSetting()
        {
            this.m_UserId = string.Empty;
            this.m_UserPwd = string.Empty;
        }


        /// <summary>
        /// Mivolix Connect - ログインユーザIDです。
        /// </summary>
        [DataMember(Name = "loginUserID")]
        public string UserId
        {
            get { return this.m_UserId; }
            set { this.m_UserId = value; }
        }

        /// <summary>
        /// Mivolix Connect - ログインユーザパスワードです。
        /// </summary>
        [DataMember(Name = "loginUserPassword")]
        public string UserPwd
        {
            get { return this.m_UserPwd; }
            set { this.m_UserPwd = value; }
        }


    }

    /// <summary>
    /// 定時探索
    /// </summary>
    [DataContract]
    public class RegularDiscovery
        {
        #region プロパティ

            /// <summary>
            /// 定時探索を行うか、行わないかの情報を示す
            /// 0:行わない
            /// 1:行う
            /// </summary>
            [DataMember(Name = "isEnableRegularDiscovery")]
            public int IsEnableRegularDiscovery { get; set; }

		/// <summary>
		/// 月曜日に設定するか
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnMonday" )]
		public int SetOnMonday { get; set; }
		
		/// <summary>
		/// 火曜日に設定するか
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnTuesday" )]
		public int SetOnTuesday { get; set; }
		
		/// <summary>
		/// 水曜日に設定するか
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnWednesday" )]
		public int SetOnWednesday { get; set; }
		
		/// <summary>
		/// 木曜日に設定するか
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnThursday" )]
		public int SetOnThursday { get; set; }
		
		/// <summary>
		/// 金曜日に設定するか
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnFriday" )]
		public int SetOnFriday { get; set; }
		
		/// <summary>
		/// 土曜日に設定するか
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnSaturday" )]
		public int SetOnSaturday { get; set; }
		
		/// <summary>
		/// 日曜日に設定するか
		/// 0:設定しない
		/// 1:設定する
		/// </summary>
		[DataMember( Name = "setOnSunday" )]
		public int SetOnSunday { get; set; }
		
		/// <summary>
		/// 実行時間
		/// </summary>
            [DataMember(Name = "discoveryTime")]
            public string DiscoveryTime { get; set; }

            /// <summary>
            /// This int has no descriptive comment. It is serialized as addPastDataType and starts
            /// at 0.
            /// </summary>
            [DataMember(Name = "addPastDataType")]
        public int AddPastDataType { get; set; }

		#endregion

		#region Constructor

		/// <summary>
		/// Regular discovery starts disabled, with no weekday selected.
		/// </summary>
		public RegularDiscovery()
		{
            this.IsEnableRegularDiscovery = 0;
            this.SetOnMonday = 0;
			this.SetOnTuesday = 0;
			this.SetOnWednesday = 0;
			this.SetOnThursday = 0;
			this.SetOnFriday = 0;
			this.SetOnSaturday = 0;
			this.SetOnSunday = 0;
			
			// Converts 9:00 local time today to UTC and formats it as HH:mm. For example, a UTC+9
			// host stores 00:00 and a UTC-5 host stores 14:00, so the stored value depends on the
			// host's zone and daylight saving on the construction day.
			DateTime dt = DateTime.Parse("9:00", null, System.Globalization.DateTimeStyles.AssumeLocal).ToUniversalTime();
            this.DiscoveryTime = dt.ToString("HH:mm", CultureInfo.InvariantCulture);
            this.AddPastDataType = 0;
            
        }

        #endregion

    }

    /// <summary>
    /// snmpv1Settingsクラスのdatacontractです。
    /// </summary>

    [DataContract]
    public class SNMPv1Settings
    {
        #region プロパティ

        /// <summary>
        /// 0:インターネットアクセスを許可するかどうかの設定に準ずる
        /// 1:全て許可する(インターネットアクセスを許可するかどうかに関わらず)
        /// </summary>
        [DataMember(Name = "useSNMPv1")]
        public int UseSNMPv1 {get; set;}

        /// <summary>
        /// SNMPコミュニティを提携で使用するデバイスの機種名の配列
        /// </summary>
        [DataMember(Name = "arrayUsingDeviceId")]
        public string[] ArrayUsingDeviceId { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// SNMPv1 use starts at 1, meaning allowed regardless of the internet-access setting. The
        /// device list starts as a zero-length array, not null.
        /// </summary>
        public SNMPv1Settings()
        {
            this.UseSNMPv1 = 1;
            List<string> lst = new List<string>();
            this.ArrayUsingDeviceId = lst.ToArray();
        }

        #endregion
    }
              
    /// <summary>
    /// snmpv3Settingsクラスのdatacontractです。
    /// </summary>
    [DataContract]
    public class SNMPv3Settings
    {
        #region プロパティ

        /// <summary>
        /// 0:インターネットアクセスを許可するかどうかの設定に準ずる
        /// 1:全て許可する(インターネットアクセスを許可するかどうかに関わらず)
        /// </summary>
        [DataMember(Name = "useSNMPv3")]
        public int UseSNMPv3 { get; set; }

        /// <summary>
        /// 以下は配列
        /// </summary>
        [DataMember(Name = "snmpv3CommonSettings")]
        public CommonSettingsGroup[] SNMPv3CommonSettings { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// SNMPv3 use starts at 0 and there are no credential groups; the array is empty, not null.
        /// </summary>
        public SNMPv3Settings()
        {
            this.UseSNMPv3 = 0;
            List<CommonSettingsGroup> lst = new List<CommonSettingsGroup>();
            this.SNMPv3CommonSettings = lst.ToArray();
        }

        #endregion
    }
        
    /// <summary>
    /// 上記アプリケーションの囲みにあるの情報
    /// </summary>
        [DataContract]
    public class CommonSettingsGroup
    {
        /// <summary>
        /// These are the backing fields for the SNMPv3 credential properties below.
        /// </summary>
        private string m_SNMPv3UserName;
        private int m_AuthAlgorithm;
        private string m_AuthPassword;
        private int m_EncAlgorithm;
        private string m_EncPassword;
        private string m_ContextName;
        private string m_Remark;
        private int m_SettingNo;
        private string[] m_ArrayUsingDeviceId;

        /// <summary>
        /// This is the only constructor, and it takes all nine values in order. It stores the
        /// arrayUsingDeviceId reference itself, so later changes to the caller's array show through
        /// ArrayUsingDeviceId. Null arguments are stored unchanged.
        /// </summary>
        public CommonSettingsGroup(string username,int authalgo,string authpass,int encalgo,string encpass,string context,string remark,int settingno,string[] arrayUsingDeviceId)
        {
            this.m_SNMPv3UserName = username;
            this.m_AuthAlgorithm = authalgo;
            this.m_AuthPassword = authpass;
            this.m_EncAlgorithm = encalgo;
            this.m_EncPassword = encpass;
            this.m_ContextName = context;
            this.m_Remark = remark;
            this.m_SettingNo = settingno;
            this.m_ArrayUsingDeviceId = arrayUsingDeviceId;
        }

        /// <summary>
        /// 上記アプリケーションの囲みにあるユーザクラスのの情報
        /// </summary>
        [DataMember(Name = "snmpv3UserName")]
        public string SNMPv3UserName
            {
            get { return this.m_SNMPv3UserName; }
            set { this.m_SNMPv3UserName = value; }
        }

        /// <summary>
        /// ２番目のプルダウンメニューで選択した値に対応する情報
        /// </summary>
        [DataMember(Name = "authAlgorithm")]
        public int AuthAlgorithm
        {
            // The numeric code is stored as given; this class does not define which algorithm each
            // code means.
            get { return this.m_AuthAlgorithm; }
            set { this.m_AuthAlgorithm = value; }
        }

        /// <summary>
        /// 認証パスワードに入力された文字列の情報
        /// </summary>
        [DataMember(Name = "authPassword")]
        public string AuthPassword
        {
            get { return this.m_AuthPassword; }
            set { this.m_AuthPassword = value; }
        }

        /// <summary>
        /// ２番目のプルダウンメニューで選択した値に対応する情報
        /// </summary>
        [DataMember(Name = "encAlgorithm")]
        public int EncAlgorithm
        {
            // As with AuthAlgorithm, the int is kept as supplied and is not checked against any
            // list of valid codes.
            get { return this.m_EncAlgorithm; }
            set { this.m_EncAlgorithm = value; }
        }


        /// <summary>
        /// 暗号化パスワードに入力された文字列の情報
        /// </summary>
        [DataMember(Name = "encPassword")]
        public string EncPassword
        {
            get { return this.m_EncPassword; }
            set { this.m_EncPassword = value; }
        }

        /// <summary>
        /// コンテキスト名に入力された文字列の情報
        /// </summary>
        [DataMember(Name = "contextName")]
        public string ContextName
        {
            get { return this.m_ContextName; }
            set { this.m_ContextName = value; }
        }

        /// <summary>
        /// 備考欄に入力された文字列の情報
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark
        {
            get { return this.m_Remark; }
            set { this.m_Remark = value; }
        }

        /// <summary>
        /// "snmpSettingNo": 1番なら0、2番なら1)
        /// </summary>
        [DataMember(Name = "settingNo")]
        public int SettingNo
        {
            get { return this.m_SettingNo; }
            set { this.m_SettingNo = value; }
        }
        
        /// <summary>
        /// SNMPv3を使用するデバイスの機種名の配列
        /// </summary>
        [DataMember(Name = "arrayUsingDeviceId")]
        public string[] ArrayUsingDeviceId
        {
            get { return this.m_ArrayUsingDeviceId; }
            // The setter replaces the array reference; it does not copy the contents.
            set { this.m_ArrayUsingDeviceId = value; }
        }
    }
}
