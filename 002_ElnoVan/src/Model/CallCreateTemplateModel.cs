namespace ElnoVan.Model
{
    public class CallCreateTemplateModel : CallSettingModel
    {
		/// <summary>
		/// Uses the same template perform as CallApplyTemplateModel (mode 1: create new).
		/// </summary>
		private Common.NdSettingPerform m_NdSettingPerform = new Common.NdSettingPerformTemplate();

		public CallCreateTemplateModel():base()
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
