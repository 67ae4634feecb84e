/*
 * Defines the option settings tree: a root object whose constructor builds every nested settings
 * object, plus the CommonForms, ViewSetting and DetailSetting types shown here, which set their
 * own defaults. A newly constructed root has no null nested member. Its arrays are empty rather
 * than null, and its form defaults come from the thread's current culture when the root is
 * created. Every member is serialized under an explicit key through DataContract attributes. A
 * serializer that skips constructors, as DataContractSerializer does, applies none of these
 * defaults, so members missing from incoming data stay null or zero.
 */
#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

#endregion

namespace Mivolix.EDAdmin.ComLib.Dto.Option
{
    /// <summary>
    /// Root of the option settings. The constructor assigns all 20 members, so none of them is null
    /// until a caller replaces it.
    /// </summary>
    [DataContract]
    public class OptionSettings
    {
        /// <summary>
        /// Constructing the root also runs the CommonForms constructor, so the culture-based form
        /// defaults are fixed at this moment.
        /// </summary>
        public OptionSettings()
        {
            // The version starts as a fixed literal, and nothing in this class compares or updates
            // it.
            this.Version = "5.7.0.0";
            // Starts as an empty string rather than null. No date format is enforced for later
            // values.
            this.LastConfigurationDate = "";
            this.Forms = new CommonForms();
            this.SMTPSetting = new SMTPServerSetting();
            this.Alert = new AlertSetting();
            this.Config = new ConfigSetting();
            this.UsbSetting = new USBAgentSetting();
            this.DiscoverSetting = new DiscoverConditionSetting();
            this.DeviceMenu = new DetailSetting();
            this.SiteAccess = new OuterSiteAccess();
            this.DeviceDataCollection = new DataCollection();
            this.LocalAuthenticationSettings = new LocalAuthentication();
            this.Timer = new TimerSetting();
            this.PassManager = new PWManagement();
            // Built from an empty list, so the array has zero length rather than being null and
            // can be enumerated without a null check.
            List<AutoSortingGroup> autoSorting = new List<AutoSortingGroup>();
            this.AutoSortingCondition = autoSorting.ToArray();
            this.View = new ViewSetting();
            this.ECSetting = new MivolixConnectSetting();
            this.RegularDiscovery = new RegularDiscovery();
            this.SNMPv1Settings = new SNMPv1Settings();
            this.SNMPv3Settings = new SNMPv3Settings();
        }

        /// <summary>
        ///     バージョン情報
        /// </summary>
        [DataMember(Name = "version")]
        public string Version { get; set; }

        /// <summary>
        ///     オプション情報の最終更新日時
        /// </summary>
        [DataMember(Name = "lastConfigurationDate")]
        public string LastConfigurationDate { get; set; }

        /// <summary>
        ///     共通フォーム設定情報
        /// </summary>
        [DataMember(Name = "forms")]
        public CommonForms Forms { get; set; }

        /// <summary>
        ///     SMTP設定
        /// </summary>
        [DataMember(Name = "smtpSetting")]
        public SMTPServerSetting SMTPSetting { get; set; }

        /// <summary>
        ///     通知メール設定
        /// </summary>
        [DataMember(Name = "alert")]
        public AlertSetting Alert { get; set; }

        /// <summary>
        ///     その他の設定
        /// </summary>
        [DataMember(Name = "config")]
        public ConfigSetting Config { get; set; }

        /// <summary>
        ///     USB機器設定
        /// </summary>
        [DataMember(Name = "usbAgentSetting")]
        public USBAgentSetting UsbSetting { get; set; }

        /// <summary>
        ///     プリンタ検索設定
        /// </summary>
        [DataMember(Name = "discoverSetting")]
        public DiscoverConditionSetting DiscoverSetting { get; set; }

        /// <summary>
        ///     ワンクリックメニュー設定
        /// </summary>
        [DataMember(Name = "deviceMenu")]
        public DetailSetting DeviceMenu { get; set; }

        /// <summary>
        ///     プロジェクト間アクセス(外部アクセスサイト設定）
        /// </summary>
        [DataMember(Name = "siteAccess")]
        public OuterSiteAccess SiteAccess { get; set; }

