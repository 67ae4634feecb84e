/*
 * Starts data collection for the rows selected in the extended main data grid, with a wait before
 * acquisition. StartCollection turns the selection into a list of device IDs, marks each device as
 * waiting and calls ExecuteWithWait.
 */
using ElnoVan.Common;
using ElnoVan.View;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.ViewModel
{
    public sealed class AcquireDataForResetDevicesViewModel : AcquireDataViewModel
    {
        /// <summary>
        /// Passed to ExecuteWithWait as its wait argument.
        /// </summary>
        private const int WIAT_TIME_BEFORE_ACQUIRE = 60000;

        public AcquireDataForResetDevicesViewModel(MainWindow view)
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

        internal override void StartCollection()
        {
            // The ArrayList constructor copies the selected items, so changes to the selection
            // during the loop do not affect it. Unlike the other acquire view models, only
            // non-null devices reach the ID list.
            ArrayList devices = new ArrayList(m_DeviceView.MainDataGrid_Extend.SelectedItems);
            List<String> idlist = new List<String>();
            foreach (DataGridDevice device in devices)
            {
                if (device != null)
                {
                    idlist.Add(device.DeviceID);
                    m_TotalDevices += 1; // キャンセル時のプログレスバー表示倍率の計算に使う
                    m_BindDataManager.SetWaitState(device.DeviceID, true);
                }
            }

            m_AcquireDataModel.ExecuteWithWait(idlist, WIAT_TIME_BEFORE_ACQUIRE);
        }
    }
}
