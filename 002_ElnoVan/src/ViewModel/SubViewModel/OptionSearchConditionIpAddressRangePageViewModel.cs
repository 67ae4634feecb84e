/*
 * Edits the list of IP address ranges that a discovery setting uses, along with its on/off switch,
 * for an options page. Every edit builds a new IPAddressSet array and assigns it through
 * AddressRangeArray, which writes it into the shared DiscoverConditionSetting and raises the
 * options-changed notification; AddressRangeList is then rebuilt from that array for the view. Add
 * and Change check a range against the checked entries and against a size limit, and keep a
 * failing range but uncheck it. Import reads a CSV file with the header and separator that Export
 * writes, and replaces the whole list with the file's rows. The int button flags are recalculated
 * after each action from the switch, the list size and the selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using log4net;
using Microsoft.VisualBasic.FileIO;
using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.ViewModel.SubViewModel
{
	#region Namespace -Using-
	#endregion // Namespace -Using-

	/// <summary>
	/// Option Search Condition IPAddressRange PageViewModel class
	/// </summary>
    class OptionSearchConditionIpAddressRangePageViewModel : Option.OptionViewModelBase
    {
		#region Logger

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds a range's start and end as numbers, converted once from the IPAddress1 and
        /// IPAddress2 strings, so the overlap tests can compare ranges with plain integer
        /// operators.
        /// </summary>
        class Uint32IpAddrRange
        {            
            private uint m_start;
            private uint m_end;

            public Uint32IpAddrRange(IPAddressSet addrSet)
            {
                this.m_start = IpAddressUtility.StrIpAddrToUint32(addrSet.IPAddress1);
                this.m_end = IpAddressUtility.StrIpAddrToUint32(addrSet.IPAddress2);
            }

            public uint Uint32Start
            {
                get { return m_start; }
                set { m_start = value; }
            }

            public uint Uint32End
            {
                get { return m_end; }
                set { m_end = value; }
            }
        }

        #endregion // Logger

        #region Fields

        /// <summary>
        /// The shared setting object. The constructor reads from it, and the AddressRangeArray and
        /// IsEnableAddressRange setters write back into it.
        /// </summary>
        private DiscoverConditionSetting _DiscoverCondition;
        /// <summary>
        /// The collection the view shows. It is replaced with a new collection after each add,
        /// change, import or reset, but delete removes from it in place and derives the array from
        /// it.
        /// </summary>
        private ObservableCollection<IPAddressSet> _AddressRangeList;
        /// <summary>
        /// IPアドレス範囲の最大登録数
        /// </summary>
        private const int MAX_IP_RANGE_COUNT = 1000;

        /// <summary>
        /// The number of columns that both the header and each data row of an import file must
        /// have. Any other count throws ImportDataException, which GetImportRows catches and
        /// reports as OtherError.
        /// </summary>
        private const int CSV_FIELDS_NUM = 3;
        private const string CSV_HEADER_ISCHECKED = "Checked";
        private const string CSV_HEADER_IP_START = "StartAddress";
        private const string CSV_HEADER_IP_END = "EndAddress";

        /// <summary>
        /// Used only to name the file in log lines.
        /// </summary>
        private string m_importFileName;
        /// <summary>
        /// ExecuteImportAddressRange sets this from the open dialog and ImportExecute reads it
        /// later, so the path must be chosen before the import runs.
        /// </summary>
        private string m_importFilePath;

        #endregion // Fields

        #region Result Enum
        
        /// <summary>
        /// The outcome of the last import. In this class, only Success, FileHeaderError,
        /// ImportDataInvalid and OtherError are ever assigned.
        /// </summary>
        public enum ImportAddressRangeResult
        {
            ///<summary> Success
            Success = 0,
            /// <summary> Operation is canceled 
            Canceled =-1,
            /// <summary> FileHeader Error
            FileHeaderError = -2,
            /// <summary> Import Data invalid
            ImportDataInvalid = -3,
            /// <summary> DBError
            DBError = -4,
            /// <summary> Other Error
            OtherError = -5
        };
        /// <summary>
        /// Reset to Success at the start of each import and overwritten by GetImportRows when a
        /// file fails; ExecuteImportAddressRange picks its result message from it.
        /// </summary>
        private ImportAddressRangeResult m_importResult;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public OptionSearchConditionIpAddressRangePageViewModel(DiscoverConditionSetting setting)
        {
            _DiscoverCondition = setting;
            // The array comes from the setting itself, so the setter sees the same reference and
            // raises no change notification while the page loads.
            AddressRangeArray = _DiscoverCondition.IPAddrRanges;
            // This must run before IsEnableAddressRange is assigned, because that setter reads
            // AddressRangeList.Count.
            AddressRangeList = new System.Collections.ObjectModel.ObservableCollection<IPAddressSet>(AddressRangeArray);
            IsEnableAddressRange = _DiscoverCondition.DiscoverByIPAddressRange;
            // Add needs room below MAX_IP_RANGE_COUNT as well as the switch; with 1000 stored
            // ranges it starts disabled.
            IsEnableAddButton = (AddressRangeList.Count < MAX_IP_RANGE_COUNT && IsEnableAddressRange != 0) ? 1 : 0;
            // Nothing is selected yet, so Delete and Change start disabled.
            IsEnableDeleteButton = 0;
            IsEnableChangeButton = 0;
            IsEnableExportButton = (IsEnableAddressRange != 0) ? 1 : 0;
            IsEnableImportButton = (IsEnableAddressRange != 0) ? 1 : 0;
        }

        #endregion // Constructor

        #region Properties
		
        /// <summary>
        /// Get, Set IsEnableAddButton value
        /// </summary>
        private int _IsEnableAddButton;
        /// <summary>
        /// The button flags are ints holding 1 or 0, and each setter raises a notification only
        /// when the value actually changes.
        /// </summary>
        public int IsEnableAddButton
        {
            get
            {
                return _IsEnableAddButton;
            }
            set
            {
                if (_IsEnableAddButton == value)
                {
                    return;
                }
                _IsEnableAddButton = value;
                RaisePropertyChanged("IsEnableAddButton");
            }
        }

        /// <summary>
        /// Get, Set IsEnableChangeButton value
        /// </summary>
        private int _IsEnableChangeButton;
        public int IsEnableChangeButton
        {
            get
            {
                return _IsEnableChangeButton;
            }
            set
            {
                if (_IsEnableChangeButton == value)
                {
                    return;
                }
                _IsEnableChangeButton = value;
                RaisePropertyChanged("IsEnableChangeButton");
            }
        }

		/// <summary>
        /// Get, Set IsEnableDeleteButton value
        /// </summary>
        private int _IsEnableDeleteButton;
        public int IsEnableDeleteButton
        {
            get
            {
                return _IsEnableDeleteButton;
            }
            set
            {
                if (_IsEnableDeleteButton == value)
                {
                    return;
                }
                _IsEnableDeleteButton = value;
                RaisePropertyChanged("IsEnableDeleteButton");
            }
        }

		/// <summary>
        /// Get, Set IsEnableExportButton value
        /// </summary>
        private int _IsEnableExportButton;
        public int IsEnableExportButton
        {
            get
            {
                return _IsEnableExportButton;
            }
            set
            {
                if (_IsEnableExportButton == value)
                {
                    return;
                }
                _IsEnableExportButton = value;
                RaisePropertyChanged("IsEnableExportButton");
            }
        }

		/// <summary>
        /// Get, Set IsEnableImportButton value
        /// </summary>
        private int _IsEnableImportButton;
        public int IsEnableImportButton
        {
            get
            {
                return _IsEnableImportButton;
            }
            set
            {
                if (_IsEnableImportButton == value)
                {
                    return;
                }
                _IsEnableImportButton = value;
                RaisePropertyChanged("IsEnableImportButton");
            }
        }

        /// <summary>
        /// Get, Set IsUseIPRangeCheckEnable value
        /// </summary>
        private bool _IsUseIPRangeCheckEnable = false;
        /// <summary>
        /// Only the IsEnableAddressRange setter assigns this; it is true when the switch is 1.
        /// </summary>
        public bool IsUseIPRangeCheckEnable
        {
            get
            {
                return _IsUseIPRangeCheckEnable;
            }

            set
            {
                if (IsUseIPRangeCheckEnable == value)
                {
                    return;
                }

                _IsUseIPRangeCheckEnable = value;
                this.RaisePropertyChanged("IsUseIPRangeCheckEnable");
            }
        }

		/// <summary>
        /// Get, Set IsEnableAddressRange value
        /// </summary>
        private int _IsEnableAddressRange;
        public int IsEnableAddressRange
        {
            get
            {
                return _IsEnableAddressRange;
            }
            set
            {
                // An unchanged value returns before the buttons are recalculated, so the
                // constructor and ExecuteFactoryReset set the buttons themselves for that case.
                if (_IsEnableAddressRange == value)
                {
                    return;
                }

                _IsEnableAddressRange = value;

                // The setting is written and options marked changed only when the stored value
                // differs, so re-applying the loaded value does not flag a change.
                if (_DiscoverCondition.DiscoverByIPAddressRange != value)
                {
                    _DiscoverCondition.DiscoverByIPAddressRange = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                // Add also needs room below the cap, and Delete and Change also need a selected
                // range.
                IsEnableAddButton = (value == 1 && AddressRangeList.Count < MAX_IP_RANGE_COUNT) ? 1 : 0;
                IsEnableDeleteButton = (value == 1 && AddressRange != null) ? 1 : 0;
                IsEnableChangeButton = (value == 1 && AddressRange != null) ? 1 : 0;
                IsEnableExportButton = (value == 1) ? 1 : 0;
                IsEnableImportButton = (value == 1) ? 1 : 0;
                IsUseIPRangeCheckEnable = (value == 1);

                this.RaisePropertyChanged("IsEnableAddressRange");
            }
        }

        /// <summary>
        /// Get, Set IPAddressRangeList value
        /// </summary>
        public ObservableCollection<IPAddressSet> AddressRangeList
        {
            get
            {
                return _AddressRangeList;
            }
            set
            {
                if (_AddressRangeList == value)
                {
                    return;
                }
                _AddressRangeList = value;
                RaisePropertyChanged("AddressRangeList");
            }
        }

        /// <summary>
        /// Get, Set IPAddressRangeArray value
        /// </summary>
        private IPAddressSet[] _AddressRangeArray;
        public IPAddressSet[] AddressRangeArray
        {
            get
            {
                return _AddressRangeArray;
            }
            set
            {
                if (_AddressRangeArray == value)
                {
                    return;
                }
                _AddressRangeArray = value;
                // Each edit assigns a freshly built array, so the reference differs and the change
                // is stored and notified; assigning the setting's own array changes nothing.
                if (_DiscoverCondition.IPAddrRanges != value)
                {
                    _DiscoverCondition.IPAddrRanges = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
            }
        }

		/// <summary>
        /// Get, Set IPAddressRange value
        /// </summary>
        private IPAddressSet _AddressRange;
        public IPAddressSet AddressRange
        {
            get
            {
                return _AddressRange;
            }
            set
            {
                if (_AddressRange == value)
                {
                    return;
                }
                _AddressRange = value;
                // Export and Import follow the master switch alone here, as in Delete, Import and
                // the constructor. The notification
                // raised below names IsEnableAddressRange, not AddressRange.
                IsEnableDeleteButton = (IsEnableAddressRange == 1 && value != null) ? 1 : 0;
                IsEnableChangeButton = (IsEnableAddressRange == 1 && value != null) ? 1 : 0;
                IsEnableExportButton = (IsEnableAddressRange == 1) ? 1 : 0;
                IsEnableImportButton = (IsEnableAddressRange == 1) ? 1 : 0;
                RaisePropertyChanged("IsEnableAddressRange");
            }
        }

		/// <summary>
        /// Get AddButton ClickCommand value
        /// </summary>
        private ICommand _AddAddressRange;
        /// <summary>
        /// Each command is created on first access and then reused.
        /// </summary>
        public ICommand AddAddressRange
        {
            get
            {
                if (_AddAddressRange == null)
                {
                    _AddAddressRange = new RelayCommand(
                        param => { ExecuteAddAddressRange(); }
                    );
                }
                return _AddAddressRange;
            }
        }
        
		/// <summary>
        /// Execute AddButton ClickCommand
        /// </summary>
        private void ExecuteAddAddressRange()
        {
            // The dialog receives the current array and returns either null or the range that was
            // entered.
            IPAddressSet cmdLine = new Option.OptionAddIpAddressRangeViewModel() { MainViewModel = this.MainViewModel }.ShowDialog(AddressRangeArray);

            // A null result or an empty start or end address leaves the list unchanged.
            if ((cmdLine != null) && (!cmdLine.IPAddress1.Equals("")) && (!cmdLine.IPAddress2.Equals("")))
            {
                // IsValidIPAddressRange shows its own warning. A range that overlaps a checked
                // entry or is too large is still added, only unchecked.
                if (IsValidIPAddressRange(cmdLine))
                {
                    cmdLine.IsChecked = 1;
                }
                else
                {
                    cmdLine.IsChecked = 0;
                }

                // Copying into a new array gives the AddressRangeArray setter a new reference, so
                // the setting is updated and notified.
                List<IPAddressSet> copyList = new List<IPAddressSet>(AddressRangeArray);
                copyList.Add(cmdLine);
                AddressRangeArray = copyList.ToArray();
                AddressRangeList = new System.Collections.ObjectModel.ObservableCollection<IPAddressSet>(AddressRangeArray);
            }
            // Example: with 999 entries, one more add makes 1000, which is not below the cap, so
            // Add turns off.
            IsEnableAddButton = (AddressRangeList.Count < MAX_IP_RANGE_COUNT && IsEnableAddressRange == 1) ? 1 : 0;
		}

        private ICommand _DeleteAddressRange;
        public ICommand DeleteAddressRange
        {
            get
            {
                if (_DeleteAddressRange == null)
                {
                    _DeleteAddressRange = new RelayCommand(
                        param => { ExecuteDeleteAddressRange(); }
                    );
                }
                return _DeleteAddressRange;
            }
        }

		/// <summary>
        /// Execute DeleteButton ClickCommand
        /// </summary>
        private void ExecuteDeleteAddressRange()
        {
            // The range is removed from the shown collection in place, and the array is then
            // derived from it. Removing a null selection leaves the list as it was.
            this.AddressRangeList.Remove(AddressRange);
            AddressRangeArray = this.AddressRangeList.ToArray();
            // Delete and Change are turned off after every delete, whatever the selection binding
            // does next.
            IsEnableDeleteButton = 0;
            IsEnableChangeButton = 0;
			IsEnableAddButton = (AddressRangeList.Count < MAX_IP_RANGE_COUNT && IsEnableAddressRange == 1) ? 1 : 0;
            IsEnableExportButton = (IsEnableAddressRange == 1) ? 1 : 0;
            IsEnableImportButton = (IsEnableAddressRange == 1) ? 1 : 0;
       }

        private ICommand _ChangeAddressRange;
        public ICommand ChangeAddressRange
        {
            get
            {
                if (_ChangeAddressRange == null)
                {
                    _ChangeAddressRange = new RelayCommand(
                        param => { ExecuteChangeAddressRange(); }
                    );
                }
                return _ChangeAddressRange;
            }
        }
        
		/// <summary>
        /// Execute ChangeButton ClickCommand
        /// </summary>
        private void ExecuteChangeAddressRange()
        {
            var dlg = new Option.OptionAddIpAddressRangeViewModel() { MainViewModel = this.MainViewModel };

            List<IPAddressSet> copyList = new List<IPAddressSet>(AddressRangeArray);
            // Finds the selected entry's position with == on the elements. The index goes to the
            // dialog and serves as skipIndex, so the entry being edited is not compared with
            // itself.
            int index = copyList.FindIndex(x => x == AddressRange);

            IPAddressSet cmdLine = dlg.ShowDialog(index, AddressRangeArray);

            if (cmdLine != null)
            {
                // Empty start or end addresses leave the list unchanged.
                if ((!cmdLine.IPAddress1.Equals("")) && (!cmdLine.IPAddress2.Equals("")))
                {
                    if (IsValidIPAddressRange(cmdLine, index))
                    {
                        cmdLine.IsChecked = 1;
                    }
                    else
                    {
                        cmdLine.IsChecked = 0;
                    }

                    // The edited range replaces the old one at the same position, so the list
                    // order is kept.
                    copyList[index] = cmdLine;
                    AddressRangeArray = copyList.ToArray();
                    AddressRangeList = new System.Collections.ObjectModel.ObservableCollection<IPAddressSet>(AddressRangeArray);
                }
            }
        }


        private ICommand _ExportAddressRange;
        public ICommand ExportAddressRange
        {
            get
            {
                if (_ExportAddressRange == null)
                {
                    _ExportAddressRange = new RelayCommand(
                        param => { ExecuteExportAddressRange(); }
                    );
                }
                return _ExportAddressRange;
            }
        }

        /// <summary>
        /// Execute ExportButton ClickCommand
        /// (IPAddressRangeリストをCSVにエクスポートする)
        /// </summary>
        private void ExecuteExportAddressRange()
        {
            // The suggested file name is this prefix followed by the current short date string.
            string defaultName = "IPAddressRangeList" + DateTimeToStringConverter.GetShortDateStringOfNow();

            // エクスポート先を尋ねるダイアログを表示する
            string filePath = OptionSystemPageViewModel.ShowSaveAsDialog("", defaultName, Properties.Resources.Index1287);
            // Cancelling the save dialog gives an empty path and exports nothing.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            try
            {
                // Opening with append set to false overwrites an existing file.
                using (StreamWriter stream = new StreamWriter(filePath, false))
                {
                    // CSV区切り文字
                    string separator = OptionSettings.GetInstance().Forms.DefaultDataSeparator == 0 ? "," : ";";

                    // FORMAT: "{0}","{1}","{2}"
                    string format = $"\"{{0}}\"{separator}\"{{1}}\"{separator}\"{{2}}\"";

                    // The separator is a comma when DefaultDataSeparator is 0 and a semicolon
                    // otherwise. With a comma, the header line reads
                    // "Checked","StartAddress","EndAddress". GetImportRows uses the same rule, so
                    // a file imports back only under the same setting.
                    string header = string.Format(format, CSV_HEADER_ISCHECKED, CSV_HEADER_IP_START, CSV_HEADER_IP_END);
                    stream.WriteLine(header);


                    int iIPAddressRangeCnt = this.AddressRangeList.Count;
                    for (int i = 0; i < iIPAddressRangeCnt; i++)
                    {
                        // Entries with an empty start or end address are not written.
                        if ((string.IsNullOrEmpty(this.AddressRangeList[i].IPAddress1) == false) &&
                            (string.IsNullOrEmpty(this.AddressRangeList[i].IPAddress2) == false))
                        {
                            // IsChecked is written as its number, and on import only a field equal
                            // to "1" counts as checked.
                            string line = string.Format(format,
                                this.AddressRangeList[i].IsChecked,
                                this.AddressRangeList[i].IPAddress1,
                                this.AddressRangeList[i].IPAddress2);

                            stream.WriteLine(line);
                        }

                    }
                }

                MessageBox.Show(Properties.Resources.EXPORT_COMPLETE, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch
            {
                // Any exception from opening or writing the file ends up here, and only a general
                // error message is shown.
                MessageBox.Show(Properties.Resources.Index2687, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        private ICommand _ImportAddressRange;
        public ICommand ImportAddressRange
        {
            get
            {
                if (_ImportAddressRange == null)
                {
                    _ImportAddressRange = new RelayCommand(
                        param => { ExecuteImportAddressRange(); }
                    );
                }
                return _ImportAddressRange;
            }
        }

        /// <summary>
        /// Execute ImportButton ClickCommand() (IPAddressRangeリストをCSVからインポートする)
        /// </summary>
        private void ExecuteImportAddressRange()
        {
            // The result is reset before the confirmation prompt, so a cancelled run leaves it at
            // Success.
            m_importResult = ImportAddressRangeResult.Success;
            if (MessageBox.Show(Properties.Resources.Index2685, BindDataManager.Instance.ApplicationTitle,
                MessageBoxButton.OKCancel, MessageBoxImage.Information) == MessageBoxResult.Cancel)
            {
                return;
            }

            // インポート先を尋ねるダイアログを表示する
            string defaultFile = "";
            m_importFilePath = OptionSystemPageViewModel.ShowOpenFromDialog(defaultFile, Properties.Resources.Index1287);

            // ファイル名のみ取得する
            this.m_importFileName = Path.GetFileName(this.m_importFilePath);

            // Cancelling the open dialog gives an empty path and aborts the import without a
            // message.
            if (string.IsNullOrEmpty(m_importFilePath))
            {
                return;
            }

            // The return value is not used; the message below depends on m_importResult, which
            // GetImportRows sets.
            this.ImportExecuteDialog();

            // インポート結果のメッセージを表示する
            if (m_importResult == ImportAddressRangeResult.Success)
            {
                MessageBox.Show(Properties.Resources.Index2686, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(Properties.Resources.Index597, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            // The import can change the number of ranges, so Add is recalculated against the cap.
            IsEnableAddButton = (AddressRangeList.Count < MAX_IP_RANGE_COUNT && IsEnableAddressRange == 1) ? 1 : 0;
            IsEnableExportButton = (IsEnableAddressRange == 1) ? 1 : 0;
            IsEnableImportButton = (IsEnableAddressRange == 1) ? 1 : 0;
        }


        /// <summary>
        /// CSVファイルからインポート用のリストを取得する
        /// </summary>
        /// <param name="filename">読み込むCSVファイルのパス</param>
        /// <returns>ファイル中の各行のIPアドレス範囲リスト（エラー時はnull）</returns>
        private List<IPAddressSet> GetImportRows(string filename)
        {
            // Returns null on any error, with m_importResult saying why. An empty file never
            // reaches the header check and returns an empty list, which ImportExecute then applies
            // as the new, empty list.
            List<IPAddressSet> rows = new List<IPAddressSet>();

            // CSV区切り文字
            string CSVDataSeparator = OptionSettings.GetInstance().Forms.DefaultDataSeparator == 0 ? "," : ";";

            try
            {
                using (var parser = new TextFieldParser(filename))
                {
                    parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                    parser.SetDelimiters(CSVDataSeparator);
                    // Quoted fields are unquoted, so Export's "..." fields read back as bare
                    // values.
                    parser.HasFieldsEnclosedInQuotes = true; //＊　ダブルクォート対応
                    parser.TrimWhiteSpace = false;

                    bool isHeader = true;
                    while (!parser.EndOfData)
                    {
                        // IPアドレスレンジ数が最大数を超えていないかどうか
                        if (rows.Count >= MAX_IP_RANGE_COUNT)
                        {
                            // The cap is checked before each read, so the header is not counted,
                            // and lines after 1000 kept rows are left unread without any warning.
                            break;
                        }

                        string[] fields = parser.ReadFields();
                        if (isHeader == true)
                        {
                            isHeader = false;

                            // A wrong header ends the import as FileHeaderError. A header with
                            // other than three fields throws instead and ends as OtherError.
                            if (CheckImportFileHeader(fields) == false)
                            {
                                this.m_importResult = ImportAddressRangeResult.FileHeaderError;
                                rows = null;
                                break;
                            }

                            continue;
                        }

                        // CheckListを作成する
                        IPAddressSet createCmdLine = CreateIPAddressSet(fields);

                        if (createCmdLine == null)
                        {
                            this.m_importResult = ImportAddressRangeResult.ImportDataInvalid;
                            rows = null;
                            break;
                        }

                        // 既に追加されているものはインポートしない
                        if (rows.Contains(createCmdLine) == false)
                        {
                            rows.Add(createCmdLine);
                        }
                        else
                        {
                            logger.InfoFormat("[IPAddressRange] Import {0} Warning (Same Range): [StartAddress:{1}, EndAddress:{2}]",
                                this.m_importFileName, createCmdLine.IPAddress1, createCmdLine.IPAddress2);
                        }
                        
                    }
                }
            }
            catch
            {
                // Covers parser errors, file access errors and the ImportDataException thrown for
                // a wrong field count.
                this.m_importResult = ImportAddressRangeResult.OtherError;
                rows = null;
            }

            return rows;
        }

        /// <summary>
        /// Turns one data row into a range: field 0 is the check flag and fields 1 and 2 are the
        /// addresses. A wrong field count or a null field throws; an invalid address or an
        /// oversized range is logged and returns null. Overlap with other rows is not checked here,
        /// because ImportExecute does that.
        /// </summary>
        private IPAddressSet CreateIPAddressSet(string[] fields)
        {
            // Field数がおかしい場合
            if (fields.Length != CSV_FIELDS_NUM)
            {
                throw new ImportDataException(null);
            }

            // Fieldがおかしい場合
            if (fields.Where(x => x == null).Any())
            {
                throw new ImportDataException(null);
            }

            string checkDataStr = fields[0];
            string ipStartStr = fields[1];
            string ipEndStr = fields[2];

            // 不正なIPアドレス
            if ((IpAddressUtility.IsValidIpAddress(ipStartStr) == false)
                        || (IpAddressUtility.IsValidIpAddress(ipEndStr) == false))
            {
                logger.InfoFormat("[IPAddressRange] Import {0} Failed (Invalid IPAddress): [StartAddress:{1}, EndAddress:{2}]",
                    this.m_importFileName, ipStartStr, ipEndStr);

                return null;
            }

            // "1"以外を設定された場合は"0"とする
            int checkData = checkDataStr.Equals("1") ? 1 : 0;

            // IPAddressの"0"サプレスを行う
            ipStartStr = IpAddressUtility.ToZeroSuppressedIpAddr(ipStartStr);
            ipEndStr = IpAddressUtility.ToZeroSuppressedIpAddr(ipEndStr);

            //期間の開始と終了の大小判定
            bool changeStartAndEnd = false;
            uint uIntStart = IpAddressUtility.StrIpAddrToUint32(IpAddressUtility.ToZeroSuppressedIpAddr(ipStartStr));
            uint uIntEnd = IpAddressUtility.StrIpAddrToUint32(IpAddressUtility.ToZeroSuppressedIpAddr(ipEndStr));
            // A row whose start converts to a larger number than its end is stored with the two
            // addresses swapped, so every imported range runs from low to high.
            if (uIntStart > uIntEnd)
            {
                // 開始と終了を逆転させる
                changeStartAndEnd = true;
            }

            IPAddressSet createCmdLine;

            if (changeStartAndEnd)
            {
                createCmdLine = new IPAddressSet(ipEndStr, ipStartStr, checkData);
            }
            else
            {
                createCmdLine = new IPAddressSet(ipStartStr, ipEndStr, checkData);
            }

            // 最大IPアドレス範囲総数オーバーチェック
            if (this.IsOverIPAddressRangeImport(createCmdLine) == true)
            {
                // IsOverIPAddressRangeImport orders the two ends itself, so only the size of the
                // range is tested here.
                logger.InfoFormat("[IPAddressRange] Import {0} Failed (Range Over): [StartAddress:{1}, EndAddress:{2}]",
                    this.m_importFileName, ipStartStr, ipEndStr);

                return null;
            }

            return createCmdLine;
        }

        /// <summary>
        /// Each header name must equal its constant exactly, case included. A mismatch is logged
        /// and returns false; a wrong field count or a null field throws.
        /// </summary>
        private bool CheckImportFileHeader(string[] fields)
        {
            // Field数がおかしい場合
            if (fields.Length != CSV_FIELDS_NUM)
            {
                throw new ImportDataException(null);
            }

            // Fieldがおかしい場合
            if (fields.Where(x => x == null).Any())
            {
                throw new ImportDataException(null);
            }

            string checkHeaderStr = fields[0];
            string ipStartHeaderStr = fields[1];
            string ipEndHeaderStr = fields[2];

            // Checked, StartAddress, EndAddress
            if ((checkHeaderStr.Equals(CSV_HEADER_ISCHECKED) == false) ||
                 (ipStartHeaderStr.Equals(CSV_HEADER_IP_START) == false) ||
                 (ipEndHeaderStr.Equals(CSV_HEADER_IP_END) == false))
            {
                logger.InfoFormat("[IPAddressRange] Import {0} Failed (Invalid Header): [Header0:{1}, Header1:{2}, Header2:{3}]",
                    this.m_importFileName, checkHeaderStr, ipStartHeaderStr, ipEndHeaderStr);

                return false;
            }

            return true;
        }



        /// <summary>
        /// Compares the new range with every checked entry except the one at skipIndex, then checks
        /// its size. It shows a warning box and returns false on the first failure. The default of
        /// -1 compares all entries, as when adding.
        /// </summary>
        public bool IsValidIPAddressRange(IPAddressSet newAddressRange, int skipIndex = -1)
        {
            string addr1 = newAddressRange.IPAddress1;
            string addr2 = newAddressRange.IPAddress2;

            string strAdr1 = IpAddressUtility.ToZeroSuppressedIpAddr(addr1);
            addr2 = IpAddressUtility.ToZeroSuppressedIpAddr(addr2);
            uint uAdr1 = IpAddressUtility.StrIpAddrToUint32(strAdr1);
            uint uAdr2 = IpAddressUtility.StrIpAddrToUint32(addr2);

            if (this.AddressRangeArray.Count() > 0)
            {
                int max = this.AddressRangeArray.Count();
                for (int i = 0; i < max; i++)
                {
                    if (i != skipIndex)
                    {
                        // Unchecked entries never block a range, so overlapping ranges can coexist
                        // as long as only one is checked.
                        if (this.AddressRangeArray[i].IsChecked == 0)
                        {
                            //チェックボックスが付いていないものはチェックしない
                            continue;
                        }
                        Uint32IpAddrRange range = new Uint32IpAddrRange(this.AddressRangeArray[i]);
                        // The three tests catch the new start inside an entry, the new end inside
                        // it, or the new range covering it. Example: against an existing 10..20, a
                        // new 5..25 matches only the third test, while 21..30 matches none.
                        if ((range.Uint32Start <= uAdr1 && uAdr1 <= range.Uint32End) ||
                            (range.Uint32Start <= uAdr2 && uAdr2 <= range.Uint32End) ||
                            (uAdr1 <= range.Uint32Start && range.Uint32End <= uAdr2))
                        {
                            MessageBox.Show(Properties.Resources.Index157,
                                BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return false;
                        }
                    }
                }
            }

            // The count of addresses is inclusive. Example: start 100 and end 65634 give 65535,
            // which is allowed; end 65635 gives 65536, which is rejected.
            if (uAdr2 - uAdr1 + 1 > Convert.ToInt64(0xFFFF))
            {
                MessageBox.Show(Properties.Resources.Index158,
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Applies the same size rule as IsValidIPAddressRange, but without a message box, and
        /// after putting the two ends in order so that reversed input is measured the same way.
        /// </summary>
        public bool IsOverIPAddressRangeImport(IPAddressSet newAddressRange, int skipIndex = -1)
        {
            string addr1 = newAddressRange.IPAddress1;
            string addr2 = newAddressRange.IPAddress2;

            string strAdr1 = IpAddressUtility.ToZeroSuppressedIpAddr(addr1);
            addr2 = IpAddressUtility.ToZeroSuppressedIpAddr(addr2);
            uint uAdr1 = IpAddressUtility.StrIpAddrToUint32(strAdr1);
            uint uAdr2 = IpAddressUtility.StrIpAddrToUint32(addr2);

            // Check if AddressRange 1st < 2nd
            if (uAdr1 > uAdr2)
            {
                // Trade AddressRange 1st and 2nd
                uint uAdr3 = uAdr1;
                uAdr1 = uAdr2;
                uAdr2 = uAdr3;
            }

            // Example: after ordering, ends 500 and 66034 give 65535 addresses and pass, while
            // 66035 gives 65536 and returns true.
            if (uAdr2 - uAdr1 + 1 > Convert.ToInt64(0xFFFF))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same overlap test as IsValidIPAddressRange, but against the given list and
        /// without a message box; it returns true on the first overlap with a checked entry.
        /// </summary>
        public bool IsDuplicateIPAddressRangeImport(IPAddressSet newAddressRange, List<IPAddressSet> currentlistSet, int skipIndex = -1)
        {
            string addr1 = newAddressRange.IPAddress1;
            string addr2 = newAddressRange.IPAddress2;

            string strAdr1 = IpAddressUtility.ToZeroSuppressedIpAddr(addr1);
            addr2 = IpAddressUtility.ToZeroSuppressedIpAddr(addr2);
            uint uAdr1 = IpAddressUtility.StrIpAddrToUint32(strAdr1);
            uint uAdr2 = IpAddressUtility.StrIpAddrToUint32(addr2);

            if (currentlistSet.Count() > 0)
            {
                int max = currentlistSet.Count();
                for (int i = 0; i < max; i++)
                {
                    if (i != skipIndex)
                    {
                        Uint32IpAddrRange range = new Uint32IpAddrRange(currentlistSet[i]);
                        // Unchecked entries in the list never count as overlapping.
                        if (currentlistSet[i].IsChecked == 0)
                        {
                            continue;
                        }

                        // An entry with exactly the same start and end is passed over and does not
                        // count as an overlap.
                        if ((range.Uint32Start == uAdr1) && (uAdr2 == range.Uint32End))
                        {
                            continue;
                        }

                        if ((range.Uint32Start <= uAdr1 && uAdr1 <= range.Uint32End) ||
                           (range.Uint32Start <= uAdr2 && uAdr2 <= range.Uint32End) ||
                           (uAdr1 <= range.Uint32Start && range.Uint32End <= uAdr2))
                        {

                            return true;
                        }
                    }
                }
            }

            return false;
        }

		/// <summary>
		/// チェックボックスのON/OFF変更を通知する
		/// </summary>
        public void ChangeIpAddressRangeCheckState()
        {
            // 設定変更通知
            OptionSettings.GetInstance().NotifyChanged();        
        }

        #endregion // Properties



        #region Methods (Command)

		/// 工場出荷時に戻す
        private ICommand _FactoryReset;
        /// <summary>
        /// Returns the list to empty and the switch to off.
        /// </summary>
        public ICommand FactoryReset
        {
            get
            {
                if (_FactoryReset == null)
                {
                    _FactoryReset = new RelayCommand(param => { ExecuteFactoryReset(); });
                }
                return _FactoryReset;
            }
        }

        private void ExecuteFactoryReset()
        {
            AddressRangeList = new System.Collections.ObjectModel.ObservableCollection<IPAddressSet>();
            // The empty array is a new reference, so it is written to the setting and notified.
            AddressRangeArray = this.AddressRangeList.ToArray();
            // The switch setter also writes DiscoverByIPAddressRange as 0 when it was on.
            IsEnableAddressRange = 0;
            // The buttons are cleared explicitly because the switch setter returns early when the
            // switch is already 0.
            IsEnableAddButton = 0;
			IsEnableDeleteButton = 0;
			IsEnableChangeButton = 0;
			IsEnableExportButton = 0;
			IsEnableImportButton = 0;
        }

        #endregion // Methods (Command)

        #region Implement Fields
        /// <summary>
        /// These delegates are assigned from outside this class. ImportExecuteDialog invokes
        /// ShowDialogBox, so it must be set before an import starts.
        /// </summary>
        public Func<bool> ShowDialogBox { get; set; }
        public Action<bool> CloseDialogBox { get; set; }
        private OptionSearchConditionIpAddressRangeProgressWindow m_optionProgressWindow;
        public string OptionProgressTitle { get; set; }
        public string OptionProgressText { get; set; }
        /// <summary>
        /// Reads the rows for m_importFilePath, unchecks each checked row that overlaps a checked
        /// row kept before it, and then replaces the whole list. It returns false and leaves the
        /// list untouched when GetImportRows returns null.
        /// </summary>
        public bool ImportExecute()
        {
            bool fRet = false;
            //Remove same range before import
            List<IPAddressSet> rows = GetImportRows(m_importFilePath);

            if (rows == null)
            {
                return fRet;
            }

            List<IPAddressSet> tempList = new List<IPAddressSet>(rows);

            List<IPAddressSet> copyList = new List<IPAddressSet>();
            foreach (IPAddressSet temp in tempList)
            {
                // Rows with a null entry or an empty address are dropped.
                if ((temp != null) && (!temp.IPAddress1.Equals("")) && (!temp.IPAddress2.Equals("")))
                {
                    // copyList grows as rows are kept, so each row is compared only with the rows
                    // before it, and the earlier one wins. Example: a checked 10..20 followed by a
                    // checked 15..30 keeps both, with the second unchecked.
                    if ((temp.IsChecked == 1) && IsDuplicateIPAddressRangeImport(temp, copyList))
                    {
                        temp.IsChecked = 0;
                        logger.InfoFormat("[IPAddressRange] Import {0} Warning (Range Duplicated): [StartAddress:{1}, EndAddress:{2}]",
                            this.m_importFileName, temp.IPAddress1, temp.IPAddress2);
                    }
                    copyList.Add(temp);
                }
            }

            // The imported rows replace the existing ranges rather than being appended to them.
            AddressRangeArray = copyList.ToArray();
            AddressRangeList = new System.Collections.ObjectModel.ObservableCollection<IPAddressSet>(AddressRangeArray);
            logger.InfoFormat("[IPAddressRange] Import {0} Succeeded", this.m_importFileName);
            fRet = true;

            return fRet;
        }
        /// <summary>
        /// Execute Import DialogBox
        /// </summary>
        /// <returns>result once dialog closing (true: Import OK, false:Import Fail)</returns>
        public bool ImportExecuteDialog()
        {
            // The title and text are set before the window is created, and the window takes this
            // object as its DataContext, starts its bar at 0 and is owned by the main view.
            this.OptionProgressTitle = Properties.Resources.Index1777;
            this.OptionProgressText = Properties.Resources.Index566;
            this.m_optionProgressWindow = new OptionSearchConditionIpAddressRangeProgressWindow();
            this.m_optionProgressWindow.Owner = this.MainViewModel.View;
            this.m_optionProgressWindow.DataContext = this;
            this.m_optionProgressWindow.progressBarOptionSystem.Value = 0;
            // Returns whatever the ShowDialogBox delegate returns; if the delegate is null, this
            // call throws NullReferenceException.
            return ShowDialogBox();
        }
        #endregion
    }

}
