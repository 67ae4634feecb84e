/*
 * Builds a fresh list on every read of the custom view names that PresetViewUtility.IsReservedName
 * does not flag as reserved. The names keep their order from
 * BindDataManager.Instance.CustomViewList.
 */
using System.Collections.Generic;

namespace ElnoVan.ViewModel
{
    class AddPresetWindowViewModel : Common.ViewModelBase
    {
        public List<string> EditableViewNamelist
        {
            get {
                var viewNameList = new List<string>();
                foreach (var view in BindDataManager.Instance.CustomViewList)
                {
                    if (PresetViewUtility.IsReservedName(view.Name) == false)
                    {
                        viewNameList.Add(view.Name);
                    }
                }
                return viewNameList;
            }
        }
    }
}
