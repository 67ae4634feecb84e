using System;
using System.Diagnostics;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.FwUpdate;
using Xunit;

namespace Agent.Tests
{
	public class FirmwareTests
	{
		/// <summary>FwUpdateMonitor.CheckNetwork: no progress for 1.5 x the timeout 004 announced kills the update process and ends monitoring.</summary>
		[Fact]
		public void MonitorKillsSilentUpdateAfterTimeout()
		{
			using (Process update = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false }))
			{
				var monitor = new FwUpdateMonitor();
				var recent = new FwUpdateProgressParameter() { TimeOut = 1000, LastUpdateTime = DateTime.Now };
				Assert.True(monitor.CheckNetwork(update.Id, recent));

				var silent = new FwUpdateProgressParameter() { TimeOut = 1000, LastUpdateTime = DateTime.Now.AddMilliseconds(-1600) };
				Assert.False(monitor.CheckNetwork(update.Id, silent));
				Assert.True(update.WaitForExit(5000));
				Assert.Equal(0, monitor.FwUpdateStatus);
			}
		}
	}
}
