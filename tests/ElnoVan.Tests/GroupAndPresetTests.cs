/*
 * Drives group and preset-view flows the way the application's view models drive them, against an
 * agent started by AgentProcess.RunInClient. The group test registers three devices and creates an
 * auto-sorting group with an IP condition and a plain group with hand-set members. It then reloads
 * everything, checks it, and deletes a group. The view test saves a custom column view, lists it
 * ahead of the built-in views as default, and removes it again. Both rely on the BindDataManager
 * and OptionSettings singletons keeping the state between steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElnoVan.Common;
using ElnoVan.ViewModel;
using AutoSortingManager = ElnoVan.ViewModel.BindData.AutoSortingManager;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Xunit;

namespace ElnoVan.Tests
{
	public class GroupAndPresetTests
	{
		[Fact]
		public void GroupWithAutoSortingMembersAndDeleteRoundTrip()
		{
			AgentProcess.RunInClient(CreateSortFillAndDeleteGroups);
		}

		[Fact]
		public void PresetViewSavedLoadedAndDeleted()
		{
			AgentProcess.RunInClient(SaveLoadAndDeleteView);
		}

		private static void CreateSortFillAndDeleteGroups()
		{
			EDAComClient client = EDAComClient.GetInstance();
			var ids = new List<string>();
			for (int i = 1; i <= 3; i++)
			{
				var device = new Device { DeviceId = "0", Ip = "192.168.1." + i, Mac = "0026AB00010" + i, Sn = "NWSN00010" + i, ModelName = "Mivolix LX-4200", Manufacturer = "Mivolix", UserInputData = BindDataManager.Instance.NewUserInputData() };
				Assert.Equal(0, client.SetDeviceInformation(ref device, false));
				ids.Add(device.DeviceId);
			}
			BindDataManager manager = BindDataManager.Instance;
			Assert.True(manager.DBLoadDevicesAndGroups());
			DeviceGroup root = manager.GroupTree[1];

			// GroupCreationViewModel.CreateNewGroup: attach under the parent, commit the
			// conditions under the group's ID, sort, save; the main window commits the members.
			var auto = new DeviceGroup("0", "Subnet", root.GroupID, 1, 0, "0", "0") { Parent = root };
			auto.MoveGroup(DeviceGroupMoveMode.Belong, root);
			Assert.NotEqual("0", auto.GroupID);
			var condition = new AutoSortingGroup { GroupID = auto.GroupID, TargetItem = (int)SortingTargetDeviceInfo.IPADDRESS, Condition = (int)SortingCondition.EQAULORMORE, Value = "192.168.1.2", AndOr = (int)OperationType.AND };
			OptionSettings.GetInstance().AutoSortingCondition = new[] { condition };
			int result;
			// The condition is written to the agent's options here, because the reload later
			// re-reads it from there.
			Assert.Equal(EDAComClient.TRANSACTION_STATUS.TRANSACTION_SUCCESSFUL, client.SetOptionSettings(out result));
			auto.AutoSortingList = new System.Collections.ObjectModel.ObservableCollection<AutoSortingGroup> { condition };
			// Sorting runs on the group in memory, and the two calls that follow write the queued
			// group and then its sorted members to the agent.
			auto.ExecuteNewAutoSorting();
			Assert.True(manager.ReflectDBQueuingDeviceGroup(null, true));
			Assert.True(AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList());

			var office = new DeviceGroup("0", "Office", root.GroupID, 0, 0, "0", "0") { Parent = root };
			office.MoveGroup(DeviceGroupMoveMode.Belong, root);
			Assert.True(manager.ReflectDBQueuingDeviceGroup(null, true));

			// SelectGroupMemberSettingsViewModel.Commit: the first two devices become members, then
			// the first leaves.
			Assert.True(office.UpdateGroupMemberDBData(new[] { ids[0], ids[1] }));
			// The second call replaces the member list, so ids[0] leaves and only ids[1] stays.
			Assert.True(office.UpdateGroupMemberDBData(new[] { ids[1] }));

			// The local conditions are cleared before reading the options back, so the later
			// AutoSortingList assertion can only pass from what the agent stored.
			OptionSettings.GetInstance().AutoSortingCondition = new AutoSortingGroup[0];
			Assert.Equal(EDAComClient.TRANSACTION_STATUS.TRANSACTION_SUCCESSFUL, client.GetOptionSettings(out result));
			Assert.True(manager.DBLoadDevicesAndGroups());
			DeviceGroup loadedAuto = root.ChildGroups.Single(g => g.Name == "Subnet");
			Assert.True(loadedAuto.AutoFlag);
			Assert.Equal(new[] { ids[1], ids[2] }, loadedAuto.GroupMemberList.OrderBy(id => id));
			Assert.Equal("192.168.1.2", Assert.Single(loadedAuto.AutoSortingList).Value);
			DeviceGroup loadedOffice = root.ChildGroups.Single(g => g.Name == "Office");
			Assert.Equal(new[] { ids[1] }, loadedOffice.GroupMemberList);

			// MainViewModel.DeleteGroupCommand
			Assert.True(manager.DBDeleteGroup(loadedOffice));
			Assert.True(manager.DBLoadDevicesAndGroups());
			Assert.Equal(new[] { "Subnet" }, root.ChildGroups.Select(g => g.Name));
			// ids[0] is in no group once Office is gone, because ids[1] and ids[2] are still
			// members of Subnet.
			Assert.Equal(new[] { ids[0] }, manager.UnGrouped.GroupMemberList);
		}

		private static void SaveLoadAndDeleteView()
		{
			BindDataManager manager = BindDataManager.Instance;
			EDAComClient client = EDAComClient.GetInstance();

			// PresetSubViewModel.DBSetViewData's request; its bookkeeping after a new view writes the
			// options and shows a MessageBox when that fails (PresentationFramework: not under Mono).
			var data = new ViewData { Id = "0", Name = "Inks", Data = ColumnDataXmlParser.Generate(new[] { "IPAddress", "CyanInkTonerRemaining", "FirmwareVersion" }) };
			Assert.Equal(0, client.SetViewData(ref data));
			Assert.NotEqual("0", data.Id);
			// The new view is placed first in the order and made the default, ahead of the two
			// built-in views.
			OptionSettings.GetInstance().View.ViewOrder = new[] { data.Id, "BasicView", "LFPView" };
			OptionSettings.GetInstance().View.DefaultView = data.Id;

			PresetSubViewModel.DBLoadPresetViewList();
			Assert.Equal(new[] { data.Id, "BasicView", "LFPView" }, manager.CustomViewList.Select(v => v.ID));
			PresetViewData loaded = manager.CustomViewList.GetDefaultView();
			Assert.Equal("Inks", loaded.Name);
			// The saved three columns come back with FirmwareVersion shown as
			// DisplayFirmwareVersion and with four more columns added by the load.
			Assert.Equal(new[] { "IPAddress", "CyanInkTonerRemaining", "DisplayFirmwareVersion", "MACAddress", "IsWaitState", "ModelName", "SerialNumber" }, loaded.Data);

			// EditPresetWindowViewModel.Commmit deletes a view the dialog removed
			// (DBDeletePresetViewData: DeleteViewData, then out of the list); the default falls back
			// to the basic view.
			Assert.Equal(0, client.DeleteViewData(data.Id));
			// The view leaves the cached list as well as the agent, so the reload on the next line
			// starts from the built-in views only.
			manager.CustomViewList.Remove(loaded);
			PresetSubViewModel.DBLoadPresetViewList();
			Assert.Equal(new[] { "BasicView", "LFPView" }, manager.CustomViewList.Select(v => v.ID));
			Assert.Equal("BasicView", manager.CustomViewList.GetDefaultViewID());
		}
	}
}
