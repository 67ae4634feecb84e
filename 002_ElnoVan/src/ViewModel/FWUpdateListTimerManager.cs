/*
 * Polls the server on a one-shot timer for schedules in the list view model that are still active,
 * and raises events carrying their newest status. StartTimer snapshots the ID and status of
 * schedules in the Executable, InProgress, OnGoingRecurring or PausedRecurring state, and starts
 * the timer only if there are any. On each tick the code fetches those schedules and updates the
 * snapshot. It raises UpdateStatusHandler and then UpdateDeviceListHandler, and drops schedules
 * whose final status the view already shows. The timer is started again while UpdateTimerExecFlag
 * is set and IDs remain.
 */
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using ElnoVan.Common;

namespace ElnoVan.ViewModel
{
	public class FWUpdateListTimerManager : ViewModelBase
	{
		public delegate void UpdateScheduleEventHandler(object sender, UpdateScheduleEventArgs e);
		public event UpdateScheduleEventHandler UpdateStatusHandler = null;
		public event UpdateScheduleEventHandler UpdateDeviceListHandler = null;

		public class ScheduleStatus
		{
			public string schId = null;
			public int? schStatus = null;
		}
		public class UpdateScheduleEventArgs : System.EventArgs
		{
			public List<ScheduleStatus> newStatus = null;
		}


		private FWUpdateListViewModel m_fwListViewModel = null;
		private List<ScheduleStatus> m_fwScheduledIdList = null;

		private System.Timers.Timer m_fwListUpdateTimer = null;
		/// <summary>
		/// Guards UpdateTimerExecFlag, which is written by Start and Stop and read by the Elapsed
		/// handler on a thread-pool thread.
		/// </summary>
		private object m_lockTimerFlag = new object();
		private bool m_updateTimerExecFlag = false;
		public bool UpdateTimerExecFlag
		{
			get
			{
				lock (m_lockTimerFlag)
				{
					return m_updateTimerExecFlag;
				}
			}
			set
			{
				lock (m_lockTimerFlag)
				{
					m_updateTimerExecFlag = value;
				}
			}
		}

		public FWUpdateListTimerManager(FWUpdateListViewModel viewModel)
		{
			this.m_fwListViewModel = viewModel;
		}

		public bool StartTimer()
		{
			bool ret = false;
			// Replaces the snapshot on every call, so schedules dropped on earlier ticks come back
			// if they are still active in the view model.
			this.m_fwScheduledIdList = m_fwListViewModel.FWUpdateScheduleList.Where(x =>
					x.ScheduleStatusValue == (int)ScheduleStatusCode.Executable ||
					x.ScheduleStatusValue == (int)ScheduleStatusCode.InProgress ||
					x.ScheduleStatusValue == (int)ScheduleStatusCode.OnGoingRecurring ||
					x.ScheduleStatusValue == (int)ScheduleStatusCode.PausedRecurring).Select(x =>
						new ScheduleStatus()
						{
							schId = x.ScheduleId,
							schStatus = x.ScheduleStatusValue
						}).ToList();


			if (m_fwListUpdateTimer == null)
			{
				// With AutoReset false the timer fires once per Start, and the handler starts it
				// again at its end, so ticks never overlap. The interval converts
				// FWListUpdateInterval minutes to milliseconds; for example, 1 becomes 60000.
				m_fwListUpdateTimer = new System.Timers.Timer()
				{
					AutoReset = false,
					Interval = EDAConstants.FWListUpdateInterval * 60 * 1000
				};
				m_fwListUpdateTimer.Elapsed += FWListTimer_Elapsed;
			}

			if (this.m_fwScheduledIdList.Count > 0)
			{
				m_fwListUpdateTimer.Start();
				UpdateTimerExecFlag = true;
				ret = true;
			}
            return ret;
		}

		public void StopTimer()
		{
			if (m_fwListUpdateTimer != null)
			{
				UpdateTimerExecFlag = false;
				m_fwListUpdateTimer.Stop();
			}
		}

