namespace ElnoVan.Model
{
    public class CallEditTemplateModel : CallSettingModel
    {
		/// <summary>
		/// Uses the same template perform as CallApplyTemplateModel (mode 2: edit).
		/// </summary>
		private Common.NdSettingPerform m_NdSettingPerform = new Common.NdSettingPerformTemplate();

		public CallEditTemplateModel():base()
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