        /// <summary>
        ///     装置情報データ収集
        /// </summary>
        [DataMember(Name = "deviceDataCollection")]
        public DataCollection DeviceDataCollection { get; set; }

        /// <summary>
        ///     ローカル認証設定
        /// </summary>
        [DataMember(Name = "localAuthentication")]
        public LocalAuthentication LocalAuthenticationSettings { get; set; }

        /// <summary>
        ///     タイマー設定
        /// </summary>
        [DataMember(Name = "timer")]
        public TimerSetting Timer { get; set; }

        /// <summary>
        ///     パスワード管理
        /// </summary>
        [DataMember(Name = "passManager")]
        public PWManagement PassManager { get; set; }

        /// <summary>
        ///     自動仕分け設定
        /// </summary>
        [DataMember(Name = "autoSortingCondition")]
        public AutoSortingGroup[] AutoSortingCondition { get; set; }

        /// <summary>
        ///     表示設定
        /// </summary>
        [DataMember(Name = "view")]
        public ViewSetting View { get; set; }

        /// <summary>
        ///     MivolixConnect設定
        /// </summary>
        [DataMember(Name = "epsonconnectSetting")]
        public MivolixConnectSetting ECSetting { get; set; }
        
        /// <summary>
        ///     定期ディスカバリー設定
        /// </summary>
        [DataMember(Name = "regularDiscovery")]
        public RegularDiscovery RegularDiscovery { get; set; }

        /// <summary>
        /// SNMPv1設定
        /// </summary>
        [DataMember(Name = "snmpv1Settings")]
        public SNMPv1Settings SNMPv1Settings { get; set; }

        /// <summary>
        ///   SNMPv3設定
        /// </summary>
        [DataMember(Name = "snmpv3Settings")]
        public SNMPv3Settings SNMPv3Settings { get; set; }
    }

    /// <summary>
    /// Each Default or current member starts with the same culture-derived value as its Initial
    /// counterpart in the DefaultSettings region. Nothing in this class changes either copy
    /// afterward.
    /// </summary>
    [DataContract]
    public class CommonForms
    {
        /// <summary>
        /// Reads CultureInfo.CurrentCulture, so the same code gives different defaults on threads
        /// or machines with different cultures.
        /// </summary>
        public CommonForms()
        {
            // Only a list separator of exactly ";" sets both separator members to 1. Any other
            // separator, such as ",", sets them to 0.
            if (CultureInfo.CurrentCulture.TextInfo.ListSeparator == ";")
            {
                this.DefaultDataSeparator = 1;
                this.InitialDataSeparator = 1;
            }
            else
            {
                this.DefaultDataSeparator = 0;
                this.InitialDataSeparator = 0;
            }

            // Matches the culture name exactly. Only en-US and en-CA set paper, unit and their
            // initial copies to 1. Every other culture gets 0, including other English ones such
            // as en-GB and the neutral en.
            if (CultureInfo.CurrentCulture.Name == "en-US" || CultureInfo.CurrentCulture.Name == "en-CA")
            {
                this.PaperSizeDescription = 1;
                this.IsMetric = 1;
                this.InitialPaperSizeDescription = 1;
                this.InitialUnit = 1;
            }
            else
            {
                this.PaperSizeDescription = 0;
                this.IsMetric = 0;
                this.InitialPaperSizeDescription = 0;
                this.InitialUnit = 0;
            }

            // Language starts as the literal "auto". The date and time format members below start
            // as empty strings rather than null, so string operations on them need no null check
            // on a new instance.
            this.Language = "auto";
            this.DateTimeCultureName = string.Empty;
            this.CalendarName = string.Empty;
            this.CalendarType = string.Empty;
            this.ShortDatePattern = string.Empty;
            this.ShortTimePattern = string.Empty;
            this.DateSeparator = string.Empty;
            this.AMDesignator = string.Empty;
            this.PMDesignator = string.Empty;
        }

        /// <summary>
        ///     区切り文字
        /// </summary>
        [DataMember(Name = "defaultDataSeparator")]
        public int DefaultDataSeparator { get; set; }

