/*
 * Holds the rows of the device information edit dialog and writes changed user-entered fields back
 * to the server. The constructor copies each selected grid row into an EditableDeviceData, whose
 * four editable setters flag the row as Edited whenever the value really changes. The paste and
 * clear commands pass the work to the view, which edits many cells at once.
 * SaveEditedDataToDatabase compares flagged rows with the cached database values and sends only
 * rows that differ. It then polls the job until it leaves the running state and stores the
 * successful values in BindDataManager. IsAnyDeviceChanged reports whether any row is still
 * flagged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
 
using System.Linq;
using System.Windows.Input;

using ElnoVan.Common;

using ElnoVan.View;
using System.Windows;
using System.Threading;

using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.ViewModel.BindData;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// 画面上で編集することのできるデバイス情報を保持するクラス
    /// </summary>
    public class EditableDeviceData : ViewModelBase
    {
        /// <summary>
        /// Identifying columns: plain auto-properties that raise no change notification and leave
        /// Edited untouched.
        /// </summary>
        public string Model { get; set; }
        public string DeviceId { get; set; }
        public string IpAddress { get; set; }
        public string MacAddress { get; set; }
        public string Serial { get; set; }

        private string m_Department { get; set; }

        /// <summary>
        /// Only a value that differs by string equality updates the field, notifies the binding and
        /// marks the row Edited; assigning "Sales" over "Sales" leaves Edited as it was. Location,
        /// Remark and Remark2 follow the same pattern.
        /// </summary>
        public string Department
        {
            get
            {
                return m_Department;
            }
            set
            {
                if (m_Department != value)
                {
                    m_Department = value;
                    RaisePropertyChanged("Department");
                    Edited = true;
                }
            }
        }

        private string m_Location;
        public string Location
        {
            get
            {
                return m_Location;
            }
            set
            {
                if (m_Location != value)
                {
                    m_Location = value;
                    RaisePropertyChanged("Location");
                    Edited = true;
                }
            }
        }

        private string m_Remark;
        public string Remark
        {
            get
            {
                return m_Remark;
            }
            set
            {
                if (m_Remark != value)
                {
                    m_Remark = value;
                    RaisePropertyChanged("Remark");
                    Edited = true;
                }
            }
        }

        private string m_Remark2;
        public string Remark2
        {
            get
            {
                return m_Remark2;
            }
            set
            {
                if (m_Remark2 != value)
                {
                    m_Remark2 = value;
                    RaisePropertyChanged("Remark2");
                    Edited = true;
                }
            }
        }

        /// <summary>
        /// Set by any of the four editable setters and cleared by SaveEditedDataToDatabase when the
        /// row matches the stored values again.
        /// </summary>
        public bool Edited { get; set; }
    }


    /// <summary>
    /// 情報編集ダイアログに表示するデータのリスト。
    /// </summary>
    public class EditDeviceDataViewModel : ViewModelBase
    {
        /// <summary>
        /// The dialog window; the paste and clear commands call into it for cell-level work, and
        /// the paste test reads its grid selection.
        /// </summary>
        private EditDeviceDataWindow m_View;

        private ObservableCollection<EditableDeviceData> m_EditDeviceList;
        public ObservableCollection<EditableDeviceData> EditDeviceList
        {
            get { return m_EditDeviceList; }
            set { m_EditDeviceList = value; }
        }

        /// <summary>
        /// Every element of targetList must be a DataGridDevice, because the foreach casts each
        /// item and throws InvalidCastException otherwise.
        /// </summary>
        public EditDeviceDataViewModel(EditDeviceDataWindow view, ArrayList targetList)
        {
            m_View = view;
            if (m_EditDeviceList == null)
            {
                m_EditDeviceList = new ObservableCollection<EditableDeviceData>();
            }
            else
            {
                m_EditDeviceList.Clear();
            }

            //DataGridDeviceInfoWindowにて選択されている行の情報をEditableDeviceDataに換えて
            //まとめたデータを返す
            foreach (DataGridDevice data in targetList)
            {
                // Edited = false must stay last: the initializer runs the Department, Location,
                // Remark and Remark2 setters first, and each sets Edited to true when the incoming
                // value differs from the initial null.
                EditableDeviceData edit_data = new EditableDeviceData()
                {
                    Model = data.ModelName,
                    DeviceId = data.DeviceID,
                    IpAddress = data.IPAddress,
                    MacAddress = data.MACAddress,
                    Serial = data.SerialNumber,
                    Department = data.Department,
                    Location = data.Location,
                    Remark = data.Remark,
                    Remark2 = data.Remark2,
                    Edited = false
                };
                m_EditDeviceList.Add(edit_data);
            }
        }

        #region 貼り付けコマンド


        private ICommand onEditPaste;
        public ICommand OnEditPaste
        {
            // Created on first access and cached; its can-execute test re-reads the clipboard and
            // the grid selection each time it runs.
            get { return onEditPaste ?? (onEditPaste = new RelayCommand(parameter => EditPaste(), parameter => IsCanExecuteCommand(EditCommand.Paste))); }
        }

        private void EditPaste()
        {
            m_View.PasteToMultiCells();
        }

        #endregion

        #region クリアコマンド

        private ICommand onEditClear;
        public ICommand OnEditClear
        {
            get { return onEditClear ?? (onEditClear = new RelayCommand(parameter => EditClear(), parameter => IsCanExecuteCommand(EditCommand.Clear))); }
        }

        private void EditClear()
        {
            m_View.ClearMultiCells();
        }

        #endregion

        #region コマンド可能確認

        /// <summary>
        /// コマンドが実行可能か判定を行う
        /// </summary>
        public bool IsCanExecuteCommand(EditCommand command)
        {
            // Paste is allowed only when the clipboard holds non-empty text and at least one cell
            // range is selected; any exception while reading the clipboard leaves the result
            // false. Clear is always allowed, and any other command value is refused.
            bool retVal = false;
            switch (command)
            {
                // クリップボードにテキストが存在するかのみで実行可能か判定を行う。
                // テキスト形式のデータが存在する場合でも、貼り付けた場合に
                // 不正な値となるデータとなった場合は警告メッセージが出力される。
                case EditCommand.Paste:
                    try
                    {
                        // テキストが存在し、貼り付け可能なデータ(行)も選択された時にのみ実行可能
                        if (Clipboard.GetText().Length > 0 && (m_View.GridEditDevice.SelectedCellRanges.Count > 0))
                        {
                            retVal = true;
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                    break;

                // コマンドは常に可能
                case EditCommand.Clear:
                    retVal = true;
                    break;

                default:
                    break;

            }
            return retVal;
        }

        #endregion

        List<string> UpdateDbFailDeviceList = new List<string>();

        /// <summary>
        /// 情報編集用データをデータベースに保存
        ///     データベースに保存されている
        /// </summary>
        /// <returns></returns>
        public bool SaveEditedDataToDatabase()
        {
            UpdateDbFailDeviceList.Clear();

            //デバイスのユーザー入力データ
            //※比較用

            Dictionary<string, Device> DBDeviceDict = BindDataManager.Instance.DBDeviceDict;
            // Only a starting value; for each edited row that has one, it is replaced by that
            // row's cached entry.
            UserInputData currentData = BindDataManager.Instance.NewUserInputData();

            bool IsExistChanged = false;

            // Rows missing from DBDeviceDict keep Edited true and are not compared, so they are
            // sent only when some other row set IsExistChanged.
            foreach (EditableDeviceData editData in EditDeviceList)
            {
                if (editData.Edited)
                {
                    if (DBDeviceDict.ContainsKey(editData.DeviceId))
                    {
                        currentData = DBDeviceDict[editData.DeviceId].UserInputData;
                        // The static string.Equals is used, so a null Department, Location,
                        // Remark or Remark2 read from the data grid is compared without throwing.
                        if (!(string.Equals(editData.Department, currentData.UserInput1)
                           && string.Equals(editData.Location, currentData.UserInput2)
                           && string.Equals(editData.Remark, currentData.UserInput3)
                           && string.Equals(editData.Remark2, currentData.UserInput4)
                         ))
                        {
                            IsExistChanged = true;
                        }
                        else
                        {
                            // Drops rows whose edits came back to the stored values from the
                            // upload below, e.g. a Location changed from A to B and back to A.
                            editData.Edited = false;    //比較の結果前回値と同じだったらデバイスの編集済みマークを戻す。
                        }
                    }
                }
            }

            CollectingStatus[] collectingResult = null;

            int resultCode = (int)ResultCodeKind.SUCCEEDED;

            UserInputData[] uparam = null;
            if (IsExistChanged)
            {
                // Only rows still flagged Edited are packed. Department, Location, Remark and
                // Remark2 map to UserInput1 through UserInput4, the same order as the comparison
                // above.
                uparam = (from x in EditDeviceList
                              where x.Edited
                              select new UserInputData() { DeviceId = x.DeviceId, UserInput1 = x.Department, UserInput2 = x.Location, UserInput3 = x.Remark, UserInput4 = x.Remark2 }
                              ).ToArray();

                EDAComClient comClient = EDAComClient.GetInstance();

                if (comClient != null)
                {
                    // A non-empty string is the job handle used for polling; null or empty means
                    // the request was not accepted, and the save fails.
                    string result = comClient.StartSetDeviceInputColumn(uparam);

                    if (!String.IsNullOrEmpty(result))
                    {
                        resultCode = (int)ResultCodeKind.EXEC;
                        // Polls once per second until a status decides the outcome.
                        // NORMAL_TERMINATION ends as success; INIT, ABNORMAL_TERMINATION and FAIL
                        // end as failure; any other status keeps resultCode at EXEC and loops
                        // again. collectingResult keeps the per-device list from the last poll.
                        do
                        {
                            RunStatusCode runStatus = RunStatusCode.INIT;
                            collectingResult = comClient.GetSetDeviceInputColumnsStatus(result, ref runStatus);
                            switch ((RunStatusCode)runStatus)
                            {
                                case RunStatusCode.NORMAL_TERMINATION:  //正常終了
                                    resultCode = (int)ResultCodeKind.SUCCEEDED;
                                    break;
                                case RunStatusCode.INIT:    //初期化中
                                case RunStatusCode.ABNORMAL_TERMINATION:
                                case RunStatusCode.FAIL:
                                    resultCode = (int)ResultCodeKind.FAILED;
                                    break;
                                default:
                                    break;
                            }
                            if (resultCode == (int)ResultCodeKind.EXEC)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                        } while (resultCode == (int)ResultCodeKind.EXEC);
                    }
                    else
                    {
                        resultCode = (int)ResultCodeKind.FAILED;
                    }
                }
                else
                {
                    resultCode = (int)ResultCodeKind.FAILED;
                }
            }//IsExistChanged

            // Non-null only after polling ran. If no device succeeded, the save fails. Otherwise
            // the successful devices' values are written into BindDataManager and the auto-sorting
            // group list is committed, but the result is still failure when some devices did not
            // succeed. Example: three rows sent and two SUCCEEDED gives two cache updates and
            // FAILED.
            if (collectingResult != null)
            {
                var sucessItems = (from item in collectingResult
                                   where item.Status.Equals(CollectingStatusCode.SUCCEEDED)
                                   select item.DeviceId
                                 ).ToArray();

                if(sucessItems.Count() == 0)
                {
                    resultCode = (int)ResultCodeKind.FAILED;
                }
                else
                {
                    foreach (UserInputData input in uparam)
                    {
                        if (sucessItems.Contains(input.DeviceId))
                        {
                            BindDataManager.Instance.SetUserInputData(input.DeviceId, input);
                        }
                    }
                    if (collectingResult.Count() > sucessItems.Count())
                    {
                        resultCode = (int)ResultCodeKind.FAILED;
                    }
                    AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();
                }
            }

            // True only when no step above set FAILED; with no real change nothing is sent and
            // true is returned.
            return resultCode == (int)ResultCodeKind.SUCCEEDED;
        }

        /// <summary>
        /// Returns true at the first row still flagged; after a save, rows reset there as unchanged
        /// no longer count.
        /// </summary>
        public bool IsAnyDeviceChanged()
        {
            foreach (EditableDeviceData editData in EditDeviceList)
            {
                if (editData.Edited)
                {
                    return true;
                }
            }

            return false;
        }

    }

}
