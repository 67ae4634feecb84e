/*
 * Builds the data behind the apply-result detail popup from a finished apply run held by
 * CallApplyTemplateViewModel. The constructor first finds the matching log in
 * ConfigDataManager.ConfigLogList. It then fills in each device detail's result IP address, and
 * finally sets grouping and result-column visibility on the popup's grid. This order matters
 * because the last two steps read the collections and the log chosen by the first. The same log is
 * what ShowLogDetail opens and what IsLogDetail scans. The exposed properties raise no change
 * notification, so all state is settled inside the constructor.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using ElnoVan.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Xceed.Wpf.DataGrid;


namespace ElnoVan.ViewModel
{
    public class ConfigApplyDetailResultViewModel : ElnoVan.Common.ViewModelBase
    {
        // サブ画面
        private CallApplyTemplateViewModel m_callApplyViewModel;
        private ConfigApplyDetailResultWindow m_ConfigApplyWindow;

        // サブ画面用リスト
        private ObservableCollection<ConfigLogDeviceDetail> m_configApplyDetail = new ObservableCollection<ConfigLogDeviceDetail>();
        private ObservableCollection<ConfigLogData.LogItemDescription> m_configApplyDescription = new ObservableCollection<ConfigLogData.LogItemDescription>();
        private string m_configApplyDetailName;
        /// <summary>
        /// Null until getConfigLogDetailInformation finds a log whose ConfigLogId equals the view
        /// model's LogId.
        /// </summary>
        private ConfigLogData m_configLog;

        //ConfigApplyResultViewModelと同じ定義
        public ConfigDataManager DataManager
        {
            get { return ConfigDataManager.Instance; }
        }

        public ConfigApplyDetailResultViewModel(CallApplyTemplateViewModel vm, ConfigApplyDetailResultWindow view)
        {
            //----------------------
            m_ConfigApplyWindow = view;

            //----------------------
            m_callApplyViewModel = vm;

            //結果がある設定をvmから引き渡しし、ログのインスタンスを探して買い渡す
            this.getConfigLogDetailInformation();

            //適用事のIPアドレスを設定する
            this.getResultIpAddress();

            //表示領域作成
            this.initializeDisplayItems();
        }

        #region  非公開


        #region  publicプロパティ

        public ObservableCollection<ConfigLogDeviceDetail> ConfigApplyDetail
        {
            get { return m_configApplyDetail; }
        }

        public ObservableCollection<ConfigLogData.LogItemDescription> ConfigApplyDetailDescription
        {
            get { return m_configApplyDescription; }
        }

        public string ConfigApplyDetailName
        {
            get { return m_configApplyDetailName; }
        }

        public bool IsLogDetail
        {
            get
            {
                // Recomputed on every read by scanning every item result of the log.
                return IsShowLogDetail();
            }
        }

        #endregion

        #region [ビューモデルからのコピー]

        /// <summary>
        /// ビューモデルから対象選択した行のログ用のデータを探す
        /// </summary>
        /// <remarks>
        /// 用途：設定完了時の結果Popup画面のDataGridに表示する
        /// </remarks>
        private void getConfigLogDetailInformation()
        {
            //対象ログのデータを探す
            int logIndex = 0;
            // Linear search in which the first log with a matching id wins. After the loop,
            // logIndex equals Count only when no log matched.
            for (; logIndex < DataManager.ConfigLogList.Count; logIndex++)
            {
                if (m_callApplyViewModel.LogId == DataManager.ConfigLogList[logIndex].ConfigLogId)
                {
                    break;
                }
            }
            if (logIndex == DataManager.ConfigLogList.Count)
            {
                // With no match, m_configLog stays null and the collections remain the empty ones
                // created at field initialization.
                return;
            }

            //見つかったログインスタンスの詳細入れて、
            //詳細結果から端末リストを作り
            //ポップアップのデータグリッドの表示要素と結び付ける。
            m_configLog = DataManager.ConfigLogList[logIndex];
            // This runs inside the constructor, before the view binds, so replacing the collection
            // references here needs no change notification.
            m_configApplyDetail = m_configLog.LogDeviceDetail;

            m_configApplyDescription = m_configLog.ConfigLogDescription;

            m_configApplyDetailName = m_configLog.LogName;


        }

        #endregion

        #region [詳細結果]

        /// <summary>
        /// 詳細結果に対象端末のIPアドレスを結び付く。
        /// </summary>
        /// <remarks>
        /// 課題 No18 対応 - 機器管理テーブルのMacAdressに重複があるかどうかで端末の判定が変わるため。
        /// </remarks>
        private void getResultIpAddress()
        {
            //応用設定結果物のアドレスはConfigLogDeviceDetailクラスの寄り処理にも関わっているので精密に
            //アドレスが規格外とか3軒アドレスでわをとれなかった場合はIPを設定しない。

            //詳細結果リストにMacAdressと同じ数ずつの端末リストが存在する場合がある。
            //端末機器リストにおけるリストの順番は詳細結果のMacAdressの結果の順番と対応しているので
            //*機器情報の参照順が変わると、おかしくなる。

            //対象端末IPアドレスをマクアドレスで分けて、以下の処理を行う。
            var applyResultWithMacAddersGroup = m_callApplyViewModel.ApplyDeviceResult.ToLookup((d) => d.MacAddr);

            //端末機器リスト
            ObservableCollection<ApplyDeviceInfo> applyDevices = m_callApplyViewModel.TargetDeviceInfoList;
            // Apply results are grouped by MAC so that each detail scans only the entries with its
            // own address. A detail then takes the first entry whose AddedDevInfo equals its
            // AddedInfo. No result entry is consumed, so two details with the same MAC and
            // AddedInfo receive the same entry.
            ApplyDeviceInfo findddevice = null;

            NdSettingItem patternDevice = null;
            foreach (var detail in m_configApplyDetail)
            {
                string resultIpAddress = string.Empty;
                // A detail with a MAC is matched against the apply results first, and against the
                // device list only as a fallback. A detail with an empty MAC goes straight to the
                // device list.
                if (detail.MacAddress != string.Empty)
                {
                    //mac付き
                    patternDevice = null;
                    resultIpAddress = string.Empty;
                    foreach (var ipAddrssInfo in applyResultWithMacAddersGroup[detail.MacAddress])
                    {
                        //とりだした結果の中から自分の物を取り出す
                        if (ipAddrssInfo.AddedDevInfo == detail.AddedInfo)
                        {
                            patternDevice = ipAddrssInfo;
                            resultIpAddress = patternDevice.IPAddr;
                            //*ここは機器に対する処理結果が多岐かするのでその対応。
                            if (
                                    (
                                        patternDevice.Result == NdSettingItem.NdSettingResult.CompleteConfirmIpAuto
                                        || patternDevice.Result == NdSettingItem.NdSettingResult.CompleteConfirmIpManual
                                        || patternDevice.Result == NdSettingItem.NdSettingResult.CompleteSendIpAuto
                                        || patternDevice.Result == NdSettingItem.NdSettingResult.CompleteSendIpManual
                                        || patternDevice.Result == NdSettingItem.NdSettingResult.Reset
                                    )
                                    && resultIpAddress == string.Empty
                                )
                            {
                                // A success or reset status that came back with an empty IP
                                // address shows a resource text in place of the address, instead
                                // of an empty cell.
                                resultIpAddress = ElnoVan.Properties.Resources.Index1601;
                            }
                            break;
                        }
                    }

                    // No result entry matched both the MAC and the AddedInfo, so the device list
                    // is searched instead.
                    if (patternDevice == null)
                    {
                        //[定期探索の別名テンプレート設定] 機器チェックダイアログで[キャンセル]した場合は
                        //Config設定時に端末情報がないため、機器管理テーブルから端末情報を取得して設定する
                        findddevice = null;
                        try
                        {
                            // First throws when nothing matches, and the catch turns that into
                            // null. A matched device is removed so that a later detail with the
                            // same ApplyGroup, MAC and AddedInfo picks the next device. For
                            // example, with two such details and two such devices, the first
                            // detail takes device one and the second takes device two. The removal
                            // acts on the collection returned by TargetDeviceInfoList.
                            findddevice = applyDevices.First((ApplyDeviceInfo x) => x.ApplyGroup == detail.ApplyGroup && x.MACAddres == detail.MacAddress && x.AddedInfo == detail.AddedInfo);
                            applyDevices.Remove(findddevice);
                        }
                        catch
                        {
                            findddevice = null;
                        }

                        if (findddevice != null)
                        {
                            // If neither lookup finds anything, resultIpAddress stays empty and
                            // the detail's address is set to an empty string below.
                            resultIpAddress = findddevice.IPAddress;
                        }
                    }

                    //結果を登録
                    detail.ResultIpAddress = resultIpAddress;
                }
                else
                {
                    //Mac無し

                    //[定期探索の別名テンプレート設定] 機器チェックダイアログで[キャンセル]した場合は
                    //Config設定時に端末情報がないため、機器管理テーブルから端末情報を取得して設定する
                    findddevice = null;
                    try
                    {
                        // Without a MAC, a device is identified by an empty or null MAC plus equal
                        // ApplyGroup, Model, Groups and AddedInfo. As in the MAC branch, it is
                        // removed once taken so that duplicates map to distinct devices.
                        findddevice = applyDevices.First((ApplyDeviceInfo x) => string.IsNullOrEmpty(x.MACAddres) && x.ApplyGroup == detail.ApplyGroup && x.Model == detail.Model && x.Groups == detail.Groups && x.AddedInfo == detail.AddedInfo);
                        applyDevices.Remove(findddevice);
                    }
                    catch
                    {
                        findddevice = null;
                    }

                    if (findddevice != null)
                    {
                        // Unlike the MAC branch, ResultIpAddress is left untouched when no device
                        // matches.
                        detail.ResultIpAddress = findddevice.IPAddress;
                    }
                }//-mac
            }
        }


        private void initializeDisplayItems()
        {
            ICollectionView view = System.Windows.Data.CollectionViewSource.GetDefaultView(this.ConfigApplyDetail);
            if (view != null)
            {
                // Existing group descriptions are cleared first, so grouping is never added twice
                // to the same view.
                view.GroupDescriptions.Clear();
                //適用単位がグループの場合はグループごとに表示する
                if (m_configLog.AppliedUnit == ApplyUnit.ApplyGroup)
                {
                    // Rows are grouped by their ApplyGroup property, with default headers and
                    // footers, and every group is expanded on first show.
                    DataGridGroupDescription gpBrand = new DataGridGroupDescription("ApplyGroup");
                    gpBrand.GroupConfiguration = new GroupConfiguration();
                    gpBrand.GroupConfiguration.UseDefaultHeadersFooters = true;
                    gpBrand.GroupConfiguration.InitiallyExpanded = true;
                    view.GroupDescriptions.Add(gpBrand);
                }
            }

            //設定結果の項目数
            int applyItemCount = 0;
            // With no detail rows the count stays 0, and every result column is hidden.
            if (m_configApplyDetail.Count >= 1)
            {
                //最大結果数を取り出し
                applyItemCount = m_configLog.ApplyItemTotalCount;
            }

            //ヘッダー分先に処理しておく
            for (int i = 1; i <= 500; i++)
            {
                // Columns Result_1 to Result_500 must all exist on the grid. A column is visible
                // only when its number is within ApplyItemTotalCount. With a total of 3, Result_1
                // to Result_3 show and Result_4 to Result_500 are hidden.
                if (i > applyItemCount)
                {
                    m_ConfigApplyWindow.GridDetailWindow.Columns["Result_" + i.ToString()].Visible = false;
                }
                else
                {
                    m_ConfigApplyWindow.GridDetailWindow.Columns["Result_" + i.ToString()].Visible = true;
                }
            }
        }


        #endregion


        #endregion


        #region [ログ一覧表示]
        /// <summary>
        /// ログ表示ボタン押下処理
        /// </summary>
        public void ShowLogDetail()
        {
            ConfigLogData displayTarget = this.m_configLog;
            // Reads m_configLog, so a log must have been found in the constructor. When the log
            // has no detail rows, nothing opens.
            if (displayTarget.LogDeviceDetail.Count > 0)
            {
                // The window gets an ArrayList built from an array copy of the detail rows.
                // ShowDialog blocks until that window closes.
                ConfigLogDetailDataWindow logDetailWindow = new ConfigLogDetailDataWindow(new System.Collections.ArrayList(displayTarget.LogDeviceDetail.ToArray()));
                logDetailWindow.ShowDialog();
            }
        }

        /// <summary>
        /// ログ一覧ダイアログボタン有効/無効判定処理
        /// </summary>
        /// <returns></returns>
        /// <remarks>2014/01/22 Ver1.2_案件No18、商品課題 No67 対応</remarks>
        private bool IsShowLogDetail()
        {
            // Returns true at the first item result equal to -6 in any device detail. Returns
            // false when none match, including when the log has no details.
            foreach (ConfigLogDeviceDetail logDeviceDetail in this.m_configLog.LogDeviceDetail)
            {
                foreach (var itemResult in logDeviceDetail.ItemResults)
                {
                    /* 
                     * 応用設定の結果の値が、以下の条件に一致した場合
                     * ログ一覧ダイアログボタン：有効化
                     * 
                     * 条件：
                     * itemResult.Result == -6
                     */
                    if (-6 == itemResult.Result)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        
        #endregion
    }
}
