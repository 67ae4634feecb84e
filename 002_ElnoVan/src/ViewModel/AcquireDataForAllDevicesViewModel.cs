/*
 * Starts acquisition on every listed device: StartCollection collects each device ID, counts it
 * and flags it as waiting, then passes all the IDs to the acquisition model in one call.
 */
using ElnoVan.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// AcquireDataForAllDevcieViewModel
    /// </summary>
    public sealed class AcquireDataForAllDevicesViewModel : AcquireDataViewModel
    {
        public AcquireDataForAllDevicesViewModel(MainWindow view)
            : base(view)
        {

        }
        /// <summary>
        /// Click Acquire Button.
        /// </summary>
		public override void Execute()
        {
            base.Execute();
        }

        /// <summary>
        /// Start collection.
        /// All of device will collection data.
        /// </summary>
        internal override void StartCollection()
        {
            // Loops over a copy of DeviceListRefererDate, so later changes to that list don't
            // affect this loop.
            ObservableCollection<DataGridDevice> devicelist = new ObservableCollection<DataGridDevice>(m_BindDataManager.DeviceListRefererDate);
            List<string> devices = new List<string>();
            foreach(DataGridDevice item in devicelist)
            {
                // Null entries are skipped, so they are neither counted nor sent.
                if(null == item)
                {
                    continue;
                }
                devices.Add(item.DeviceID);
                m_TotalDevices++;
                m_BindDataManager.SetWaitState(item.DeviceID, true);
            }
            // Called once with the full list, even when it is empty.
            m_AcquireDataModel.Execute(devices);
        }
    }
}
