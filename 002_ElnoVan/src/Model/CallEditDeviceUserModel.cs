/*
 * Gives the base CallSettingModel an edit-user performer through Perform; constructing with device
 * flags may switch it to the scan-authentication variant.
 */
namespace ElnoVan.Model
{

	public class CallEditDeviceUserModel : CallSettingModel
	{
		private Common.NdSettingPerform m_NdSettingPerform = new Common.NdSettingPerformEditUser();

		public CallEditDeviceUserModel() : base()
		{
		}
			
		public CallEditDeviceUserModel(int deviceAdditionalInformation)
		{
			// The default NdSettingPerformEditUser is replaced only when local authentication is
			// off and scanner local authentication is on.
			if (!Common.DeviceFunctionUtility.IsLocalAuthenticationEnabledDevice(deviceAdditionalInformation))
			{
				if (Common.DeviceFunctionUtility.IsScannerLocalAuthenticationEnabledDevice(deviceAdditionalInformation))
				{
					m_NdSettingPerform = new Common.NdSettingPerformEditUserForScanAuth();
				}
			}
		}

		protected override Common.NdSettingPerform Perform
		{
			get
			{
				return m_NdSettingPerform;
			}
		}
	}
}
