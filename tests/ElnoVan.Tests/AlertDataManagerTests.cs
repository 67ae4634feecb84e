/*
 * Checks the client's alert data against a live agent process with a one-printer device file. The
 * test points MIVOLIX_DEVICE_FILE at that file, then runs its body in a client AppDomain against a
 * new agent and clears the variable afterwards. The body adds a device and a group through
 * EDAComClient, loads them into BindDataManager, saves an ink-low alert subscribed by the group,
 * and checks the alert list. It then polls until the agent logs the alert.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.ViewModel;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Group;
using Xunit;
using AlertType = Mivolix.EDAdmin.ComLib.Dto.Alert.AlertType;

namespace ElnoVan.Tests
{
	public class AlertDataManagerTests
	{
		/// <summary>
		/// One network printer whose "alert" line gives the device an active alert for the agent to
		/// find.
		/// </summary>
		const string Printer = "[printer]\nip = 127.0.0.2\nmac = 00:26:AB:00:00:01\nserial = NWSN000001\nmodel = Mivolix LX-4200\ndevicetype = MivolixLasers\nipsetting = static\nalert = 1105|1|11|0|4|Ink low|0|Black\n";

		/// <summary>An ink-low alert (client TonerLow) subscribed by the printer's group is listed with
		/// its group; the agent's first alert pass (30 s after its start) logs it, and the client loads
		/// that log (no mail server: the log is kept).</summary>
		[Fact]
		public void CreatesSubscribedAlertListsItAndLoadsItsLog()
		{
			string deviceFile = Path.GetTempFileName();
			File.WriteAllText(deviceFile, Printer);
			// The agent process is started after this is set, so it inherits the variable; the
			// finally block clears it and deletes the file even when the test fails.
			Environment.SetEnvironmentVariable("MIVOLIX_DEVICE_FILE", deviceFile);
			try
			{
				// The body is static and runs through a delegate in the client domain, whose
				// config points EDAComClient at the new agent.
				AgentProcess.RunInClient(CreateListAndLoadLog);
			}
			finally
			{
				Environment.SetEnvironmentVariable("MIVOLIX_DEVICE_FILE", null);
				File.Delete(deviceFile);
			}
		}

		private static void CreateListAndLoadLog()
		{
			EDAComClient client = EDAComClient.GetInstance();
			// The MAC has no colons here, though the device file writes it with colons.
			var device = new Device { DeviceId = "0", Ip = "127.0.0.2", Mac = "0026AB000001", Sn = "NWSN000001", ModelName = "Mivolix LX-4200", Manufacturer = "Mivolix", UserInputData = BindDataManager.Instance.NewUserInputData() };
			Assert.Equal(0, client.SetDeviceInformation(ref device, false));
			Group office = client.SetGroup(new Group { GroupId = "0", GroupName = "Office", ParentId = "0", PreviousGroupId = "0", NextGroupId = "0" });
			Assert.Equal(0, client.AddGroupDeviceList(office.GroupId, new HashSet<string> { device.DeviceId }));
			// Loads devices and groups into the client before the alerts are listed by group.
			Assert.True(BindDataManager.Instance.DBLoadDevicesAndGroups());

			AlertDataManager manager = AlertDataManager.Instance;
			var alert = new AlertData { Name = "Ink at office", Type = AlertType.TonerLow, MailTo = "admin@example.test", MailBody = "Ink is low" };
			Assert.True(manager.DBSaveAlertData(alert));
			// Saving assigns the alert a non-zero id, which the subscription below uses.
			Assert.NotEqual(0UL, alert.Id);
			Assert.True(manager.DBSaveSubscriverGroup(alert.Id, new AlertGroupIdList { office.GroupId }));

			AlertData listed = Assert.Single(manager.GetAlertDataListByGroupIDs(new List<string> { office.GroupId }));
			Assert.Equal(alert.Id, listed.Id);
			Assert.Equal(AlertType.TonerLow, listed.Type);
			Assert.Equal(new[] { office.GroupId }, listed.TargetGroup);
			Assert.Equal(1, manager.AlertListSubscribedCount);
			Assert.Equal(office.GroupId, Assert.Single(manager.AlertGroupList).GroupID);

			// Reloads the log list once a second for up to 60 tries, which covers the agent's
			// first alert pass about 30 s after it starts.
			for (int i = 0; i < 60 && manager.AlertLogListCount == 0; i++)
			{
				Thread.Sleep(1000);
				manager.DBLoadAlertLogList();
			}
			AlertLogData log = Assert.Single(manager.AlertLogList);
			Assert.Equal("Ink at office", log.AlertTitle);
			Assert.Equal("admin@example.test", log.MailTo);
			Assert.Equal("127.0.0.2", log.AlertIp);
			Assert.Equal("Mivolix LX-4200", log.AlertModel);
		}
	}
}
