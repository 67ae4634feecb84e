/*
 * Saves a settings template through ConfigDataManager.Instance and checks that it is listed and
 * parsed back. It then registers an apply log for one device of a group, adds that device's detail
 * result through a raw EDAConnection to the agent, and checks the log list and detail content read
 * back through the manager. Last, it deletes the template and expects an empty template list
 * instead of a failure.
 */
using System;
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.ViewModel;
using Mivolix.EDAdmin.ComLib.Dto.Config;
using Mivolix.EDAdmin.ComLib.IF;
using Xunit;

namespace ElnoVan.Tests
{
	public class ConfigDataManagerTests
	{
		[Fact]
		public void SavesListsTemplatesRegistersAnApplyLogAndReadsItBack()
		{
			AgentProcess.RunInClient(SaveListApplyAndReadBack);
		}

		private static void SaveListApplyAndReadBack()
		{
			ConfigDataManager manager = ConfigDataManager.Instance;
			// The template holds a single Item with value "LX", which the assertion on
			// TemplateContentData reads back as the only item.
			string id = manager.SaveTemplate("Office", "<SettingTemplate xmlns=\"" + ConfigDataAnalyzer.XML_NAME_SPACE_TEMPLATE + "\">"
				+ "<Item ID=\"BNW01010000\" stringID=\"MANAGEMENT_CMNDEVICENAME\" type=\"String\" value=\"LX\" submit=\"true\"/></SettingTemplate>");
			Assert.NotNull(id);

			Assert.True(manager.LoadTemplateList());
			Assert.Equal("Office", Assert.Single(manager.ConfigTemplateList).TemplateName);
			ConfigTemplateData template = manager.TemplateContentData(id);
			Assert.Equal("LX", Assert.Single(template.Items).Value);

			// The single target device is listed under group Office, and CreateApplyDeviceXml
			// fills deviceXml through its ref parameter for the log registration.
			var devices = new ApplyDeviceData { UnitApplyGroup = ApplyUnit.ApplyGroup };
			devices.AddDevice("Office", "Mivolix LX-4200", "0026AB000001", "Office", 1, "NWSN000001");
			string deviceXml = null;
			new ConfigDataAnalyzer().CreateApplyDeviceXml(ref deviceXml, devices);
			// "0" asks for a new log, and RegisterDBApplyLog hands the created log's ID back
			// through the ref parameter for the detail record to point at.
			string logId = "0";
			Assert.Equal(0, manager.RegisterDBApplyLog(id, "Office", deviceXml, ApplyUnit.ApplyGroup, ref logId));

			// The maker's configuration program (absent) writes each device's result to the agent.
			var connection = new EDAConnection();
			connection.Initialize(new ConnectInfo { ServerName = "127.0.0.1", PortNum = EDAConstants.AgentPort, RecvTimeout = 10000 });
			ApplyDetailLog written;
			int result;
			// The detail XML carries a device result of 1 and item BNW01010000 with result -6,
			// which the log assertions below expect as ResultSummary and the single item result.
			Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, connection.AddConfigApplyDetailLog(new ApplyDetailLog { DetailLogId = "0", LogId = logId, Mac = "0026AB000001", Sn = "NWSN000001",
				DetailLogData = "<Result><Device result=\"1\"/><Item ID=\"BNW01010000\" result=\"-6\" message=\"E1\"/></Result>", DataSaveFormat = 1 }, out written, out result));

			Assert.True(manager.LoadConfigLogList());
			Assert.True(manager.GetLogContent(logId));
			ConfigLogData log = Assert.Single(manager.ConfigLogList);
			Assert.Equal(ApplyUnit.ApplyGroup, log.AppliedUnit);
			// The total is 1 because the template submitted exactly one item.
			Assert.Equal(1, log.ApplyItemTotalCount);
			ConfigLogDeviceDetail row = Assert.Single(log.LogDeviceDetail);
			Assert.Equal("Office", row.ApplyGroup);
			Assert.Equal(1, row.ResultSummary);
			Assert.Equal(-6, Assert.Single(row.ItemResults).Result);

			// Once the last template is deleted, the agent's empty table (result 20) is an empty list.
			ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
			Assert.Equal(0, EDAComClient.GetInstance().DeleteConfigTemplate(id, ref svResult));
			Assert.True(manager.LoadTemplateList());
			Assert.Empty(manager.ConfigTemplateList);
		}
	}
}
