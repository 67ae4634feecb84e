using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElnoVan.Common;
using ElnoVan.Model;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// View model of the schedule wizard's device page: the printers of the device list the
    /// schedule can update (for a firmware file picked in this wizard, those of its model) and the
    /// ones chosen, which become the schedule's printers.
    /// </summary>
    public class FWUpdateSelectDeviceViewModel : ViewModelBase
    {
        public FWUpdateSelectDeviceViewModel()
        {
            DeviceList = new ObservableCollection<FWUpdateDeviceData>();
            SelectedDevices = new List<FWUpdateDeviceData>();
            FWUpdateScheduleData data = CreateFWUpScheduleViewModel.Data;
            foreach (DataGridDevice device in BindDataManager.Instance.DeviceListRefererDate)
            {
                if (!CanTakeFirmware(data, device))
                {
                    continue;
                }
                FWUpdateDeviceData row = data.ScheduledDeviceList.FirstOrDefault(x => x.DeviceId == device.DeviceID);
                if (row != null)
                {
                    SelectedDevices.Add(row);
                }
                else
                {
                    row = new FWUpdateDeviceData()
                    {
                        DeviceId = device.DeviceID,
                        Mac = device.MACAddress,
                        Model = device.ModelName,
                        Ip = device.IPAddress,
                        Serial = device.SerialNumber,
                        HostName = device.HostName,
                        CurrentVersion = device.FirmwareVersion ?? string.Empty,
                        // "NA": the printer reports no full version (the load page then compares the version)
                        CurrentFullVersion = string.IsNullOrEmpty(device.FirmwareFullVersion) ? "NA" : device.FirmwareFullVersion,
                        OptionFirmwareVersion = device.OptionFirmwareVersion ?? string.Empty,
                        ConnectionMethod = device.ConnectionMethod,
                        FwCertificateForUse = device.FwCertificateForUse,
                        CertificateKind = device.CertificateKind,
                    };
                    CreateFWUpScheduleViewModel.setNewMark(ref row, device);
                }
                DeviceList.Add(row);
            }
        }

        /// <summary>
        /// The printers the page offers.
        /// </summary>
        public ObservableCollection<FWUpdateDeviceData> DeviceList { get; private set; }

        /// <summary>
        /// The printers of the schedule as the page opens.
        /// </summary>
        public List<FWUpdateDeviceData> SelectedDevices { get; private set; }

        /// <summary>
        /// How many printers the firmware can update.
        /// </summary>
        public int CanUpdateTargetCount
        {
            get { return DeviceList.Count; }
        }

        /// <summary>
        /// The chosen printers become the schedule's printers.
        /// </summary>
        public void SetSelectedDevices(IEnumerable<FWUpdateDeviceData> selected)
        {
            CreateFWUpScheduleViewModel.Data.ScheduledDeviceList = new ObservableCollection<FWUpdateDeviceData>(selected);
        }

        /// <summary>
        /// Firmware from the maker's site is looked up per printer; a firmware file picked in this
        /// wizard is for the model its header names (an RCX header's model line, a TM header's
        /// "model;version").
        /// </summary>
        private static bool CanTakeFirmware(FWUpdateScheduleData data, DataGridDevice device)
        {
            string header = data.CustomFWInfo.RcxHeaderPath;
            if (data.FWType != FirmwareTypeFlag.Local || string.IsNullOrEmpty(header))
            {
                return true;
            }
            if (data.CustomFWInfo.FileExt == FWFileExtention.RCX)
            {
                return string.Equals(EDFirmUpdateUtility.GetRcxInfoString(header, string.Empty, "model"), device.ModelName, StringComparison.OrdinalIgnoreCase);
            }
            return EDTMFLashWriterWrapper.CheckUpdatableTarget(header, device.ModelName ?? string.Empty);
        }
    }
}
