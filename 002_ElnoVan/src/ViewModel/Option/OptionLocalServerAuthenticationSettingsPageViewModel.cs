/*
 * Binds the local-authentication and job-log collection options to the option page, and runs the
 * deletion of personal information from job history. Each bound property copies its value into the
 * shared OptionSettings objects (as 0/1 flags, a time string or a year count) and calls
 * NotifyChanged only when the stored value really changes. For deletion, a selection dialog fills
 * m_vm, then a modal progress window uses this object as its DataContext. DeleteJobHistory starts
 * a replace run and returns its id, and PollingDeletingStatus polls that id, sending progress to
 * the window through UpdateOptionProgressVar. The cancel command and the polling loop share
 * m_ctSource.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Mivolix.EDAdmin.ComLib.Dto.Gdpr;
using Mivolix.EDAdmin.ComLib.IF;
using ElnoVan.Common;
using ElnoVan.Model;
using ElnoVan.Properties;
using ElnoVan.View.Option;
using ElnoVan.ViewModel.SubViewModel;
using log4net;

namespace ElnoVan.ViewModel.Option
{
	internal class OptionLocalServerAuthenticationSettingsPageViewModel : OptionViewModelBase
	{
		/// <summary>
		/// Reset value for the collect time; the constructor's parse fallback also builds 13:00, on
		/// today's date.
		/// </summary>
		private const string FACTORY_RESET_COLLECT_TIME = "13:00:00";

		private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private DataCollection _DataCollection;
		private LocalAuthentication _LocalAuthentication;
		private bool _EnableLocalAuthSetting;
		private bool _IsCollectJobLog;
		private DateTime _TimeJobLogValue;
		private bool _IsMaskJobName;
		/// <summary>
		/// Retention years as loaded at construction; the YearsSurveyData setter does not update
		/// it.
		/// </summary>
		public int OldYearsSurveyData;
		private string _YearsSurveyData;
		private ICommand _FactoryReset;

		private ICommand _CancelDeleteProcess;
		private ICommand _DeletePersonalInformation;
		private DeletePersonalInformationProgressWindow m_progress;
		private DeletePersonalInformationViewModel m_vm;
		/// <summary>
		/// Read as the cancel command's CanExecute; false while a cancel confirmation is open or
		/// after a cancel was confirmed.
		/// </summary>
		private bool isCanDisplayed = true;

		public OptionLocalServerAuthenticationSettingsPageViewModel(OptionSettings OptionSettingData)
		{
			this.DateTimeCulture = EDAConstants.CultureForDateTime;

			this._LocalAuthentication = OptionSettingData.LocalAuthenticationSettings;
			this._DataCollection = OptionSettingData.DeviceDataCollection;

			// Values are assigned through the property setters, so stored data is normalised here:
			// a stored flag of 2 reads as true, and the setter writes back 1 and calls
			// NotifyChanged.
			this.EnableLocalAuthSetting = (this._LocalAuthentication.EnableLocalAuthenticationSettings == 0) ? false : true;
			this.IsCollectJobLog = (this._DataCollection.CollectJobLog == 0) ? false : true;
			DateTime currTime = DateTime.Now;
			try
			{
				// A stored "13:00" parses, but the setter stores TimeOfDay.ToString(), "13:00:00",
				// and so marks the settings changed.
				this.TimeJobLogValue = DateTime.Parse(this._DataCollection.JobLogCollectTime);
			}
			catch (Exception e)
			{
				Console.WriteLine("Job Log Collect Time Parse Error: " + e.ToString());
				// An unparseable stored time is replaced by 13:00 today, and the setter writes
				// "13:00:00" back into the model.
				this.TimeJobLogValue = new DateTime(currTime.Year, currTime.Month, currTime.Day, 13, 0, 0);
			}
			this.IsMaskJobName = (this._DataCollection.MaskJobName == 0) ? false : true;
			this.YearsSurveyData = this._DataCollection.KeepDataStoreJobLog.ToString();
			// Assigned after the clamping setter, so a stored 7 shows as "5" in the page while
			// this field keeps 7.
			this.OldYearsSurveyData = this._DataCollection.KeepDataStoreJobLog;
		}

		#region Properties
		/// <summary>
		/// Shared {0} argument for the four label properties below.
		/// </summary>
		public string AuthFuncLabel
		{
			get { return string.Format("{0} / {1}", ElnoVan.Properties.Resources.Index2361, ElnoVan.Properties.Resources.AFS_METHOD); }
		}

		public string OptionLocalAuthManageSettingLabel
		{
			get { return string.Format(ElnoVan.Properties.Resources.Index2355, AuthFuncLabel); }
		}

		public string OptionLocalAuthDescriptionLabel
		{
			get { return string.Format(ElnoVan.Properties.Resources.Index2356, AuthFuncLabel); }
		}

		public string OptionLocalAuthCautionLabel
		{
			get { return string.Format(ElnoVan.Properties.Resources.Index2357, AuthFuncLabel); }
		}

		public string OptionLocalAuthHeaderLabel
		{
			get { return string.Format(ElnoVan.Properties.Resources.Index2358, AuthFuncLabel); }
		}

		public CultureInfo DateTimeCulture
		{
			get;
			private set;
		}

		public bool EnableLocalAuthSetting
		{
			get
			{
				return this._EnableLocalAuthSetting;
			}
			set
			{
				// Each setter below does the same steps: return on no change, update the field,
				// write the model only if it differs, then raise PropertyChanged.
				if (this._EnableLocalAuthSetting == value)
				{
					return;
				}

				this._EnableLocalAuthSetting = value;
				int tempFlag = (Boolean)value ? 1 : 0;
				if (this._LocalAuthentication.EnableLocalAuthenticationSettings != tempFlag)
				{
					this._LocalAuthentication.EnableLocalAuthenticationSettings = tempFlag;
					OptionSettings.GetInstance().NotifyChanged();
				}

				this.RaisePropertyChanged("EnableLocalAuthSetting");
			}
		}

		public bool IsCollectJobLog
		{
			get
			{
				return _IsCollectJobLog;
			}
			set
			{
				if (_IsCollectJobLog == value)
				{
					return;
				}

				_IsCollectJobLog = value;
				int tempFlag = (Boolean)value ? 1 : 0;
				if (this._DataCollection.CollectJobLog != tempFlag)
				{
					this._DataCollection.CollectJobLog = tempFlag;
					OptionSettings.GetInstance().NotifyChanged();
				}

				this.RaisePropertyChanged("IsCollectJobLog");
			}
		}

		public DateTime TimeJobLogValue
		{
			get
			{
				return _TimeJobLogValue;
			}
			set
			{
				if (_TimeJobLogValue == value)
				{
					return;
				}

				_TimeJobLogValue = value;
				// Only the time of day is saved; the date part counts only in the equality check
				// above.
				if (this._DataCollection.JobLogCollectTime != _TimeJobLogValue.TimeOfDay.ToString())
				{
					this._DataCollection.JobLogCollectTime = this._TimeJobLogValue.TimeOfDay.ToString();
					OptionSettings.GetInstance().NotifyChanged();
				}

				this.RaisePropertyChanged("TimeJobLogValue");
			}
		}

		public bool IsMaskJobName
		{
			get
			{
				return _IsMaskJobName;
			}
			set
			{
				if (_IsMaskJobName == value)
				{
					return;
				}

				_IsMaskJobName = value;
				int tempFlag = (Boolean)value ? 1 : 0;
				if (this._DataCollection.MaskJobName != tempFlag)
				{
					this._DataCollection.MaskJobName = tempFlag;
					OptionSettings.GetInstance().NotifyChanged();
				}

				this.RaisePropertyChanged("IsMaskJobName");
			}
		}

		public string YearsSurveyData
		{
			get
			{
				return _YearsSurveyData;
			}
			set
			{
				if (_YearsSurveyData == value)
				{
					return;
				}

				// The raw text is kept first, so text that is not a number stays visible in the
				// page as typed.
				_YearsSurveyData = value;
				int number = 0;
				// Numbers are clamped to 1..5: "9" becomes "5", while "0" and "-3" become "1", and
				// the clamped text is sent back to the view through PropertyChanged.
				if (Int32.TryParse(value, out number))
				{
					if (number > 5)
					{
						number = 5;
						_YearsSurveyData = "5";
					}
					else if (number < 1)
					{
						number = 1;
						_YearsSurveyData = "1";
					}

					if (this._DataCollection.KeepDataStoreJobLog != number)
					{
						this._DataCollection.KeepDataStoreJobLog = number;
						OptionSettings.GetInstance().NotifyChanged();
					}
				}
				else
				{
					// Text that is not a number leaves KeepDataStoreJobLog as it was but still
					// marks the settings changed.
					OptionSettings.GetInstance().NotifyChanged();
				}

				this.RaisePropertyChanged("YearsSurveyData");
			}
		}

		public ICommand FactoryReset
		{
			get
			{
				if (_FactoryReset == null)
				{
					// Created once on first read and reused after that.
					_FactoryReset = new RelayCommand(parameter => ExecuteFactoryReset());
				}

				return _FactoryReset;
			}
		}

		/// <summary>
		/// Must be assigned before the cancel command or PollingDeletingStatus reads it.
		/// </summary>
		public CancellationTokenSource m_ctSource { get; set; }

		public bool IsCanDisplayed
		{
			get { return this.isCanDisplayed; }
			set { this.isCanDisplayed = value; }
		}

		public ICommand CancelDeleteProcess
		{
			get
			{
				if (_CancelDeleteProcess == null)
				{
					_CancelDeleteProcess = new RelayCommand(parameter => EexcuteCancelDeleteProcess(), parameter => this.IsCanDisplayed);
				}

				return _CancelDeleteProcess;
			}
		}

		#endregion

		#region Command Handlers

		/// <summary>
		/// Values go through the setters, so the model, NotifyChanged and the bindings all follow;
		/// the time becomes 13:00 today and the retention becomes "2".
		/// </summary>
		private void ExecuteFactoryReset()
		{
			//Factory Reset Values
			this.EnableLocalAuthSetting = false;
			this.IsCollectJobLog = true;
			this.TimeJobLogValue = DateTime.Parse(FACTORY_RESET_COLLECT_TIME);
			this.IsMaskJobName = false;
			this.YearsSurveyData = "2";
		}

		private void EexcuteCancelDeleteProcess()
		{
			// Disabled while the question is shown; it stays false after Yes so the run cannot be
			// cancelled twice, and it returns to true on No or when the window is not loaded.
			IsCanDisplayed = false;
			if (m_progress.IsLoaded
				&& System.Windows.MessageBox.Show(m_progress
				, ElnoVan.Properties.Resources.Index2387 + "\r\n" + ElnoVan.Properties.Resources.Index2388
				, BindDataManager.Instance.ApplicationTitle
				, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				// The polling loop sees this on its next pass and asks the server to stop the run.
				m_ctSource.Cancel();
			}
			else
			{
				IsCanDisplayed = true;
			}
		}

		public ICommand DeletePersonalInformation
		{
			get
			{
				if (this._DeletePersonalInformation == null)
				{
					this._DeletePersonalInformation = new RelayCommand(parameter => this.ExecuteDeletePersonalInformation());
				}

				return this._DeletePersonalInformation;
			}
		}

		private void ExecuteDeletePersonalInformation()
		{
			// Deletion is refused while the main view's timer check box is checked.
			if (this.MainViewModel.View.UseTimer.IsChecked == true)
			{
				System.Windows.MessageBox.Show(OptionViewModel.View, ElnoVan.Properties.Resources.Index1029, this.MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return;
			}

			DeletePersonalInformationWindow window = new DeletePersonalInformationWindow()
			{
				Owner = this.MainViewModel.View,
				DataContext = this.m_vm = new DeletePersonalInformationViewModel()
			};
			bool? dialogResult = window.ShowDialog();
			// Only an explicit false stops here; m_vm keeps the selection for DeleteJobHistory.
			if (dialogResult == false)
			{
				return;
			}


			// Turns cancel back on, since a confirmed cancel in an earlier run left it off.
			this.IsCanDisplayed = true;

			//progress表示
			this.m_progress = new DeletePersonalInformationProgressWindow()
			{
				Owner = this.MainViewModel.View,
				DataContext = this
			};
			logger.Info("[Option] Delete Job History information start");

			// True means success; otherwise the cancellation flag separates a user cancel from a
			// failure.
			dialogResult = this.m_progress.ShowDialog();
			if (dialogResult == true)
			{
				logger.Info("[Option] Delete Job History information completed");
				System.Windows.MessageBox.Show(OptionViewModel.View, ElnoVan.Properties.Resources.Index2385, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			else
			{
				if (this.m_ctSource.IsCancellationRequested)
				{
					logger.Info("[Option] Delete Job History information cancelled");
					System.Windows.MessageBox.Show(OptionViewModel.View, ElnoVan.Properties.Resources.Index2389 + "\r\n" + ElnoVan.Properties.Resources.Index2390, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
				else
				{
					logger.Info("[Option] Delete Job History information failed");
					System.Windows.MessageBox.Show(OptionViewModel.View, ElnoVan.Properties.Resources.Index2386, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);

				}
			}
		}

		/// <summary>
		/// Returns an empty id when no selection dialog has run, the list is empty, or there is no
		/// client; only checked entries are sent, as Info and Type pairs, and the result codes are
		/// not read.
		/// </summary>
		public string DeleteJobHistory()
		{
			if (this.m_vm == null)
			{
				return string.Empty;
			}

			var runId = string.Empty;
			if (this.m_vm.JobHistoryInformations != null && this.m_vm.JobHistoryInformations.Count > 0)
			{
				int apiStatus = 0;
				ResultCode resCode = 0;
				var elnoVan = EDAComClient.GetInstance();
				if (elnoVan != null)
				{
					var srcStrings = new List<GdprReplaceData>();
					foreach (JobHistoryInformation history in this.m_vm.JobHistoryInformations)
					{
						if (history.IsChecked)
						{
							srcStrings.Add(new GdprReplaceData
							{
								SrcString = history.Info,
								Type = history.Type
							});
						}
					}

					runId = elnoVan.StartReplacingJobLog(srcStrings, ref resCode, ref apiStatus);
				}
			}

			return runId;
		}

		public bool PollingDeletingStatus(string runId)
		{
			// An empty id means no run was started, so it is treated as a failure.
			if (string.IsNullOrEmpty(runId))
			{
				return false;
			}

			var elnoVan = EDAComClient.GetInstance();
			if (elnoVan != null)
			{
				while (true)
				{
					int apiStatus = 0;
					ResultCode resCode = 0;
					if (m_ctSource.IsCancellationRequested)
					{
						// Once a cancel is requested, a stop request is sent on every pass until
						// the run reports a final status.
						elnoVan.StopReplacingJobLog(runId, ref resCode, ref apiStatus);
					}

					var responseGetStatus = elnoVan.GetReplacingJobLogStatus(runId, ref resCode, ref apiStatus);
					if (responseGetStatus == null)
					{
						return false;
					}

					switch (responseGetStatus.RunStatus)
					{
						case RunStatusCode.CreatingSearchList:
							this.UpdateOptionProgressVar(0);
							break;
						case RunStatusCode.SearchingJobLog:
							// Done records = target minus the records still left, e.g. target 200
							// with 50 left gives 150, shown as 150*100/200 = 75%; with nothing
							// done, the bar keeps its value.
							double progress = responseGetStatus.TargetJobLogRecordCount - responseGetStatus.BeforeProcessJobLogRecordCount;
							if (progress > 0)
							{
								this.UpdateOptionProgressVar((progress * 100) / (double)responseGetStatus.TargetJobLogRecordCount);
							}
							break;
						case RunStatusCode.Complete:
							this.UpdateOptionProgressVar(100);
							// The one-second pause keeps 100% on screen before the caller closes
							// the window.
							Thread.Sleep(1000);
							return true;
						case RunStatusCode.Canceled:
						case RunStatusCode.Error:
						case RunStatusCode.Unset:
						default:
							return false;
					}

					// Polls every 100 ms; the loop blocks its own thread, so the UI only changes
					// through the queued updates.
					Thread.Sleep(100);
				}
			}

			// Reached only when no client instance is available.
			return true;
		}

		/// <summary>
		/// Queues the bar and text update on the dispatcher; Convert.ToInt32 rounds half to even,
		/// so 62.5 shows as "62%".
		/// </summary>
		public void UpdateOptionProgressVar(double value)
		{
            System.Action action = () =>
            {
                this.m_progress.progressBarJobDeletion.Value = value;
                this.m_progress.progressRation.Text = ElnoVan.Properties.Resources.Index2383 + " " + Convert.ToInt32(value).ToString() + "%";
            };
			base.BackgroundBeginInvoke(action);
		}
		#endregion
	}
}
