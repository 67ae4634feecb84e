/*
 * Holds the state behind the firmware update schedule wizard, plus helpers it uses. The
 * constructor sets the static Data to a new empty schedule or to a copy of the one being edited,
 * keeping a second copy in OldData; because Data is static, every instance reads the schedule set
 * by the latest construction. Button-state calls are forwarded to the attached view, temporary
 * firmware folders are removed per scheduled device model, and a static check asks EDAComClient
 * whether any schedule is running, stopping or about to start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using Mivolix.EDAdmin.ComLib.IF;
using ElnoVan.Common;
using ElnoVan.Model;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
	public class CreateFWUpScheduleViewModel : ViewModelBase
	{
		public CreateFWUpdateSchedule FWUpScheduleView { get; set; }
		public static FWUpdateScheduleData Data { get; set; }
		public static CancellationTokenSource FWCancellationToken { get; set; }
		public Dictionary<string, FWUpdateDeviceData> SchduledFWData { get; set; }
		public Dictionary<string, string> AvailableUpdateSiteLatestFWList { get; set; }
		public Dictionary<string, FWUpdateDeviceData> ProcessedStandrdFWData { get; set; }
		public FWUpdateScheduleData OldData { get; set; }
		private bool m_IsCloseEnable = true;
		public bool IsCloseEnable
		{
			get
			{
				return m_IsCloseEnable;
			}
			set
			{
				m_IsCloseEnable = value;
				// Raising the change notification lets bindings on IsCloseEnable refresh whenever
				// the value is set.
				RaisePropertyChanged("IsCloseEnable");
			}
		}
		public CreateFWUpScheduleViewModel(FWUpScheduleEditMode mode, FWUpdateScheduleData data)
		{
			OldData = null;
			// A mode other than the two handled leaves Data as an earlier instance set it, with
			// OldData null.
			switch (mode)
			{
				case FWUpScheduleEditMode.CreateSchedule:
					Data = new FWUpdateScheduleData();
					break;
				case FWUpScheduleEditMode.EditSchedule:
					Data = new FWUpdateScheduleData(data);
					// A separate copy from Data, so edits made through Data leave OldData as the
					// unedited schedule.
					OldData = new FWUpdateScheduleData(data); 
					break;
			}
			// On a new instance these are always null, so both dictionaries start empty;
			// SchduledFWData is left null.
			if (ProcessedStandrdFWData == null)
			{
				ProcessedStandrdFWData = new Dictionary<string, FWUpdateDeviceData>();
			}
			if (AvailableUpdateSiteLatestFWList == null)
			{
				AvailableUpdateSiteLatestFWList = new Dictionary<string, string>();
			}
		}
		/// <summary>
		/// deletes the elnovan folders created in the temp folder whose modelname is same as that of the device
		/// </summary>
		public void DeleteFWTempFolder()
		{
			// Machine-level TEMP, not the current user's; each model folder is looked for under
			// the system temp path, the machine TEMP ElnoVan folder and the CommonApplicationData
			// MIVOLIX ElnoVan folder.
			var temp = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.Machine);
			string appDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MIVOLIX");

            temp = System.IO.Path.Combine(temp, "ElnoVan");
			appDataFolder = System.IO.Path.Combine(appDataFolder, "ElnoVan");
			foreach (var dev in Data.ScheduledDeviceList)
			{
				// GetTempPath already ends with a separator. This path is the model folder
				// directly under user temp, not under an ElnoVan folder.
				var sysTempPath = System.IO.Path.GetTempPath() + "\\" + dev.Model;
				var tempPath =  temp + "\\" + dev.Model;
				var appDataPath = appDataFolder + "\\" + dev.Model;
				DeleteEDATempDirectory(sysTempPath);
				DeleteEDATempDirectory(tempPath);
				DeleteEDATempDirectory(appDataPath);
			}
			// 万が一、タイミングの問題でスケジュールに含まれないモデル名のフォルダが残っていた時は、配下のElnoVanフォルダごと削除する
			DeleteEDATempDirectory(temp);
			DeleteEDATempDirectory(appDataFolder);
		}
		/// <summary>
		/// deletes the elnovan folders created in the temp folder
		/// </summary>
		/// <param name="directoryName">EDA temp directory name</param>
		static void DeleteEDATempDirectory(string directoryName)
		{
			// Empty names and missing folders are skipped, and any delete failure is swallowed, so
			// one locked folder does not stop the remaining deletions.
			if (!string.IsNullOrEmpty(directoryName) && Directory.Exists(directoryName))
			{
				try
				{
					Directory.Delete(directoryName, true);
				}
				catch
				{ 
				}
			}
		}
		public bool CheckValidationOfFirmware()
		{
			// Returns true at the first device that is FIRMWARE_TYPE_FUTURE or has a file ID or a
			// path; FWFileId empty with FWPath set still passes. An empty list, or one where every
			// device lacks both, gives false.
			foreach (var item in Data.ScheduledDeviceList)
			{
				if (item.FWType == FirmwareTypeFlag.FIRMWARE_TYPE_FUTURE)
				{
					return true;
				}
				if (!(string.IsNullOrEmpty(item.FWFileId) && string.IsNullOrEmpty(item.FWPath)))
				{
					return true;
				}
			}
			return false;
		}
		public void IsPrevButtonEnabled(bool enabled)
		{
			// Before a view is attached, these button calls do nothing.
			if (FWUpScheduleView != null)
			{
				FWUpScheduleView.IsPrevButtonEnabled(enabled);
			}
		}
		public void IsNextButtonEnabled(bool enabled)
		{
			if (FWUpScheduleView != null)
			{
				FWUpScheduleView.IsNextButtonEnabled(enabled);
			}
		}
		public void IsFinishButtonEnabled(bool enabled)
		{
			if (FWUpScheduleView != null)
			{
				FWUpScheduleView.IsFinishButtonEnabled(enabled);
			}
		}
		/// <summary>
		/// Set New mark.
		/// </summary>
		/// <param name="updev">Update device. (FWUpdateDeviceData)　</param>
		/// <param name="griddev">Grid device.(DataGridDevice)　</param>
		public static void setNewMark(ref FWUpdateDeviceData updev, DataGridDevice griddev)
		{
			// New is reset first, so a device whose displayed version lacks the token ends with an
			// empty mark.
			updev.New = "";
			if (!string.IsNullOrEmpty(griddev.DisplayFirmwareVersion) && griddev.DisplayFirmwareVersion.StartsWith(EDAConstants.NEW_FIRMWARE_TOKEN))
			{
				updev.New = "New";
			}
		}
		/// <summary>
		/// Check whether Run or standby schedule whether being.
		/// </summary>
		public static bool IsExistRunningFWUpdateSchedule()
		{
			int count = 0;
			ResultCode resultCode = default(ResultCode);
			// A missing client, a failed query or a null list all give false.
			EDAComClient edaComClient = EDAComClient.GetInstance();
			if (edaComClient != null)
			{
				FirmwareSchedule[] searchedSchedule = edaComClient.GetFirmwareScheduleList(ref resultCode, ref count);

				//ステータスの取得に失敗した場合でも、ElnoVanの機能としては正常終了とする
				if (resultCode == ResultCode.IF_OK && searchedSchedule != null)
				{
					foreach (var schedule in searchedSchedule)
					{
						// Running, Suspending and Stopping count at once.
						if (schedule.ScheduleStatus == ScheduleStatusCode.Running 
							|| schedule.ScheduleStatus == ScheduleStatusCode.Suspending 
							|| schedule.ScheduleStatus == ScheduleStatusCode.Stopping)
						{
							return true;
						}
						else if (schedule.ScheduleStatus == ScheduleStatusCode.WaitScheduleDate)
						{
							// A waiting schedule counts when its start is at most one minute away
							// or already past: start 10:00:30 with now 09:59:45 gives 09:59:30,
							// which is not after now, so true.
							if ((schedule.StartScheduleDate - new TimeSpan(0, 1, 0)) <= DateTime.Now)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

	}
}
