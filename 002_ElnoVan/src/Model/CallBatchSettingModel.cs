namespace ElnoVan.Model
{
    public class CallBatchSettingModel : CallSettingModel
    {
		/// <summary>
		/// Sets the selected devices together in one batch.
		/// </summary>
		private Common.NdSettingPerform m_NdSettingPerform = new Common.NdSettingPerformBatchSetting();

		public CallBatchSettingModel():base()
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
