/*
 * Two view models that differ only in which grid rows they read: one takes every row shown in the
 * extended main grid, the other only the selected rows. Each StartCollection snapshots those rows
 * and skips null entries. For each device it adds the ID to a list, increments m_TotalDevices and
 * marks the device as waiting through m_BindDataManager. It then passes the whole list to
 * m_AcquireDataModel.Execute in a single call.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using static ElnoVan.Data.ReportTypes;
using ElnoVan.Properties;
using ElnoVan.View;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Xceed.Wpf.DataGrid;  


namespace ElnoVan.ViewModel
{
    public sealed class AcquireDataForGroupViewModel : AcquireDataViewModel
    {

        public AcquireDataForGroupViewModel(MainWindow view) : base(view) { }

        public override void Execute()
        {
            base.Execute();
        }


        /// <summary>
        /// 表示中の全デバイスから情報取得
        /// </summary>
        override internal void StartCollection()
        {
            // The ArrayList constructor copies the grid items, so the loop runs over a separate
            // list. Each non-null element must be a DataGridDevice, or the foreach cast throws
            // InvalidCastException.
            ArrayList deviceList = new ArrayList(m_DeviceView.MainDataGrid_Extend.Items);
            List<string> sendlist = new List<string>();
            foreach (DataGridDevice item in deviceList)
            {
                if (item != null)
                {
                    sendlist.Add(item.DeviceID);
                    m_TotalDevices++; //取得デバイス数
                    m_BindDataManager.SetWaitState(item.DeviceID, true);
                }
            }

            // An empty grid still reaches this call, with an empty list.
            m_AcquireDataModel.Execute(sendlist);
        }
    }

    public sealed class AcquireDataForSelectedDevicesViewModel : AcquireDataViewModel
    {
        public AcquireDataForSelectedDevicesViewModel(MainWindow view) : base(view) { }

        public override void Execute()
        {
            base.Execute();
        }

        /// <summary>
        /// 選択デバイスから情報取得
        /// </summary>
        override internal void StartCollection()
        {
            // Same steps as the group version, but the snapshot holds only SelectedItems, so
            // nothing is sent when no row is selected except an empty list.
            ArrayList deviceList = new ArrayList(m_DeviceView.MainDataGrid_Extend.SelectedItems);
            List<string> sendlist = new List<string>();
            foreach (DataGridDevice item in deviceList)
            {
                if (item != null)
                {
                    sendlist.Add(item.DeviceID);
                    m_TotalDevices++; //取得デバイス数
                    m_BindDataManager.SetWaitState(item.DeviceID, true);
                }
            }
            m_AcquireDataModel.Execute(sendlist);
        }
    }
}
