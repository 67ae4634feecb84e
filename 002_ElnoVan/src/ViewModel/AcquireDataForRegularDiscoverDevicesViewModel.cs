/*
 * Starts data collection for the device IDs in RegularDiscoverDeviceList, reusing the acquire-data
 * flow of AcquireDataViewModel. StartCollection counts each non-null ID and marks it as waiting,
 * then hands the list to the acquire-data model through ChangeToCollectScreen rather than Execute.
 */
using ElnoVan.Common;
using ElnoVan.View;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.ViewModel
{
    public sealed class AcquireDataForRegularDiscoverDevicesViewModel : AcquireDataViewModel
    {
        public AcquireDataForRegularDiscoverDevicesViewModel(MainWindow view)
            : base(view)
        {
        }

        /// <summary>
        /// 実行
        /// </summary>
        public override void Execute()
        {
            base.Execute();
        }

        /// <summary>
        /// <para>
        /// 定期探索デバイス一覧取得<br/>
        /// 画面に表示中の、定期探索リストビューを更新している間はGUIスレッドで実行します。<br/>
        /// </para>
        /// </summary>
        public List<String> RegularDiscoverDeviceList
        {
            get;
            set;
        }

        /// <summary>
        /// RegularDiscoverDeviceList must be assigned first, because foreach over a null list
        /// throws. Null IDs are left out of m_TotalDevices but stay in the list passed on.
        /// </summary>
        internal override void StartCollection()
        {
            // 通信中表示開始(GUIスレッドで行う)
            foreach (String id in RegularDiscoverDeviceList)
            {
                if (id != null)
                {
                    m_TotalDevices += 1; // キャンセル時のプログレスバー表示倍率の計算に使う
                    m_BindDataManager.SetWaitState(id, true);
                }
            }

            m_AcquireDataModel.ChangeToCollectScreen(this.RegularDiscoverDeviceList);
        }
    }
}
