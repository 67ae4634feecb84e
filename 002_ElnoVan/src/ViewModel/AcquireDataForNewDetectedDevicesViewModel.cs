/*
 * Starts data collection for the device IDs in NewDetectedDeviceList, reusing the acquire-data
 * flow of AcquireDataViewModel. StartCollection counts each non-null ID, marks it as waiting, then
 * hands the whole list to the acquire-data model's Execute.
 */
using ElnoVan.Common;
using ElnoVan.View;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.ViewModel
{
    public sealed class AcquireDataForNewDetectedDevicesViewModel : AcquireDataViewModel
    {
        public AcquireDataForNewDetectedDevicesViewModel(MainWindow view)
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
        /// 新規発見デバイス一覧取得<br/>
        /// 画面に表示中の、新規発見リストビューを更新している間はGUIスレッドで実行します。<br/>
        /// </para>
        /// </summary>
        public List<String> NewDetectedDeviceList
        {
            get;
            set;
        }

        /// <summary>
        /// NewDetectedDeviceList must be set before this runs, because foreach over a null list
        /// throws. Null entries are not counted or marked but are still passed on.
        /// </summary>
        internal override void StartCollection()
        {
            // 通信中表示開始(GUIスレッドで行う)
            foreach (String id in NewDetectedDeviceList)
            {
                if (id != null)
                {
                    m_TotalDevices += 1; // キャンセル時のプログレスバー表示倍率の計算に使う
                    m_BindDataManager.SetWaitState(id, true);
                }
            }

            m_AcquireDataModel.Execute(this.NewDetectedDeviceList);
        }
    }
}
