/*
 * Builds the rows shown in a configuration-log detail window from an ArrayList of
 * ConfigLogDeviceDetail entries. The constructor walks each device's item results and turns every
 * result equal to -6 into a ConfigLogDetailData row. Each row carries the device's model, MAC
 * address and serial, plus a numbered item name and a message, both looked up in the application
 * resources. The rows are exposed to the view through LogDetailList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// One row of the detail list, holding one matching item result of one device.
    /// </summary>
    public class ConfigLogDetailData : ViewModelBase
    {
        /// <summary>
        /// 対象機器のモデルシリーズ
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 対象機器のMACアドレス
        /// </summary>
        public string MacAddress { get; set; }

        /// <summary>
        /// 対象機器のシリアルNo
        /// </summary>
        public string Serial { get; set; }

        /// <summary>
        /// 設定操作項目
        /// </summary>
        public string SettingItem { get; set; }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string LogDetailMessage { get; set; }
    }

    /// <summary>
    /// Fills the detail list once, in the constructor, from the device results it is given.
    /// </summary>
    public class ConfigLogDetailDataViewModel : ViewModelBase
    {
        private ConfigLogDetailDataWindow m_View;

        /// <summary>
        /// ログ詳細情報のリスト
        /// </summary>
        private ObservableCollection<ConfigLogDetailData> m_LogDetailList;

        /// <summary>
        /// ログ詳細情報のリストゲッター
        /// </summary>
        public ObservableCollection<ConfigLogDetailData> LogDetailList
        {
            get { return m_LogDetailList; }
            set { m_LogDetailList = value; }
        }

        // DB更新失敗した機器のMAC
        private List<string> UpdateDbFailDeviceList = new List<string>();


        /// <summary>
        /// setup情報一覧を作成する
        /// </summary>
        public ConfigLogDetailDataViewModel(ConfigLogDetailDataWindow view, ArrayList targetList)
        {
            // ViewとViewModelのバインディング
            this.m_View = view;

            // ログ詳細情報の初期化
            if (this.m_LogDetailList == null)
            {
                this.m_LogDetailList = new ObservableCollection<ConfigLogDetailData>();
            }
            else
            {
                this.m_LogDetailList.Clear();
            }

            // デバイスの数だけ設定しているのでログ詳細情報も同じ数になるようにする
            foreach (ConfigLogDeviceDetail list in targetList)
            {
                // The counter restarts for each device and counts every item, so a row's number is
                // the item's position among all of that device's items.
                int _itemNo = 0;
                foreach (ConfigLogDeviceDetail.ItemResult itemResults in list.ItemResults)
                {
                    // Only results equal to -6 produce a row; other results are skipped but still
                    // counted.
                    if (-6 == itemResults.Result)
                    {
                        // SettingItem is the 1-based position plus the resource text for
                        // ItemStringId, so a match at index 2 reads "3 " followed by that text.
                        ConfigLogDetailData _setupInfo = new ConfigLogDetailData()
                        {
                            Model = list.Model,
                            MacAddress = list.MacAddress,
                            Serial = list.Serial,
                            SettingItem = (_itemNo + 1).ToString() + " " + ElnoVan.Properties.Resources.ResourceManager.GetString(itemResults.ItemStringId),
                            LogDetailMessage = ElnoVan.Properties.Resources.ResourceManager.GetString(itemResults.Message),
                        };

                        // Rows are added in device order, then in item order within each device.
                        m_LogDetailList.Add(_setupInfo);
                    }
                    // This runs for matched and unmatched items alike, which keeps the numbering
                    // tied to the item's position.
                    _itemNo++;
                }
            }
        }
    }
}
