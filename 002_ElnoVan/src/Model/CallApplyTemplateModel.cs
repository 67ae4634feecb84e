/*
 * Overrides Perform so the base CallSettingModel gets one NdSettingPerformTemplate instance per
 * model.
 */
namespace ElnoVan.Model
{
    public class CallApplyTemplateModel : CallSettingModel
    {
		private Common.NdSettingPerform m_NdSettingPerform = new Common.NdSettingPerformTemplate();

		public CallApplyTemplateModel():base()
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
