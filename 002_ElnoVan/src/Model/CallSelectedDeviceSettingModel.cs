namespace ElnoVan.Model
{
    public class CallSelectedDeviceSettingModel : CallSettingModel
    {
		/// <summary>
		/// Changes the settings of the selected devices one by one.
		/// </summary>
		private Common.NdSettingPerform m_NdSettingPerform = new Common.NdSettingPerformChangeSetting();

		public CallSelectedDeviceSettingModel():base()
		{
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
