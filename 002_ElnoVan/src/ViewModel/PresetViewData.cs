using ElnoVan.Common;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// The built-in column sets of the device list (PresetViewUtility.GetTemplateView).
    /// </summary>
    public enum DeviceViewStyle
    {
        BasicView,
        LFPView,
        CountsView,
        SuppliesView
    }

    /// <summary>
    /// A saved view of the device list (the agent's ViewData): its columns in Data, and whether it
    /// is the view shown at start.
    /// </summary>
    public class PresetViewData : ViewModelBase
    {
        private string m_Name;
        private bool m_IsDefault;

        public PresetViewData()
        {
        }

        public PresetViewData(PresetViewData original)
        {
            ID = original.ID;
            m_Name = original.Name;
            Data = original.Data == null ? null : (string[])original.Data.Clone();
            m_IsDefault = original.IsDefault;
        }

        public string ID { get; set; }

        public string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// The field names of the columns, in their order.
        /// </summary>
        public string[] Data { get; set; }

        public bool IsDefault
        {
            get { return m_IsDefault; }
            set
            {
                m_IsDefault = value;
                RaisePropertyChanged("IsDefault");
            }
        }
    }
}
