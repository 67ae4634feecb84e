/*
 * Builds the data behind a firmware update detail view for one schedule. ViewStatusDetail fetches
 * the schedule through the EDAComClient instance and turns each detail entry into an
 * FWUpdateDeviceData row appended to FWUpdateDeviceList. Each row takes its model and version
 * fields from the detail and its status text from m_deviceStatusConverter. Its address, serial and
 * certificate fields come from the matching entry in
 * BindDataManager.Instance.DeviceListRefererDate, when one exists. SetSchduleDetails then fills
 * the title and time text from ScheduleMode and ScheduleStatus, using GetRecurrentDayString and
 * SetOverNightString for the recurring format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using ElnoVan.Model;

namespace ElnoVan.ViewModel
{
	public class FWUpdateDetailStatusViewModel : Common.ViewModelBase
	{
		/// <summary>
		/// Reference to the shared device list, taken again at the start of each ViewStatusDetail
		/// call and used only to look up device fields by device ID.
		/// </summary>
		private ObservableCollection<DataGridDevice> m_copiedDeviceList = null;
		/// <summary>
		/// Rows shown in the detail view. ViewStatusDetail only appends to it, so rows from earlier
		/// calls on the same instance remain.
		/// </summary>
		private ObservableCollection<FWUpdateDeviceData> m_targetDeviceList = new ObservableCollection<FWUpdateDeviceData>();
		/// <summary>
		/// Maps each update status to its display text. Both same-version skip statuses share one
		/// text, and the COM management error entry joins two resources as "first (second)". A
		/// status missing from this table leaves DeviceStatus unchanged.
		/// </summary>
		private Dictionary<UpdateStatusCode, string> m_deviceStatusConverter = new Dictionary<UpdateStatusCode, string>()
		{
			{UpdateStatusCode.BeforeUpdate, Properties.Resources.Index2197},
			{UpdateStatusCode.InProgress, Properties.Resources.Index2198},
			{UpdateStatusCode.NofityInProgress, Properties.Resources.Index2478},
			{UpdateStatusCode.OverwriteFw, Properties.Resources.Index2236},
			{UpdateStatusCode.UpdateFw, Properties.Resources.Index966},
			{UpdateStatusCode.UpdateSkipWithSameVersionFw, Properties.Resources.Index2238},
			{UpdateStatusCode.UpdateSkipWithSameVersionFwForHSA, Properties.Resources.Index2238},
			{UpdateStatusCode.Updated, Properties.Resources.Index2199},
			{UpdateStatusCode.Canceled, Properties.Resources.Index2283},
			{UpdateStatusCode.Error, Properties.Resources.Index2217},
			{UpdateStatusCode.NG, Properties.Resources.Index2262},
			{UpdateStatusCode.NG_COMManagementError, string.Format("{0} ({1})", Properties.Resources.Index2283, Properties.Resources.Index2196)},
			{UpdateStatusCode.UnssuportedFW, Properties.Resources.Index2229},
			{UpdateStatusCode.UpdateFailed, Properties.Resources.Index2201},
            { UpdateStatusCode.UpdateFailedSigningVerificationError, Properties.Resources.Index2180 },
            { UpdateStatusCode.ProhibitRevertFW, Properties.Resources.Index2239 },
			{UpdateStatusCode.Other, Properties.Resources.Index2282}
		};

		/// <summary>
		/// Constructor
		/// </summary>
		public FWUpdateDetailStatusViewModel()
		{
			// Both start empty, so a view bound before a successful ViewStatusDetail shows blank
			// text. Only SetSchduleDetails sets them later.
			ScheduleExecuteTimeTitle = string.Empty;
			ScheduleExecuteTime = string.Empty;
		}

		/// <summary>
		/// get/set for FWUpdateDeviceList
		/// </summary>
		public ObservableCollection<FWUpdateDeviceData> FWUpdateDeviceList
		{
			get
			{
				return m_targetDeviceList;
			}
			set
			{
				m_targetDeviceList = value;
			}
		}

		/// <summary>
		/// set/get for String ScheduleExcuteTimeTitle
		/// </summary>
		public string ScheduleExecuteTimeTitle
		{
			get;
			private set;
		}

		/// <summary>
		/// set/get for String ScheduleExcuteTime
		/// </summary>
		public string ScheduleExecuteTime
		{
			get;
			private set;
		}

		/// <summary>
		/// set/get for String ScheduleName
		/// </summary>
		public string ScheduleName
		{
			get;
			set;
		}

		/// <summary>
		/// View Status Detail Window
		/// </summary>
        public bool ViewStatusDetail(FWUpdateScheduleData schedule)
		{
			m_copiedDeviceList = BindDataManager.Instance.DeviceListRefererDate;

            Common.EDAComClient comLib = Common.EDAComClient.GetInstance();
			int trace = 0;
            Mivolix.EDAdmin.ComLib.IF.ResultCode result = Mivolix.EDAdmin.ComLib.IF.ResultCode.OK;
	
			this.ScheduleName = schedule.ScheduleName;
			// The result code and trace are passed by ref. ScheduleName is already set at this
			// point, so it keeps the new name even when the fetch fails and the method returns
			// false with no rows added.
			FirmwareSchedule dtoFirmwareSchedule = comLib.GetFirmwareSchedule(schedule.ScheduleId, ref result, ref trace);

			if (result == Mivolix.EDAdmin.ComLib.IF.ResultCode.OK && dtoFirmwareSchedule != null)
			{
				foreach (var detail in dtoFirmwareSchedule.ScheduleDetailList)
				{
					DataGridDevice device = null;
					try
					{
						// First throws when no device has this ID. The empty catch leaves device
						// null, so the row is still added, just without address, serial or
						// certificate fields.
						device = m_copiedDeviceList.First(x => x.DeviceID == detail.DeviceId);
					}
					catch
					{
					}




					FWUpdateDeviceData deviceData = new FWUpdateDeviceData();
					deviceData.DeviceId = detail.DeviceId;
					deviceData.Model = detail.FirmwareFile.ModelName;
					deviceData.CurrentVersion = detail.BeforeFirmwareVersion;
					deviceData.CurrentFullVersion = detail.BeforeFirmwareFullVersion;
					deviceData.NewVersion = detail.FirmwareFile.FirmwareVersion;
					deviceData.NewFullVersion = detail.FirmwareFile.FirmwareFullVersion;
					// The bool result is not used, so a status missing from the table leaves
					// DeviceStatus at whatever FWUpdateDeviceData starts with.
					this.ConvertDeviceStatusToString(detail, ref deviceData);

              
					if ( detail.FirmwareFile.FileExt != UploadFileType.Normal && detail.UpdateStatus == UpdateStatusCode.UpdateFw)
					{
						deviceData.DeviceStatus = Properties.Resources.Index2470;
					}

				if (device != null)
					{
						deviceData.Mac = device.MACAddress;
						deviceData.Ip = device.IPAddress;
						deviceData.Serial = device.SerialNumber;
						deviceData.HostName = device.HostName;
						deviceData.FwCertificateForUse = device.FwCertificateForUse;
						deviceData.CertificateKind = device.CertificateKind;
					}
	
					m_targetDeviceList.Add(deviceData);
				}
			}
			else
			{
				return false;
			}

			// Reached only when the fetch returned OK and a non-null schedule, so
			// dtoFirmwareSchedule is safe to dereference here.
			this.SetSchduleDetails(schedule, dtoFirmwareSchedule);

			return true;
		}


		/// <summary>
		/// Set Shuduled Details
		/// </summary>
        private void SetSchduleDetails(FWUpdateScheduleData schedule, FirmwareSchedule dtoFirmwareSchedule)
		{
			// ScheduleMode 1 uses the recurring format and any other value uses the single-run
			// format. In both modes, the three grouped cases differ only in title. Any status not
			// listed shows the start through EndDate in the general "g" format.
			if (dtoFirmwareSchedule.ScheduleMode == 1)
			{
				switch (dtoFirmwareSchedule.ScheduleStatus)
				{
					case ScheduleStatusCode.Executable:
						this.ScheduleExecuteTimeTitle = Properties.Resources.Index2141;
						// The Index2436 format gets five values in order: first date in short date
						// form, weekday names, start and end in short time form, and the overnight
						// text or empty.
						this.ScheduleExecuteTime = string.Format(
							Properties.Resources.Index2436,
							dtoFirmwareSchedule.RecurrentFirstDate.ToString("d", Common.EDAConstants.CultureForDateTime),
							GetRecurrentDayString(dtoFirmwareSchedule),
							dtoFirmwareSchedule.StartScheduleDate.ToString("t", Common.EDAConstants.CultureForDateTime),
							dtoFirmwareSchedule.EndScheduleDate.ToString("t", Common.EDAConstants.CultureForDateTime),
							SetOverNightString(dtoFirmwareSchedule));
						break;
					case ScheduleStatusCode.CompletedRecurring:
						this.ScheduleExecuteTimeTitle = Properties.Resources.Index2143;
						this.ScheduleExecuteTime = string.Format(
							Properties.Resources.Index2436,
							dtoFirmwareSchedule.RecurrentFirstDate.ToString("d", Common.EDAConstants.CultureForDateTime),
							GetRecurrentDayString(dtoFirmwareSchedule),
							dtoFirmwareSchedule.StartScheduleDate.ToString("t", Common.EDAConstants.CultureForDateTime),
							dtoFirmwareSchedule.EndScheduleDate.ToString("t", Common.EDAConstants.CultureForDateTime),
							SetOverNightString(dtoFirmwareSchedule));
						break;
					case ScheduleStatusCode.OnGoingRecurring:
					case ScheduleStatusCode.PausedRecurring:
					case ScheduleStatusCode.InProgress:
						this.ScheduleExecuteTimeTitle = Properties.Resources.Index2198;
						this.ScheduleExecuteTime = string.Format(
							Properties.Resources.Index2436,
							dtoFirmwareSchedule.RecurrentFirstDate.ToString("d", Common.EDAConstants.CultureForDateTime),
							GetRecurrentDayString(dtoFirmwareSchedule),
							dtoFirmwareSchedule.StartScheduleDate.ToString("t", Common.EDAConstants.CultureForDateTime),
							dtoFirmwareSchedule.EndScheduleDate.ToString("t", Common.EDAConstants.CultureForDateTime),
							SetOverNightString(dtoFirmwareSchedule));
						break;
					default:
						this.ScheduleExecuteTimeTitle = Properties.Resources.Index2207;
						this.ScheduleExecuteTime = dtoFirmwareSchedule.StartScheduleDate.ToString("g", Common.EDAConstants.CultureForDateTime) + " - " + dtoFirmwareSchedule.EndDate.ToString("g", Common.EDAConstants.CultureForDateTime);
						break;
				}
			}
			else
			{
				switch (dtoFirmwareSchedule.ScheduleStatus)
				{
					case ScheduleStatusCode.Executable:
						this.ScheduleExecuteTimeTitle = Properties.Resources.Index2141;
						this.ScheduleExecuteTime = dtoFirmwareSchedule.StartScheduleDate.ToString("g", Common.EDAConstants.CultureForDateTime);
						break;
					case ScheduleStatusCode.CompletedRecurring:
						this.ScheduleExecuteTimeTitle = Properties.Resources.Index2143;
						this.ScheduleExecuteTime = dtoFirmwareSchedule.StartScheduleDate.ToString("g", Common.EDAConstants.CultureForDateTime);
						break;
					case ScheduleStatusCode.OnGoingRecurring:
					case ScheduleStatusCode.PausedRecurring:
					case ScheduleStatusCode.InProgress:
						this.ScheduleExecuteTimeTitle = Properties.Resources.Index2198;
						// The trailing " - " leaves the end open while the run is still in
						// progress.
						this.ScheduleExecuteTime = dtoFirmwareSchedule.StartScheduleDate.ToString("g", Common.EDAConstants.CultureForDateTime) + " - ";
						break;
					default:
						this.ScheduleExecuteTimeTitle = Properties.Resources.Index2207;
						this.ScheduleExecuteTime = dtoFirmwareSchedule.StartScheduleDate.ToString("g", Common.EDAConstants.CultureForDateTime) + " - " + dtoFirmwareSchedule.EndDate.ToString("g", Common.EDAConstants.CultureForDateTime);
						break;
				}
			}
		}

		/// <summary>
		/// Get RecurrentDay String
		/// </summary>
		private string GetRecurrentDayString(FirmwareSchedule dtoFirmwareSchedule)
		{
			// Each of bits 1 through 64 appends one resource text, with no separator added here.
			// For example, RecurrentDay 5 (1 and 4) yields Index2434 followed by Index2429. A
			// value of 0 gives an empty string, and bits above 64 are ignored.
			string recurrentDay = string.Empty;
			if ((dtoFirmwareSchedule.RecurrentDay & 1) == 1)
			{
				recurrentDay += Properties.Resources.Index2434;
			}
			if ((dtoFirmwareSchedule.RecurrentDay & 2) == 2)
			{
				recurrentDay += Properties.Resources.Index2428;
			}
			if ((dtoFirmwareSchedule.RecurrentDay & 4) == 4)
			{
				recurrentDay += Properties.Resources.Index2429;
			}
			if ((dtoFirmwareSchedule.RecurrentDay & 8) == 8)
			{
				recurrentDay += Properties.Resources.Index2430;
			}
			if ((dtoFirmwareSchedule.RecurrentDay & 16) == 16)
			{
				recurrentDay += Properties.Resources.Index2431;
			}
			if ((dtoFirmwareSchedule.RecurrentDay & 32) == 32)
			{
				recurrentDay += Properties.Resources.Index2432;
			}
			if ((dtoFirmwareSchedule.RecurrentDay & 64) == 64)
			{
				recurrentDay += Properties.Resources.Index2433;
			}
			return recurrentDay;
		}

		/// <summary>
		/// Set OverNight String
		/// </summary>
		private string SetOverNightString(FirmwareSchedule dtoFirmwareSchedule)
		{
			// Start and end are both placed on the start date with seconds dropped, so only their
			// clock times are compared.
			DateTime start = new DateTime(dtoFirmwareSchedule.StartScheduleDate.Year, dtoFirmwareSchedule.StartScheduleDate.Month, dtoFirmwareSchedule.StartScheduleDate.Day, dtoFirmwareSchedule.StartScheduleDate.Hour, dtoFirmwareSchedule.StartScheduleDate.Minute, 0);

			DateTime end = new DateTime(dtoFirmwareSchedule.StartScheduleDate.Year, dtoFirmwareSchedule.StartScheduleDate.Month, dtoFirmwareSchedule.StartScheduleDate.Day, dtoFirmwareSchedule.EndScheduleDate.Hour, dtoFirmwareSchedule.EndScheduleDate.Minute, 0);

			// Start 22:00 and end 02:00 give an end earlier on the same day, so the overnight text
			// is returned. Equal times also count as overnight.
			if (start >= end)
			{
				return Properties.Resources.Index2427;
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Convert DeviceStatus To String
		/// </summary>
		private bool ConvertDeviceStatusToString(FirmwareScheduleDetail schDevice, ref FWUpdateDeviceData deviceData)
		{

			string strStatus = string.Empty;
			if (m_deviceStatusConverter.TryGetValue(schDevice.UpdateStatus, out strStatus))
			{
				deviceData.DeviceStatus = strStatus;
				return true;
			}

			return false;
		}

	}
}
