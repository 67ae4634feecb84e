/*
 * Runs three agent-backed checks of how BindDataManager turns the agent's stored devices and
 * groups into its group tree. Each test hands a static body to AgentProcess.RunInClient. Each body
 * first writes devices and groups straight through the EDAComClient singleton, passing "0" as the
 * ID of every new record. It then reloads through BindDataManager.Instance.DBLoadDevicesAndGroups
 * and inspects GroupTree, AllGroup, UnGrouped and the device dictionary. The second and third
 * bodies also drive the manager's in-memory update methods and compare the result with what the
 * agent holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElnoVan.Common;
using ElnoVan.ViewModel;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Group;
using Xunit;

namespace ElnoVan.Tests
{
	public class BindDataManagerTests
	{
		[Fact]
		public void LoadsDevicesAndGroupTreeFromTheAgent()
		{
			AgentProcess.RunInClient(LoadTwoGroupsAndThreeDevices);
		}

		private static void LoadTwoGroupsAndThreeDevices()
		{
			EDAComClient client = EDAComClient.GetInstance();
			BindDataManager manager = BindDataManager.Instance;
			var ids = new List<string>();
			for (int i = 1; i <= 3; i++)
			{
				var device = new Device { DeviceId = "0", Ip = "127.0.0." + (i + 1), Mac = "0026AB00000" + i, Sn = "NWSN00000" + i, ModelName = "Mivolix LX-4200", Manufacturer = "Mivolix", UserInputData = manager.NewUserInputData() };
				Assert.Equal(0, client.SetDeviceInformation(ref device, false));
				ids.Add(device.DeviceId);
			}
			// ParentId "0" makes Office a top-level group, while Floor 2 on the next line is
			// nested under Office by taking its returned GroupId as parent.
			Group office = client.SetGroup(new Group { GroupId = "0", GroupName = "Office", ParentId = "0", PreviousGroupId = "0", NextGroupId = "0" });
			Group floor = client.SetGroup(new Group { GroupId = "0", GroupName = "Floor 2", ParentId = office.GroupId, PreviousGroupId = "0", NextGroupId = "0" });
			// ids[1] goes into both Office and Floor 2, and ids[2] goes into no group, which is
			// what the UnGrouped and AllGroup assertions below rely on.
			Assert.Equal(0, client.AddGroupDeviceList(office.GroupId, new HashSet<string> { ids[0], ids[1] }));
			Assert.Equal(0, client.AddGroupDeviceList(floor.GroupId, new HashSet<string> { ids[1] }));

			Assert.True(manager.DBLoadDevicesAndGroups());

			// Both sides are sorted because the dictionary's key order is not what is being
			// checked.
			Assert.Equal(ids.OrderBy(id => id), manager.DBDeviceDict.Keys.OrderBy(id => id));
			Assert.Equal(3, manager.DeviceListRefererDateCount);
			// GroupTree[1] is the node whose children are the top-level groups, and Office is the
			// only one here.
			DeviceGroup officeGroup = Assert.Single(manager.GroupTree[1].ChildGroups);
			// Office's two are its own members ids[0] and ids[1].
			Assert.Equal(2, officeGroup.DeviceCount);
			DeviceGroup floorGroup = Assert.Single(officeGroup.ChildGroups);
			Assert.Equal(new[] { ids[1] }, floorGroup.GroupMemberList);
			// The path joins the group names from the top level down with a backslash.
			Assert.Equal("Office\\Floor 2", floorGroup.Path);
			Assert.Equal(new[] { ids[2] }, manager.UnGrouped.GroupMemberList);
			// AllGroup counts every loaded device, grouped or not: 3.
			Assert.Equal(3, manager.AllGroup.DeviceCount);
		}

		[Fact]
		public void LoadsAGroupWithoutDevicesAndShowsADiscoveredDevice()
		{
			AgentProcess.RunInClient(LoadOneGroupAndRegisterADevice);
		}

		private static void LoadOneGroupAndRegisterADevice()
		{
			EDAComClient client = EDAComClient.GetInstance();
			BindDataManager manager = BindDataManager.Instance;
			Group office = client.SetGroup(new Group { GroupId = "0", GroupName = "Office", ParentId = "0", PreviousGroupId = "0", NextGroupId = "0" });

			Assert.True(manager.DBLoadDevicesAndGroups());
			// The loaded tree holds the group even though it has no members.
			Assert.Equal(office.GroupId, Assert.Single(manager.GroupTree[1].ChildGroups).GroupID);

			// As discovery registers a new printer: into DBDeviceDict, then SetDBDevice.
			manager.AllGroup.IsSelected = true;
			// Selecting AllGroup first makes SelectedGroupDeviceList follow it, so the new
			// device's arrival in that list can be asserted at the end without a reload.
			manager.UpdateSelectedGroupDeviceList();
			var device = new Device { DeviceId = "0", Ip = "127.0.0.2", Mac = "0026AB000001", Sn = "NWSN000001", ModelName = "Mivolix LX-4200", Manufacturer = "Mivolix", UserInputData = manager.NewUserInputData() };
			Assert.Equal(0, client.SetDeviceInformation(ref device, false));
			manager.DBDeviceDict.Add(device.DeviceId, device);
			manager.SetDBDevice(device, true);

			Assert.Equal(new[] { device.DeviceId }, manager.AllGroup.GroupMemberList);
			Assert.Equal(1, manager.AllGroup.DeviceCount);
			Assert.Equal(new[] { device.DeviceId }, manager.UnGrouped.GroupMemberList);
			Assert.Equal(device.DeviceId, Assert.Single(manager.SelectedGroupDeviceList).DeviceID);
		}

		[Fact]
		public void RemovingAMemberUpdatesTheAutoSortingGroupsThatNameTheGroup()
		{
			AgentProcess.RunInClient(RemoveADeviceFromAGroupNamedByAnAutoSortingGroup);
		}

		private static void RemoveADeviceFromAGroupNamedByAnAutoSortingGroup()
		{
			EDAComClient client = EDAComClient.GetInstance();
			BindDataManager manager = BindDataManager.Instance;
			var ids = new List<string>();
			for (int i = 1; i <= 2; i++)
			{
				var device = new Device { DeviceId = "0", Ip = "127.0.0." + (i + 1), Mac = "0026AB00000" + i, Sn = "NWSN00000" + i, ModelName = "Mivolix LX-4200", Manufacturer = "Mivolix", UserInputData = manager.NewUserInputData() };
				Assert.Equal(0, client.SetDeviceInformation(ref device, false));
				ids.Add(device.DeviceId);
			}
			Group office = client.SetGroup(new Group { GroupId = "0", GroupName = "Office", ParentId = "0", PreviousGroupId = "0", NextGroupId = "0" });
			// AutoFlag = 1 marks In Office as an auto-sorting group, and it starts with the same
			// two members as Office.
			Group inOffice = client.SetGroup(new Group { GroupId = "0", GroupName = "In Office", ParentId = "0", AutoFlag = 1, PreviousGroupId = "0", NextGroupId = "0" });
			Assert.Equal(0, client.AddGroupDeviceList(office.GroupId, new HashSet<string>(ids)));
			Assert.Equal(0, client.AddGroupDeviceList(inOffice.GroupId, new HashSet<string>(ids)));
			// The only condition says In Office holds the devices that are members of Office, so a
			// change to Office's members should reach In Office.
			OptionSettings.GetInstance().AutoSortingCondition = new[] { new AutoSortingGroup { GroupID = inOffice.GroupId, TargetItem = (int)SortingTargetDeviceInfo.GROUP, Condition = (int)SortingCondition.GROUP, Value = office.GroupId, AndOr = (int)OperationType.AND } };
			Assert.True(manager.DBLoadDevicesAndGroups());

			// Delete Devices with the group selected.
			DeviceGroup officeGroup = manager.GroupTree[1].ChildGroups.Single(g => g.GroupID == office.GroupId);
			// The agent's row is deleted first and Office's in-memory list after it; the two
			// update calls then recompute UnGrouped and every auto-sorting group whose condition
			// names Office.
			Assert.Equal(0, client.DeleteGroupDeviceList(office.GroupId, new List<string> { ids[0] }));
			officeGroup.GroupMemberList.Remove(ids[0]);
			manager.UpdateUngroupDeviceMemberList(officeGroup);
			manager.UpdateRelativeAutoFilterGroupMember(officeGroup);

			// In Office drops ids[0] in memory, and the reload on the next line shows the agent
			// holds the same single member.
			Assert.Equal(new[] { ids[1] }, manager.GroupTree[1].ChildGroups.Single(g => g.GroupID == inOffice.GroupId).GroupMemberList);
			Assert.True(manager.DBLoadDevicesAndGroups());
			Assert.Equal(new[] { ids[1] }, manager.GroupTree[1].ChildGroups.Single(g => g.GroupID == inOffice.GroupId).GroupMemberList);
		}
	}
}
