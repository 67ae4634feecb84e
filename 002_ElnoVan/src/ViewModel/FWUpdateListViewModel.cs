using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using ElnoVan.Common;
using ElnoVan.Model;
using ElnoVan.View;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using Mivolix.EDAdmin.ComLib.IF;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// View model of the firmware update schedule list: the agent's schedules, the schedule wizard
    /// for a new or an edited schedule, the edit lock (which stops a running schedule), and the
    /// status of pending and running schedules followed by FWUpdateListTimerManager.
    /// </summary>
    public class FWUpdateListViewModel : ViewModelBase
    {
        private MainViewModel m_MainViewModel;
        private FWUpdateListWindow m_View;
        private FWUpdateListTimerManager m_TimerManager;

        public FWUpdateListViewModel(MainViewModel vm, FWUpdateListWindow view)
        {
            m_MainViewModel = vm;
            m_View = view;
            FWUpdateScheduleList = new ObservableCollection<FWUpdateScheduleData>();
            m_TimerManager = new FWUpdateListTimerManager(this);
            m_TimerManager.UpdateStatusHandler += TimerManager_UpdateStatus;
            UpdateScheduleList();
        }

        /// <summary>
        /// The schedules the list window shows.
        /// </summary>
        public ObservableCollection<FWUpdateScheduleData> FWUpdateScheduleList { get; private set; }

        /// <summary>
        /// Loads the schedules from the agent again; the list is left empty if that fails.
        /// </summary>
        public void UpdateScheduleList()
        {
            FWUpdateScheduleList.Clear();
            ResultCode result = ResultCode.SUCCESS;
            int dbResult = 0;
            FirmwareSchedule[] schedules = EDAComClient.GetInstance().GetFirmwareScheduleList(ref result, ref dbResult);
            if (result != ResultCode.SUCCESS || schedules == null)
            {
                return;
            }
            foreach (FirmwareSchedule schedule in schedules)
            {
                FWUpdateScheduleList.Add(ToScheduleData(schedule));
            }
        }

        /// <summary>
        /// Follows the pending and running schedules of the list.
        /// </summary>
        public void StartScheduleStatusUpdater()
        {
            m_TimerManager.StartTimer();
        }

        public void StopStatusUpdater()
        {
            m_TimerManager.StopTimer();
        }

        /// <summary>
        /// Follows the pending and running schedules of the list as it is now.
        /// </summary>
        public void RestartStatusUpdaterWithNewList()
        {
            m_TimerManager.StartTimer();
        }

        /// <summary>
        /// Opens the schedule wizard: a new schedule for null, else the schedule, locked for edit
        /// first unless it is locked already.
        /// </summary>
        public void EditFWUpdateSchedule(FWUpdateScheduleData target)
        {
            if (target == null)
            {
                new CreateFWUpdateSchedule(FWUpScheduleEditMode.CreateSchedule) { Owner = m_View }.ShowDialog();
                return;
            }

            FirmwareSchedule locked;
            int ifrc;
            ResultCode result = ResultCode.SUCCESS;
            int dbResult = 0;
            FirmwareSchedule schedule = null;
            if (target.ScheduleStatusValue == (int)ScheduleStatusCode.SCS_INPROGRESS_EDIT || EnterEditMode(target.ScheduleId, out locked, out ifrc))
            {
                schedule = EDAComClient.GetInstance().GetFirmwareSchedule(target.ScheduleId, ref result, ref dbResult);
            }
            if (schedule == null)
            {
                MessageBox.Show(Properties.Resources.Index2137, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            new CreateFWUpdateSchedule(FWUpScheduleEditMode.EditSchedule, ToScheduleData(schedule)) { Owner = m_View }.ShowDialog();
        }

        /// <summary>
        /// Locks the schedule for edit; the agent stops it if it is running.
        /// </summary>
        public bool EnterEditMode(string scheduleId, out FirmwareSchedule schedule, out int ifrc)
        {
            ResultCode result = ResultCode.SUCCESS;
            ifrc = 0;
            EDAComClient.GetInstance().SetFirmwareScheduleEditState(true, scheduleId, out schedule, ref result, ref ifrc);
            return result == ResultCode.SUCCESS && schedule != null;
        }

        /// <summary>
        /// Removes a deleted schedule from the list.
        /// </summary>
        public void DeleteDeviceInfo(string scheduleId)
        {
            FWUpdateScheduleData deleted = FWUpdateScheduleList.FirstOrDefault(x => x.ScheduleId == scheduleId);
            if (deleted != null)
            {
                FWUpdateScheduleList.Remove(deleted);
            }
        }

        /// <summary>
        /// Writes the schedule's printers and their update status to a CSV file.
        /// </summary>
        public bool Export(string fileName, FWUpdateScheduleData schedule)
        {
            FWUpdateDetailStatusViewModel detail = new FWUpdateDetailStatusViewModel();
            if (!detail.ViewStatusDetail(schedule))
            {
                return false;
            }
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    writer.WriteLine(Csv(detail.ScheduleName, detail.ScheduleExecuteTimeTitle, detail.ScheduleExecuteTime));
                    writer.WriteLine(Csv("Model", "IPAddress", "MACAddress", "SerialNumber", "CurrentVersion", "NewVersion", "Status"));
                    foreach (FWUpdateDeviceData device in detail.FWUpdateDeviceList)
                    {
                        writer.WriteLine(Csv(device.Model, device.Ip, device.Mac, device.Serial, device.CurrentVersion, device.NewVersion, device.DeviceStatus));
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string Csv(params string[] fields)
        {
            return string.Join(",", fields.Select(f => "\"" + (f ?? string.Empty).Replace("\"", "\"\"") + "\""));
        }

        /// <summary>
        /// The timer's new statuses, shown on the UI thread.
        /// </summary>
        private void TimerManager_UpdateStatus(object sender, FWUpdateListTimerManager.UpdateScheduleEventArgs e)
        {
            BackgroundBeginInvoke(() =>
            {
                foreach (FWUpdateListTimerManager.ScheduleStatus status in e.newStatus)
                {
                    FWUpdateScheduleData row = FWUpdateScheduleList.FirstOrDefault(x => x.ScheduleId == status.schId);
                    if (row != null && status.schStatus.HasValue)
                    {
                        row.ScheduleStatusValue = status.schStatus.Value;
                    }
                }
            });
        }

        /// <summary>
        /// A schedule of the agent as the list and the wizard hold it, with its printers (those the
        /// device list knows get their address and certificate from it).
        /// </summary>
        private static FWUpdateScheduleData ToScheduleData(FirmwareSchedule schedule)
        {
            FWUpdateScheduleData data = new FWUpdateScheduleData()
            {
                ScheduleId = schedule.ScheduleId,
                ScheduleName = schedule.ScheduleName,
                DeviceCount = schedule.UpdateDeviceCount,
                ScheduleDateTime = schedule.StartScheduleDate,
                ScheduleStatusValue = (int)schedule.ScheduleStatus,
                ScheduleMode = schedule.ScheduleMode,
                RecurrentDay = schedule.RecurrentDay,
                RecurrentFirstDateTime = schedule.RecurrentFirstDate,
                RecurrentNextDateTime = schedule.StartScheduleDate,
                EndScheduleDateTime = schedule.EndScheduleDate,
            };
            if (schedule.ScheduleDetailList == null)
            {
                return data;
            }
            foreach (FirmwareScheduleDetail detail in schedule.ScheduleDetailList)
            {
                FWUpdateDeviceData device = new FWUpdateDeviceData()
                {
                    DeviceId = detail.DeviceId,
                    CurrentVersion = detail.BeforeFirmwareVersion,
                    CurrentFullVersion = detail.BeforeFirmwareFullVersion,
                    SectionB1 = detail.SectionB1,
                    SectionB3 = detail.SectionB3,
                    SectionB4 = detail.SectionB4,
                };
                if (detail.FirmwareFile != null)
                {
                    device.Model = detail.FirmwareFile.ModelName;
                    device.NewVersion = detail.FirmwareFile.FirmwareVersion;
                    device.NewFullVersion = detail.FirmwareFile.FirmwareFullVersion;
                    device.FWType = detail.FirmwareFile.FirmwareType;
                    device.FWFileId = detail.FirmwareFile.FirmwareFileId;
                    device.FileExt = (FWFileExtention)detail.FirmwareFile.FileExt;
                    device.EncRcxHeaderBody = detail.FirmwareFile.HeaderFileRCX;
                }
                if (detail.ClauseData != null)
                {
                    device.ClauseDataId = detail.ClauseData.ClauseDataId;
                }
                DataGridDevice known = BindDataManager.Instance.DeviceListRefererDate.FirstOrDefault(x => x.DeviceID == detail.DeviceId);
                if (known != null)
                {
                    device.Mac = known.MACAddress;
                    device.Ip = known.IPAddress;
                    device.Serial = known.SerialNumber;
                    device.HostName = known.HostName;
                    device.OptionFirmwareVersion = known.OptionFirmwareVersion;
                    device.FwCertificateForUse = known.FwCertificateForUse;
                    device.CertificateKind = known.CertificateKind;
                }
                data.ScheduledDeviceList.Add(device);
            }
            return data;
        }
    }
}
