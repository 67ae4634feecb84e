/*
 * Builds the view state for a wizard that loads job-log entries through the shared client, shows
 * them as a checkable list sorted by entry type, and steps through one page per entry type before
 * a final confirmation page. PageIndex is the state shared by everything: GetJobHistory sets the
 * Has flags, NextPageIndex and BackPageIndex move PageIndex while skipping pages whose flag is
 * false, and the UpdatePage command then rewrites the titles, description and button states for
 * the new index. PageIndex raises no change notification, so the view only refreshes after
 * UpdatePage runs. GetJobHistory must succeed before navigation for any type page to be reachable.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ElnoVan.Common;
using ElnoVan.Model;
using Mivolix.EDAdmin.ComLib.IF;
using ElnoVan.Properties;

namespace ElnoVan.ViewModel.Option
{
    /// <summary>
    /// Per-page grid settings, the Has flags and the cached caution text all live on the instance,
    /// so one instance serves one pass through the wizard.
    /// </summary>
    class DeletePersonalInformationViewModel : ViewModelBase
    {
        /// <summary>
        /// The pages of the wizard by PageIndex (0 is the caution page).
        /// </summary>
        public enum ProcessMode
        {
            SelectUserID = 1,
            SelectMailAddress = 2,
            SelectFAXNumber = 3,
            SelectFolderPath = 4,
            Comfirmation = 5,
        }

        /// <summary>
        /// Replaced wholesale by GetJobHistory through the JobHistoryInformations setter, so
        /// bindings see a new collection rather than individual inserts.
        /// </summary>
        ObservableCollection<JobHistoryInformation> m_jobHistoryInformations = new ObservableCollection<JobHistoryInformation>();
        /// <summary>
        /// Set only after a successful fetch, so a failed or empty-client call leaves it false and
        /// a later GetJobHistory call tries again.
        /// </summary>
        private bool isJobHistoryAcquired = false;

        /// <summary>
        /// One saved grid layout per list page; CarrentDataGridUserSettings picks among these four
        /// by PageIndex.
        /// </summary>
        private Xceed.Wpf.DataGrid.Settings.SettingsRepository m_userIDSetting = null;
        private Xceed.Wpf.DataGrid.Settings.SettingsRepository m_mailSetting = null;
        private Xceed.Wpf.DataGrid.Settings.SettingsRepository m_faxSetting = null;
        private Xceed.Wpf.DataGrid.Settings.SettingsRepository m_folderPath = null;
        /// <summary>
        /// These are public fields with no change notification; they default to true but the
        /// constructor clears all four, so they stay false until GetJobHistory succeeds.
        /// </summary>
        public bool HasUserID = true;
        public bool HasMailAddress = true;
        public bool HasFAXNumber = true;
        public bool HasFolderPath = true;

        /// <summary>
        /// Placeholder {4} receives ExampleFormat as literal text, so the result of the first
        /// format still contains {0}–{21} for a second pass.
        /// </summary>
        private const string CautionFormat ="- {0}\r\n- {1}\r\n- {2}\r\n- {3}\r\n\r\n{4}\r\n";
        private string cautionText = "";
        /// <summary>
        /// {0}–{5} are field labels shared by both sections, {7} and {8} head the two sections,
        /// {9}–{14} and {15}–{20} are the values shown in each, and {21} is the top heading.
        /// </summary>
        private const string ExampleFormat = "<{21}>\r\n[{7}]\r\n" +
                                             " {0}:{9}\r\n" +
                                             " {1}:{10}\r\n" +
                                             " {2}:{11}\r\n" +
                                             " {3}:{12}\r\n" +
                                             " {4}:{13}\r\n" +
                                             " {5}:{14}\r\n" +
                                             "[{8}]\r\n" +
                                             " {0}:{15}\r\n" +
                                             " {1}:{16}\r\n" +
                                             " {2}:{17}\r\n" +
                                             " {3}:{18}\r\n" +
                                             " {4}:{19}\r\n" +
                                             " {5}:{20}\r\n";

        private const string ReplaceString = "modified by system YYYY-MM-DD HH:mm:ss C";
        /// <summary>
        /// The {0} slot is filled with a small number per field, giving each replaced value a
        /// distinct suffix in the example.
        /// </summary>
        private const string ModifiedString = "modified by system 2018-04-02 14:00:00 {0}";

        private string pageTitle = "";
        private string groupHeader = "";
        private string pageDescription = "";

        private bool isPersonalInformationListDisplayed = false;
        private bool isEnableBackButton = false;
        private bool isEnableNextButton = false;
        private bool isEnableFinishButton = false;
        private ICommand _UpdatePage;

        public DeletePersonalInformationViewModel() : base()
        {
            // Page 0 is the caution page, so the initial state mirrors the PageIndex == 0 branch
            // of ExecuteUpdatePage.
            PageIndex = 0;
            PageTitle = Properties.Resources.Index2368;
            GroupHeader = Properties.Resources.Index2151;

            PageDescription = CreateCautionText();

            IsPersonalInformationListDisplayed = false;
            IsEnableBackButton = false;
            IsEnableNextButton = true;
            IsEnableFinishButton = false;

            // With all flags false, NextPageIndex from page 0 falls through every type page
            // straight to the confirmation page until GetJobHistory sets them.
            HasUserID = false;
            HasMailAddress = false;
            HasFAXNumber = false;
            HasFolderPath = false;
        }

        /// <summary>
        /// 注意書きの作成
        /// </summary>
        /// <returns>注意書き</returns>
        private string CreateCautionText()
        {
            // First pass: the four resource strings become bullet lines and ExampleFormat is
            // appended unexpanded. Because the result is formatted again, any brace in those four
            // resources would be read as a placeholder by the second string.Format and could throw
            // FormatException.
            cautionText = string.Format(CautionFormat,
              Properties.Resources.Index2369,
              Properties.Resources.Index2370,
              Properties.Resources.Index2371,
              Properties.Resources.Index2870,
              ExampleFormat);

            // Second pass fills the example: arguments are matched by position, so the order below
            // must stay aligned with the indices in ExampleFormat.
            cautionText = string.Format(cautionText,
              Properties.Resources.r_UserID,
              Properties.Resources.LA_SCANTOFOLDER_USER,
              Properties.Resources.r_PrtJobName,
              Properties.Resources.LA_USER_MAILADDRESS,
              Properties.Resources.FAX_RECV_BLOCKNUM,
              Properties.Resources.COMMON_CONTACT_FOLDERPATH,
              ReplaceString,
              Properties.Resources.Index2373,
              Properties.Resources.Index2374,
              "000001",
              "user1",
              "document title",
              "user_email_address@mail.com",
              "0123-456-7890",
              "\\\\192.168.1.1\\user",
              string.Format(ModifiedString, 1),
              string.Format(ModifiedString, 1),
              string.Format(ModifiedString, 1),
              string.Format(ModifiedString, 2),
              string.Format(ModifiedString, 3),
              string.Format(ModifiedString, 4),
              Properties.Resources.Index2393
              );

            // The text is also kept in cautionText so ExecuteUpdatePage can restore page 0 without
            // rebuilding it.
            return cautionText;
        }

        public bool IsJobHistoryAquired
        {
            get
            {
                return isJobHistoryAcquired;
            }
        }

        /// <summary>
        /// 削除対象の履歴情報の取得
        /// </summary>
        public void GetJobHistory()
        {
            // Returns early after one successful fetch, which preserves the user's check marks if
            // the wizard revisits this call.
            if (isJobHistoryAcquired == true)
            {
                return;
            }

            var client = ElnoVan.Common.EDAComClient.GetInstance();

            if (client != null)
            {
                int count = 0;
                ResultCode result = ResultCode.RESULT_OK;
                int type = 15;
                // The client fills result and count through the ref parameters; only result and a
                // non-null list are checked below, count is not used.
                var data = client.GetJobLogSpecifiedDataList(type, ref result, ref count);

                if (result == ResultCode.RESULT_OK &&
                    data != null)
                {
                    // Each entry starts unchecked; SrcString becomes the displayed text and Type
                    // is kept for sorting and for the Has flags.
                    var jobHistoryList = new ObservableCollection<JobHistoryInformation>();
                    foreach (var info in data)
                    {
                        jobHistoryList.Add(new JobHistoryInformation() { Info = info.SrcString ,IsChecked = false ,Type = info.Type });
                    }

                    // Sorting by Type then Info groups entries by type; e.g. types 4, 1, 1 with
                    // texts "b", "z", "a" come out as (1,"a"), (1,"z"), (4,"b").
                    JobHistoryInformations = new ObservableCollection<JobHistoryInformation>(jobHistoryList.OrderBy(x => x.Type).ThenBy(x => x.Info));
                    isJobHistoryAcquired = true;

                    // Each flag becomes true only when at least one entry carries that exact Type
                    // value; entries with other Type values still appear in the list but open no
                    // page of their own.
                    HasUserID = data.FirstOrDefault(x => x.Type == 1) != null;
                    HasMailAddress = data.FirstOrDefault(x => x.Type == 2) != null;
                    HasFAXNumber = data.FirstOrDefault(x => x.Type == 4) != null;
                    HasFolderPath = data.FirstOrDefault(x => x.Type == 8) != null;
                }
            }
        }

        /// <summary>
        /// DataGridの設定情報
        /// </summary>
        public Xceed.Wpf.DataGrid.Settings.SettingsRepository CarrentDataGridUserSettings
        {
            get
            {
                // Pages 1–4 each have their own layout; on page 0 and the confirmation page the
                // getter returns null and the setter below discards the value.
                if (PageIndex == 1)
                {
                    return m_userIDSetting;
                }
                else if (PageIndex == 2)
                {
                    return m_mailSetting;
                }
                else if (PageIndex == 3)
                {
                    return m_faxSetting;
                }
                else if (PageIndex == 4)
                {
                    return m_folderPath;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (PageIndex == 1)
                {
                    m_userIDSetting = value;
                }
                else if (PageIndex == 2)
                {
                    m_mailSetting = value;
                }
                else if(PageIndex == 3)
                {
                    m_faxSetting = value;
                }
                else if (PageIndex == 4)
                {
                    m_folderPath = value;
                }
            }
        }

        /// <summary>
        /// 履歴一覧情報
        /// </summary>
        public ObservableCollection<JobHistoryInformation> JobHistoryInformations
        {
            get
            {
                return m_jobHistoryInformations;
            }
            // Raises the notification even when the same instance is assigned again.
            set
            {
                m_jobHistoryInformations = value;
                RaisePropertyChanged("JobHistoryInformations");
            }
        }

        /// <summary>
        /// ページ番号
        /// </summary>
        public int PageIndex
        {
            // Plain auto-property: changing it notifies nothing, so callers must run UpdatePage
            // afterwards for the view to follow.
            get;
            set;
        }

        /// <summary>
        /// ページタイトル
        /// </summary>
        public string PageTitle
        {
            get
            {
                return this.pageTitle;
            }
            set
            {
                this.pageTitle = value;
                RaisePropertyChanged("PageTitle");
            }
        }

        /// <summary>
        /// グループボックスタイトル
        /// </summary>
        public string GroupHeader
        {
            get
            {
                return this.groupHeader;
            }
            set
            {
                this.groupHeader = value;
                RaisePropertyChanged("GroupHeader");
            }
        }

        /// <summary>
        /// ページ説明
        /// </summary>
        public string PageDescription
        {
            get
            {
                return this.pageDescription;
            }
            set
            {
                this.pageDescription = value;
                RaisePropertyChanged("PageDescription");
            }
        }

        /// <summary>
        /// 個人情報一覧表示可否
        /// </summary>
        public bool IsPersonalInformationListDisplayed
        {
            get
            {
                return this.isPersonalInformationListDisplayed;
            }
            set
            {
                this.isPersonalInformationListDisplayed = value;
                RaisePropertyChanged("IsPersonalInformationListDisplayed");
            }
        }

        /// <summary>
        /// 前へボタン可否
        /// </summary>
        public bool IsEnableBackButton
        {
            get
            {
                return this.isEnableBackButton;
            }
            set
            {
                this.isEnableBackButton = value;
                RaisePropertyChanged("IsEnableBackButton");
            }
        }

        /// <summary>
        /// 次へボタン可否
        /// </summary>
        public bool IsEnableNextButton
        {
            get
            {
                return this.isEnableNextButton;
            }
            set
            {
                this.isEnableNextButton = value;
                RaisePropertyChanged("IsEnableNextButton");
            }
        }

        /// <summary>
        /// 完了ボタン可否
        /// </summary>
        public bool IsEnableFinishButton
        {
            get
            {
                return this.isEnableFinishButton;
            }
            set
            {
                this.isEnableFinishButton = value;
                RaisePropertyChanged("IsEnableFinishButton");
            }
        }

        /// <summary>
        /// ページ番号の設定(前へ）
        /// </summary>
        public void BackPageIndex()
        {
            // The ifs are sequential, not else-if, so after a decrement control falls into the
            // next block whenever the page just reached has no entries. Example: on page 5 with
            // only HasUserID true, 5→4→3→2→1 and it stops at 1.
            if (PageIndex == 5)
            {
                PageIndex--;
                if (HasFolderPath)
                {
                    return;
                }
            }
            if (PageIndex == 4)
            {
                PageIndex--;
                if (HasFAXNumber)
                {
                    return;
                }
            }
            if (PageIndex == 3)
            {
                PageIndex--;
                if (HasMailAddress)
                {
                    return;
                }
            }
            if (PageIndex == 2)
            {
                PageIndex--;
                if (HasUserID)
                {
                    return;
                }
            }
            // Page 0 has no flag, so reaching page 1 by falling through always continues to the
            // caution page.
            if (PageIndex == 1)
            {
                PageIndex--;
                return;
            }
            // On page 0 no block matches and PageIndex stays 0.
            return;
        }

        public void NextPageIndex()
        {
            // Mirror of BackPageIndex: each increment falls through to the next block when the
            // page reached has no entries. Example: from page 0 with HasUserID false and
            // HasMailAddress true, 0→1→2 and it returns at 2.
            if (PageIndex == 0)
            {
                PageIndex++;
                if (HasUserID)
                {
                    return;
                }
            }
            if (PageIndex == 1)
            {
                PageIndex++;
                if (HasMailAddress)
                {
                    return;
                }
            }
            if (PageIndex == 2)
            {
                PageIndex++;
                if (HasFAXNumber)
                {
                    return;
                }
            }
            if (PageIndex == 3)
            {
                PageIndex++;
                if (HasFolderPath)
                {
                    return;
                }
            }
            // The confirmation page is always reachable, so reaching page 4 by falling through
            // always continues to page 5; on page 5 nothing matches and PageIndex stays 5.
            if (PageIndex == 4)
            {
                PageIndex++;
                return;
            }
            return;
        }

        public ICommand UpdatePage
        {
            get
            {
                // Created lazily once and reused, so every binding gets the same command instance;
                // the command parameter is ignored.
                if (_UpdatePage == null)
                    _UpdatePage = new RelayCommand(parameter => ExecuteUpdatePage());
                return _UpdatePage;
            }
        }

        /// <summary>
        /// Reads only PageIndex, so it must run after NextPageIndex or BackPageIndex; an index
        /// outside 0–5 leaves every property unchanged.
        /// </summary>
        private void ExecuteUpdatePage()
        {
            if (PageIndex == 0)
            {
                // Hiding the list and disabling Back matches the constructor's initial state for
                // the caution page.
                IsPersonalInformationListDisplayed = false;
                IsEnableBackButton = false;
                IsEnableNextButton = true;
                IsEnableFinishButton = false;
                PageTitle = Properties.Resources.Index2368;
                GroupHeader = Properties.Resources.Index2151;
                PageDescription = cautionText;
            }
            else if(PageIndex == 1)
            {
                IsPersonalInformationListDisplayed = true;
                IsEnableBackButton = true;
                IsEnableNextButton = true;
                IsEnableFinishButton = false;
                // Index2377 and Index2378 are format strings taking the field label as {0}; pages
                // 1–4 differ only in that label and in the description resource.
                PageTitle = string.Format(Properties.Resources.Index2377, Properties.Resources.r_UserID);
                GroupHeader = string.Format(Properties.Resources.Index2378, Properties.Resources.r_UserID);
                // string.Format with no arguments still parses the resource, so a stray brace in
                // it would throw here.
                PageDescription = string.Format(Properties.Resources.Index2379) +
                    "\r\n" + string.Format(Properties.Resources.Index2380, Properties.Resources.r_UserID);
            }
            else if (PageIndex == 2)
            {
                IsPersonalInformationListDisplayed = true;
                IsEnableBackButton = true;
                IsEnableNextButton = true;
                IsEnableFinishButton = false;
                PageTitle = string.Format(Properties.Resources.Index2377, Properties.Resources.LA_USER_MAILADDRESS);
                GroupHeader = string.Format(Properties.Resources.Index2378, Properties.Resources.LA_USER_MAILADDRESS);
                PageDescription = string.Format(Properties.Resources.Index2394) +
                    "\r\n";
            }
            else if (PageIndex == 3)
            {
                IsPersonalInformationListDisplayed = true;
                IsEnableBackButton = true;
                IsEnableNextButton = true;
                IsEnableFinishButton = false;
                PageTitle = string.Format(Properties.Resources.Index2377, Properties.Resources.FAX_RECV_BLOCKNUM);
                GroupHeader = string.Format(Properties.Resources.Index2378, Properties.Resources.FAX_RECV_BLOCKNUM);
                PageDescription = string.Format(Properties.Resources.Index2395) +
                    "\r\n";
            }
            else if (PageIndex == 4)
            {
                IsPersonalInformationListDisplayed = true;
                IsEnableBackButton = true;
                IsEnableNextButton = true;
                IsEnableFinishButton = false;
                PageTitle = string.Format(Properties.Resources.Index2377, Properties.Resources.COMMON_CONTACT_FOLDERPATH);
                GroupHeader = string.Format(Properties.Resources.Index2378, Properties.Resources.COMMON_CONTACT_FOLDERPATH);
                PageDescription = string.Format(Properties.Resources.Index2869) +
                    "\r\n";
            }
            else if (PageIndex == 5)
            {
                IsPersonalInformationListDisplayed = true;
                IsEnableBackButton = true;
                IsEnableNextButton = false;
                // Finish is enabled only when at least one entry in the whole list is checked,
                // across all types. This branch never sets it to false, so without a checked entry
                // it keeps the value from the previous page, which pages 0–4 always set to false.
                if (JobHistoryInformations.FirstOrDefault(x => x.IsChecked) != null)
                {
                    IsEnableFinishButton = true;
                }
                PageTitle = Properties.Resources.Index1012;
                GroupHeader = Properties.Resources.Index2381;
                // The confirmation page keeps the list visible but shows no description text, only
                // a line break.
                PageDescription = "\r\n";
            }
        }
    }
}
