/*
 * Runs a seven-page wizard in a Frame that creates or edits a firmware update schedule, and saves
 * the result when the user finishes. The Next and Prev handlers work out the target page index
 * from the current page, adding skip or stay offsets. The Navigated handler then sets which
 * buttons are enabled for the page that was reached. Every page shares state through the static
 * ParentViewModel, Mode and CreateFWUpScheduleViewModel.Data. Finish turns that Data into a
 * FirmwareSchedule, saves it through a progress dialog, and releases the server edit lock in edit
 * mode. Closing asks the user to confirm, cancels any running load, and deletes the temporary
 * folder.
 */
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Navigation;
using System.Windows.Controls;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Threading;
using ElnoVan.Common;
using ElnoVan.Model;
using Mivolix.EDAdmin.ComLib.IF;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
	public partial class CreateFWUpdateSchedule : Window
	{
		/// <summary>
		/// log4net
		/// </summary>
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(
				MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// ViewModel
		/// </summary>
		private CreateFWUpScheduleViewModel m_ViewModel;

		/// <summary>
		/// ViewModel
		/// </summary>
		public static CreateFWUpScheduleViewModel ParentViewModel { get; private set; }

		/// <summary>
		/// 編集モード
		/// </summary>
		public static FWUpScheduleEditMode Mode { get; private set; }

		/// <summary>
		/// 前に戻るボタン用navigationService
		/// </summary>
		private readonly NavigationService _navi;

		/// <summary>
		/// ページ遷移用URI指定
		/// </summary>
		private List<Uri> _uriList;

		/// <summary>
		/// ページ遷移用URI指定
		/// </summary>
		private readonly List<Uri> _uriList1 = new List<Uri>()
		{
            new Uri("View/Device/FWUpdateCautions.xaml", UriKind.Relative),
            new Uri("View/Device/FWUpdateSelectFirmLocation.xaml", UriKind.Relative),
            new Uri("View/Device/FWUpdateSelectDevice.xaml", UriKind.Relative),
			new Uri("View/Device/FWUpdateLoad.xaml", UriKind.Relative),
			new Uri("View/Device/FWUpdateLoadResult.xaml", UriKind.Relative),
			new Uri("View/Device/FWUpdateLicense.xaml", UriKind.Relative),
			new Uri("View/Device/FWUpdateSchedule.xaml", UriKind.Relative),
		};

		/// <summary>
		/// 終了判定(終了中もしくは終了か)
		/// </summary>
		private bool closing;

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="data"></param>
		public CreateFWUpdateSchedule(FWUpScheduleEditMode mode, FWUpdateScheduleData data = null)
		{
			// Must run first: fwUpFrame, read below for _navi, exists only after the XAML is
			// loaded.
			InitializeComponent();

			// One view model serves as the DataContext, the private m_ViewModel and the static
			// ParentViewModel, so pages and static callers all see the same instance.
			DataContext = m_ViewModel = new CreateFWUpScheduleViewModel(mode, data);

			ParentViewModel = DataContext as CreateFWUpScheduleViewModel;
			// Gives the view model a reference back to this window, which can be used to call the
			// public button methods at the end of this class.
			ParentViewModel.FWUpScheduleView = this;

			// Mode is static, so a newer window of this class overwrites the value that earlier
			// ones read.
			Mode = mode;
			// Both known modes set the same title resource. Any other mode leaves the title
			// unchanged.
			switch (Mode)
			{
				case FWUpScheduleEditMode.CreateSchedule:
					Title = Properties.Resources.Index2243;
					break;
				case FWUpScheduleEditMode.EditSchedule:
					Title = Properties.Resources.Index2243; 
					break;
			}

			// Every navigation handler goes through this NavigationService. Its CurrentSource is
			// compared with _uriList entries to find out which page is showing.
			_navi = fwUpFrame.NavigationService;
			// Page positions 0 to 6 in this list are hard-coded in the handlers below, so
			// reordering or inserting a URI changes which checks run on which page.
			_uriList = _uriList1;
			closing = false;
		}

		/// <summary>
		/// Frame部の初期描画時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fwUpFrame_Loaded(object sender, RoutedEventArgs e)
		{
			// The wizard always starts at page 0.
			_navi.Navigate(_uriList[0]);
		}

		/// <summary>
		/// コンテンツ表示後
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fwUpFrame_ContentRendered(object sender, EventArgs e)
		{
			// Runs only when the device-selection page (index 2) is shown and the firmware type is
			// Local. It warns when the page's view model reports no updatable targets.
			if (_navi.CurrentSource.OriginalString.Equals(_uriList[2].OriginalString) && CreateFWUpScheduleViewModel.Data.FWType == (FirmwareTypeFlag)FirmwareTypeFlag.Local)
			{
				FWUpdateSelectDeviceViewModel vm = (_navi.Content as FWUpdateSelectDevice).DataContext as FWUpdateSelectDeviceViewModel;
				if (vm != null && vm.CanUpdateTargetCount == 0)
				{
					string msg = Properties.Resources.Index2279;
					MessageBox.Show(msg, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
				}
			}
		}

		/// <summary>
		/// ページ遷移後
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fwUpFrame_Navigated(object sender, NavigationEventArgs e)
		{
			// IndexOf relies on Uri equality, so index is -1 when the source matches no entry.
			// Prev is then disabled and Finish stays off.
			int index = _uriList.IndexOf(_navi.CurrentSource);

			// While the load page (index 3) is shown, all navigation is disabled and IsCloseEnable
			// is false, so Window_Closing silently refuses to close.
			if (_navi.CurrentSource.OriginalString.Equals(_uriList[3].OriginalString))
			{
				//更新対象
				ButtonCancel.IsEnabled = false;
				ButtonPrev.IsEnabled = false;
				ButtonNext.IsEnabled = false;
				m_ViewModel.IsCloseEnable = false;
			}
			else if (_navi.CurrentSource.OriginalString.Equals(_uriList[4].OriginalString))
			{
				//更新結果
				ButtonCancel.IsEnabled = true;
				// On the load result page (index 4), Next becomes enabled only if at least one
				// device's LoadStatus contains the Index2197 resource text.
				ButtonPrev.IsEnabled = index > 0;

				var flg = false;
				foreach (var item in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
				{
					if (item.LoadStatus.Contains(Properties.Resources.Index2197))
					{
						flg = true;
						break;
					}
				}

				ButtonNext.IsEnabled = flg;

                m_ViewModel.IsCloseEnable = true;
			}
			else
			{
				ButtonCancel.IsEnabled = true;
				ButtonPrev.IsEnabled = index > 0;
				// Next is disabled only on the last page, and Finish below is enabled only there.
				// With seven entries, that is index 6.
				ButtonNext.IsEnabled = !(index + 1 == _uriList.Count);
				m_ViewModel.IsCloseEnable = true;
			}

			//完了ボタンは「スケジュール」のみ使用可能
			ButtonFinish.IsEnabled = (index + 1 == _uriList.Count);
		}

		/// <summary>
		/// キャンセルボタンクリック時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonCancel_Click(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// ページ早く戻る・遷移ボタンクリック時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ButtonPrev_Click(object sender, RoutedEventArgs e)
		{
			//進むボタン座標計算
			int i = 0;
			// Prev jumps back one extra page from the load result page. From 4 it goes to 4-1-1 =
			// 2, skipping the load page 3.
			if (_navi.CurrentSource.OriginalString.Equals(_uriList[4].OriginalString))
			{
				i = 1; //更新対象から遷移する場合、「更新対象」を省略する
			}
			else if (_navi.CurrentSource.OriginalString.Equals(_uriList[2].OriginalString) && Mode == FWUpScheduleEditMode.EditSchedule)
			{
				i = 1; //更新対象から遷移する場合、「更新対象」を省略する
				if (ParentViewModel.OldData.FWType == (FirmwareTypeFlag)FirmwareTypeFlag.Local && string.IsNullOrEmpty(ParentViewModel.OldData.NewVersion))
				{
					i = 0;
				}
			}

			// nextPage = current index - 1 - i. For example, page 2 in edit mode with i = 1
			// navigates to 0.
			int nextPage = _uriList.FindIndex(p => p == _navi.CurrentSource) - 1 - i;
			_navi.Navigate(_uriList[nextPage]);
		}

		/// <summary>
		/// ページ遷移ボタンクリック時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ButtonNext_Click(object sender, RoutedEventArgs e)
		{
			//進むボタン座標計算
			int i = 0;
			// The offset i changes the target page: 0 goes forward one page, 1 skips a page, and
			// -1 re-navigates to the current page so the user stays put.
			int index = _uriList.FindIndex(p => p == _navi.CurrentSource);
			if(_navi.CurrentSource.OriginalString.Equals(_uriList[0].OriginalString))
			{
				// In edit mode, Next from page 0 goes to 2 and skips page 1. It goes to 1 when the
				// old schedule is Local with an empty NewVersion, the same rule that
				// ButtonPrev_Click uses in reverse.
				if (Mode == FWUpScheduleEditMode.EditSchedule)
				{
					i = 1; //注意事項から遷移する場合、「アップデート種別」を省略する
					if (ParentViewModel.OldData.FWType == (FirmwareTypeFlag)FirmwareTypeFlag.Local && string.IsNullOrEmpty(ParentViewModel.OldData.NewVersion))
					{
						i = 0;
					}
				}
			}
			else if (_navi.CurrentSource.OriginalString.Equals(_uriList[1].OriginalString))
			{
				// Internet firmware needs an online state. Otherwise a message is shown and the
				// handler returns without navigating.
				if(CreateFWUpScheduleViewModel.Data.FWType == (FirmwareTypeFlag)FirmwareTypeFlag.Internet && BindDataManager.Instance.CurrentNetworkState != BindDataManager.NetworkStateType.InternetConnected)
				{
					MessageBox.Show(this, Properties.Resources.Index2247, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					return;
				}
			}
			else if (_navi.CurrentSource.OriginalString.Equals(_uriList[2].OriginalString))
			{
				//在庫切れ確認
				var isCertificationIssue = false;
				foreach (var item in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
				{
					// Any device whose CertificateKind equals 2 triggers one OK/Cancel prompt.
					// Cancel sets i to -1, which keeps the user on page 2.
					if (2 == item.CertificateKind)
					{
						isCertificationIssue = true;
						break;
					}
				}
				if (isCertificationIssue)
				{
					//在庫切れの場合メッセージを表示
					var message = Properties.Resources.Index2722;
					if (MessageBoxResult.Cancel == MessageBox.Show(message, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
					{
						i = -1;
					}
				}
			}
			else if (_navi.CurrentSource.OriginalString.Equals(_uriList[3].OriginalString))
			{
				//更新対象
			}
			else if (_navi.CurrentSource.OriginalString.Equals(_uriList[4].OriginalString))
			{
				//アップデート先versionのチェック
				var text1 = "";
				// Only the first device whose LoadStatus starts with the Index2261 resource text
				// is needed, because it triggers one Yes/No prompt. No keeps the user on the
				// current page.
				foreach (var item in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
				{
					if(!string.IsNullOrEmpty(item.LoadStatus))
					{
						if (item.LoadStatus.StartsWith(Properties.Resources.Index2261))
						{
							text1 = Properties.Resources.Index2268;
							break;
						}
					}
				}
				if (!string.IsNullOrEmpty(text1))
				{
					MessageBoxResult messageBoxResult = MessageBox.Show(text1, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
					if (messageBoxResult == MessageBoxResult.No)
					{
						// 何もしない画面左下の[次へ]ボタンをDisableにする
						i = -1;
					}
				}

				//アップデートファイルのバージョンが退行もしくはダウングレードであるかのチェック
				if (CreateFWUpScheduleViewModel.Data.CustomFWInfo.FileExt != FWFileExtention.UpKey)
				{
					// Skipped for UpKey files. The prompt appears at most once, for the first
					// device whose parsed majors differ, because of the break below.
					foreach (var item in CreateFWUpScheduleViewModel.Data.ScheduledDeviceList)
					{
						string currVer = item.CurrentVersion;
						string fwVer = item.NewVersion;

						if (!string.IsNullOrEmpty(fwVer))
						{
							// Only the major part before the first dot is compared. For example
							// 3.10 against 4.02 compares 3 with 4. A version without a dot is
							// compared whole.
							int currDot = currVer.IndexOf(".");
							if (currDot >= 0)
							{
								currVer = currVer.Substring(0, currDot);
							}
							int fwDot = fwVer.IndexOf(".");
							if (fwDot >= 0)
							{
								fwVer = fwVer.Substring(0, fwDot);
							}

							int beforeFWVersion = 0, nowFWVersion = 0;
							// A failed parse leaves 0, and a 0 on either side skips the prompt.
							// For example, "abc" against "4.02" is never flagged.
							int.TryParse(currVer, out beforeFWVersion);
							int.TryParse(fwVer, out nowFWVersion);

							if (nowFWVersion != 0 && beforeFWVersion != 0 && beforeFWVersion != nowFWVersion)
							{
								string text2 = Properties.Resources.Index2485;
								MessageBoxResult messageBoxResult = MessageBox.Show(text2, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
								if (messageBoxResult == MessageBoxResult.No)
								{
									// 何もしない画面左下の[次へ]ボタンをDisableにする
									i = -1;
								}
								break;
							}
						}
					}
				}
			}
			else if (_navi.CurrentSource.OriginalString.Equals(_uriList[5].OriginalString))
			{
				//使用許諾
			}
			
			// nextPage = current index + 1 + i. For example, page 4 with both prompts answered Yes
			// gives 4+1+0 = 5. If either prompt was answered No, i is -1 and the target is 4
			// again.
			int nextPage = _uriList.FindIndex(p => p == _navi.CurrentSource) + 1 + i;
			_navi.Navigate(_uriList[nextPage]);
		}

		/// <summary>
		/// 完了ボタンクリック時処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">発生時イベント</param>
		private void ButtonFinish_Click(object sender, RoutedEventArgs e)
		{
			//実行日時が過去になっていた場合、警告メッセージを表示して確認ダイアログに戻す
			if (!CreateFWUpScheduleViewModel.Data.UpdateExecuteNow && CreateFWUpScheduleViewModel.Data.ScheduleMode == (int)FWUpScheduleMode.Once)
			{
				// Applies only to one-time schedules that do not run immediately. Seconds are
				// dropped and written back into Data, so 10:30:45 becomes 10:30:00. A time at or
				// before now shows a warning and leaves the window open.
				DateTime now = DateTime.Now;
				DateTime sche = CreateFWUpScheduleViewModel.Data.ScheduleDateTime;
				CreateFWUpScheduleViewModel.Data.ScheduleDateTime = new DateTime(sche.Year, sche.Month, sche.Day, sche.Hour, sche.Minute, 0);
				if (now >= CreateFWUpScheduleViewModel.Data.ScheduleDateTime)
				{
					string msg = Properties.Resources.Index2189;
					MessageBox.Show(msg, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					closing = false;
					return;
				}
			}

			bool result = true;

			FirmwareSchedule sch = null;
			FWUpdateScheduleData fwusd = CreateFWUpScheduleViewModel.Data;
			// The trimmed name is stored back into the shared Data as well as in the schedule.
			fwusd.ScheduleName = fwusd.ScheduleName.Trim(); // trim entered schedule name
			// With no client instance, sch stays null, nothing is saved, and the window still
			// closes with DialogResult true.
			if (null != EDAComClient.GetInstance())
			{
				if (Mode == FWUpScheduleEditMode.CreateSchedule)
				{
					sch = new FirmwareSchedule();
					// New schedules are sent with id "0". The edit branch below sends the existing
					// ScheduleId instead.
					sch.ScheduleId = "0";
					sch.ScheduleName = fwusd.ScheduleName;

					var details = new List<FirmwareScheduleDetail>();
					foreach (FWUpdateDeviceData item in fwusd.ScheduledDeviceList)
					{
						var detail = new FirmwareScheduleDetail()
						{
							DeviceId = item.DeviceId,
							BeforeFirmwareVersion = item.CurrentVersion,
							BeforeFirmwareFullVersion = item.CurrentFullVersion,
							SectionB1 = item.SectionB1,
							SectionB3 = item.SectionB3,
							SectionB4 = item.SectionB4,
							FirmwareFile = new FirmwareFileInfo()
							{
								FirmwareType = item.FWType,
								FirmwareVersion = item.NewVersion,
								FirmwareFullVersion = item.NewFullVersion,
								ModelName = item.Model,
								FilePath = item.RCXPath,
								FileExt = (int)item.FileExt,
							},
							ClauseData = new ClauseDataInfo()
							{
								FilePath = item.LAZipPackcage
							}
						};

						// Devices whose LoadStatus exactly equals either of these two resource
						// texts are marked LicenseSuppressed.
						if (item.LoadStatus == Properties.Resources.Index2178 || item.LoadStatus == Properties.Resources.Index2470)
						{
							detail.UpdateStatus = UpdateStatusCode.LicenseSuppressed;
						}

						if(!string.IsNullOrEmpty(item.EncRcxHeaderBody))
						{
							detail.FirmwareFile.HeaderFileRCX = item.EncRcxHeaderBody;
						}

						details.Add(detail);
					}
					sch.ScheduleDetailList = details.ToArray();
				}
				else if (Mode == FWUpScheduleEditMode.EditSchedule)
				{
					sch = new FirmwareSchedule();
					sch.ScheduleId = fwusd.ScheduleId;
					sch.ScheduleName = fwusd.ScheduleName;

					var details = new List<FirmwareScheduleDetail>();
					foreach (FWUpdateDeviceData item in fwusd.ScheduledDeviceList)
					{
						var detail = new FirmwareScheduleDetail()
						{
							DeviceId = item.DeviceId,
							BeforeFirmwareVersion = item.CurrentVersion,
							BeforeFirmwareFullVersion = item.CurrentFullVersion,
							SectionB1 = item.SectionB1,
							SectionB3 = item.SectionB3,
							SectionB4 = item.SectionB4,
							FirmwareFile = new FirmwareFileInfo()
							{
								FirmwareType = item.FWType,
								FirmwareVersion = item.NewVersion,
								FirmwareFullVersion = item.NewFullVersion,
								ModelName = item.Model,
								FileExt = (int)item.FileExt,
							},
							ClauseData = new ClauseDataInfo()
							{
								ClauseDataId = item.ClauseDataId,
								FilePath = item.LAZipPackcage
							},
						};

						if (item.LoadStatus == Properties.Resources.Index2178 || item.LoadStatus == Properties.Resources.Index2470)
						{
							detail.UpdateStatus = UpdateStatusCode.LicenseSuppressed;
						}

						// Unlike create, edit refers to an already stored firmware file by
						// FWFileId when there is one, and sends RCXPath only otherwise. It also
						// passes ClauseDataId.
						if (!string.IsNullOrEmpty(item.FWFileId))
						{
							detail.FirmwareFile.FirmwareFileId = item.FWFileId;
						}
						else
						{
							detail.FirmwareFile.FilePath = item.RCXPath;
						}

						if (!string.IsNullOrEmpty(item.EncRcxHeaderBody))
						{
							detail.FirmwareFile.HeaderFileRCX = item.EncRcxHeaderBody;
						}

						details.Add(detail);
					}
					sch.ScheduleDetailList = details.ToArray();
				}

				sch.ScheduleMode = fwusd.ScheduleMode;
				// Execute-now schedules start now in Waiting status. One-time schedules use
				// ScheduleDateTime with EditComplete. Recurrent schedules compute their window
				// below.
				if (fwusd.UpdateExecuteNow)
				{
					sch.StartScheduleDate = DateTime.Now;
					sch.ScheduleStatus = ScheduleStatusCode.Waiting;
				}
				else
				{
					if (fwusd.ScheduleMode == (int)FWUpScheduleMode.Once)
					{
						sch.StartScheduleDate = fwusd.ScheduleDateTime;
						sch.ScheduleStatus = ScheduleStatusCode.EditComplete;
					}
					else
					{
						//アップデート曜日が指定されていなかった場合、警告メッセージを表示して確認ダイアログに戻す
						if(fwusd.RecurrentDay == 0)
						{
							string msg = Properties.Resources.Index2481;
							MessageBox.Show(msg, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
							closing = false;
							return;
						}

						sch.RecurrentDay = fwusd.RecurrentDay;
						sch.RecurrentFirstDate = fwusd.RecurrentFirstDateTime;

						//スケジュール開始日時(初回日時が未来の場合は初回日時)
						DateTime now = DateTime.Now;
						// The recurrence is anchored to the first date when it is in the future,
						// and to now otherwise.
						DateTime start = (sch.RecurrentFirstDate > now ? sch.RecurrentFirstDate : now);

						//アップデート開始日時
						DateTime update_start = new DateTime(start.Year, start.Month, start.Day,
							fwusd.RecurrentNextDateTime.Hour, fwusd.RecurrentNextDateTime.Minute, 0);

						//アップデート終了日時
						DateTime update_end = new DateTime(start.Year, start.Month, start.Day,
							fwusd.EndScheduleDateTime.Hour, fwusd.EndScheduleDateTime.Minute, 0);
						// A window that crosses midnight moves its end to the next day. For
						// example, 22:00 to 02:00 becomes a 240-minute span. An equal start and
						// end gives 24 hours.
						if(update_start >= update_end)
						{
							update_end = update_end.AddDays(1);
						}

						//アップデート終了時刻と開始時刻の差を求める
						TimeSpan timeSpan = update_end - update_start;
						//アップデート間隔がシステム設定以下であったらスケジュール作成・編集をキャンセル
						if (timeSpan.TotalMinutes < EDAConstants.FWRecurrentUpdateInterval)
						{
							string msg = string.Format(Properties.Resources.Index2482, EDAConstants.FWRecurrentUpdateInterval);
							MessageBox.Show(msg, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
							closing = false;
							return;
						}

						//初回アップデート日時
						int i = 0;
						// Finds the first day from update_start onward whose weekday bit,
						// 2^DayOfWeek with Sunday = 1 and Saturday = 64, is set in RecurrentDay
						// and whose start is not in the past. With Monday|Wednesday = 2|8 and
						// update_start on a Tuesday, i becomes 1.
						for(; i<7; i++)
						{
							var date = update_start.AddDays(i);
							double day = Math.Pow(2.0, (double)date.DayOfWeek);
							if ((fwusd.RecurrentDay & (int)day) == day)
							{
								if (date >= now)
								{
									break;
								}
							}
						}
						// If no day matched, i ends at 7 and both dates move a week ahead. End is
						// shifted by the same i, so the window length is kept.
						sch.StartScheduleDate = update_start.AddDays(i);
						sch.EndScheduleDate = update_end.AddDays(i);

						sch.ScheduleStatus = ScheduleStatusCode.EditComplete;
					}
				}
			}

			if (null != sch)
			{
				// The dialog performs the save. A true result means success. Any other result
				// shows the dialog's message and icon and returns, so the window stays open for
				// another try.
				FWScheduleSaveProgressDialog saveScd = new FWScheduleSaveProgressDialog(sch, this);
				bool? retry = saveScd.ShowDialog();

				if (retry.GetValueOrDefault())
				{
					if (Mode == FWUpScheduleEditMode.CreateSchedule)
					{
						logger.InfoFormat("[Firmware] Create [{0}] Succeeded", sch.ScheduleName);
					}
					else
					{
						logger.InfoFormat("[Firmware] Edit [{0}] Succeeded", sch.ScheduleName);
					}
				}
				else
				{
					if (Mode == FWUpScheduleEditMode.CreateSchedule)
					{
						logger.InfoFormat("[Firmware] Create [{0}] Failed", sch.ScheduleName);
					}
					else
					{
						logger.InfoFormat("[Firmware] Edit [{0}] Failed", sch.ScheduleName);
					}

					var img = saveScd.msgImg;
					var str = saveScd.msgString;
					MessageBox.Show(str, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, img);
					return;
				}

				// モードを元戻しする
				ExitEditMode(sch.ScheduleId);
			}
			// closing is set before DialogResult because setting DialogResult closes the window.
			// That triggers Window_Closing, which then skips the confirmation prompt.
			closing = true;
			this.DialogResult = result;
		}

		/// <summary>
		/// モードを元戻しする
		/// </summary>
		/// <param name="scheduleId"></param>
		private void ExitEditMode(string scheduleId)
		{
			// Does nothing in create mode. In edit mode it asks the server to clear the edit state
			// of scheduleId. A missing client, a failed call or a still-editing status all end in
			// the error message.
			if (Mode == FWUpScheduleEditMode.EditSchedule)
			{
				FirmwareSchedule schedule;

				//使用許諾取得
				EDAComClient ecClient = EDAComClient.GetInstance();
				if (ecClient != null)
				{
					int networkErrorCode = 0;
					ResultCode returnCode = ResultCode.Success;
					ecClient.SetFirmwareScheduleEditState(false, scheduleId, out schedule, ref returnCode, ref networkErrorCode);
					if (returnCode == ResultCode.Success)
					{
						// Success here means the server returned a schedule that is no longer
						// locked for edit (the agent gives a released schedule back as Scheduled). Anything else
						// shows the error below.
						if (schedule != null && schedule.ScheduleStatus != ScheduleStatusCode.SCS_INPROGRESS_EDIT)
						{
							//編集完了状態にできたので終了
							return;
						}
					}
				}

				//編集モードを元に戻せなかった
				string msg = Properties.Resources.Index2216;
				MessageBox.Show(msg, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// 画面が閉じる前
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			// When closing is false, the user started the close, so it needs either a silent
			// refusal during loading or confirmation.
			if(!closing)
			{
				// フレームロード中に×ボタンがクリックされた場合
				if (!m_ViewModel.IsCloseEnable)
				{
					e.Cancel = true;
					return;
				}

				string message = Properties.Resources.Index2153;
				// 実行日時が過去になっていた場合のスケジュールの編集中に閉じる場合は警告を追加する。
				if (ParentViewModel.OldData != null && ParentViewModel.OldData.ScheduleStatusValue == (int)ScheduleStatusCode.Scheduled && DateTime.Now >= ParentViewModel.OldData.ScheduleDateTime)
				{
					message = Properties.Resources.Index2205 + "\n\n" + message;
				}
				MessageBoxResult result = MessageBox.Show(message, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
				if (result == MessageBoxResult.No)
				{
					e.Cancel = true;
					return;
				}
				// From here on, later close attempts skip the prompt. This matters when the
				// cancellation branch below cancels this close.
				closing = true;

				// 途中閉じが可能な状態かつ未実行の状態までスケジュールを編集していた場合は編集可能状態を破棄
				if (ParentViewModel.OldData != null && ParentViewModel.OldData.ScheduleStatusValue != (int)ScheduleStatusCode.Scheduled && DateTime.Now < ParentViewModel.OldData.ScheduleDateTime)
				{
					ExitEditMode(CreateFWUpScheduleViewModel.Data.ScheduleId);
				}
			}

			// While a cancellation token exists, every close attempt is cancelled. The first
			// attempt also requests cancellation and disables navigation. The window closes only
			// on an attempt made after the token is null.
			if (CreateFWUpScheduleViewModel.FWCancellationToken != null)
			{
				if (!CreateFWUpScheduleViewModel.FWCancellationToken.IsCancellationRequested)
				{
					CreateFWUpScheduleViewModel.FWCancellationToken.Cancel();
					ButtonCancel.IsEnabled = false;
					ButtonPrev.IsEnabled = false;
					ButtonNext.IsEnabled = false;
				}
				e.Cancel = true;
				return;
			}

			// 一時フォルダー削除
			ParentViewModel.DeleteFWTempFolder();
		}

		/// <summary>
		/// 「前に戻る」ボタン制御
		/// </summary>
		/// <param name="enabled">表示状態</param>
		public void IsPrevButtonEnabled(bool enabled)
		{
			// Public so that code holding this window, such as through the view model's
			// FWUpScheduleView reference, can change the Prev button outside the Navigated rules.
			ButtonPrev.IsEnabled = enabled;
		}

		/// <summary>
		/// 「ページ遷移」ボタン制御
		/// </summary>
		/// <param name="enabled">表示状態</param>
		public void IsNextButtonEnabled(bool enabled)
		{
			ButtonNext.IsEnabled = enabled;
		}

		/// <summary>
		/// 「完了」ボタン制御
		/// </summary>
		/// <param name="enabled">表示状態</param>
		public void IsFinishButtonEnabled(bool enabled)
		{
			// Overrides the Finish state that fwUpFrame_Navigated sets, until the next navigation
			// resets it.
			ButtonFinish.IsEnabled = enabled;
		}
	}
}
