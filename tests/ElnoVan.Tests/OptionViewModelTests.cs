/*
 * Checks that option changes made through view models reach the agent. One test sets a community
 * name on the SNMP page, saves with the OK command's save, and reads the options back over a
 * separate EDAConnection to the agent's port. The other sets a device password row and re-reads
 * the password list from the agent.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.SubViewModel;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using Mivolix.EDAdmin.ComLib.IF;
using Xunit;

namespace ElnoVan.Tests
{
	public class OptionViewModelTests
	{
		[Fact]
		public void OkWritesTheSnmpPageCommunityNameToTheAgent()
		{
			// The agent is disposed at the end of the using block, after the client-domain work
			// and the direct read have both finished.
			using (var agent = new AgentProcess())
			{
				agent.RunInClientDomain(SetCommunityNameOnTheSnmpPageAndSave);

				// A direct connection on agent.Port reads what the agent stored, without going
				// through the client's option singleton.
				var connection = new EDAConnection();
				connection.Initialize(new ConnectInfo { ServerName = "127.0.0.1", PortNum = (uint)agent.Port, RecvTimeout = 10000 });
				AppSettingService options;
				int result;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, connection.GetOption(out options, out result));
				Assert.Equal(1, options.SettingInfo.Option.DiscoverSetting.UseUserCommunityName);
				Assert.Equal(new[] { "office" }, options.SettingInfo.Option.DiscoverSetting.SNMPCommunityNames);
			}
		}

		[Fact]
		public void DevicePasswordAndItsAutomaticSignInReachTheAgent()
		{
			AgentProcess.RunInClient(SetADevicePasswordWithoutAutomaticSignIn);
		}

		// The password manager's row of a MAC address no listed device has.
		private static void SetADevicePasswordWithoutAutomaticSignIn()
		{
			var row = new OptionDevicePassword("00:26:AB:00:00:01", null);
			row.SetPassword("secret");
			row.SetUseAutoAuthentication(false);

			// The local array is emptied before the fetch, so the single stored entry must have
			// come from the agent.
			OptionSettings.GetInstance().PasswordManager.ArrayPasswordSet = new PasswordSet[0];
			int result;
			Assert.Equal(ResultCode.RESULT_CODE_NORMAL, EDAComClient.GetInstance().GetDevicePasswordList(out result));
			PasswordSet stored = Assert.Single(OptionSettings.GetInstance().PasswordManager.ArrayPasswordSet);
			Assert.Equal("00:26:AB:00:00:01", stored.MacAddress);
			Assert.Equal("secret", stored.Password);
			Assert.Equal(0, stored.UseAutoAuthentication);
		}

		// What the options dialog does with its SNMP page: load the settings, let the page change
		// them, then the save of the OK command.
		private static void SetCommunityNameOnTheSnmpPageAndSave()
		{
			int result;
			Assert.Equal(ResultCode.RESULT_CODE_NORMAL, EDAComClient.GetInstance().GetOptionSettings(out result));
			// The flag is reset after loading, so any change seen by the save comes from the
			// page's two setters.
			OptionSettings.GetInstance().IsSettingChanged = false;
			var page = new OptionSNMPSettingsPageViewModel(OptionSettings.GetInstance());
			page.UseUserCommunityName = true;
			page.UserCommunityName = "office";

			Assert.True(page.CanTransit());
			Assert.True(OptionViewModel.SaveOptionSettings());
		}
	}
}
