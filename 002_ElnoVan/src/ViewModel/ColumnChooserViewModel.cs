/*
 * Backs a column chooser that moves device-list columns between a selected list and a selectable
 * list. The constructor fills the selected list from the given field names plus any missing
 * required fields, and puts every other known column in the selectable list. SelectedCategoryIndex
 * filters what SelectableColumnList shows. Add, Remove, AddAll, RemoveAll and Move change the two
 * backing lists and raise change notices so bound views re-read them. Required fields never leave
 * the selected list through Remove or RemoveAll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.ViewModel.BindData;

namespace ElnoVan.ViewModel
{
    class ColumnChooserViewModel : Common.ViewModelBase
    {
        private int _SelectedCategoryIndex = 0;
        /// <summary>
        /// Entries are indexed by SelectedCategoryIndex: 0 shows every selectable column, and 1 to
        /// 3 filter by Basic, Supplies and Counter.
        /// </summary>
        private readonly List<String> _CategoryMenuList = new List<string>{
            Resources.Index245,
            Resources.Index248,
            Resources.Index37,
            Resources.Index247
        };
        private DeviceColumnList _SelectableColumnList = new DeviceColumnList();
        private DeviceColumnList _SelectedColumnList = new DeviceColumnList();

        public ColumnChooserViewModel(ref List<string> selectedFields)
        {
            DeviceColumn column;

            // Field names without a template are skipped, so unknown names drop out silently; the
            // order follows selectedFields.
            foreach (string field in selectedFields)
            {
                column = DeviceColumnUtility.GetTemplateByFieldName(field);
                if (column != null)
                {
                    ReplaceMetorToFeetDeviceColumnTitle(column);
                    SelectedColumnList.Add(column);
                }
            }

            // Required fields missing from the caller's list are appended after the chosen ones.
            foreach (string field in DeviceColumnUtility.RequiredField)
            {
                if (SelectedColumnList.GetByFieldName(field) == null)
                {
                    column = DeviceColumnUtility.GetTemplateByFieldName(field);
                    if(column != null)
                    {
                        SelectedColumnList.Add(column);
                    }
                }
            }

            // Every column not already selected becomes selectable.
            foreach (var field in DeviceColumnUtility.AllFields)
            {
                if (SelectedColumnList.IndexOf(field) == -1)
                {
                    ReplaceMetorToFeetDeviceColumnTitle(field);
                    SelectableColumnList.Add(field);
                }
            }
        }

        /// <summary>
        /// [UL配](Feet単位系)の場合、[Total coverage]側の「Ink Coverage」
        /// [UL配](Feet単位系)の場合、[Total print length]側の「Print length」のColumn名をMetrieの方に切り替える処理
        /// </summary>
        /// <param name="item"></param>
        private static void ReplaceMetorToFeetDeviceColumnTitle(DeviceColumn item)
        {
            // Picks the title by unit system: non-metric uses resources Index1699 and Index1700,
            // metric uses Index888 and Index889, and other fields keep their title. The setting is
            // read on each call.
            var isMetr = OptionSettings.GetInstance().Forms.IsMetric;
            if (isMetr == false)
            {
                if (item.FieldName == "TotalCoverage")
                {
                    item.Title = Properties.Resources.Index1699;
                    return;
                }
                if (item.FieldName == "TotalPrintLength")
                {
                    item.Title = Properties.Resources.Index1700;
                    return;
                }
            }

            if (item.FieldName == "TotalCoverage")
            {
                item.Title = Properties.Resources.Index888;
                return;
            }
            if (item.FieldName == "TotalPrintLength")
            {
                item.Title = Properties.Resources.Index889;
                return;
            }
        }

        #region public
        #region CategoryMenu
        public List<string> CategoryMenuList
        {
            get
            {
                return _CategoryMenuList;
            }
        }

        public int SelectedCategoryIndex
        {
            get
            {
                return _SelectedCategoryIndex;
            }
            set
            {
                // Notifying SelectableColumnList makes bindings call its getter again, which
                // rebuilds the filtered list.
                _SelectedCategoryIndex = value;
                RaisePropertyChanged("SelectableColumnList");
            }
        }
        #endregion CategoryMenu
        /// <summary>
        /// 表示可能な項目一覧
        /// </summary>
        public DeviceColumnList SelectableColumnList
        {
            get
            {
                // Categories 1 to 3 return a new filtered list on each read, so editing that
                // result does not change _SelectableColumnList. Index 0 or any other value returns
                // the backing list itself.
                switch (SelectedCategoryIndex)
                {
                    case 1:
                        return CreateFilterdColumnList(_SelectableColumnList, DeviceColumnCategory.Basic);
                    case 2:
                        return CreateFilterdColumnList(_SelectableColumnList, DeviceColumnCategory.Supplies);
                    case 3:
                        return CreateFilterdColumnList(_SelectableColumnList, DeviceColumnCategory.Counter);
                    default:
                        return _SelectableColumnList;
                }
            }
        }

        /// <summary>
        /// 非表示項目一覧
        /// </summary>
        public DeviceColumnList SelectedColumnList
        {
            get
            {
                return _SelectedColumnList;
            }
        }
        #endregion public

        #region private
        private DeviceColumnList CreateFilterdColumnList(DeviceColumnList list, DeviceColumnCategory category)
        {
            var newList = new DeviceColumnList();
            foreach (var column in list)
            {
                if(column.Category == category)
                {
                    newList.Add(column);
                }
            }
            return newList;
        }
        #region method for common
        public void Add(DeviceColumn item)
        {
            _SelectedColumnList.Add(item);
            // The item leaves the full selectable list even while a filtered view is shown.
            _SelectableColumnList.Remove(item);

            RaisePropertyChanged("SelectableColumnList");
            RaisePropertyChanged("SelectedColumnList");
        }

        internal void Remove(DeviceColumn item)
        {
            // Required columns are refused here, so the selected list always keeps them.
            if(DeviceColumnUtility.IsRequiredField(item.FieldName) == true)
                return;

            // AddWithSort keeps the selectable list in its sorted order instead of appending.
            _SelectableColumnList.AddWithSort(item);
            _SelectedColumnList.Remove(item);

            RaisePropertyChanged("SelectableColumnList");
            RaisePropertyChanged("SelectedColumnList");
        }

        internal void AddAll()
        {
            // Copies only what the current category shows, in that order.
            foreach (var item in SelectableColumnList)
            {
                _SelectedColumnList.Add(item);
            }

            switch (SelectedCategoryIndex)
            {
                case 1:
                case 2:
                case 3:
                    // Reading SelectableColumnList again yields a fresh filtered copy, so the loop
                    // enumerates that copy and not the backing list it removes from. With no
                    // filter, the backing list is simply cleared.
                    foreach (var item in SelectableColumnList)
                    {
                        _SelectableColumnList.Remove(item);
                    }
                    break;
                default:
                    _SelectableColumnList.Clear();
                    break;
            }

            RaisePropertyChanged("SelectableColumnList");
            RaisePropertyChanged("SelectedColumnList");
        }

        internal void RemoveAll()
        {
            // First every non-required selected column goes back to the selectable list. Then
            // every non-required selectable column is removed from the selected list, leaving only
            // the required ones selected.
            foreach (var item in _SelectedColumnList)
            {
                if (DeviceColumnUtility.IsRequiredField(item.FieldName) == false)
                    _SelectableColumnList.AddWithSort(item);
            }

            foreach (var item in _SelectableColumnList)
            {
                if (DeviceColumnUtility.IsRequiredField(item.FieldName) == false)
                    _SelectedColumnList.Remove(item);
            }

            RaisePropertyChanged("SelectableColumnList");
            RaisePropertyChanged("UnsubscribedGroups");
        }
        internal void Move(int index, int step)
        {
            if (index >= 0 && _SelectedColumnList[index] != null)
            {
                // Only the upper end is clamped: index 2 with step 5 in a 4-item list gives dest
                // 3, the last position.
                var dest = index + step;

                if (dest > _SelectedColumnList.Count - 1)
                    dest = _SelectedColumnList.Count - 1;

                _SelectedColumnList.Move(index,dest);
            }


        }
        #endregion method for common
        #endregion private
    }
}
