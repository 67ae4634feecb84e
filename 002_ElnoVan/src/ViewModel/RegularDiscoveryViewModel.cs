/*
 * Runs device discovery on a weekly schedule. A one-second timer, started by StartRegularDiscovery
 * or ClientExecute, checks the configured days and time. It does not start discovery itself.
 * Instead it follows a run that the EDAComClient service reports as Running or Starting, and
 * drives the UI through DiscoverExecute, then SetFoundDevice on each poll, then DiscoverStop at
 * the end. The timer handler runs on a timer thread and sleeps between status polls. It hands the
 * UI work to BackgroundBeginInvoke. State shared across these calls includes m_newDeviceList (ids
 * seen in the current run), m_setDeviceCount, m_IsCalledStop and m_DevService (the run id later
 * used by Stop).
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;
using System.Threading.Tasks;

using Mivolix.EDAdmin.ComLib.Dto.Device;

using ElnoVan.View;
using ElnoVan.Common;
using ElnoVan.Properties;


namespace ElnoVan.ViewModel
{
	/// <summary>
	/// Automatic Discovery ViewModel
	/// </summary>
	public class RegularDiscoveryViewModel : ElnoVan.Common.ViewModelBase
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public RegularDiscoveryViewModel(MainWindow view)
		{
			this.m_View = view;
			// The view's DataContext must be a MainViewModel; otherwise the as cast yields null
			// and this line throws NullReferenceException.
			this.m_DeviceView = (view.DataContext as MainViewModel).DeviceMainViewModel.DeviceView;
			this.m_BindDataManager = BindDataManager.Instance;
		}
		#endregion

		#region Consts
		/// <summary>
		/// Milliseconds the timer handler sleeps after queueing DiscoverExecute, before it starts
		/// polling the run.
		/// </summary>
		const int				EXECUTE_WAITTIME = 5000;
		/// <summary>
		/// Milliseconds between status polls, both in the timer handler and in Stop's retry loop.
		/// </summary>
		const int				STATUSCHECK_INTERVAL = 1000;
		const int				SETDEVICE_INTERVAL = 1000;
		private const int		TIMER_INTERVAL = 1000;			// Timer interval (milliseconds)
		/// <summary>
		/// Number of extra status polls, one STATUSCHECK_INTERVAL apart, that a tick makes while
		/// waiting for a run to reach Running or Starting, so up to about 15 seconds.
		/// </summary>
		private const int		GETSTATUS_COUNT = 15;
		/// <summary>
		/// With ISENABLE_WAITTIME this gives 9 × 100 = 900 ms during which setting SkipDiscover
		/// makes the tick drop the run.
		/// </summary>
		private const int		ISENABLE_CHECKCOUNT = 9;
		private const int		ISENABLE_WAITTIME = 100;
		#endregion

		#region Members	
		private BindDataManager m_BindDataManager;		// BindDataManager object
		private MainWindow		m_View;
		private DeviceMainView	m_DeviceView;
		private System.Timers.Timer m_RegularDiscoveryTimer;
		/// <summary>
		/// Run id of the discovery being followed. It is set from status.RunId in the timer handler
		/// and read by Stop and SetFoundDevice. While it is empty, Stop does nothing.
		/// </summary>
		private string m_DevService = String.Empty;
		private static object	m_SyncRoot = new Object();
		/// <summary>
		/// Device ids seen during the current run, kept unique. It is cleared when a new run is
		/// picked up and handed to the version acquisition when a run ends.
		/// </summary>
		private List<string> m_newDeviceList = new List<string>();
		/// <summary>
		/// Serialises SetDBDevice, status text updates and UpdateAutoSortingGroup across
		/// SetFoundDevice and DiscoverStop.
		/// </summary>
		private static object	m_LockUiUpdate = new Object();

		#endregion
		#region Singleton
		/// <summary>
		/// Singleton
		/// </summary>
		private static volatile RegularDiscoveryViewModel m_Instance = null;
		/// <summary>
		/// Null until GetInstance has been called once.
		/// </summary>
		public static RegularDiscoveryViewModel Instance
		{
			get
			{
				if (m_Instance == null)
				{
					return null;
				}
				return m_Instance;
			}
		}
		/// <summary>
		/// True between StartRegularDiscovery and StopRegularDiscovery, because the timer field is
		/// non-null only then.
		/// </summary>
		public bool IsExecuting
		{
			get
			{
				if (this.m_RegularDiscoveryTimer == null)
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>Instance.</returns>
		public static RegularDiscoveryViewModel GetInstance(MainWindow view)
		{
			// Double-checked locking: the volatile field is first read without the lock and then
			// rechecked inside it, so two threads cannot both construct an instance. The view
			// argument is used only by the call that creates the instance; later arguments are
			// ignored.
			if (m_Instance == null)
			{
				lock (m_SyncRoot)
				{
					if (m_Instance == null)
					{
						m_Instance = new RegularDiscoveryViewModel(view);
					}
				}
			}
			return m_Instance;
		}
		#endregion

		// * It is while executing the discovery. 
		private volatile bool m_IsTriggered = false;
		/// <summary>
		/// Set by DiscoverExecute and cleared by DiscoverStop, StartRegularDiscovery and
		/// StopRegularDiscovery.
		/// </summary>
		public bool IsTriggered
		{
			get { return m_IsTriggered; }
		}

		// * On the <<Cancel>> button could be special for Device Discovery 
		private bool m_IsCancel = false;
		public bool IsCancel
		{
			get { return m_IsCancel; }
			set { m_IsCancel = value; }
		}

		/// <summary>
		/// Set to mark discovery as pending when the window is disabled or another command is
		/// executing. This class only ever sets it to true; it is reset through the property.
		/// </summary>
		private bool m_isExecutingDiscover = false;
		/// <summary>
		/// Setting values and referring window is being executed or not(Acquire Version Inf)
		/// </summary>
		public bool IsExecutingDiscover
		{
			get
			{
				return m_isExecutingDiscover;
			}
			set
			{
				m_isExecutingDiscover = value;
			}
		}

		/// <summary>
		/// Guards DiscoverStop so its teardown runs once per run. DiscoverExecute resets it to
		/// NotCalledStop, and SetFoundDevice ignores results once it is CalledStop.
		/// </summary>
		private volatile ElnoVan.Common.ViewModelBase.CalledStopFlag m_IsCalledStop = ElnoVan.Common.ViewModelBase.CalledStopFlag.NotCalledStop;

		/// <summary>
		/// Seven flags indexed Sunday (0) to Saturday (6), plus the configured time. Both are read
		/// from OptionSettings only when the timer is created, so later option changes take effect
		/// after a stop and restart.
		/// </summary>
		public bool[] settingDayOfWeek { get; set; }
		public DateTime settingTime { get; set; }

		private bool m_SkipDiscover = false;
		public bool SkipDiscover
		{
			get { return m_SkipDiscover; }
			set { m_SkipDiscover = value; }
		}

		/// <summary>
		/// Latch set when a scheduled tick proceeds. Later ticks return at once until ScheduleCheck
		/// reports false again, so each matching schedule window triggers one check.
		/// </summary>
		private bool m_IsCheck = false;
		/// <summary>
		/// Set by ClientExecute when a discovery run is already in progress, so that a tick skips
		/// the schedule check.
		/// </summary>
		private bool m_IsExecutedClient = false;

		#region Method
		/// <summary>
		/// Method StartRegularDiscovery is started by the Timer
		/// </summary>
		public bool StartRegularDiscovery()
		{
			// Returns false without changes if a timer already exists, so repeated calls do not
			// stack timers.
			if (this.m_RegularDiscoveryTimer != null)
			{
				return false;
			}
			this.m_RegularDiscoveryTimer = new System.Timers.Timer();
			this.m_RegularDiscoveryTimer.Interval = TIMER_INTERVAL;
			// AutoReset keeps the timer running, but the Elapsed handler stops and restarts it
			// around its own work.
			this.m_RegularDiscoveryTimer.AutoReset = true;

			settingDayOfWeek = this.ScheduleDayOfWeek();
			settingTime = this.ScheduleTime();

			this.m_RegularDiscoveryTimer.Elapsed += new System.Timers.ElapsedEventHandler(RegularDiscoveryTimer_Elapsed);
			this.m_RegularDiscoveryTimer.Start();
			this.m_IsTriggered = false;
			return true;
		}

		/// <summary>
		/// Method StopRegularDiscovery is stop the timer
		/// </summary>
		public void StopRegularDiscovery()
		{
			if (this.m_RegularDiscoveryTimer != null)
			{
				this.m_RegularDiscoveryTimer.Stop();
				this.m_RegularDiscoveryTimer.Elapsed -= new System.Timers.ElapsedEventHandler(RegularDiscoveryTimer_Elapsed);
				this.m_RegularDiscoveryTimer.Dispose();
				this.m_RegularDiscoveryTimer = null;
			}
			this.m_IsTriggered = false;
		}

		public void Stop()
		{
			try
			{
				// Without a recorded run id there is no job to stop.
				if (string.IsNullOrEmpty(m_DevService))
				{
					return;
				}
				// StopDeviceJob is retried up to 10 times, a second apart, until the job reports
				// Stopped or Canceled. The task runs off the calling thread while WaitWithPumping
				// waits for it, and any exception is swallowed.
				WaitWithPumping(Task.Factory.StartNew(() =>
				{
					var client = ElnoVan.Common.EDAComClient.GetInstance();
					if (client != null)
					{
						for (var i = 0; i < 10; ++i)
						{
							var state = client.StopDeviceJob(m_DevService);
							if (state == RunStatusCode.Stopped || state == RunStatusCode.Canceled)
							{
								break;
							}
							System.Threading.Thread.Sleep(STATUSCHECK_INTERVAL);
						}
					}
				}));
			}
			catch
			{
			}
		}

		public void DiscoverExecute()
		{
			// While the window is disabled, the UI is left untouched and only the pending flag is
			// set; IsTriggered stays false and the summary bar stays visible.
			if (this.m_View.IsEnabled == false)
			{
				m_isExecutingDiscover = true;
				return;
			}

			this.m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Discover;
			this.m_IsTriggered = true;

			this.IsCancel = false;
			this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, Resources.Index118);
			this.m_View.cancelButton.Visibility = System.Windows.Visibility.Visible;
			this.m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.DeviceDiscovery, true);

			this.m_View.UseTimer.IsEnabled = false;
			DeviceGroup.IsDisplayTotalCount = false;
			this.m_DeviceView.SummaryBarSelectCount.Visibility = System.Windows.Visibility.Hidden;
			this.m_DeviceView.SummaryBarSlash.Visibility = System.Windows.Visibility.Hidden;
			this.m_DeviceView.SummaryBarTotalCount.Visibility = System.Windows.Visibility.Hidden;

			// Resetting this lets SetFoundDevice process results and lets the later DiscoverStop
			// do its teardown.
			this.m_IsCalledStop = ElnoVan.Common.ViewModelBase.CalledStopFlag.NotCalledStop;

			this.DoEvents();
		}

		private int m_setDeviceCount = 0;
		public void SetFoundDevice()
		{
			// Results are ignored once DiscoverStop has run, or when no command is executing.
			if (this.m_IsCalledStop == CalledStopFlag.CalledStop || this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
			{
				return;
			}

			ElnoVan.Common.EDAComClient client = ElnoVan.Common.EDAComClient.GetInstance();
			if (client == null)
			{
				return;
			}
			Device[] devList = client.GetDiscoveredDevices(m_DevService);
			if (devList == null || devList.Length == 0)
			{
				return;
			}
			// A device list is treated as unchanged when its length equals the last processed one.
			// For example, 4 devices at the last poll and 4 now means nothing is redone.
			if (m_setDeviceCount == devList.Length)
			{
				return;
			}

			foreach (Device dev in devList)
			{
				if (dev != null)
				{
					// Adds to the group member list only when the id is not already present, so
					// the list stays unique like m_newDeviceList.
					if (!this.m_BindDataManager.NewGroup.GroupMemberList.Contains(dev.DeviceId))
					{
						this.m_BindDataManager.NewGroup.GroupMemberList.Add(dev.DeviceId);
					}
					this.m_BindDataManager.NewGroup.DeviceCount = this.m_BindDataManager.NewGroup.GroupMemberList.Count;
					// Only ids new to this run are written through SetDBDevice and shown in the
					// status line, so each device is stored once per run.
					if (!m_newDeviceList.Contains(dev.DeviceId))
					{
						m_newDeviceList.Add(dev.DeviceId);
						lock (m_LockUiUpdate)
						{
							this.m_BindDataManager.SetDBDevice(dev, false);
							if (this.m_BindDataManager.ExecutingCommand != BindDataManager.ExcutingCommandType.Idle)
							{
								UpdateStatusText(dev.Ip);
							}
						}

					}
				}
			}
			lock (m_LockUiUpdate)
			{
				m_BindDataManager.UpdateAutoSortingGroup();
			}
			// Recorded only after a full pass, so any early return above keeps the previous count.
			m_setDeviceCount = devList.Length;
		}

		/// <summary>
		/// The execution of the Device Discovery is completed
		/// </summary>
		/// <param name="IsConfim">type:bool : Is the check of the confirmation required</param>
		/// <param name="IsError">The Error knowledge of Device Discovery : ture or false</param>
		public void DiscoverStop(bool isConfim, bool isError)
		{
			// A final poll picks up devices reported since the last queued poll, before the flag
			// set below blocks further polls.
			SetFoundDevice();
			if (this.m_IsCalledStop != CalledStopFlag.CalledStop)
			{
				// Set before any teardown, so a second call, or a SetFoundDevice queued after this
				// one, does nothing.
				this.m_IsCalledStop = CalledStopFlag.CalledStop;
				DoEvents();

				// isConfim asks the service to stop the job recorded in m_DevService before the UI
				// is restored.
				if (isConfim)
				{
					this.Stop();
				}
				// Reset the status of the GROUP_STATUSSUMMARY
				DeviceGroup.IsDisplayTotalCount = true;
				lock (m_LockUiUpdate)
				{
					m_BindDataManager.UpdateAutoSortingGroup();
				}
				this.m_DeviceView.SummaryBarSelectCount.Visibility = System.Windows.Visibility.Visible;
				this.m_DeviceView.SummaryBarSlash.Visibility = System.Windows.Visibility.Visible;
				this.m_DeviceView.SummaryBarTotalCount.Visibility = System.Windows.Visibility.Visible;

				// Returning to Idle also lets a later scheduled tick follow a new run.
				this.m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Idle;
				this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, string.Empty);
				this.m_View.cancelButton.Visibility = System.Windows.Visibility.Hidden;
				this.m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.DeviceDiscovery, false);
				this.m_View.UseTimer.IsEnabled = true;
				this.m_DeviceView.SelectAndFocusCurrentItemDeviceList();
				this.m_View.ChangeSelectedGroupMemberView();

				this.m_DeviceView.UpdateStatusSummaryOnlyTotalCount();

				this.m_IsTriggered = false;

				DoEvents();

				// Version acquisition runs only when the run ended without error or cancel and
				// found at least one new device. The list passed to it is m_newDeviceList.
				if (isError == false && IsCancel == false)
				{
					/* Acquire version information process with the registration of constraints */
					if (m_newDeviceList.Count > 0)
					{
						AcquireDataForRegularDiscoverDevicesViewModel _data = new AcquireDataForRegularDiscoverDevicesViewModel(this.m_View);

						_data.AdditionalMode = AdditionalOperationsMode.Normal;
						_data.RegularDiscoverDeviceList = this.m_newDeviceList;

						this.m_DeviceView.SetAcquireRegularDiscoverDevicesDataObject(_data);
						_data.Execute();
					}
				}

			}

		}
		#endregion

		#region Common
		/// <summary>
		/// Checks the current discovery and collection status and starts the schedule timer.
		/// </summary>
		public void ClientExecute()
		{
			ElnoVan.Common.EDAComClient client = ElnoVan.Common.EDAComClient.GetInstance();
			if (client != null)
			{
				//Status acquisition-process for current process Device Discovery
				DeviceService status = client.GetDiscoveryStatus();
				// With no discovery status, the timer is started if needed and the collection
				// check is skipped.
				if (status == null)
				{
					if (m_RegularDiscoveryTimer == null)
					{
						StartRegularDiscovery();
					}
					return;
				}
				// A discovery that has not Completed is left to the timer. m_IsExecutedClient
				// makes a tick follow it regardless of the schedule.
				if (status.RunStatus != RunStatusCode.Completed)
				{
					StartRegularDiscovery();
					this.m_IsExecutedClient = true;
					return;
				}

				DeviceService collectionstatus = client.GetCollectionStatus();
				if (collectionstatus == null)
				{
					if (m_RegularDiscoveryTimer == null)
					{
						StartRegularDiscovery();
					}
					return;
				}
				// An unfinished collection run adds its per-device ids to m_newDeviceList, and
				// version acquisition then runs for them at once.
				if (collectionstatus.RunStatus != RunStatusCode.Completed)
				{
					string collectionStatusId = collectionstatus.RunId;
					if (String.IsNullOrEmpty(collectionStatusId) == false)
					{
						CollectingStatus[] collectionstatuses = client.GetDeviceCollectionStatus(collectionStatusId);
						if (collectionstatuses != null)
						{
							for (int i = 0; i < collectionstatuses.Length; i++)
							{
								m_newDeviceList.Add(collectionstatuses[i].DeviceId);
							}

							/* Acquire version information process with the registration of constraints */
							if (m_newDeviceList.Count > 0)
							{
								AcquireDataForRegularDiscoverDevicesViewModel _data = new AcquireDataForRegularDiscoverDevicesViewModel(this.m_View);
								_data.AdditionalMode = AdditionalOperationsMode.Normal;
								_data.RegularDiscoverDeviceList = this.m_newDeviceList;

								this.m_DeviceView.SetAcquireRegularDiscoverDevicesDataObject(_data);
								_data.Execute();
							}
						}
					}
				}
			}
			// Each path reaching here starts the timer if it is not already running.
			if (m_RegularDiscoveryTimer == null)
			{
				StartRegularDiscovery();
			}
		}
		#endregion

		#region EventHandler
		// *Method RegularDiscoveryTimer_Elapsed is timer event handler   
		private void RegularDiscoveryTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (this.m_RegularDiscoveryTimer != null)
			{
				// Stopped while the handler works so ticks cannot overlap; the handler may block
				// for many seconds. Every path that returns must restart it.
				this.m_RegularDiscoveryTimer.Stop();
			}

			// Outside the schedule the latch is cleared, so the next matching window triggers
			// again.
			if ((this.m_IsExecutedClient == false && DateHelper.ScheduleCheck(this.settingDayOfWeek, this.settingTime) == false))
			{
				this.m_IsCheck = false;
				if (this.m_RegularDiscoveryTimer != null)
				{
					this.m_RegularDiscoveryTimer.Start();
				}
				return;
			}
			if (this.m_IsCheck == true)
			{
				if (this.m_RegularDiscoveryTimer != null)
				{
					this.m_RegularDiscoveryTimer.Start();
				}
				return;
			}
			this.m_IsCheck = true;

			// The bypass requested by ClientExecute is consumed by this tick.
			this.m_IsExecutedClient = false;

			// Acquire the Client
			ElnoVan.Common.EDAComClient client = ElnoVan.Common.EDAComClient.GetInstance();
			if (client == null)
			{
				if (this.m_RegularDiscoveryTimer != null)
				{
					this.m_RegularDiscoveryTimer.Start();
				}
				return;
			}
			//Status acquisition-process for current process Device Discovery
			DeviceService status = client.GetDiscoveryStatus();
			if (status == null)
			{
				if (this.m_RegularDiscoveryTimer != null)
				{
					this.m_RegularDiscoveryTimer.Start();
				}
				return;
			}

			// A run not yet Running or Starting is polled up to GETSTATUS_COUNT more times. If it
			// never gets there, the check below fails and the tick only restarts the timer.
			if (status.RunStatus != RunStatusCode.Running && status.RunStatus != RunStatusCode.Starting)
			{
				for (int i = 0; i < GETSTATUS_COUNT; i++)
				{
					status = client.GetDiscoveryStatus();
					if (status == null)
					{
						if (this.m_RegularDiscoveryTimer != null)
						{
							this.m_RegularDiscoveryTimer.Start();
						}
						return;
					}
					if (status.RunStatus == RunStatusCode.Running || status.RunStatus == RunStatusCode.Starting)
					{
						break;
					}
					System.Threading.Thread.Sleep(STATUSCHECK_INTERVAL);
				}
			}

			if (status.RunStatus == RunStatusCode.Running || status.RunStatus == RunStatusCode.Starting)
			{

				// A run is followed only while the application is idle. Otherwise discovery is
				// marked pending, unless the command already executing is a discovery.
				if (this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
				{
					for (int i = 0; i < ISENABLE_CHECKCOUNT; i++)
					{
						if (SkipDiscover == true)
						{
							if (this.m_RegularDiscoveryTimer != null)
							{
								this.m_RegularDiscoveryTimer.Start();
							}
							return;
						}
						System.Threading.Thread.Sleep(ISENABLE_WAITTIME);
					}
					// Results of the previous run, including the new group's member list and the
					// processed count, are cleared only when the next run is picked up.
					if (this.m_newDeviceList.Count > 0)
					{
						this.m_newDeviceList.Clear();
						this.m_BindDataManager.NewGroup.GroupMemberList.Clear();
						this.m_BindDataManager.NewGroup.DeviceCount = this.m_BindDataManager.NewGroup.GroupMemberList.Count;
						this.m_setDeviceCount = 0;
					}
					Action act = () =>
					{
						DiscoverExecute();
					};
					this.BackgroundBeginInvoke(act);


					// The run id is stored after DiscoverExecute is queued; Stop and
					// SetFoundDevice use it.
					m_DevService = status.RunId;
					System.Threading.Thread.Sleep(EXECUTE_WAITTIME);

					//Status Acquisition-Processing of the Current running Device Discovery
					while (true)
					{
						// Polls every STATUSCHECK_INTERVAL until the status is null or leaves
						// Running/Starting, queueing SetFoundDevice each time. This blocks the
						// timer thread for the whole run.
						status = client.GetDiscoveryStatus();
						if (status == null || (status.RunStatus != RunStatusCode.Running && status.RunStatus != RunStatusCode.Starting))
						{
							break;
						}
						Action action1 = () =>
						{
							SetFoundDevice();
						};
						this.BackgroundBeginInvoke(action1);
						System.Threading.Thread.Sleep(STATUSCHECK_INTERVAL);
					}
					Action action = () =>
					{
						// Ends the run with a request to stop the service job, and with no error.
						DiscoverStop(true, false);
					};
					this.BackgroundBeginInvoke(action);

				}
				else
				{
					if (m_BindDataManager.ExecutingCommand != BindDataManager.ExcutingCommandType.Discover)
					{
						this.m_isExecutingDiscover = true;
					}
				}
			}

			if (this.m_RegularDiscoveryTimer != null)
			{
				this.m_RegularDiscoveryTimer.Start();
			}
		}
		#endregion

		#region DeviceDiscovery
		private void UpdateStatusText(string ip)
		{
			Action act = () =>
			{
				// The address value "NotSet" is shown with the Resources.Index1037 text instead of
				// the raw value.
				if (ip == "NotSet")
				{
					this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, String.Format(
					Resources.Index116 + ":{0}"
					, Resources.Index1037));
					return;
				}

				this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, String.Format(
				Resources.Index116 + ":{0}"
				, ip));
			};
			this.BackgroundBeginInvoke(act);
		}
		#endregion

		#region schedule
		private bool[] ScheduleDayOfWeek()
		{
			var _regularDiscovery = OptionSettings.GetInstance().RegularDiscovery;
			// Index order Sunday to Saturday matches the System.DayOfWeek values 0 to 6.
			var _dayOfWeek = new bool[]
			{
				Convert.ToBoolean(_regularDiscovery.SetOnSunday),
				Convert.ToBoolean(_regularDiscovery.SetOnMonday),
				Convert.ToBoolean(_regularDiscovery.SetOnTuesday),
				Convert.ToBoolean(_regularDiscovery.SetOnWednesday),
				Convert.ToBoolean(_regularDiscovery.SetOnThursday),
				Convert.ToBoolean(_regularDiscovery.SetOnFriday),
				Convert.ToBoolean(_regularDiscovery.SetOnSaturday),
			};
			return _dayOfWeek;
		}
		private DateTime ScheduleTime()
		{
			System.DateTime DT;
			// An unparsable DiscoveryTime falls back to the current moment at the time the timer
			// is created.
			if (!System.DateTime.TryParse
			(OptionSettings.GetInstance().RegularDiscovery.DiscoveryTime, out DT))
			{
				return System.DateTime.Now;
			}
			else
			{
				return DT;
			}
		}
		#endregion
	}
}
