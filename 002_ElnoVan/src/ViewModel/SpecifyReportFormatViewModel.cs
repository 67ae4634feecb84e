/*
 * Keeps two pairs of lists for the report-format step: device attributes shown by display name,
 * and data columns shown as ReportDataColumn objects. Each pair is split into not-chosen and
 * chosen lists, and every change is mirrored into the service keys held in
 * GenerateReportViewModel.Data.ReportFormat. The four lists and two order maps are built lazily on
 * first read and then reused, so the Add, Remove and order methods work on the private fields and
 * need the matching properties to have been read first. Load has to run before TargetDataColumns
 * is read, since that getter walks DataColumns. A removed item is put back at its place in the
 * full key order.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// レポート機能の「帳票フォーマットの表示項目を選択」画面に対する処理を担当する上位論理クラスです。
    /// </summary>
    public class SpecifyReportFormatViewModel : ViewModelBase
    {
        /// <summary>
        /// Seeds DataColumns with the default keys for the report type only when no list is stored
        /// yet; an existing list, even an empty one, is left untouched.
        /// </summary>
        public void Load()
        {
            if (GenerateReportViewModel.Data.ReportFormat.DataColumns == null)
            {
                GenerateReportViewModel.Data.ReportFormat.DataColumns = new List<string>();
                // Types 0 and 1 share the device-usage defaults; any other type leaves DataColumns
                // as an empty list.
                switch (GenerateReportViewModel.Data.ReportFormat.ReportType)
                {
                    // デバイス設置状況レポート
                    case 0:
                    // デバイス利用状況レポート 
                    case 1:
                        foreach (string key in ElnoVan.Data.ReportFormatData.DataColumnsDeviceUsageDefaultKeys)
                        {
                            GenerateReportViewModel.Data.ReportFormat.DataColumns.Add(key);
                        }
                        break;
                    // トナー/インク利用状況レポート
                    case 2:
                        foreach (string key in ElnoVan.Data.ReportFormatData.DataColumnsSupllyUsageDefaultKeys)
                        {
                            GenerateReportViewModel.Data.ReportFormat.DataColumns.Add(key);
                        }
                        break;
                    // 消耗品棚卸レポート
                    case 3:
                        foreach (string key in ElnoVan.Data.ReportFormatData.DataColumnsAccessaryInventoryDefaultKeys)
                        {
                            GenerateReportViewModel.Data.ReportFormat.DataColumns.Add(key);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Cache for SortInfoList; null until the first read, then kept for the life of this
        /// instance.
        /// </summary>
        private List<string> _SortInfoList = null;
        /// <summary>
        /// コンポーネントのソート方法リストを取得します。
        /// </summary>
        public List<string> SortInfoList
        {
            get
            {
                if (_SortInfoList == null)
                {
                    _SortInfoList = new List<string>();
                    // Each service sort key is turned into a resource key by
                    // GetSortKeyServiceToUi, then into display text through the resource manager,
                    // keeping SortAllKeys order.
                    for (int index = 0; index < ElnoVan.Data.SortInfoData.SortAllKeys.Count; ++index)
                    {
                        _SortInfoList.Add(ElnoVan.Properties.Resources.ResourceManager.GetString(ElnoVan.Data.SortInfoData.GetSortKeyServiceToUi(ElnoVan.Data.SortInfoData.SortAllKeys[index])));
                    }
                }
                return _SortInfoList;
            }
        }

        /// <summary>
        /// Cache of display names for device attributes not yet chosen, in DeviceInfoAllKeys order.
        /// </summary>
        private ObservableCollection<string> _UntargetDeviceInformation = null;
        /// <summary>
        /// 出力項目の選択対象となるデバイス属性の一覧を取得します。
        /// </summary>
        public ObservableCollection<string> UntargetDeviceInformation
        {
            get
            {
                if (_UntargetDeviceInformation == null)
                {
                    _UntargetDeviceInformation = new ObservableCollection<string>();
                    for (int index = 0; index < ElnoVan.Data.ReportFormatData.DeviceInfoAllKeys.Count; ++index)
                    {
                        // IsTargetDeviceInformation compares service keys, so the test runs before
                        // the key is turned into its display name.
                        if (!IsTargetDeviceInformation(ElnoVan.Data.ReportFormatData.DeviceInfoAllKeys[index]))
                        {
                            string key = ElnoVan.Data.ReportFormatData.DeviceInfoTable[ElnoVan.Data.ReportFormatData.DeviceInfoAllKeys[index]];
                            // Attributes whose display name is empty are never offered.
                            if (key.Length > 0)
                            {
                                _UntargetDeviceInformation.Add(key);
                            }
                        }
                    }
                }
                return _UntargetDeviceInformation;
            }
        }

        /// <summary>
        /// Cache mapping each display name to its position in DeviceInfoAllKeys;
        /// ReturnDeviceInformationToOrigin uses it to put a removed attribute back in place.
        /// </summary>
        private Dictionary<string, int> _UntargetDeviceInformationOrder = null;
        /// <summary>
        /// 出力項目の選択対象となるデバイス属性の一覧の順序を取得します。
        /// </summary>
        public Dictionary<string, int> UntargetDeviceInformationOrder
        {
            get
            {
                if (_UntargetDeviceInformationOrder == null)
                {
                    _UntargetDeviceInformationOrder = new Dictionary<string, int>();
                    List<string> deviceInformationAllKeys = ElnoVan.Data.ReportFormatData.DeviceInfoAllKeys;
                    if (deviceInformationAllKeys != null)
                    {
                        for (int index = 0; index < deviceInformationAllKeys.Count; ++index)
                        {
                            // Keyed by display name rather than service key, because the UI lists
                            // hold display names.
                            _UntargetDeviceInformationOrder.Add(ElnoVan.Data.ReportFormatData.DeviceInfoTable[deviceInformationAllKeys[index]], index);
                        }
                    }

                }
                return _UntargetDeviceInformationOrder;
            }
        }

        /// <summary>
        /// Cache of display names for the chosen attributes, in the order stored in
        /// DeviceInformation.
        /// </summary>
        private ObservableCollection<string> _TargetDeviceInformation = null;
        /// <summary>
        /// 出力項目として選択済みのデバイス属性の一覧を取得します。
        /// </summary>
        public ObservableCollection<string> TargetDeviceInformation
        {
            get
            {
                if (_TargetDeviceInformation == null)
                {
                    _TargetDeviceInformation = new ObservableCollection<string>();
                    for (int index = 0; index < GenerateReportViewModel.Data.ReportFormat.DeviceInformation.Count; ++index)
                    {
                        // Each stored service key is looked up in DeviceInfoTable; a key with an
                        // empty display name stays in DeviceInformation but is not shown.
                        string key = ElnoVan.Data.ReportFormatData.DeviceInfoTable[GenerateReportViewModel.Data.ReportFormat.DeviceInformation[index]];
                        if (key.Length > 0)
                        {
                            _TargetDeviceInformation.Add(key);
                        }
                    }
                }
                return _TargetDeviceInformation;
            }
        }

        /// <summary>
        /// デバイス属性が選択対象であるかを判断します。
        /// </summary>
        /// <param name="deviceinfo">デバイス属性名</param>
        /// <returns>判断結果</returns>
        private bool IsTargetDeviceInformation(string deviceinfo)
        {
            // With no Data, the attribute counts as not chosen.
            if (GenerateReportViewModel.Data != null)
            {
                // Linear scan over the stored service keys; their order does not matter here.
                for (int index = 0; index < GenerateReportViewModel.Data.ReportFormat.DeviceInformation.Count; ++index)
                {
                    if (GenerateReportViewModel.Data.ReportFormat.DeviceInformation[index].Equals(deviceinfo))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Cache of not-chosen data columns for the report type read at first access, in that
        /// type's full key order.
        /// </summary>
        private ObservableCollection<ReportDataColumn> _UntargetDataColumns = null;
        /// <summary>
        /// 出力項目の選択対象となるデータカラムの一覧を取得します。
        /// </summary>
        public ObservableCollection<ReportDataColumn> UntargetDataColumns
        {
            get
            {
                if (_UntargetDataColumns == null)
                {
                    _UntargetDataColumns = new ObservableCollection<ReportDataColumn>();

                    List<string> dataColumns = new List<string>();
                    // Types 0 and 1 share the device-usage key list; any other type keeps the
                    // empty list, so nothing is offered.
                    switch (GenerateReportViewModel.Data.ReportFormat.ReportType)
                    {
                        case 0:
                        case 1:
                            dataColumns = ElnoVan.Data.ReportFormatData.DataColumnsDeviceUsageAllKeys;
                            break;
                        case 2:
                            dataColumns = ElnoVan.Data.ReportFormatData.DataColumnsSupllyUsageAllKeys;
                            break;
                        case 3:
                            dataColumns = ElnoVan.Data.ReportFormatData.DataColumnsAccessaryInventoryAllKeys;
                            break;
                    }

                    if (dataColumns != null)
                    {
                        for (int index = 0; index < dataColumns.Count; ++index)
                        {
                            // Keys already stored in DataColumns are left out.
                            if (!IsTargetDataColumns(dataColumns[index]))
                            {
                                _UntargetDataColumns.Add(ElnoVan.Data.ReportFormatData.DataColumnTable[dataColumns[index]]);
                            }
                        }
                    }
                }
                return _UntargetDataColumns;
            }
        }

        /// <summary>
        /// Same role as UntargetDeviceInformationOrder, keyed by ReportDataColumn and built from
        /// the report type's key list at first read.
        /// </summary>
        private Dictionary<ReportDataColumn, int> _UntargetDataColumnOrder = null;
        /// <summary>
        /// 出力項目の選択対象となるデータカラムの一覧の順序を取得します。
        /// </summary>
        public Dictionary<ReportDataColumn, int> UntargetDataColumnOrder
        {
            get
            {
                if (_UntargetDataColumnOrder == null)
                {
                    _UntargetDataColumnOrder = new Dictionary<ReportDataColumn, int>();

                    List<string> dataColumnsAllKeys = new List<string>();
                    // Picks the same key list as UntargetDataColumns, so every column that can be
                    // offered has an order entry.
                    switch (GenerateReportViewModel.Data.ReportFormat.ReportType)
                    {
                        case 0:
                        case 1:
                            dataColumnsAllKeys = ElnoVan.Data.ReportFormatData.DataColumnsDeviceUsageAllKeys;
                            break;
                        case 2:
                            dataColumnsAllKeys = ElnoVan.Data.ReportFormatData.DataColumnsSupllyUsageAllKeys;
                            break;
                        case 3:
                            dataColumnsAllKeys = ElnoVan.Data.ReportFormatData.DataColumnsAccessaryInventoryAllKeys;
                            break;
                    }

                    if (dataColumnsAllKeys != null)
                    {
                        for (int index = 0; index < dataColumnsAllKeys.Count; ++index)
                        {
                            _UntargetDataColumnOrder.Add(ElnoVan.Data.ReportFormatData.DataColumnTable[dataColumnsAllKeys[index]], index);
                        }
                    }
                }
                return _UntargetDataColumnOrder;
            }
        }

        private ObservableCollection<ReportDataColumn> _TargetDataColumns = null;
        /// <summary>
        /// 出力項目として選択済みのデータカラムの一覧を取得します。
        /// </summary>
        public ObservableCollection<ReportDataColumn> TargetDataColumns
        {
            get
            {
                // Builds the chosen list and at the same time prunes DataColumns of keys that do
                // not belong to the current report type.
                if (_TargetDataColumns == null)
                {
                    _TargetDataColumns = new ObservableCollection<ReportDataColumn>();
                    // Keys to drop are collected and removed after the loop; removing them inside
                    // the index loop would shift later items and skip some of them.
                    List<string> removeTargetDataColumn = new List<string>();
                    for (int index = 0; index < GenerateReportViewModel.Data.ReportFormat.DataColumns.Count; ++index)
                    {
                        if (IsValidTargetDataColumns(GenerateReportViewModel.Data.ReportFormat.DataColumns[index]))
                        {
                            _TargetDataColumns.Add(ElnoVan.Data.ReportFormatData.DataColumnTable[GenerateReportViewModel.Data.ReportFormat.DataColumns[index]]);
                        }
                        else if (GenerateReportViewModel.Data.ReportFormat.DataColumns.Count > 0)
                        {
                            removeTargetDataColumn.Add(GenerateReportViewModel.Data.ReportFormat.DataColumns[index]);
                        }
                    }
                    for (int index = 0; index < removeTargetDataColumn.Count; ++index)
                    {
                        // Remove drops only the first match; a key stored twice is collected
                        // twice, so both copies go.
                        GenerateReportViewModel.Data.ReportFormat.DataColumns.Remove(removeTargetDataColumn[index]);
                    }
                }
                // After pruning, DataColumns and _TargetDataColumns hold the same items in the
                // same order, which UpdateTargetDataColumnsOrder relies on.
                return _TargetDataColumns;
            }
        }

        /// <summary>
        /// データカラムが選択対象であるかを判断します。
        /// </summary>
        /// <param name="datacolumn">データカラム名</param>
        /// <returns>判断結果</returns>
        private bool IsTargetDataColumns(string datacolumn)
        {
            // Checks whether a key is already stored in DataColumns, using string Equals; with no
            // Data the answer is false.
            if (GenerateReportViewModel.Data != null)
            {
                for (int index = 0; index < GenerateReportViewModel.Data.ReportFormat.DataColumns.Count; ++index)
                {
                    if (GenerateReportViewModel.Data.ReportFormat.DataColumns[index].Equals(datacolumn))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// データカラムがレポート種別で選択可能かを判断します。
        /// </summary>
        /// <param name="datacolumn">データカラム名</param>
        /// <returns>判断結果</returns>
        private bool IsValidTargetDataColumns(string datacolumn)
        {
            // Key lists match UntargetDataColumns: types 0 and 1 share one list, and any other
            // type yields no valid key.
            List<string> dataColumns = new List<string>();
            switch (GenerateReportViewModel.Data.ReportFormat.ReportType)
            {
                case 0:
                case 1:
                    dataColumns = ElnoVan.Data.ReportFormatData.DataColumnsDeviceUsageAllKeys;
                    break;
                case 2:
                    dataColumns = ElnoVan.Data.ReportFormatData.DataColumnsSupllyUsageAllKeys;
                    break;
                case 3:
                    dataColumns = ElnoVan.Data.ReportFormatData.DataColumnsAccessaryInventoryAllKeys;
                    break;
            }
            if (dataColumns != null)
            {
                for (int index = 0; index < dataColumns.Count; ++index)
                {
                    // String == compares by value, so an equal key from another source still
                    // matches.
                    if (dataColumns[index] == datacolumn)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 採用するデバイス属性を追加します。
        /// </summary>
        /// <param name="information">デバイス属性名</param>
        public void AddTargetDeviceInformation(string information)
        {
            // Moves one display name across the lists and stores its service key;
            // _UntargetDeviceInformation and _TargetDeviceInformation are null until their
            // properties have been read.
            _UntargetDeviceInformation.Remove(information);
            _TargetDeviceInformation.Add(information);
            // The service key is appended, just as the name is appended to the chosen list, so
            // both grow at the end.
            AddKeyToDeviceInformation(information);
            // Both names are raised so bindings on both lists refresh.
            RaisePropertyChanged("UntargetDeviceInformation");
            RaisePropertyChanged("TargetDeviceInformation");
        }

        /// <summary>
        /// 採用するデバイス属性を追加します。
        /// </summary>
        /// <param name="information">デバイス属性名の一覧</param>
        public void AddTargetDeviceInformation(List<string> information)
        {
            // Same steps as the single-item overload for each name in list order; change notices
            // are raised once, after the loop.
            for (int index = 0; index < information.Count; ++index)
            {
                _UntargetDeviceInformation.Remove(information[index]);
                _TargetDeviceInformation.Add(information[index]);
                AddKeyToDeviceInformation(information[index]);
            }
            RaisePropertyChanged("UntargetDeviceInformation");
            RaisePropertyChanged("TargetDeviceInformation");
        }

        /// <summary>
        /// 採用するデバイス属性（サービスに送信する値）を追加します。
        /// </summary>
        /// <param name="information">デバイス属性名</param>
        private void AddKeyToDeviceInformation(string information)
        {
            // Reverse lookup: scans DeviceInfoTable for the first service key whose display name
            // equals the given text.
            string key = string.Empty;
            
            foreach (string dataKey in ElnoVan.Data.ReportFormatData.DeviceInfoTable.Keys)
            {
                if (ElnoVan.Data.ReportFormatData.DeviceInfoTable[dataKey].Equals(information))
                {
                    key = dataKey;
                    break;
                }
            }

            // With no match the key stays empty and nothing is stored.
            if (key.Length > 0)
            {
                GenerateReportViewModel.Data.ReportFormat.DeviceInformation.Add(key);
            }
        }

        /// <summary>
        /// 出力しないデバイス属性を除外します。
        /// </summary>
        /// <param name="information">デバイス属性名</param>
        /// <returns>削除対象のデバイス属性は元の属性一覧の順序に並び戻した後の該当位置のインデックス</returns>
        public int RemoveTargetDeviceInformation(string information)
        {
            // The name leaves the chosen list and its service key leaves DeviceInformation before
            // the name is reinserted into the not-chosen list.
            _TargetDeviceInformation.Remove(information);
            RemoveKeyFromDataInformation(information);
            // Returns the position at which the name was reinserted into the not-chosen list.
            int index = ReturnDeviceInformationToOrigin(information);
            RaisePropertyChanged("UntargetDeviceInformation");
            RaisePropertyChanged("TargetDeviceInformation");
            return index;
        }

        /// <summary>
        /// 出力しないデバイス属性を除外します。
        /// </summary>
        /// <param name="information">デバイス属性名の一覧</param>
        /// <returns>削除対象のデバイス属性は元の属性一覧の順序に並び戻した後の該当位置のインデックス</returns>
        public int RemoveTargetDeviceInformation(List<string> information)
        {
            // Stays 0 for an empty list.
            int index = 0;

            for (int i = 0; i < information.Count; ++i)
            {
                _TargetDeviceInformation.Remove(information[i]);
                RemoveKeyFromDataInformation(information[i]);
                // Each name is reinserted as soon as it is removed; only the position of the last
                // one is returned.
                index = ReturnDeviceInformationToOrigin(information[i]);
            }
            RaisePropertyChanged("UntargetDeviceInformation");
            RaisePropertyChanged("TargetDeviceInformation");
            return index;
        }

        /// <summary>
        /// 出力しないデバイス属性を元の属性一覧の順序に並び戻します。
        /// </summary>
        /// <param name="information">デバイス属性名</param>
        /// <returns>削除対象のデバイス属性は元の属性一覧の順序に並び戻した後の該当位置のインデックス</returns>
        private int ReturnDeviceInformationToOrigin(string information)
        {
            // The insertion point is the first item whose original order is greater. Example:
            // order A=0, B=1, C=2 and list [A, C]; returning B (1) stops at C (2 > 1), inserts at
            // 1 and gives [A, B, C].
            int index = UntargetDeviceInformationOrder[information];
            int i = 0;
            // If no later item is found, i ends equal to Count and the name is appended.
            for (; i < _UntargetDeviceInformation.Count; ++i)
            {
                if (UntargetDeviceInformationOrder[_UntargetDeviceInformation[i]] > index) break;
            }
            _UntargetDeviceInformation.Insert(i, information);
            return i;
        }

        /// <summary>
        /// 採用しないデバイス属性（サービスに送信する値）を除外します。
        /// </summary>
        /// <param name="information">デバイス属性名</param>
        private void RemoveKeyFromDataInformation(string information)
        {
            // Same reverse lookup as AddKeyToDeviceInformation; List.Remove drops only the first
            // copy of the key.
            string key = string.Empty;
            foreach (string dataKey in ElnoVan.Data.ReportFormatData.DeviceInfoTable.Keys)
            {
                if (ElnoVan.Data.ReportFormatData.DeviceInfoTable[dataKey].Equals(information))
                {
                    key = dataKey;
                    break;
                }
            }

            if (key.Length > 0)
            {
                GenerateReportViewModel.Data.ReportFormat.DeviceInformation.Remove(key);
            }
        }

        /// <summary>
        /// 採用したデバイス属性の並びを更新します。
        /// </summary>
        /// <param name="a">移動前の並び順のインデックス</param>
        /// <param name="b">移動後の並び順のインデックス</param>
        public void UpdateTargetDeviceInformationOrder(int a, int b)
        {
            // ObservableCollection.Move shifts the items between a and b, and the service list
            // is shifted the same way, so the two orders match.
            _TargetDeviceInformation.Move(a, b);

            // サービスへ送信する値の並びを更新する
            string information = GenerateReportViewModel.Data.ReportFormat.DeviceInformation[a];
            // RemoveAt then Insert matches Move: with [x, y, z], a = 0 and b = 2, removing x
            // leaves [y, z] and inserting at 2 gives [y, z, x].
            GenerateReportViewModel.Data.ReportFormat.DeviceInformation.RemoveAt(a);
            GenerateReportViewModel.Data.ReportFormat.DeviceInformation.Insert(b, information);
        }

        /// <summary>
        /// 採用するデータカラムを追加します。
        /// </summary>
        /// <param name="column">データカラム</param>
        public void AddTargetDataColumn(ReportDataColumn column)
        {
            // Same flow as AddTargetDeviceInformation on the data-column lists; the private lists
            // must first have been built by reading UntargetDataColumns and TargetDataColumns.
            _UntargetDataColumns.Remove(column);
            _TargetDataColumns.Add(column);
            // The key is appended, so DataColumns stays in step with _TargetDataColumns.
            AddKeyToDataColumn(column);
            RaisePropertyChanged("UntargetDataColumns");
            RaisePropertyChanged("TargetDataColumns");
        }

        /// <summary>
        /// 採用するデータカラムを追加します。
        /// </summary>
        /// <param name="column">データカラムの一覧</param>
        public void AddTargetDataColumns(List<ReportDataColumn> column)
        {
            // Same steps as the single-column overload for each column; notices are raised once,
            // after all columns are moved.
            for (int index = 0; index < column.Count; ++index)
            {
                _UntargetDataColumns.Remove(column[index]);
                _TargetDataColumns.Add(column[index]);
                AddKeyToDataColumn(column[index]);
            }
            RaisePropertyChanged("UntargetDataColumns");
            RaisePropertyChanged("TargetDataColumns");
        }

        /// <summary>
        /// 採用するデータカラム（サービスに送信する値）を追加します。
        /// </summary>
        /// <param name="column">データカラム</param>
        private void AddKeyToDataColumn(ReportDataColumn column)
        {
            // Walks DataColumnTable by position with ElementAt, reading Values and Keys at the
            // same index to take the key of the first value equal to the column.
            string key = string.Empty;
            for (int index = 0; index < ElnoVan.Data.ReportFormatData.DataColumnTable.Count; ++index)
            {
                if (ElnoVan.Data.ReportFormatData.DataColumnTable.Values.ElementAt(index).Equals(column))
                {
                    key = ElnoVan.Data.ReportFormatData.DataColumnTable.Keys.ElementAt(index);
                    break;
                }
            }

            // A column not found in the table leaves the key empty and is not stored.
            if (key.Length > 0)
            {
                GenerateReportViewModel.Data.ReportFormat.DataColumns.Add(key);
            }
        }

        /// <summary>
        /// 出力しないデータカラムを除外します。
        /// </summary>
        /// <param name="column">データカラム</param>
        /// <returns>削除対象のデータカラムは元のデータカラム一覧の順序に並び戻した後の該当位置のインデックス</returns>
        public int RemoveTargetDataColumn(ReportDataColumn column)
        {
            // Removes the column from both the chosen list and DataColumns, then reinserts it at
            // its original place and returns that position.
            _TargetDataColumns.Remove(column);
            RemoveKeyFromDataColumn(column);
            int index = ReturnDataColumnToOrigin(column);
            RaisePropertyChanged("UntargetDataColumns");
            RaisePropertyChanged("TargetDataColumns");
            return index;
        }

        /// <summary>
        /// 出力しないデータカラムを除外します。
        /// </summary>
        /// <param name="column">データカラムの一覧</param>
        /// <returns>削除対象のデータカラムは元のデータカラム一覧の順序に並び戻した後の該当位置のインデックス</returns>
        public int RemoveTargetDataColumns(List<ReportDataColumn> column)
        {
            int index;
            // Unlike the device-attribute overload, all columns are removed first and reinserted
            // afterwards; only the last reinsertion position is returned.
            for (int i = 0; i < column.Count; ++i)
            {
                _TargetDataColumns.Remove(column[i]);
                RemoveKeyFromDataColumn(column[i]);
            }
            // Stays 0 when the list is empty.
            index = 0;
            for (int i = 0; i < column.Count; ++i)
            {
                index = ReturnDataColumnToOrigin(column[i]);
            }
            RaisePropertyChanged("UntargetDataColumns");
            RaisePropertyChanged("TargetDataColumns");
            return index;
        }

        /// <summary>
        /// 出力しないデータカラムを元のデータカラム一覧の順序に並び戻します。
        /// </summary>
        /// <param name="column">データカラム</param>
        /// <returns>削除対象のデータカラムは元のデータカラム一覧の順序に並び戻した後の該当位置のインデックス</returns>
        private int ReturnDataColumnToOrigin(ReportDataColumn column)
        {
            // Same placement rule as ReturnDeviceInformationToOrigin; the column must have an
            // entry in UntargetDataColumnOrder, which holds only the columns of the report type
            // read when that map was built.
            int index = UntargetDataColumnOrder[column];
            int i = 0;
            for (; i < _UntargetDataColumns.Count; ++i)
            {
                if (UntargetDataColumnOrder[_UntargetDataColumns[i]] > index) break;
            }
            _UntargetDataColumns.Insert(i, column);
            return i;
        }

        /// <summary>
        /// 採用しないデータカラム（サービスに送信する値）を除外します。
        /// </summary>
        /// <param name="column">データカラム</param>
        private void RemoveKeyFromDataColumn(ReportDataColumn column)
        {
            // Reverse lookup as in AddKeyToDataColumn; Remove drops only the first matching key.
            string key = string.Empty;
            for (int index = 0; index < ElnoVan.Data.ReportFormatData.DataColumnTable.Count; ++index)
            {
                if (ElnoVan.Data.ReportFormatData.DataColumnTable.Values.ElementAt(index).Equals(column))
                {
                    key = ElnoVan.Data.ReportFormatData.DataColumnTable.Keys.ElementAt(index);
                    break;
                }
            }

            if (key.Length > 0)
            {
                GenerateReportViewModel.Data.ReportFormat.DataColumns.Remove(key);
            }
        }

        /// <summary>
        /// 採用したデータカラムの並びを更新します。
        /// </summary>
        /// <param name="a">移動前の並び順のインデックス</param>
        /// <param name="b">移動後の並び順のインデックス</param>
        public void UpdateTargetDataColumnsOrder(int a, int b)
        {
            // Moving the shown column and then the stored key by the same indices keeps both lists
            // aligned, provided they match before the call.
            _TargetDataColumns.Move(a, b);

            // サービスへ送信する値の並びを更新する
            string column = GenerateReportViewModel.Data.ReportFormat.DataColumns[a];
            // RemoveAt then Insert shifts the keys exactly as Move shifts the columns.
            GenerateReportViewModel.Data.ReportFormat.DataColumns.RemoveAt(a);
            GenerateReportViewModel.Data.ReportFormat.DataColumns.Insert(b, column);
        }
    }
}