		public bool RestartTimer()
		{
			// Reuses the existing snapshot without re-reading the view model. It returns false
			// when StartTimer never ran, and the null check short-circuits before the list is
			// touched.
			if (m_fwListUpdateTimer != null && m_fwScheduledIdList.Count > 0)
			{
				this.m_fwListUpdateTimer.Start();
				UpdateTimerExecFlag = true;
				return true;
			}

			return false;
		}

		private void FWListTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			EDAComClient Client = EDAComClient.GetInstance();
			if (Client == null)
			{
				// Returns without starting the timer again, so polling halts until StartTimer or
				// RestartTimer is called.
				return;
			}

			List<ScheduleStatus> lstNoitfyScheduleStatus = new List<ScheduleStatus>();

			int traceLog = 0;
			Mivolix.EDAdmin.ComLib.IF.ResultCode resCode = Mivolix.EDAdmin.ComLib.IF.ResultCode.OK;
			List<string> scheduleIdList = m_fwScheduledIdList.Select(x => x.schId).ToList();

			FirmwareSchedule[] schList = Client.GetFirmwareScheduleList(scheduleIdList, ref resCode, ref traceLog);

			if (resCode == Mivolix.EDAdmin.ComLib.IF.ResultCode.OK && schList != null)
			{
				for (int i = 0; i < m_fwScheduledIdList.Count; i++)
				{
					try
					{
						// First throws when the server result lacks this ID. The catch sets the
						// status to null, which the removal pass ignores, so the schedule stays
						// tracked and is left out of the notification.
						m_fwScheduledIdList[i].schStatus = (int)schList.First(x => x.ScheduleId == m_fwScheduledIdList[i].schId).ScheduleStatus;
						lstNoitfyScheduleStatus.Add(new ScheduleStatus()
						{
							schId = m_fwScheduledIdList[i].schId,
							schStatus = m_fwScheduledIdList[i].schStatus
						});
					}
					catch
					{
						m_fwScheduledIdList[i].schStatus = null;
					}
				}

				if (UpdateStatusHandler != null && lstNoitfyScheduleStatus.Count > 0)
				{
					UpdateScheduleEventArgs args = new UpdateScheduleEventArgs()
					{
						newStatus = lstNoitfyScheduleStatus
					};
					// Both events share one args object and fire only when at least one status was
					// found. UpdateDeviceListHandler is raised only if UpdateStatusHandler has
					// subscribers.
					UpdateStatusHandler(this, args);
					if (UpdateDeviceListHandler != null)
					{
						UpdateDeviceListHandler(this, args);
					}
				}
			}
			// Walks backward so removing an entry does not shift entries not yet visited. A
			// schedule is dropped only once its status is final and equals the value the view
			// model already holds.
			for (int i = m_fwScheduledIdList.Count - 1; i >= 0; i--)
			{
				int? viewStatus = null;
				switch (m_fwScheduledIdList[i].schStatus)
				{
					case (int)ScheduleStatusCode.CompletedRecurring:
					case (int)ScheduleStatusCode.Completed:
					case (int)ScheduleStatusCode.Canceled:
					case (int)ScheduleStatusCode.Error:

						try
						{
							viewStatus = m_fwListViewModel.FWUpdateScheduleList.First(x => x.ScheduleId == m_fwScheduledIdList[i].schId).ScheduleStatusValue;
						}
						catch
						{
							viewStatus = null;
						}
						if (m_fwScheduledIdList[i].schStatus == viewStatus)
						{
							m_fwScheduledIdList.Remove(m_fwScheduledIdList[i]);
						}
						break;
					default:
						break;
				}
			}


			// Checking the flag here means a StopTimer during the tick is not undone by starting
			// the timer again.
			if (UpdateTimerExecFlag && m_fwScheduledIdList.Count > 0 && m_fwListUpdateTimer != null)
			{
				m_fwListUpdateTimer.Start();
			}
		}
	}
}
