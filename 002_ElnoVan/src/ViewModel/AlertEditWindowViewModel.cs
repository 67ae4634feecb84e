/*
 * Backs the alert edit window by wrapping one AlertData and exposing its fields as bindable
 * properties that write straight through to it and raise change notifications. The constructor
 * chooses a fresh or a rebuilt AlertData from the edit mode, then fills two parallel lists from
 * AlertIntervalDict and selects the entry matching the stored interval. The window calls the
 * Validate methods to check the body size, the address list and the SMTP settings, then calls
 * Commit to trim the name, save through AlertDataManager and record the addresses in the mail
 * history. ValidateMailAddress rewrites MailTo as a side effect, so the saved text depends on
 * whether it ran before Commit.
 */
using Mivolix.EDAdmin.ComLib.Dto.Alert;
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AlertData = ElnoVan.Data.AlertData;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Alertウィンドウのビューモデル
    /// </summary>
    public class AlertEditWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Limit in UTF-8 bytes, not characters, as ValidateMailBody measures it.
        /// </summary>
        public int MailBodyMax { get { return 65536; } }
        public int MailSubjectMax { get { return 256; } }
        public int MainAddressMax { get { return 32767; } }
        public int AlertNameMax { get { return 1024; } }

        /// <summary>このウインドウで利用しているデータマネージャ</summary>
        public AlertDataManager DataManager { get { return AlertDataManager.Instance; } }

        /// <summary>ウィンドウの編集モード</summary>
        public AlertEditMode Mode { get; private set; }

        /// <summary>
        /// Never replaced after the constructor, so every property below reads and writes this one
        /// instance.
        /// </summary>
        private AlertData _AlertData;

        //===========================================================================
        // ウインドウが参照するプロパティ群

        /// <summary>タイトル</summary>
        public string Name
        {
            // Each property here passes through to _AlertData and raises notification under its
            // own name.
            get { return _AlertData.Name; }
            set
            {
                _AlertData.Name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>通知種類</summary>
        public AlertType Type
        {
            get { return _AlertData.Type; }
            set
            {
                _AlertData.Type = value;
                RaisePropertyChanged("Type");
            }
        }

        /// <summary>通知種類名</summary>
        public string TypeName
        {
            get { return _AlertData.TypeName; }
            set
            {
                _AlertData.TypeName = value;
                RaisePropertyChanged("TypeName");
            }
        }

        /// <summary>通知先メールアドレスリスト</summary>
        public string MailTo
        {
            get { return _AlertData.MailTo; }
            set
            {
                _AlertData.MailTo = value;
                RaisePropertyChanged("MailTo");
            }
        }

        /// <summary>件名</summary>
        public string MailSubject
        {
            get { return _AlertData.MailSubject; }
            set
            {
                _AlertData.MailSubject = value;
                RaisePropertyChanged("MailSubject");
            }
        }

        /// <summary>本文</summary>
        public string MailBody
        {
            get { return _AlertData.MailBody; }
            set
            {
                _AlertData.MailBody = value;
                RaisePropertyChanged("MailBody");
            }
        }

        /// <summary>通知種類リスト(GUI用)</summary>
        public List<string> AlertTypeList { get { return m_alertTypeList; } }
        /// <summary>
        /// Built once per view model instance from resource strings in a fixed order of fourteen
        /// entries.
        /// </summary>
        private List<string> m_alertTypeList = new List<string>(){
            Resources.Index289,
            Resources.Index290,
            Resources.Index291,
            Resources.Index292,
            Resources.Index1901,
            Resources.Index2288,
            Resources.Index293,
            Resources.Index2396,
            Resources.Index2397,
            Resources.Index2398,
            Resources.Index2399,
            Resources.Index2400,
            Resources.Index2465,
            Resources.Index1382,
        };

        /// <summary>アラート監視間隔</summary>
        public int AlertInterval
        {
            // Raises no change notification; the constructor and AlertIntervalSelectedIndex are
            // the only places in this class that change it.
            get { return _AlertData.AlertInterval; }
            set { _AlertData.AlertInterval = value; }
        }

        /// <summary>
        /// Static and shared by every instance; its entry order fixes the order of both GUI
        /// interval lists and makes the first entry, -1, the fallback selection.
        /// </summary>
        public static Dictionary<int, string> AlertIntervalDict = new Dictionary<int, string>
        {
            {-1, Resources.Index1953},
            {300000, Resources.Index1786},
            {600000, Resources.Index1787},
            {1800000, Resources.Index1788},
            {3600000, Resources.Index1789},
            {10800000, Resources.Index1790},
            {21600000, Resources.Index1791},
            {43200000, Resources.Index1792},
            {86400000, Resources.Index1793},
            {172800000, Resources.Index1794},
            {259200000, Resources.Index1795},
            {345600000, Resources.Index1796},
            {432000000, Resources.Index1797},
            {604800000, Resources.Index1798},
            {-2, Resources.Index2228},
        };

        /// <summary>アラート監視間隔選択インデックス</summary>
        public int AlertIntervalSelectedIndex
        {
            get { return m_alertIntervalSelectedIndex; }
            set
            {
                m_alertIntervalSelectedIndex = value;
                // Indexes the time list directly, so any value outside 0..Count-1 (such as -1 from
                // a cleared selection) throws ArgumentOutOfRangeException before the notification
                // below is raised.
                AlertInterval = AlertIntervalTimeList[value];
                RaisePropertyChanged("AlertIntervalSelectedIndex");
            }
        }
        private int m_alertIntervalSelectedIndex = 0;

        /// <summary>アラート監視間隔時間リスト</summary>
        public List<int> AlertIntervalTimeList
        {
            get { return m_alertIntervalTimeList; }
            set { m_alertIntervalTimeList = value; }
        } 
        private List<int> m_alertIntervalTimeList = new List<int>();

        /// <summary>アラート監視間隔GUI用リスト</summary>
        public List<string> AlertIntervalStringList
        {
            get { return m_alertIntervalStringList; }
            set { m_alertIntervalStringList = value; }
        } 
        private List<string> m_alertIntervalStringList = new List<string>();

        /// <summary>
        /// コンストラクタ。編集対象となるデータを指定する。
        /// </summary>
        /// <param name="mode">ウインドウの編集モード</param>
        /// <param name="data">編集対象のデータ</param>
        public AlertEditWindowViewModel(AlertEditMode mode, AlertData data)
        {
            // New starts from AlertData(null); Edit builds a new AlertData from data, so edits go
            // to that new object rather than to the reference passed in.
            Mode = mode;

            switch (Mode)
            {
                case AlertEditMode.New:
                    _AlertData = new AlertData(null);
                    break;

                case AlertEditMode.Edit:
                    _AlertData = new AlertData(data);
                    break;
            }

            // Dictionary Keys and Values enumerate in matching order, so position i in both lists
            // describes the same entry.
            m_alertIntervalTimeList = AlertIntervalDict.Keys.ToList();
            m_alertIntervalStringList = AlertIntervalDict.Values.ToList();
            var i = 0;
            var time = _AlertData.AlertInterval;
            // Example: a stored interval of 600000 matches position 2, so index 2 is selected and
            // the setter writes 600000 back unchanged.
            for (i = 0; i < m_alertIntervalTimeList.Count; i++)
            {
                if (m_alertIntervalTimeList[i] == time)
                {
                    AlertIntervalSelectedIndex = i; break;
                }
            }
            // Reached only when no key matched; e.g. a stored 1000 selects index 0, and the setter
            // then overwrites AlertInterval with -1.
            if (i >= m_alertIntervalTimeList.Count)
            {
                AlertIntervalSelectedIndex = 0;
            }
        }

        /// <summary>
        /// 編集内容をデータベースへ保存する
        /// </summary>
        /// <returns>処理結果</returns>
        public bool Commit(ref ulong newId)
        {
            switch (Mode)
            {
                case AlertEditMode.New:
                    // Resetting Id before saving marks the record as new for DBSaveAlertData,
                    // whatever Id the data held.
                    _AlertData.Id = 0;
                    break;

                case AlertEditMode.Edit:
                    break;
            }

            // Throws if Name is null, because Trim is called on it directly.
            _AlertData.Name = _AlertData.Name.Trim();

            bool ret = DataManager.DBSaveAlertData(_AlertData);
            // Runs whether or not the save succeeded, so addresses enter the mail history even
            // when ret is false.
            BindDataManager.Instance.MailHistory.AddNewAddress(_AlertData.MailTo, true);

            // ID = 0の場合は新規登録→新ID取得
            newId = _AlertData.Id;

            return ret;
        }

        /// <summary>
        /// 本文が最大値を超えていないかチェックする
        /// </summary>
        /// <returns>正常時true / 異常時false</returns>
        public bool ValidateMailBody()
        {
            
            // GetByteCount throws on a null body. Example: 65536 bytes passes, 65537 fails; text
            // of three-byte UTF-8 characters passes up to 21845 characters.
            if (MailBodyMax < Encoding.GetEncoding("utf-8").GetByteCount(_AlertData.MailBody))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// メールアドレスを検証
        /// </summary>
        /// <returns>正常時true / 異常時false</returns>
        public bool ValidateMailAddress()
        {
            // Display names are stripped first, so only the bare addresses are validated and later
            // written back.
            var mailAddressList = MailAddressUtility.RemoveDisplayName(MailAddressUtility.Split(_AlertData.MailTo));
            // Returns on the first invalid non-empty address, leaving MailTo unchanged.
            foreach (var mailAddress in mailAddressList)
            {
                //未入力の場合OK
                if (mailAddress == "")
                    continue;

                //表示名付きメールアドレスからアドレスを抽出するところでもチェックしているが、念のためもう一度チェック。
                if (!MailAddressUtility.IsValidEmail(mailAddress))
                    return false;
            }

            // Writes the field directly, bypassing the MailTo setter, so no change notification is
            // raised for the rewritten list.
            _AlertData.MailTo = MailAddressUtility.Concatnate(mailAddressList);

            // A list with no usable addresses fails here even though every entry passed the loop
            // above.
            if (_AlertData.MailTo.Length == 0)  //空か
                return false;

            return true;
        }

        /// <summary>
        /// メールサーバ設定の検証
        /// </summary>
        /// <returns>正常時true / 異常時false</returns>
        public bool ValidateMailServerSetting()
        {
            var optionSettings = OptionSettings.GetInstance();
            // An empty host name returns false without attempting any connection.
            if (!Argument.IsNullOrEmpty(optionSettings.SMTPSetting.SMTPHostName))
            {
                // The security method is passed only when SecureSMTP is 1; otherwise -1 is passed
                // in its place.
                return ConnectionHelper.TestSMTPHost(optionSettings.SMTPSetting.SMTPHostName,
                    optionSettings.SMTPSetting.SMTPPortNumber,
                    (optionSettings.SMTPSetting.SecureSMTP == 1)
                        ? optionSettings.SMTPSetting.SecSMTPMethod
                        : -1);
            }
            return false;
        }


        /// <summary>
        /// 送信元メールサーバ設定の検証
        /// </summary>
        /// <returns>正常時true / 異常時false</returns>
        public bool ValidateMailServiceSetting()
        {
            var optionSettings = OptionSettings.GetInstance();
            // The || chain short-circuits, so the connection test runs only when host, source
            // address and login expiration are all set, and it always passes 0 as the third
            // argument.
            return !(
                       Argument.IsNullOrEmpty(optionSettings.SMTPSetting.SvcSMTPHostName)
                       || Argument.IsNullOrEmpty(optionSettings.SMTPSetting.SvcSrcMailAddr)
                       || Argument.IsNullOrEmpty(optionSettings.SMTPSetting.SvcLogInExpiration)
                         ) && ConnectionHelper.TestSMTPHost(optionSettings.SMTPSetting.SvcSMTPHostName,
                                                            optionSettings.SMTPSetting.SvcSMTPPortNumber, 0);
        }
    }
}
