/*
 * Drives the firmware-loading dialog of the schedule editor. For the devices in
 * CreateFWUpScheduleViewModel.Data.ScheduledDeviceList it decides which firmware to use: data
 * already recorded on the parent view model, a package downloaded, unpacked and encrypted from the
 * update server, or a locally supplied custom file. It writes the outcome back onto each device
 * entry. Progress lives in static counters guarded by two locks and is exposed through two
 * properties announced with RaisePropertyChanged. LoadFirmware takes the answer of
 * IsUseSchduledFirmware wrapped in a task; the license text is built afterwards, and FWLoadClose
 * disposes the cancellation source and moves the wizard on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading; 
using System.Threading.Tasks;
using Mivolix.EDAdmin.ComLib.Dto;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using Mivolix.EDAdmin.ComLib.IF;
using Mivolix.EDAdmin.ComLib;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ElnoVan.Common;
using ElnoVan.Common.Update;
using System.Text.RegularExpressions;
using System.Security;
using System.Net;
using ElnoVan.Model;
using System.Globalization;
using log4net;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// ファームウェア更新読込中画面のViewModel
    /// </summary>
    public class FWUpdateLoadViewModel : ViewModelBase
    {
        /// <summary>
        /// プリンターファーム用トークン
        /// </summary>
        public const string MIVOLIX_TOKEN = "MIVOLIX ";

        /// <summary>
        /// バージョン比較に用いる末尾の文字数
        /// </summary>
        private const int FW_EXTRACT_VERSION_LENGTH = 4;
                
        /// <summary>
        /// キャンセルトークンの取得
        /// </summary>
        private CancellationTokenSource m_Cts;

        /// <summary>
        /// ファームウェア読込中画面のVIEW
        /// </summary>
        public ElnoVan.View.FWUpdateLoad View { get; set; }

        /// <summary>
        /// 読込中の画面を操作するためのキャンセルトークン
        /// </summary>
        public CancellationTokenSource FWLoadCancell
        {
            // This is the same source the constructor hands to
            // CreateFWUpScheduleViewModel.FWCancellationToken; it is null once FWLoadClose has
            // run.
            get { return m_Cts; }
        }

        /// <summary>
        /// 現在のファームウェア取得状況と比較するためのロックオブジェクト
        /// </summary>
        private static object m_lockLoadedFileCount = new object();

        /// <summary>
        /// ファームウェアファイル総数用のロックオブジェクト
        /// </summary>
        private static object m_lockTotalFileCount = new object();

        /// <summary>
        /// １ファームウェアファイル内の取得状況用のロックオブジェクト
        /// </summary>
        private static object m_lockProgressInFile = new object();

        /// <summary>
        /// 現在のファームウェア取得状況
        /// </summary>
        private static int m_loadedFileCount = 0;
        /// <summary>
        /// The count is static, so all instances and the loading code share one value; the
        /// constructor resets it to 0 for each new dialog.
        /// </summary>
        public static int LoadedFileCount
        {
            get { lock (m_lockLoadedFileCount) { return m_loadedFileCount; } }
            set { lock (m_lockLoadedFileCount) { m_loadedFileCount = value; } }
        }

        /// <summary>
        /// ファームウェアファイル数
        /// </summary>
        private static int m_totalFileCount = 0;
        /// <summary>
        /// The constructor sets this to the number of scheduled devices; ProgressValue divides by
        /// it so each device gets an equal share of the bar.
        /// </summary>
        public static int TotalFileCount
        {
            get { lock (m_lockTotalFileCount) { return m_totalFileCount; } }
            set { lock (m_lockTotalFileCount) { m_totalFileCount = value; } }
        }

        /// <summary>
        /// １ファームウェアファイル内の取得状況
        /// </summary>
        private static int m_progressInFile = 0;

        /// <summary>
        /// ファームウェア取得状況の文章
        /// </summary>
        public string LoadFWProgressText
        {
            // The in-file lock is taken before the loaded-count lock, the same order every method
            // here uses when it holds both; taking them in the reverse order elsewhere could
            // deadlock.
            get
            {
                lock (m_lockProgressInFile)
                {
                    lock (m_lockLoadedFileCount)
                    {
                        // The backing fields are read directly because the locks are already held;
                        // with 2 of 5 devices done this shows the resource text followed by "2 / 5
                        // ...".
                        return String.Format("{0} {1} / {2} ...", Properties.Resources.Index2252, m_loadedFileCount, m_totalFileCount);
                    }
                }
            }
        }

        /// <summary>
        /// ファームウェア取得状況のプログレスバー
        /// </summary>
        public int ProgressValue
        {
            get
            {
                lock (m_lockProgressInFile)
                {
                    lock (m_lockLoadedFileCount)
                    {
                        // Each device is worth 1/TotalFileCount of the bar, so the in-file
                        // percentage (0 to 95) is scaled by this ratio.
                        double ratio = (double)1 / (double)TotalFileCount;
                        // Worked example: with 4 devices, 1 loaded and the current one at 50, this
                        // gives 1/4*100 = 25 plus 50*0.25 = 12.5, which the int cast truncates to
                        // 37. The property getters re-enter a lock already held, which Monitor
                        // allows on the same thread.
                        return (int)(((double)LoadedFileCount / (double)TotalFileCount * 100) + m_progressInFile * ratio);
                    }
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FWUpdateLoadViewModel()
        {
            // The schedule is counted once here; a list changed after construction no longer
            // matches this total.
            m_totalFileCount = CreateFWUpScheduleViewModel.Data.ScheduledDeviceList.Count();
            // The counters are static and outlive earlier dialogs, so they are reset here under
            // both locks, taken in the usual order.
            lock (m_lockProgressInFile)
            {
                lock (m_lockLoadedFileCount)
                {
                    m_loadedFileCount = 0;
                    m_progressInFile = 0;
                }
            }
            // A fresh cancellation source is shared with CreateFWUpScheduleViewModel, so a cancel
            // requested through either reference is seen by the per-device loops and by the
            // downloads that receive its token.
            CreateFWUpScheduleViewModel.FWCancellationToken = m_Cts = new CancellationTokenSource();
        }

        /// <summary>
        /// ファームウェア取得終了の確認
        /// </summary>
        public void IncrementLoadedFileCount()
        {
            // Called when a device's handling is finished. The in-file share drops back to 0 and
            // the completed count rises by one, so with 4 devices the bar moves from 25+12 to 50.
            // Notifications are raised while the locks are held, and DoEvents runs after they are
            // released.
            lock (m_lockProgressInFile)
            {
                lock (m_lockLoadedFileCount)
                {
                    m_progressInFile = 0;
                    m_loadedFileCount++;
                    RaisePropertyChanged("LoadFWProgressText");
                    RaisePropertyChanged("ProgressValue");
                }
            }
            DoEvents();
        }

        /// <summary>
        /// ファームウェア取得状況のプログレスバーを更新
        /// </summary>
        /// <param name="progress"></param>
        public void UpdateProgress(LOAD_FW_PROGRESS progress)
        {
            // Each stage maps to a fixed percentage of the current file: 0, then 50 for both the
            // whole-file and zip stages, 80 after the .efu is unpacked, and 95 after encryption.
            // Any other value leaves the percentage unchanged but still raises both notifications.
            lock (m_lockProgressInFile)
            {
                switch (progress)
                {
                    case LOAD_FW_PROGRESS.INITIAL_STATE:
                        {
                            m_progressInFile = 0;
                            break;
                        }
                    case LOAD_FW_PROGRESS.S_GET_WHOLE_FILE:
                        {
                            m_progressInFile = 50;
                            break;
                        }
                    case LOAD_FW_PROGRESS.C_ZIP_EXTRACT:
                        {
                            m_progressInFile = 50;
                            break;
                        }
                    case LOAD_FW_PROGRESS.UNZIP_EFU:
                        {
                            m_progressInFile = 80;
                            break;
                        }
                    case LOAD_FW_PROGRESS.ENCRYPT_RCX:
                        {
                            m_progressInFile = 95;
                            break;
                        }
                }
                RaisePropertyChanged("LoadFWProgressText");
                RaisePropertyChanged("ProgressValue");
            }
            DoEvents();
        }

        /// <summary>
        /// Two versions count as the same firmware line when the current version contains the
        /// update version, or contains its last FW_EXTRACT_VERSION_LENGTH (4) characters. For
        /// example, current "AB.12.CD01" and update "XY.CD01" match on "CD01". An update version
        /// shorter than 4 characters matches only by full containment. Callers use a true result to
        /// key data by the option firmware version instead of the current version.
        /// </summary>
        private bool IsSameFirmwareVersion(string currentVerson, string updateVersion)
        {
            if ((currentVerson.IndexOf(updateVersion) >= 0)
                || (((updateVersion.Length >= FW_EXTRACT_VERSION_LENGTH) && (currentVerson.IndexOf(updateVersion.Substring(updateVersion.Length - FW_EXTRACT_VERSION_LENGTH, FW_EXTRACT_VERSION_LENGTH)) >= 0))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null in create mode or when no device needs a question. Otherwise it returns
        /// true when the user answers No and false on Yes; LoadFirmware reads true as taking the
        /// firmware stored in SchduledFWData.
        /// </summary>
        public bool? IsUseSchduledFirmware()
        {
            // The culture is applied to the calling thread so that resource strings read below use
            // the configured language, unless the setting is "auto".
            if (EDAConstants.Language != "auto")
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
            }

            bool? result = null;

            // Create mode has no saved schedule to draw on, so no question is asked.
            if (ElnoVan.View.CreateFWUpdateSchedule.Mode == FWUpScheduleEditMode.CreateSchedule)
            {
                return result;
            }

            // The lookup tables are built only while SchduledFWData is still null, so the online
            // check of the saved entries runs once per schedule and later calls reuse the tables.
            if (ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData == null)
            {
                IWebProxy proxy = OptionSettings.GetInstance().GetAppWebProxySetting();
                ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData = new Dictionary<string, FWUpdateDeviceData>();
                foreach (FWUpdateDeviceData selectedData in ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.OldData.ScheduledDeviceList)
                {
                    // Only standard entries from the saved schedule are collected. Each needs a
                    // server file id that is neither empty nor "0", a new version, and neither of
                    // its version keys already recorded; custom entries are skipped.
                    if (selectedData.FWType == FirmwareTypeFlag.Standard)
                    {
                        if (!string.IsNullOrEmpty(selectedData.FWFileId) && !selectedData.FWFileId.Equals("0")
                            && !(string.IsNullOrEmpty(selectedData.NewVersion)
                            || ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData.Keys.Contains(selectedData.CurrentVersion)
                            || ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData.Keys.Contains(selectedData.OptionFirmwareVersion)))
                        {
                            // The scheduled version and status are kept in the NWTYPE fields,
                            // which LoadFirmware later copies from ProcessedStandrdFWData.
                            selectedData.UpdateSiteFWVersion = selectedData.NewVersion;
                            selectedData.NWTYPELoadStatus = selectedData.LoadStatus;

                            // If the device already runs the scheduled version line, its current
                            // version cannot tell it apart, so the option firmware version becomes
                            // the key instead.
                            string forLACulture = IsSameFirmwareVersion(selectedData.CurrentVersion, selectedData.NewVersion)
                                                  ? selectedData.OptionFirmwareVersion
                                                  : selectedData.CurrentVersion;
                            ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData.Add(forLACulture, selectedData);
                            // DataBase mode compares the update site's package against the
                            // scheduled NewVersion rather than the device's version, and writes no
                            // status onto the entry.
                            string updateSiteVersion = CheckNewFWVersionOnline(proxy, selectedData, CompareCase.DataBase);
                            // A non-empty answer means the server now offers something newer than
                            // what was scheduled. Otherwise the scheduled data is stored as
                            // already processed, and a null value in
                            // AvailableUpdateSiteLatestFWList marks that key as having nothing
                            // newer.
                            if (!string.IsNullOrEmpty(updateSiteVersion))
                            {
                                ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.AvailableUpdateSiteLatestFWList.Add(forLACulture, updateSiteVersion);
                            }
                            else
                            {
                                ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData.Add(forLACulture, selectedData);
                                ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.AvailableUpdateSiteLatestFWList.Add(forLACulture, null);
                            }
                        }
                    }
                }
            }

            // Only the current version is looked up here. One device whose scheduled firmware has
            // a newer server version is enough to ask once and stop.
            foreach(FWUpdateDeviceData data in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
			{
                if (ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.AvailableUpdateSiteLatestFWList.Keys.Contains(data.CurrentVersion)
                    && !string.IsNullOrEmpty(ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.AvailableUpdateSiteLatestFWList[data.CurrentVersion]))
                {
                    // Yes is the default button; answering No gives true.
                    result = (MessageBox.Show(Properties.Resources.Index2191, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes, MessageBoxOptions.DefaultDesktopOnly) == MessageBoxResult.No);
                    break;
                }
			}

            return result;
        }

        /// <summary>
        /// ファームウェアを取得
        /// </summary>
        public bool LoadFirmware(Task<bool?> isUseSchduledFirmware)
        {
            if (EDAConstants.Language != "auto")
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
            }
            // This turns false on cancellation, a failed download or a failed extraction; in the
            // last two cases the loop still carries on with the remaining devices.
            bool onDemendResult = true;
            IWebProxy proxy = OptionSettings.GetInstance().GetAppWebProxySetting();
            // The first pass clears leftovers from an earlier run. Entries last loaded as custom
            // firmware are reset to standard with paths, version and section B values cleared.
            // Standard entries keep their status only when it equals Index2197, because
            // CheckNewFWVersionOnline writes a status only into an empty LoadStatus.
            foreach (FWUpdateDeviceData resetData in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
            {
                if (resetData.FWType == FirmwareTypeFlag.Other)
                {
                    resetData.RCXPath = string.Empty;
                    resetData.NewVersion = string.Empty;
                    resetData.LAPath = string.Empty;
                    resetData.LAZipPackcage = string.Empty;
                    resetData.FWType = FirmwareTypeFlag.Standard;
                    resetData.LoadStatus = string.Empty;
                    resetData.SectionB1 = 0;
                    resetData.SectionB3 = 0;
                    resetData.SectionB4 = 0;
                }
                else
                {
                    if (resetData.LoadStatus != Properties.Resources.Index2197)
                    {
                        resetData.LoadStatus = string.Empty;
                    }
                }
            }
            foreach (FWUpdateDeviceData data in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
            {
                // Cancellation is checked between devices; the same token is also passed to
                // GenericUpdater.DownloadUpdate.
                if (m_Cts.Token.IsCancellationRequested)
                {
                    onDemendResult = false;
                    break;
                }

                // A temporary folder is created per model. If that fails, the whole load ends with
                // false, which skips checkREDTargetFirmware and leaves the later devices
                // untouched.
                string directory_name = EDFirmUpdateUtility.CreateFWTempFolder(data.Model);

                if (string.IsNullOrEmpty(directory_name))
                {
                    return false;
                }

                // 編集モードの場合
                if (ElnoVan.View.CreateFWUpdateSchedule.Mode == FWUpScheduleEditMode.EditSchedule)
                {
                    // Entries are matched on either the current or the option firmware version,
                    // mirroring the two keys IsUseSchduledFirmware may have used.
                    var useSchduledSpecifycForLaVer =
                        ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.AvailableUpdateSiteLatestFWList
                        .Where(x => x.Key == data.CurrentVersion || x.Key == data.OptionFirmwareVersion);
                    
                    var useSchduledFWData =
                        ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData
                        .Where(x => x.Key == data.CurrentVersion || x.Key == data.OptionFirmwareVersion);

                    // Scheduled firmware is reused when the user chose it, or when the update site
                    // recorded nothing newer for the first matching key (a null or empty value).
                    // ElementAt(0) takes the first match, so only one of the two possible keys is
                    // consulted.
                    if (useSchduledFWData.Any()
                        && ((isUseSchduledFirmware.Result != null && isUseSchduledFirmware.Result.Value)
                        || (useSchduledSpecifycForLaVer.Count() > 0 && string.IsNullOrEmpty(useSchduledSpecifycForLaVer.ElementAt(0).Value))))
                    {
                        // The reused entry gets the scheduled file id, version, section B values
                        // and encrypted header, but an empty RCXPath, and it counts as loaded.
                        FWUpdateDeviceData fwData = useSchduledFWData.ElementAt(0).Value;
                        data.FWFileId = fwData.FWFileId;
                        data.RCXPath = string.Empty;
                        data.NewVersion = fwData.NewVersion;
                        data.LoadStatus = Properties.Resources.Index2197;
                        data.SectionB1 = fwData.SectionB1;
                        data.SectionB3 = fwData.SectionB3;
                        data.SectionB4 = fwData.SectionB4;
                        data.EncRcxHeaderBody = fwData.EncRcxHeaderBody;
                        // ロード中ダイアログのプログレスバーを更新する
                        IncrementLoadedFileCount();
                        continue;
                    }
                }

                // A device handled earlier in this run, or a processed scheduled entry, may
                // already hold the firmware for this version. Its NWTYPE fields are copied so that
                // the same package is not downloaded again.
                var forCheckSameDeviceDiff =
                    ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData
                    .Where(x => x.Key == data.CurrentVersion || x.Key == data.OptionFirmwareVersion);
                if (forCheckSameDeviceDiff.Any())
                {
                    FWUpdateDeviceData forData = forCheckSameDeviceDiff.ElementAt(0).Value;
                    data.UpdateSiteFWVersion = forData.UpdateSiteFWVersion;
                    data.NewVersion = forData.UpdateSiteFWVersion;
                    data.NWTYPE_RCXPath = forData.NWTYPE_RCXPath;
                    data.RCXPath = forData.NWTYPE_RCXPath;
                    data.NWTYPELoadStatus = forData.NWTYPELoadStatus;
                    data.LoadStatus = forData.NWTYPELoadStatus;
                    data.FWFileId = forData.FWFileId;
                    data.SectionB1 = forData.SectionB1;
                    data.SectionB3 = forData.SectionB3;
                    data.SectionB4 = forData.SectionB4;
                    data.EncRcxHeaderBody = forData.EncRcxHeaderBody;
                    // ロード中ダイアログのプログレスバーを更新する
                    IncrementLoadedFileCount();
                    continue;
                }

                // Without an internet connection, the device is marked failed with the offline
                // suffix and skipped without advancing the loaded count.
                if (BindDataManager.Instance.CurrentNetworkState != BindDataManager.NetworkStateType.InternetConnected)
                {
                    data.LoadStatus = Properties.Resources.Index2261 + " (" + Properties.Resources.Index1267 + ")";
                    continue;
                }

                // ファームウェアファイルが最新でない場合
                string newDisplayVersion = CheckNewFWVersionOnline(proxy, data, CompareCase.Device);
                // An empty answer means nothing newer was found or the check failed;
                // CheckNewFWVersionOnline has already written the reason into an empty LoadStatus.
                if (string.IsNullOrEmpty(newDisplayVersion))
                {
                    // ロード中ダイアログのプログレスバーを更新する
                    IncrementLoadedFileCount();
                    continue;
                }

                // The same keying rule as in IsUseSchduledFirmware is applied, now against the
                // version found online.
                var forLACulture =
                        IsSameFirmwareVersion(data.CurrentVersion, newDisplayVersion)
                        ? data.OptionFirmwareVersion
                        : data.CurrentVersion;

                // When the user chose scheduled firmware and the newest online version is already
                // recorded under some other key, that scheduled entry is reused. It is also
                // registered under this device's key, so later devices find it in the earlier
                // lookups.
                if ((isUseSchduledFirmware.Result != null && isUseSchduledFirmware.Result.Value)
                    && ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.AvailableUpdateSiteLatestFWList.Values.Contains(newDisplayVersion))
                {
                    string bindKey =
                        ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.AvailableUpdateSiteLatestFWList
                        .First(x => x.Value == newDisplayVersion).Key;

                    // The entry is reused only when scheduled data exists under that key;
                    // otherwise the device goes on to the download below.
                    if (ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData.Keys.Contains(bindKey))
                    {
                        data.FWFileId = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData[bindKey].FWFileId;
                        data.NewVersion = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData[bindKey].NewVersion;
                        data.UpdateSiteFWVersion = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData[bindKey].NewVersion;
                        data.LoadStatus = Properties.Resources.Index2197;
                        data.SectionB1 = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData[bindKey].SectionB1;
                        data.SectionB3 = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData[bindKey].SectionB3;
                        data.SectionB4 = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData[bindKey].SectionB4;
                        data.EncRcxHeaderBody = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData[bindKey].EncRcxHeaderBody;


                        // Keys are added only when absent, since several devices can share a key.
                        if (!ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData.Keys.Contains(forLACulture))
                        {
                            ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData.Add(forLACulture, ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.SchduledFWData[bindKey]);
                        }
                        if (!ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.AvailableUpdateSiteLatestFWList.Keys.Contains(forLACulture))
                        {
                            ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.AvailableUpdateSiteLatestFWList.Add(forLACulture, newDisplayVersion);
                        }
                        IncrementLoadedFileCount();
                        continue;
                    }
                }

                if (isUseSchduledFirmware.Result == null || !isUseSchduledFirmware.Result.Value)
                {
                    try
                    {
                        // First throws when no processed entry carries this version, and the empty
                        // catch turns that into a fall-through to the download. On a match, the
                        // downloaded RCXPath is reused and the entry is aliased under this
                        // device's key.
                        string bindKey =
                            ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData
                            .First(x => x.Value.NewVersion == newDisplayVersion).Key;

                        if (!string.IsNullOrEmpty(bindKey))
                        {
                            data.RCXPath = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData[bindKey].RCXPath;
                            data.FWFileId = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData[bindKey].FWFileId;
                            data.NewVersion = newDisplayVersion;
                            data.UpdateSiteFWVersion = newDisplayVersion;
                            data.LoadStatus = Properties.Resources.Index2197;
                            data.SectionB1 = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData[bindKey].SectionB1;
                            data.SectionB3 = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData[bindKey].SectionB3;
                            data.SectionB4 = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData[bindKey].SectionB4;
                            data.EncRcxHeaderBody = ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData[bindKey].EncRcxHeaderBody;
                            if (!ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData.Keys.Contains(forLACulture))
                            {
                                ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData.Add(forLACulture, ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData[bindKey]);
                            }
                            IncrementLoadedFileCount();
                            continue;
                        }
                    }
                    catch
                    {
                    }
                }

                // DLして更新対象のファームウェアを取得
                directory_name = DonwloadFWOnline(proxy, data.Model);

                // ファームウェアのダウンロードが失敗した場合
                if (string.IsNullOrEmpty(directory_name))
                {
                    // A null result from the download is reported as a failure, with the offline
                    // suffix added when the connection was lost meanwhile. The loaded count is not
                    // advanced for this device.
                    if (BindDataManager.Instance.CurrentNetworkState != BindDataManager.NetworkStateType.InternetConnected)
                    {
                        data.LoadStatus = Properties.Resources.Index2261 + " (" + Properties.Resources.Index1267 + ")";
                    }
                    else
                    {
                        data.LoadStatus = Properties.Resources.Index2261;
                    }

                    onDemendResult = false;
                    continue;
                }

                // ファームウェアプログレスバーを更新する
                // 『ファームウェア総数』で割ることでプログレスバーが全体の何％を占めるか算出できるので
                // １つのファームウェアの取得を完了（ファイル全体が取得できた段階で50％）とする
                UpdateProgress(LOAD_FW_PROGRESS.S_GET_WHOLE_FILE);

                // ダウンロードしたファイルを解凍・暗号化
                if (ExtractAndEncryptFirmware(data, directory_name) == false)
                {
                    // On failure, ExtractAndEncryptFirmware has already set LoadStatus and cleared
                    // RCXPath and NewVersion.
                    onDemendResult = false;
                }
                else
                {
                    // FWFileId is cleared for a freshly downloaded package, which is identified by
                    // its RCXPath instead. Registering it in ProcessedStandrdFWData lets later
                    // devices with the same version copy it.
                    data.FWFileId = string.Empty;
                    data.NewVersion = newDisplayVersion;
                    data.UpdateSiteFWVersion = newDisplayVersion;
                    ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.ProcessedStandrdFWData.Add(forLACulture, data);
                }
                // ロード中ダイアログのプログレスバーを更新する
                IncrementLoadedFileCount();
            }

            // UpdateConfirmationURL is set from the .rcx files now present in the temporary
            // folders.
            checkREDTargetFirmware();

            return onDemendResult;
        }



        /// <summary>
        /// カスタムファームウェアを取得
        /// </summary>
        public bool LoadCustomFirmware()
        {
            if (EDAConstants.Language != "auto")
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
            }
            // The single custom firmware in CreateFWUpScheduleViewModel.Data.CustomFWInfo is
            // applied to the scheduled devices. Per-device problems appear only in LoadStatus;
            // false comes only from cancellation.
            bool onDemendResult = true;
            foreach (FWUpdateDeviceData data in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
            {
                if (m_Cts.Token.IsCancellationRequested)
                {
                    onDemendResult = false;
                    break;
                }

                // Marking the entry Other makes the next LoadFirmware call reset it to standard.
                data.FWType = FirmwareTypeFlag.Other;
                // A foreach iteration variable cannot be passed by ref in C#, so it is copied to a
                // local first; the called methods only change its properties.
                FWUpdateDeviceData ddata = data;
                // RCX packages are version-checked from their header; any other extension goes
                // through the header-file reader in compreCSFWVersion.
                if (CreateFWUpScheduleViewModel.Data.CustomFWInfo.FileExt == FWFileExtention.RCX)
                {
                    compreRCXFWVersion(ref ddata);
                }
                else
                {
                    compreCSFWVersion(ref ddata);
                }

                // ロード中ダイアログのプログレスバーを更新する
                IncrementLoadedFileCount();
            }
            checkREDTargetFirmware();
            return onDemendResult;
        }

        /// <summary>
        /// Fills one device entry from the custom RCX package. In create mode the package is always
        /// evaluated. In edit mode only entries lacking a file id or new version are evaluated, and
        /// the rest are just marked Index2197.
        /// </summary>
        private void compreRCXFWVersion(ref FWUpdateDeviceData data)
        {
            if (ElnoVan.View.CreateFWUpdateSchedule.Mode == FWUpScheduleEditMode.CreateSchedule)
            {
                string fullVersion = null;
                string firmVersion = GetFWVersionFromRCXFile(data.CurrentVersion, data.CurrentFullVersion, CreateFWUpScheduleViewModel.Data.CustomFWInfo.RcxHeaderPath, out fullVersion, data.OptionFirmwareVersion);
                GetRCXScetionB(CreateFWUpScheduleViewModel.Data.CustomFWInfo.RcxHeaderPath, data);
                // An empty version means the package is not used for this device. The status
                // separates a header that yielded no version (Index2261) from one whose version is
                // not newer (Index2178). GetFWVersionFromRCXFile leaves fullVersion set only in
                // the latter case.
                if (string.IsNullOrEmpty(firmVersion))
                {
                    data.LAPath = string.Empty;
                    data.LAZipPackcage = string.Empty;
                    data.RCXPath = string.Empty;
                    data.NewVersion = string.Empty;
                    data.NewFullVersion = string.Empty;
                    data.EncRcxHeaderBody = string.Empty;
                    data.FileExt = FWFileExtention.RCX;
                    if (string.IsNullOrEmpty(fullVersion))
                    {
                        data.LoadStatus = Properties.Resources.Index2261;
                    }
                    else
                    {
                        data.LoadStatus = Properties.Resources.Index2178;
                    }
                    return;
                }

                data.NewVersion = firmVersion;
                data.NewFullVersion = fullVersion;
                // The clause paths, encrypted file and header body come from the custom package,
                // so every device evaluated successfully shares them.
                data.LAPath = CreateFWUpScheduleViewModel.Data.CustomFWInfo.ClauseUsePath;
                data.LAZipPackcage = CreateFWUpScheduleViewModel.Data.CustomFWInfo.ClausePackagePath;
                data.RCXPath = CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncUpdateFilePath;
                data.EncRcxHeaderBody = CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncRcxHeaderBody;
                data.LoadStatus = Properties.Resources.Index2197;
                data.FileExt = FWFileExtention.RCX;
                return;
            }
            else if (ElnoVan.View.CreateFWUpdateSchedule.Mode == FWUpScheduleEditMode.EditSchedule)
            {
                // Entries that already carry a server file id and version from the saved schedule
                // keep them.
                if (string.IsNullOrEmpty(data.FWFileId) || string.IsNullOrEmpty(data.NewVersion))
                {
                    string fullVersion = null;
                    string firmVersion = GetFWVersionFromRCXFile(data.CurrentVersion, data.CurrentFullVersion, CreateFWUpScheduleViewModel.Data.CustomFWInfo.RcxHeaderPath, out fullVersion, data.OptionFirmwareVersion);
                    GetRCXScetionB(CreateFWUpScheduleViewModel.Data.CustomFWInfo.RcxHeaderPath, data);

                    // Unlike create mode, a failure here keeps LAPath, RCXPath and the other paths
                    // already on the entry.
                    if (string.IsNullOrEmpty(firmVersion))
                    {
                        data.NewVersion = string.Empty;
                        data.NewFullVersion = string.Empty;
                        data.EncRcxHeaderBody = string.Empty;
                        if (string.IsNullOrEmpty(fullVersion))
                        {
                            data.LoadStatus = Properties.Resources.Index2261;
                        }
                        else
                        {
                            data.LoadStatus = Properties.Resources.Index2178;
                        }
                        return;
                    }
                    else
                    {
                        data.NewVersion = firmVersion;
                        data.NewFullVersion = fullVersion;
                        data.LAPath = CreateFWUpScheduleViewModel.Data.CustomFWInfo.ClauseUsePath;
                        data.LAZipPackcage = CreateFWUpScheduleViewModel.Data.CustomFWInfo.ClausePackagePath;
                        data.RCXPath = CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncUpdateFilePath;
                        data.EncRcxHeaderBody = CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncRcxHeaderBody;
                        data.LoadStatus = Properties.Resources.Index2197;
                        // Edit mode also records the schedule's file id as both FWFileId and
                        // ClauseDataId; MakeDisplayLAText reads ClauseDataId when LAPath is empty.
                        data.FWFileId = CreateFWUpScheduleViewModel.Data.FWFileId;
                        data.ClauseDataId = CreateFWUpScheduleViewModel.Data.FWFileId;
                        data.FileExt = CreateFWUpScheduleViewModel.Data.CustomFWInfo.FileExt;
                        return;
                    }
                }
                else
                {
                    data.LoadStatus = Properties.Resources.Index2197;
                    return;
                }
            }

        }

        /// <summary>
        /// Sets UpdateConfirmationURL to true when the IsREDRegionsCheck option is on and a
        /// firmware .rcx has a value in field 18 of section A. A custom package is checked through
        /// its header path, where any non-null value counts. Otherwise each device's temporary
        /// folder is searched for a .rcx, and the first one with a non-empty value decides.
        /// </summary>
        public void checkREDTargetFirmware()
        {
            OptionSettings _opt = OptionSettings.GetInstance();
            var rcx = CreateFWUpScheduleViewModel.Data.CustomFWInfo.RcxHeaderPath;
            if (!string.IsNullOrEmpty(rcx))
            {
                var notifyFieldData = EDFirmUpdateUtility.GetRcxInfoString(rcx, "A", "18");
                if (_opt.IsREDRegionsCheck() && notifyFieldData != null)
                {
                    CreateFWUpScheduleViewModel.Data.UpdateConfirmationURL = true;
                }
                else
                {
                    CreateFWUpScheduleViewModel.Data.UpdateConfirmationURL = false;
                }
            }
            else
            {
                foreach (FWUpdateDeviceData data in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
                {
                    // CreateFWTempFolder is called again to obtain each model's folder; FindFile
                    // then reuses directory_name as its out parameter.
                    var directory_name = EDFirmUpdateUtility.CreateFWTempFolder(data.Model);

                    if (EDFirmUpdateUtility.FindFile(directory_name, "*.rcx", out directory_name, out rcx))
                    {
                        var notifyFieldData = EDFirmUpdateUtility.GetRcxInfoString(rcx, "A", "18");
                        if (!string.IsNullOrEmpty(notifyFieldData) && _opt.IsREDRegionsCheck())
                        {
                            CreateFWUpScheduleViewModel.Data.UpdateConfirmationURL = true;
                            return;
                        }
                    }
                }
                CreateFWUpScheduleViewModel.Data.UpdateConfirmationURL = false;
            }
            return;
        }
        /// <summary>
        /// Handles a non-RCX custom file. EDTMFLashWriterWrapper reads its version from the header,
        /// and that version is compared with the device's current version by exact string equality,
        /// not by being newer. Equal versions get Index2470 and keep an empty NewVersion; different
        /// ones get the version and Index2197.
        /// </summary>
        private void compreCSFWVersion(ref FWUpdateDeviceData data)
        {
            if (ElnoVan.View.CreateFWUpdateSchedule.Mode == FWUpScheduleEditMode.CreateSchedule)
            {
                string firmVersion = EDTMFLashWriterWrapper.GetFWVersionFromHeaderFile(CreateFWUpScheduleViewModel.Data.CustomFWInfo.RcxHeaderPath);
                data.LAPath = string.Empty;
                data.LAZipPackcage = string.Empty;
                data.RCXPath = string.Empty;
                data.NewVersion = string.Empty;
                data.NewFullVersion = string.Empty;
                data.EncRcxHeaderBody = string.Empty;
                // FileExt is set to RCX first and replaced with the custom extension only when a
                // version was read, so an unreadable file returns with RCX and empty paths.
                data.FileExt = FWFileExtention.RCX;
                if (string.IsNullOrEmpty(firmVersion))
                {
                    data.LoadStatus = Properties.Resources.Index2261;
                    return;
                }
                else
                {
                    if (firmVersion.Equals(data.CurrentVersion))
                    {
                        data.LoadStatus = Properties.Resources.Index2470;
                    }
                    else
                    {
                        data.NewVersion = firmVersion;
                        data.NewFullVersion = firmVersion;
                        data.LoadStatus = Properties.Resources.Index2197;
                    }
                }
                data.RCXPath = CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncUpdateFilePath;
                data.EncRcxHeaderBody = CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncRcxHeaderBody;
                data.FileExt = CreateFWUpScheduleViewModel.Data.CustomFWInfo.FileExt;
                return;
            }
            else if (ElnoVan.View.CreateFWUpdateSchedule.Mode == FWUpScheduleEditMode.EditSchedule)
            {
                if (string.IsNullOrEmpty(data.FWFileId) || string.IsNullOrEmpty(data.NewVersion))
                {
                    string firmVersion = EDTMFLashWriterWrapper.GetFWVersionFromHeaderFile(CreateFWUpScheduleViewModel.Data.CustomFWInfo.RcxHeaderPath);


                    data.NewVersion = string.Empty;
                    data.NewFullVersion = string.Empty;
                    data.EncRcxHeaderBody = string.Empty;
                    data.FileExt = FWFileExtention.RCX;

                    if (string.IsNullOrEmpty(firmVersion))
                    {
                        data.LoadStatus = Properties.Resources.Index2261;
                        return;
                    }
                    else
                    {
                        if (firmVersion.Equals(data.CurrentVersion))
                        {
                            data.LoadStatus = Properties.Resources.Index2470;
                        }
                        else
                        {
                            data.NewVersion = firmVersion;
                            data.NewFullVersion = firmVersion;
                            data.LoadStatus = Properties.Resources.Index2197;
                        }
                        data.RCXPath = CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncUpdateFilePath;
                        data.EncRcxHeaderBody = CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncRcxHeaderBody;
                        data.FileExt = CreateFWUpScheduleViewModel.Data.CustomFWInfo.FileExt;
                    }
                    // This point is reached only when a version was read, equal or not, so the
                    // entry takes the schedule's file id as FWFileId and ClauseDataId.
                    data.FWFileId = CreateFWUpScheduleViewModel.Data.FWFileId;
                    data.ClauseDataId = CreateFWUpScheduleViewModel.Data.FWFileId;
                    return;
                }
                else
                {
                    // Entries already filled from the schedule are only re-rated, by comparing the
                    // stored NewVersion with the current version.
                    if (data.NewVersion.Equals(data.CurrentVersion))
                    {
                        data.LoadStatus = Properties.Resources.Index2470;
                    }
                    else
                    {
                        data.LoadStatus = Properties.Resources.Index2197;
                    }
                }
            }
        }

        /// <summary>
        /// ファームウェアライセンス許諾書を作成
        /// </summary>
        public void MakeDisplayLAText(Task<bool> loadFWResult)
        {
            if (EDAConstants.Language != "auto")
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
            }
            // The license text is built as blocks, each a list of model names, a blank line and
            // then the text. There are three sources: a fixed resource statement for standard
            // firmware, the custom package's license file at LAPath, or clause text fetched from
            // the server.
            string laText = string.Empty;

            //読み込んだFWData
            string laFWData = string.Empty;

            //ライセンス許諾書
            List<String> devicesWithoutLa = new List<string>();
            Dictionary<string, List<string>> devicesInCommonLa = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> devicesForDownloadLa = new Dictionary<string, List<string>>();


            foreach (FWUpdateDeviceData data in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
            {
                // For standard schedules, each prepared model (status Index2197) is listed once
                // under the fixed resource statement, and entries with other statuses are left
                // out. The branch tests the schedule's FWType, not the device's.
                if (CreateFWUpScheduleViewModel.Data.FWType == FirmwareTypeFlag.Standard
                    && !devicesWithoutLa.Contains(data.Model)
                    && data.LoadStatus == Properties.Resources.Index2197)
                {
                    // ファームウェアに付随するライセンスがないデバイスをスケジュールに含めた場合（DDUC-F1D1H1-UL仕様）
                    devicesWithoutLa.Add(data.Model);
                }
                else if (CreateFWUpScheduleViewModel.Data.FWType == FirmwareTypeFlag.Other)
                {
                    // FWをローカルから取得してきた場合・・・LAPath
                    if (!string.IsNullOrEmpty(data.LAPath))
                    {
                        // Custom firmware read from disk is grouped by license file path, so one
                        // file is printed once for all the models that use it.
                        if (!devicesInCommonLa.Keys.Contains(data.LAPath))
                        {
                            devicesInCommonLa.Add(data.LAPath, new List<string>());
                        }
                        if (!devicesInCommonLa[data.LAPath].Contains(data.Model))
                        {
                            devicesInCommonLa[data.LAPath].Add(data.Model);
                        }
                    }
                    // ファームウェアをサーバーからダウンロードしてきた場合・・・ClauseDataId
                    else if (!string.IsNullOrEmpty(data.ClauseDataId) && !data.ClauseDataId.Equals("0") && !string.IsNullOrEmpty(data.NewVersion))
                    {
                        // Server-side clauses are grouped by new version. A model without LAPath
                        // is listed only if it has a ClauseDataId other than empty or "0" and a
                        // version.
                        if (!devicesForDownloadLa.Keys.Contains(data.NewVersion))
                        {
                            devicesForDownloadLa.Add(data.NewVersion, new List<string>());
                            laFWData = data.ClauseDataId;
                        }
                        if (!devicesForDownloadLa[data.NewVersion].Contains(data.Model))
                        {
                            devicesForDownloadLa[data.NewVersion].Add(data.Model);
                        }
                    }
                }

            }
            if (devicesWithoutLa.Count > 0)
            {
                foreach (string model in devicesWithoutLa)
                {
                    laText = laText + model + "\r\n";
                }
                laText = laText + "\r\n" + Properties.Resources.Index2918 + Properties.Resources.Index2919 + Properties.Resources.Index2920 + Properties.Resources.Index2921 + "\r\n\r\n";
            }

            //ライセンス許諾書をLoadFWデータから取得
            if (devicesInCommonLa.Keys.Count > 0)
            {
                foreach (string laPath in devicesInCommonLa.Keys)
                {
                    foreach (string model in devicesInCommonLa[laPath])
                    {
                        laText = laText + model + "\r\n";
                    }
                    // A license file that cannot be read is skipped silently, leaving its model
                    // names with no text after them.
                    try
                    {
                        using (StreamReader laReader = new StreamReader(laPath))
                        {
                            laText = laText + "\r\n" + laReader.ReadToEnd() + "\r\n\r\n";
                        }
                    }
                    catch
                    {
                    }
                }

            }

            //ライセンス許諾書をロード画面で取得できるデバイスから取得
            if (devicesForDownloadLa.Keys.Count > 0)
            {
                foreach (string version in devicesForDownloadLa.Keys)
                {
                    foreach (string model in devicesForDownloadLa[version])
                    {
                        laText = laText + model + "\r\n";
                    }
                    int engineCode = 0;
                    ResultCode resultCode = ResultCode.NO_ERROR;
                    // Each version group asks the server for clause text in
                    // EDFirmUpdateUtility.LACulture. On an error code or a null result, the
                    // group's models are printed without text; otherwise only the first schedule
                    // detail's text is used.
                    FirmwareSchedule firmwareClause = EDAComClient.GetInstance().GetFirmwareClauseText(laFWData, EDFirmUpdateUtility.LACulture, ref resultCode, ref engineCode);
                    if (resultCode == ResultCode.NO_ERROR && firmwareClause != null)
                    {
                        laText = laText + "\r\n" + firmwareClause.ScheduleDetailList[0].ClauseData.Text + "\r\n\r\n";
                    }
                }
            }

            // The agreement is stored on the shared schedule data and its checked flag is cleared,
            // so any new text has to be accepted again.
            CreateFWUpScheduleViewModel.Data.FirmwareLicenceAgreement = laText;
            CreateFWUpScheduleViewModel.Data.LicenseAgreementChecked = false;
        }

        public void MakeCustomDisplayLAText(Task<bool> loadFWResult)
        {
            // RCX custom packages carry their own license path and go through MakeDisplayLAText.
            // Other custom files get only the first scheduled model's name and the fixed resource
            // statement.
            if (CreateFWUpScheduleViewModel.Data.CustomFWInfo.FileExt == FWFileExtention.RCX)
            {
                MakeDisplayLAText(loadFWResult);
                return;
            }

            if (EDAConstants.Language != "auto")
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
            }
            string laText = CreateFWUpScheduleViewModel.Data.ScheduledDeviceList.FirstOrDefault().Model + "\r\n";
            laText = laText + "\r\n" + Properties.Resources.Index2918 + Properties.Resources.Index2919 + Properties.Resources.Index2920 + Properties.Resources.Index2921 + "\r\n\r\n";

            CreateFWUpScheduleViewModel.Data.FirmwareLicenceAgreement = laText;
            CreateFWUpScheduleViewModel.Data.LicenseAgreementChecked = false;
        }
        /// <summary>
        /// Turns a downloaded folder into an encrypted firmware file for data. The first .efu found
        /// anywhere under directoryName is unpacked next to itself. The first .rcx under that
        /// folder supplies the encrypted header body and section B values, and EncryptFWFile then
        /// encrypts the folder. If either file type is missing, the method marks Index2180, clears
        /// RCXPath and NewVersion, and returns false.
        /// </summary>
        private bool ExtractAndEncryptFirmware(FWUpdateDeviceData data, string directoryName)
        {
            string[] updates = Directory.GetFiles(directoryName, "*.efu", SearchOption.AllDirectories);

            if (updates.Length > 0)
            {
                // 解凍されたファイルを取得し暗号化する
                string unzip_file_name = Path.GetFullPath(updates[0]);

                GenericUpdater.Unzip(unzip_file_name, Path.GetDirectoryName(unzip_file_name), null, true);

                // ファームウェアプログレスバーを更新する
                UpdateProgress(LOAD_FW_PROGRESS.UNZIP_EFU);

                string[] fileNames = Directory.GetFiles(Path.GetDirectoryName(unzip_file_name), "*.rcx", SearchOption.AllDirectories);

                if (fileNames.Length > 0)
                {
                    string rcx_file_name = Path.GetFullPath(fileNames[0]);

                    string headerText = null;
                    string encHeadetText = null;
                    // The encrypted header is stored only when both extraction and composition
                    // succeed; otherwise EncRcxHeaderBody keeps its previous value.
                    if (EDFirmUpdateUtility.ExtractRcxHeaderFromFWFile(rcx_file_name, ref headerText))
                    {
                        if (EDFirmUpdateUtility.ComposeRcxHeaderBody(headerText, ref encHeadetText))
                        {
                            data.EncRcxHeaderBody = encHeadetText;
                        }
                    }

                    GetRCXScetionB(rcx_file_name, data);

                    // 暗号化ファイルの作成処理
                    string encFile = string.Empty;

                    // On success, both the normal and the NWTYPE copies of path and status are
                    // set; later devices with the same version copy the NWTYPE ones from
                    // ProcessedStandrdFWData.
                    if (EDFirmUpdateUtility.EncryptFWFile(directoryName, ref encFile))
                    {
                        // ファームウェアプログレスバーを更新する
                        UpdateProgress(LOAD_FW_PROGRESS.ENCRYPT_RCX);

                        data.RCXPath = encFile;
                        data.NWTYPE_RCXPath = encFile;
                        data.LoadStatus = Properties.Resources.Index2197;
                        data.NWTYPELoadStatus = Properties.Resources.Index2197;
                    }
                }
                else
                {
                    data.LoadStatus = Properties.Resources.Index2180;
                    data.RCXPath = string.Empty;
                    data.NewVersion = string.Empty;
                    return false;
                }
            }
            else
            {
                data.LoadStatus = Properties.Resources.Index2180;
                data.RCXPath = string.Empty;
                data.NewVersion = string.Empty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads section B of an .rcx. When B/1 is "true" in any letter case, SectionB1 becomes 1
        /// and SectionB3 and SectionB4 take B/3 and B/4, each 0 when absent. Any other or missing
        /// B/1 sets all three to 0.
        /// </summary>
        private void GetRCXScetionB(string rcx, FWUpdateDeviceData data)
        {
            string b1 = EDFirmUpdateUtility.GetRcxInfoString(rcx, "B", "1");
            if (!string.IsNullOrEmpty(b1) && b1.ToUpper().Equals("TRUE"))
            {
                int? b3 = EDFirmUpdateUtility.GetRcxInfoInt(rcx, "B", "3");
                int? b4 = EDFirmUpdateUtility.GetRcxInfoInt(rcx, "B", "4");
                data.SectionB1 = 1;
                data.SectionB3 = b3.HasValue ? b3.Value : 0;
                data.SectionB4 = b4.HasValue ? b4.Value : 0;
            }
            else
            {
                data.SectionB1 = 0;
                data.SectionB3 = 0;
                data.SectionB4 = 0;
            }
        }


        /// <summary>
        /// 解凍したRCXファームウェアファイルのバージョンを返す
        /// </summary>
        /// <param name="displayVersion">プリンタから取得したバージョン</param>
        /// <param name="fullVersion">プリンタから取得したフルバージョン</param>
        /// <param name="rcx">解凍したRCXファームウェアのファイルパス</param>
        /// <returns>指定したRCXファームウェアから抽出したバージョンを返す</returns>
        private string GetFWVersionFromRCXFile(string displayVersion, string fullVersion, string rcx, out string rcxFullVersion, string optionVersion = null)
        {
            // Returns the package version in the device's display format, or empty when it cannot
            // be read or is not newer. rcxFullVersion is non-null only when a version was read and
            // converted, so callers can tell "not newer" (empty result, full version set) from
            // "unreadable" (both empty).
            string result = String.Empty;
            rcxFullVersion = null;

            string versionStr = string.Empty;
            _eDicCmp_Type_ type = _eDicCmp_Type_.eDicCmp_Unknown;
            string cmpVersionStr = string.Empty;
            string confirmVer = string.Empty;

            // Field A/2 selects how versions are compared; for the two listed ids, the device's
            // full version is converted into that id's format first.
            int? osID = EDFirmUpdateUtility.GetRcxInfoInt(rcx, "A", "2");

            // A full version of "NA" is replaced by the display version.
            if (fullVersion == "NA")
                fullVersion = displayVersion;

            if (osID.HasValue && (osID.Value == 0x10 || osID.Value == 0x0D))
            {
                cmpVersionStr = EDFirmUpdateUtility.ConvertFirmVersionFormat(fullVersion, osID.Value);
                // A display version made of two, two and six non-dot characters, such as
                // "AB.CD.EFGHIJ", takes its version from field D/3.
                if (System.Text.RegularExpressions.Regex.IsMatch(displayVersion, "^[^\\.]{2}\\.[^\\.]{2}\\.[^\\.]{6}$"))
                {
                    confirmVer = EDFirmUpdateUtility.GetRcxInfoString(rcx, "D", "3");
                }
                // A display version such as "1.05" takes its version from Z_1/3, falling back to
                // Z_2/3 when Z_1/3 is missing or not in that same one-digit, dot, two-digit form.
                if (System.Text.RegularExpressions.Regex.IsMatch(displayVersion, "^[0-9]{1}\\.[0-9]{2}$"))
                {
                    confirmVer = EDFirmUpdateUtility.GetRcxInfoString(rcx, "Z_1", "3");
                    if (confirmVer == null || !System.Text.RegularExpressions.Regex.IsMatch(confirmVer, "^[0-9]{1}\\.[0-9]{2}$"))
                    {
                        confirmVer = EDFirmUpdateUtility.GetRcxInfoString(rcx, "Z_2", "3");
                    }
                }
            }
            else
            {
                cmpVersionStr = fullVersion;
            }

            // Without a confirmed version, GetMainFWVersion derives one from the .rcx using the
            // comparison version.
            if (string.IsNullOrEmpty(confirmVer))
            {
                EDFirmUpdateUtility.GetMainFWVersion(rcx, cmpVersionStr, out versionStr, out type);
            }
            else
            {
                versionStr = confirmVer;
            }

            if (!string.IsNullOrEmpty(versionStr))
            {
                // Conversion first follows the display version's format and then format 0x0B as a
                // fallback; if both fail, an empty result and a null full version are returned.
                result = EDFirmUpdateUtility.ConvertFirmVersionFormat(versionStr, displayVersion);
                rcxFullVersion = versionStr;

                if (string.IsNullOrEmpty(result))
                {
                    result = EDFirmUpdateUtility.ConvertFirmVersionFormat(versionStr, 0x0B);
                }

                if (string.IsNullOrEmpty(result))
                {
                    rcxFullVersion = null;
                    return result;
                }
                // A version that is not newer than the device's, or its option version, empties
                // the result but keeps rcxFullVersion.
                if (!EDFirmUpdateUtility.IsNewerFWVersion(rcx, cmpVersionStr, optionVersion))
                {
                    result = string.Empty;
                }
            }

            return result;
        }


        /// <summary>
        /// EDAdininサーバーからファームウェアデータをダウンロードする
        /// </summary>
        /// <param name="proxy">プロクシ設定</param>
        /// <returns>ファームウェアを含むフォルダ名</returns>
        private string DonwloadFWOnline(IWebProxy proxy, string model)
        {
            // Downloads the newest package for model from the update URL into the system temporary
            // folder and returns the folder reported by the updater. It returns null when no
            // package is listed, the download throws, cancellation was requested, or no folder was
            // reported.
            GenericUpdater updater = new GenericUpdater(EDAConstants.FWUpdateURL, model, System.IO.Path.GetTempPath(), proxy);
            var list = updater.GetAvailableFWUpdates(true);
            if (list.Count == 0)
            {
                return null;
            }
            list[0].Arguments = "/W32:";
            try
            {
                updater.DownloadUpdate(list, m_Cts.Token);
                // A download finished after cancellation is not returned. LoadFirmware then
                // records a failure for the device and stops at its next cancellation check.
                if (m_Cts.Token.IsCancellationRequested == false && updater.DeleteDirectory != null)
                {
                    return updater.DeleteDirectory;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 対象デバイスがファームウェアを持っている場合はファームウェアの内容が最新の物であるかどうか
        /// 対象デバイスがファームウェアを持っていない場合は存在するかどうか
        /// </summary>
        /// <param name="proxy">プロクシ設定</param>
        /// <param name="data">対象デバイスのデータ</param>
        /// <param name="mode">機器情報からファームウェア情報の取得するか　スケジュールからファームウェア情報を取得するか</param>
        /// <returns></returns>
        private string CheckNewFWVersionOnline(IWebProxy proxy, FWUpdateDeviceData data, CompareCase mode)
        {
            // Fetches the package listed for data.Model from the confirmation URL. It returns the
            // server's file version, formatted like the compared version, when the package is
            // newer; otherwise it returns null or empty. In Device mode it also records why
            // nothing is offered, but only into an empty LoadStatus, so the first reason written
            // is kept.
            string updateTargetVersion = string.Empty;

            GenericUpdater updater = new GenericUpdater(EDAConstants.FWConfirmURL, data.Model, System.IO.Path.GetTempPath(), proxy);
            // サーバーにリクエストを送り、現在のバーチャルフォルダに存在するファイルのリストを取得する
            var list = updater.GetAvailableFWUpdates(true);

            // No listed package gives Index2218 in Device mode.
            if (list.Count == 0)
            {
                // テーブルにヒットしなかった場合は存在しないので、更改不要
                if (mode == CompareCase.Device && string.IsNullOrEmpty(data.LoadStatus))
                {
                    data.LoadStatus = Properties.Resources.Index2218;
                }
                return null;
            }

            try
            {
                // After the download, updater.FWRcxPath is read for the package's .rcx; any
                // exception here gives Index2261 in Device mode.
                updater.DownloadUpdate(list, m_Cts.Token);
            }
            catch
            {
                if (mode == CompareCase.Device && string.IsNullOrEmpty(data.LoadStatus))
                {
                    data.LoadStatus = Properties.Resources.Index2261;
                }
                return null;
            }

            // 更新対象のファームウェアのバージョンを調べる
            {
                // Device mode compares against the installed version, and DataBase mode against
                // the version saved in the schedule.
                string targetFirmVersion = data.CurrentVersion;
                if (mode == CompareCase.DataBase)
                {
                    targetFirmVersion = data.NewVersion;
                }

                if (!string.IsNullOrEmpty(targetFirmVersion) && !string.IsNullOrEmpty(updater.FWRcxPath))
                {
                    bool isupdate = false;

                    // 今現在のファームウェアファイルのバージョンを調べ、更新対象であるかを調べる
                    // 書式がEP-805Aなどと異なるため、補正をかけている
                    updateTargetVersion = EDFirmUpdateUtility.ConvertFirmVersionFormat(list[0].FileVersion, targetFirmVersion);

                    // If the server's file version cannot be put into the compared version's
                    // format, isupdate marks a second attempt using the version read from the
                    // .rcx.
                    if (string.IsNullOrEmpty(updateTargetVersion))
                    {
                        isupdate = true;
                    }

                    string newestFwVersion = string.Empty;

                    int? osID = EDFirmUpdateUtility.GetRcxInfoInt(updater.FWRcxPath, "A", "2");
                    string rcxFullVersion = string.Empty;

                    // For the two listed A/2 ids, the compared version is converted by id.
                    // Otherwise the .rcx main version is read into rcxFullVersion and the compared
                    // version is converted into its format. newestFwVersion therefore holds the
                    // device's or scheduled version, not the server's.
                    if (osID.HasValue && (osID.Value == 0x10 || osID.Value == 0x0D))
                    {
                        newestFwVersion = EDFirmUpdateUtility.ConvertFirmVersionFormat(targetFirmVersion, osID.Value);
                    }
                    else
                    {
                        _eDicCmp_Type_ type = _eDicCmp_Type_.eDicCmp_Unknown;
                        EDFirmUpdateUtility.GetMainFWVersion(updater.FWRcxPath, targetFirmVersion, out rcxFullVersion, out type);
                        newestFwVersion = EDFirmUpdateUtility.ConvertFirmVersionFormat(targetFirmVersion, rcxFullVersion);
                    }

                    // A package that is not newer gives Index2178 in Device mode. DataBase mode
                    // passes an empty option version, so only the scheduled version counts.
                    if (!EDFirmUpdateUtility.IsNewerFWVersion(updater.FWRcxPath, newestFwVersion, mode == CompareCase.DataBase ? string.Empty : data.OptionFirmwareVersion))
                    {
                        if (mode == CompareCase.Device && string.IsNullOrEmpty(data.LoadStatus))
                        {
                            data.LoadStatus = Properties.Resources.Index2178;
                        }
                        return null;
                    }

                    // The retry runs only when rcxFullVersion was read, which excludes the two ids
                    // handled through osID; for those, an unconvertible server version returns an
                    // empty string.
                    if (isupdate && !string.IsNullOrEmpty(rcxFullVersion))
                    {
                        // 今現在のファームウェアファイルのバージョンを調べ、更新対象であるかを調べる
                        // 書式がEP-805Aなどと異なるため、補正をかけている
                        updateTargetVersion = EDFirmUpdateUtility.ConvertFirmVersionFormat(rcxFullVersion, targetFirmVersion);

                        if (string.IsNullOrEmpty(updateTargetVersion))
                        {
                            if (mode == CompareCase.Device && string.IsNullOrEmpty(data.LoadStatus))
                            {
                                data.LoadStatus = Properties.Resources.Index2218;
                            }
                            return null;
                        }
                    }
                }
                else
                {
                    // A missing compared version or .rcx path is reported in Device mode as
                    // Index2261, with the offline suffix when disconnected, and the empty
                    // updateTargetVersion is returned.
                    if (mode == CompareCase.Device && string.IsNullOrEmpty(data.LoadStatus))
                    {
                        if (BindDataManager.Instance.CurrentNetworkState != BindDataManager.NetworkStateType.InternetConnected)
                        {
                            data.LoadStatus = Properties.Resources.Index2261 + " (" + Properties.Resources.Index1267 + ")";
                        }
                        else
                        {
                            data.LoadStatus = Properties.Resources.Index2261;
                        }
                    }
                }
            }
            return updateTargetVersion;
        }

        /// <summary>
        /// Selects what CheckNewFWVersionOnline compares the server package against and whether it
        /// writes statuses.
        /// </summary>
        public enum CompareCase
        {
            /// <summary>
            /// Compares against the device's installed and option versions, and writes reasons into
            /// an empty LoadStatus.
            /// </summary>
            Device,
            /// <summary>
            /// Compares against the NewVersion saved in the schedule and writes no statuses.
            /// </summary>
            DataBase,
        }

        /// <summary>
        /// ファームウェア読込中プログレスバー用フラグ
        /// </summary>
        public enum LOAD_FW_PROGRESS
        {
            /// <summary>
            /// UpdateProgress maps this to 0% of the current file.
            /// </summary>
            INITIAL_STATE, //固定値
            /// <summary>
            /// 50% of the current file, set once the whole package is fetched.
            /// </summary>
            S_GET_WHOLE_FILE, //固定値
            /// <summary>
            /// Also 50% of the current file.
            /// </summary>
            C_ZIP_EXTRACT, //固定値
            /// <summary>
            /// 80% of the current file.
            /// </summary>
            UNZIP_EFU,   //FW解凍
            /// <summary>
            /// 95% of the current file.
            /// </summary>
            ENCRYPT_RCX, //EDATM/ファームプログラム
        }

        /// <summary>
        /// ファームウェアロード後の処理。これが終わると設定投入ワークフローに移る
        /// </summary>
        public void FWLoadClose(bool isAbortButtonClicked)
        {
            // The cancel button is disabled before the source is disposed, so it is not used
            // afterwards.
            View.buttonLoadCancel.IsEnabled = false;
            // The cancellation state is captured before the source is disposed and the shared
            // references are cleared.
            bool isCanceled = m_Cts.IsCancellationRequested;
            m_Cts.Dispose();
            // Both this view model and CreateFWUpScheduleViewModel drop the reference, so
            // FWLoadCancell returns null from here on.
            CreateFWUpScheduleViewModel.FWCancellationToken = m_Cts = null;
            try
            {
                // ロード処理がキャンセルされた場合
                if (isCanceled && !isAbortButtonClicked)
                {
                    // A cancel that did not come from the abort button closes the whole schedule
                    // window instead of advancing.
                    ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.FWUpScheduleView.Close();
                    return;
                }
                else
                {
                    foreach (FWUpdateDeviceData d in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
                    {
                        // StartsWith also matches the variant with the offline suffix, and the
                        // message is shown once however many devices failed.
                        if (!string.IsNullOrEmpty(d.LoadStatus) && d.LoadStatus.StartsWith(Properties.Resources.Index2261))
                        {
                            //ファームウェアが一つでも取得できない場合はその旨を伝える
                            System.Windows.MessageBox.Show(Properties.Resources.Index2266 + "\r\n" + string.Format(Properties.Resources.Index2267, Properties.Resources.Index2160, Properties.Resources.Index1018), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                        }
                    }

                    // The wizard buttons are re-enabled and Next is triggered with null arguments;
                    // any exception from this step is swallowed by the empty catch.
                    ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.IsNextButtonEnabled(true);
                    ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.IsPrevButtonEnabled(true);

                    // 次の画面へ移る
                    ElnoVan.View.CreateFWUpdateSchedule.ParentViewModel.FWUpScheduleView.ButtonNext_Click(null, null);
                }
            }
            catch
            {
            }
        }
    }
}