        /// <summary>
        ///     用紙
        /// </summary>
        [DataMember(Name = "paperSizeDescription")]
        public int PaperSizeDescription { get; set; }

        /// <summary>
        ///     単位系
        /// </summary>
        [DataMember(Name = "isMetric")]
        public int IsMetric { get; set; }

        #region DefaultSettings

        /// <summary>
        ///     区切り文字
        /// </summary>
        [DataMember(Name = "initialDataSeparator")]
        public int InitialDataSeparator { get; set; }

        /// <summary>
        ///     用紙
        /// </summary>
        [DataMember(Name = "initialPaperSizeDescription")]
        public int InitialPaperSizeDescription { get; set; }

        /// <summary>
        ///     単位系
        /// </summary>
        [DataMember(Name = "initialUnit")]
        public int InitialUnit { get; set; }

        #endregion

        /// <summary>
        ///     言語
        /// </summary>
        [DataMember(Name = "language")]
        public string Language { get; set; }

        /// <summary>
        ///     カルチャ名
        /// </summary>
        [DataMember(Name = "dateTimeCultureName")]
        public string DateTimeCultureName { get; set; }

        /// <summary>
        ///     カレンダー名
        /// </summary>
        [DataMember(Name = "calendarName")]
        public string CalendarName { get; set; }

        /// <summary>
        ///     カレンダー種別 : グレゴリオ or 和暦
        /// </summary>
        [DataMember(Name = "calendarType")]
        public string CalendarType { get; set; }

        /// <summary>
        ///     短い日付書式
        /// </summary>
        [DataMember(Name = "shortDatePattern")]
        public string ShortDatePattern { get; set; }

        /// <summary>
        ///     短い時刻書式
        /// </summary>
        [DataMember(Name = "shortTimePattern")]
        public string ShortTimePattern { get; set; }

        /// <summary>
        ///     日付区切り文字
        /// </summary>
        [DataMember(Name = "dateSeparator")]
        public string DateSeparator { get; set; }

        /// <summary>
        ///     AM表示
        /// </summary>
        [DataMember(Name = "amDesignator")]
        public string AMDesignator { get; set; }

        /// <summary>
        ///     PM表示
        /// </summary>
        [DataMember(Name = "pmDesignator")]
        public string PMDesignator { get; set; }
    }

    /// <summary>
    ///     表示設定
    /// </summary>
    [DataContract]
    public class ViewSetting
    {
        /// <summary>
        /// DefaultView starts as the string "0" and ViewOrder as an empty array, so neither is null
        /// on a new instance.
        /// </summary>
        public ViewSetting()
        {
            this.DefaultView = "0";
            List<string> viewOrder = new List<string>();
            this.ViewOrder = viewOrder.ToArray();
        }

        [DataMember(Name = "defaultView")]
        public string DefaultView { get; set; }

        /// <summary>
        ///     ビューの順序
        /// </summary>
        [DataMember(Name = "viewOrder")]
        public string[] ViewOrder { get; set; }
    }

    /// <summary>
    /// ワンクリックメニュー詳細設定
    /// </summary>
    [DataContract]
    public class DetailSetting
    {
        /// <summary>
        /// The three flag-like integers start at 0, so nothing is enabled by default.
        /// </summary>
        public DetailSetting()
        {
            this.CollectAtBoot = 0;
            // 60000 in the millisecond unit named by the property's comment is one minute.
            this.WaitTime = 60000;
            this.BatchSettings = 0;
            this.DeviceExtended = 0;
        }

        /// <summary>
        /// 起動時の自動情報収集の有無
        /// </summary>
        [DataMember(Name = "collectAtBoot")]
        public int CollectAtBoot { get; set; }

        /// <summary>
        /// 待機時間（起動時の自動情報収集の待機時間）（m秒）
        /// </summary>
        [DataMember(Name = "waitTime")]
        public int WaitTime { get; set; }

        /// <summary>
        /// 一括設定を行うか
        /// </summary>
        [DataMember(Name = "batchSettings")]
        public int BatchSettings { get; set; }

        /// <summary>
        /// 装置情報の詳細データ取得の有無
        /// </summary>
        [DataMember(Name = "deviceExtended")]
        public int DeviceExtended { get; set; }
    }
}
