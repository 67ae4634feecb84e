/*
 * Runs the report management screen. It tracks which of three views is active: data accumulation,
 * scheduled reports or archived reports. It exposes the report collections held by the
 * ReportDataManager singleton and handles the commands bound from ReportMainView. Selection
 * setters and the Update methods raise change notifications for dependent properties. Command
 * availability is worked out from ViewMode, the live selections of the grids on View and the
 * network state. Handlers open modal dialogs, call the data manager or the agent client, and then
 * refresh grids and tree node names through MainViewModel, so View and MainViewModel must be
 * assigned before any command, update or tree-selection method runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Input;
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using ElnoVan.View;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// レポート管理画面の表示状態とコマンドを管理するクラス。
    /// このクラスをDataContextとして、ReportMainViewはバインディングをおこなう。
    /// </summary>
    public class ReportMainViewModel : Common.ViewModelBase
    {
        #region 宣言

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // 選択しているデータ集計
        private DataAccumulationData _SelectedDataAccumulation = null;

        // 選択しているスケジュール
        private ScheduledReportData _SelectedScheduledReport = null;

        // スケジュールレポートをバインド 用
        private ScheduledReportDetailViewModel ScheduledReportDetailContents;

        // 選択している出力済みレポート
        private ArchivedReportData _SelectedArchivedReport = null;

        /// <summary>
        /// Taken from OptionSettings.GetInstance() when the view model is built. The mail-sending
        /// and save-as paths read SMTP settings and the HMAC switch through this reference.
        /// </summary>
        private OptionSettings Option = OptionSettings.GetInstance();

        // ドリルダウンレポート対象デバイスの情報
        private ReportDataCollectionViewModel m_ReportDataCollectionViewModel = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts in data accumulation mode. The two flags start true, so the first visit to the
        /// Database or DataAccumulation node rebuilds the collecting device list once, and archived
        /// report HTML updates are allowed.
        /// </summary>
        public ReportMainViewModel()
        {
            //初期値設定
            ViewMode = ReportViewMode.DataAccumulation;
            UpdateArchivedReportHtmlView = true;
            NeedToConstructDeviceList = true;
        }
        #endregion

        #region Property
        /// <summary>
        /// ViewModelの上位ViewModelクラスを取得します。
        /// </summary>
        /// <value>ViewModelの上位ViewModelクラスのインスタンス</value>
        public MainViewModel MainViewModel { get; set; }

        /// <summary>
        /// Viewクラスのインスタンスを取得または設定します。
        /// </summary>
        /// <value>Viewクラスのインスタンス</value>
        public View.ReportMainView View { get; set; }

        /// <summary>
        /// レポートデータの管理クラスを取得する
        /// </summary>
        public static ReportDataManager DataManager
        {
            // Every instance of this view model reads and writes the same manager, so the lists
            // exposed below are shared state rather than copies owned here.
            get { return ReportDataManager.Instance; }
        }

        /// <summary>
        /// Viewの状態を取得します。
        /// </summary>
        public ReportViewMode ViewMode { get; private set; }

        /// <summary>
        /// 出力済みレポートのHTMLビューの更新有無を取得または設定します。
        /// </summary>
        public bool UpdateArchivedReportHtmlView { get; set; }

        /// <summary>
        /// データ集計が表示中であるか確認します。
        /// </summary>
        public bool IsDataAccumulationView
        {
            // This property and the two matching ones for schedules and archives are computed from
            // ViewMode, so at most one is true. SetViewMode raises all three together so that
            // bound visibility switches stay consistent.
            get { return this.ViewMode == ReportViewMode.DataAccumulation; }
        }

        /// <summary>
        /// 収集対象デバイスリストの再構成の必要有無を取得または設定します。
        /// </summary>
        public bool NeedToConstructDeviceList { get; set; }

        /// <summary>
        /// 保存されているデータ集計を取得します。
        /// </summary>
        public ObservableCollection<DataAccumulationData> DataAccumulationList
        {
            // The grid binds straight to the manager's collection, so adding or removing items in
            // the manager shows up in the grid without a notification from this class.
            get { return DataManager.DataAccumulationList; }
        }

        /// <summary>
        /// 選択しているデータ集計を取得および設定します。
        /// </summary>
        public DataAccumulationData SelectedDataAccumulation
        {
            get { return _SelectedDataAccumulation; }
            set
            {
                // Reassigning the same reference is ignored, so the name and device list
                // notifications fire only on a real change. UpdateDataAccumulationView raises them
                // unconditionally when a forced refresh is needed.
                if (_SelectedDataAccumulation == value)
                {
                    return;
                }
                _SelectedDataAccumulation = value;
                // SelectedDataAccumulationName and DataAccumulationDeviceList are computed from
                // this field and have no setters, so they are refreshed only through these
                // notifications.
                RaisePropertyChanged("SelectedDataAccumulationName");// データ集計名の更新
                RaisePropertyChanged("DataAccumulationDeviceList");// デバイスリストの更新
            }
        }

        /// <summary>
        /// 選択しているデータ集計名を取得します。
        /// </summary>
        public string SelectedDataAccumulationName
        {
            get
            {
                if (this.SelectedDataAccumulation != null)
                {
                    // Produces a resource label, a colon and the accumulation name, for example
                    // "label: Daily". With no selection it returns an empty string.
                    return string.Format("{0}: {1}", Resources.Index1649, this.SelectedDataAccumulation.Name);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 選択しているデータ集計のデバイスリストを取得します。
        /// </summary>
        public ObservableCollection<DataAccumulationDeviceData> DataAccumulationDeviceList
        {
            get
            {
                if (this.SelectedDataAccumulation != null)
                {
                    // Returns the selected item's own collection, not a copy. With nothing
                    // selected it returns null, which leaves the bound device grid empty.
                    return this.SelectedDataAccumulation.DeviceList;
                }
                return null;
            }
        }

        #endregion

        #region
        /// <summary>
        /// データ集計表示を更新します。
        /// </summary>
        public void UpdateDataAccumulationView()
        {
            // The list filter is reapplied first, and the name and device list are then re-read
            // from whatever is selected.
            View.UpdateDataAccumulationListFilter();
            RaisePropertyChanged("SelectedDataAccumulationName");// データ集計名の更新
            RaisePropertyChanged("DataAccumulationDeviceList");// デバイスリストの更新
        }

        #endregion

        #region
        /// <summary>
        /// レポートスケジュールが表示中であるか確認します。
        /// </summary>
        public bool IsScheduledReportView
        {
            get { return this.ViewMode == ReportViewMode.ScheduledReport; }
        }

        /// <summary>
        /// 保存されているレポートスケジュールを取得します。
        /// </summary>
        public ObservableCollection<ScheduledReportData> ScheduledReportList
        {
            get { return DataManager.ScheduledReportList; }
        }

        public int AvailableScheduleCount
        {
            // Counts the items the schedule grid itself holds rather than ScheduledReportList. The
            // result follows the grid's current view, for example after
            // UpdateReportScheduleListFilter has been applied.
            get { return View.dataGridControl_ScheduledReportList.Items.Count; }
        }

        /// <summary>
        /// 選択しているレポートスケジュールを取得および設定します。
        /// </summary>
        public ScheduledReportData SelectedScheduledReport
        {
            get
            {
                return _SelectedScheduledReport;
            }

            set
            {
                // Same-reference assignments return early. UpdateScheduledReportView(data) relies
                // on UpdateScheduleViewWithFilter to raise the notifications again in that case.
                if (_SelectedScheduledReport == value)
                {
                    return;
                }
                _SelectedScheduledReport = value;
                RaisePropertyChanged("SelectedScheduledReportName");
                RaisePropertyChanged("ScheduledReportDetail");
            }
        }
        
        /// <summary>
        /// 選択しているレポートスケジュール名を取得します。
        /// </summary>
        public string SelectedScheduledReportName
        {
            get
            {
                if (this.SelectedScheduledReport != null)
                {
                    // Formats a resource label and the schedule's ReportName. It needs Schedule to
                    // be present whenever a schedule is selected.
                    return string.Format("{0}: {1}", Resources.Index362, this.SelectedScheduledReport.Schedule.ReportName);
                }
                return string.Empty;
            }
        }

        public ObservableCollection<ScheduledReportDetailViewModel> ScheduledReportDetail
        {
            get
            {
                // The detail view model is created lazily once and then reused. Every read asks it
                // to rebuild the detail collection for the current selection, which may be null,
                // with the flag true.
                if (this.ScheduledReportDetailContents == null)
                {
                    this.ScheduledReportDetailContents = new ScheduledReportDetailViewModel();
                }
                return this.ScheduledReportDetailContents.GetScheduledReportDetail(this.SelectedScheduledReport, true);
            }
        }
        #endregion

        #region
        /// <summary>
        /// レポートスケジュール表示を更新します。
        /// </summary>
        public void UpdateScheduledReportView()
        {
            // データを下位層から再収集
            DataManager.LoadReportScheduleFromDatabase();

            // LoadReportScheduleFromDatabase has to finish before the filter refresh, otherwise
            // the grid and tree would redraw stale schedules.
            UpdateScheduleViewWithFilter();
        }

        /// <summary>
        /// レポートスケジュール表示を更新します。
        /// 下位層からデータを取り直しません。
        /// </summary>
        public void UpdateScheduleViewWithFilter()
        {
            // フィルタ使用時データグリッドコントロールをリフレッシュ
            View.UpdateReportScheduleListFilter();

            //　ツリー選択肢のレポートスケジールノードを更新
            MainViewModel.ReportTreeViewModel.UpdateScheduledReportItemName();

            // レポートスケジュール選択表示の更新
            RaisePropertyChanged("SelectedScheduledReportName");// スケジュール名の更新
            // Raised even when the selection did not change, so the detail panel is rebuilt from
            // the reloaded data.
            RaisePropertyChanged("ScheduledReportDetail");// スケジュール詳細の更新
        }

        #endregion

        #region
        /// <summary>
        /// 出力済みレポートが表示中であるか確認します。
        /// </summary>
        public bool IsArchivedReportView
        {
            get { return this.ViewMode == ReportViewMode.ArchivedReport; }
        }

        /// <summary>
        /// 保存されているファイルを取得します。
        /// </summary>
        public ObservableCollection<ArchivedReportData> ArchivedReportList
        {
            // Refilled by LoadArchivedReportDataFromDatabase when the archived node is selected or
            // after a report is generated outside archive view. DeleteArchivedReport removes
            // entries from it directly.
            get { return DataManager.ArchivedReportList; }
        }

        /// <summary>
        /// 選択している出力済みレポートを取得および設定します。
        /// </summary>
        public ArchivedReportData SelectedArchivedReport
        {
            get
            {
                return _SelectedArchivedReport;
            }

            set
            {
                // Only the display name depends on this selection. Unlike schedules there is no
                // detail collection to rebuild, so one notification is enough.
                if (_SelectedArchivedReport == value)
                {
                    return;
                }
                _SelectedArchivedReport = value;
                RaisePropertyChanged("SelectedArchivedReportName");
            }
        }

        /// <summary>
        /// 選択している出力済みレポート名を取得します。
        /// </summary>
        public string SelectedArchivedReportName
        {
            get
            {
                if (this.SelectedArchivedReport != null)
                {
                    // Uses Resources.Index362, the same label resource as the schedule name,
                    // followed by the archive's Name.
                    return string.Format("{0}: {1}", Resources.Index362, this.SelectedArchivedReport.Name);
                }
                return string.Empty;
            }
        }

        #endregion

        #region
        /// <summary>
        /// 出力済みレポート表示を更新します。
        /// </summary>
        public void UpdateArchivedReportView()
        {
            // 出力済みレポート名の更新
            RaisePropertyChanged("SelectedArchivedReportName");
        }
        #endregion

        #region
        /// <summary>
        /// レポート管理画面のツリー表示の変更処理をおこないます。
        /// </summary>
        /// <param name="name">ノード名称</param>
        public void ReportManagementViewSelectedItemChanged(string name)
        {
            // Tree node names are matched exactly. Two names map to each of the first two modes,
            // and any other name leaves the mode and the views unchanged.
            if (name == "Database" || name == "DataAccumulation")
            {
                SetViewMode(ReportViewMode.DataAccumulation); // ビューモードの設定
                // The device list is rebuilt only while the flag is set. It is cleared here, so
                // later visits skip the rebuild until some caller sets NeedToConstructDeviceList
                // back to true.
                if (NeedToConstructDeviceList)
                {
                    ReConstructCollectDeviceList();
                    NeedToConstructDeviceList = false;
                }
                UpdateDataAccumulationView();
            }
            else if (name == "ScheduledReport" || name == "UserDefinedReport")
            {
                SetViewMode(ReportViewMode.ScheduledReport); // ビューモードの設定
            }
            else if (name == "ArchivedReport")
            {
                SetViewMode(ReportViewMode.ArchivedReport); // ビューモードの設定
                // Archives are reloaded on every visit to this node, while schedules are not
                // reloaded when their node is chosen.
                DataManager.LoadArchivedReportDataFromDatabase();
                View.SetDataGridControlArchivedReportListFocus();
                MainViewModel.ReportTreeViewModel.UpdateArchivedReportItemName();

                // Clears the report-create status text when the archive view opens.
                BindDataManager.Instance.SetStatusText(BindDataManager.TaskType.ReportCreate, string.Empty);
            }
        }

        /// <summary>
        /// 収集対象デバイスのリストを再構成します。
        /// </summary>
        public void ReConstructCollectDeviceList()
        {
            // The current accumulation is reloaded only when the manager reports that the device
            // list changed and an accumulation is selected. A false result skips the reload.
            if (DataManager.ReConstructCollectDeviceList() && this.SelectedDataAccumulation != null)
            {
                LoadDataAccumulationData(this.SelectedDataAccumulation);
            }
        }

        public void LoadDataAccumulationData(DataAccumulationData accumulate)
        {
            // While the on-demand collection view model reports that it is accumulating for this
            // ReportCode, the load is skipped, so data being collected is not reloaded underneath
            // it. Before the first on-demand run the field is null, and the load always goes
            // ahead.
            if (m_ReportDataCollectionViewModel != null && m_ReportDataCollectionViewModel.AccumulatingNow(accumulate.ReportCode))
            {
                return;
            }
            
            DataManager.LoadDataAccumulationData(accumulate);
        }

        /// <summary>
        /// レポート管理画面のビューモードを設定します。
        /// </summary>
        /// <param name="mode">ビューモード</param>
        public void SetViewMode(ReportViewMode mode)
        {
            // ViewMode has a private setter, so this is the only place the mode changes. The three
            // notifications that follow are what make the bound panels switch.
            this.ViewMode = mode;
            RaisePropertyChanged("IsDataAccumulationView");
            RaisePropertyChanged("IsScheduledReportView");
            RaisePropertyChanged("IsArchivedReportView");
        }
        #endregion
        /// <summary>
        /// 環境設定の変更を通知する。
        /// </summary>
        public void NotifyOptionSettingChanged()
        {
            // Settings are re-read first and the static column table is cleared before the views
            // refresh, so both views rebuild with the new options.
            DataManager.UpdateDataAcumulationSettings();
            ReportFormatData.ClearDataColumnTable();
            UpdateDataAccumulationView();
            UpdateScheduleViewWithFilter();
        }

        public void UpdateDataAccumulationCollectionInfo()
        {
            // Updates only the accumulation settings in the manager. Unlike
            // NotifyOptionSettingChanged, it does not clear the column table or refresh any view.
            DataManager.UpdateDataAcumulationSettings();
        }        

        #region データ集計 コマンドハンドラ
        private ICommand onDataAccumulation;
        public ICommand OnDataAccumulation
        {
            get
            {
                // The RelayCommand is built on first access and cached in the field, so WPF always
                // binds to the same instance. CanExecute re-reads the grid selection each time it
                // is queried. The other commands below follow the same pattern.
                return onDataAccumulation ?? (onDataAccumulation = new Common.RelayCommand(
                  parameter =>
                  {
                      DataAccumulation();
                  },
                  parameter => IsCanExecuteCommand(View.dataGridControl_DataAccumulationList, ReportCommand.DataAccumulation)));
            }
        }

        #endregion
        #region スケジュール レポート作成
        private ICommand onGenerateReport;
        public ICommand OnGenerateReport
        {
            get
            {
                return onGenerateReport ?? (onGenerateReport = new Common.RelayCommand(
                  parameter =>
                  {
                      GenerateReport();
                  },
                  parameter => IsCanExecuteCommand(View.dataGridControl_ScheduledReportList, ReportCommand.GenerateReport)));
            }
        }

        #endregion

        #region スケジュール 複製
        private ICommand onDuplicateSchedule;
        public ICommand OnDuplicateSchedule
        {
            get
            {
                return onDuplicateSchedule ?? (onDuplicateSchedule = new Common.RelayCommand(
                  parameter =>
                  {
                      DuplicateSchedule();
                  },
                  parameter => IsCanExecuteCommand(View.dataGridControl_ScheduledReportList, ReportCommand.DuplicateSchedule)));
            }
        }
        #endregion

        #region スケジュール 編集
        private ICommand onEditSchedule;
        public ICommand OnEditSchedule
        {
            get
            {
                return onEditSchedule ?? (onEditSchedule = new Common.RelayCommand(
                  parameter =>
                  {
                      EditSchedule();
                  },
                  parameter => IsCanExecuteCommand(View.dataGridControl_ScheduledReportList, ReportCommand.EditSchedule)));
            }
        }
        #endregion

        #region スケジュール 削除
        private ICommand onDeleteSchedule;
        public ICommand OnDeleteSchedule
        {
            get
            {
                // Delete uses the two-grid overload, because one button serves both the schedule
                // list and the archive list depending on ViewMode.
                return onDeleteSchedule ?? (onDeleteSchedule = new Common.RelayCommand(
                  parameter =>
                  {
                      DeleteSchedule();
                  },
                  parameter => IsCanExecuteCommand(View.dataGridControl_ScheduledReportList, View.dataGridControl_ArchivedReportList, ReportCommand.DeleteSchedule)));
            }
        }
        #endregion

        #region レポートをメール送付
        private ICommand onSendEmailArchivedReport;
        public ICommand OnSendEmailArchivedReport
        {
            get
            {
                return onSendEmailArchivedReport ?? (onSendEmailArchivedReport = new Common.RelayCommand(
                  parameter =>
                  {
                      SendEmailArchivedReport();
                  },
                  parameter => IsCanExecuteCommand(View.dataGridControl_ArchivedReportList, ReportCommand.SendEmailArchivedReport)));
            }
        }
        #endregion

        #region レポートを名前を付けて保存
        private ICommand onSaveArchivedReport;
        public ICommand OnSaveArchivedReport
        {
            get
            {
                return onSaveArchivedReport ?? (onSaveArchivedReport = new Common.RelayCommand(
                  parameter =>
                  {
                      SaveArchivedReport();
                  },
                  parameter => IsCanExecuteCommand(View.dataGridControl_ArchivedReportList, ReportCommand.SaveArchivedReport)));
            }
        }
        #endregion

        #region レポートを削除
        private ICommand onDeleteArchivedReport;
        public ICommand OnDeleteArchivedReport
        {
            get
            {
                return onDeleteArchivedReport ?? (onDeleteArchivedReport = new Common.RelayCommand(
                  parameter =>
                  {
                      DeleteArchivedReport();
                  },
                  parameter => IsCanExecuteCommand(View.dataGridControl_ArchivedReportList, ReportCommand.DeleteArchivedReport)));
            }
        }
        #endregion

        #region ハンドラの処理
        /// <summary>
        /// オンデマンドでのデータ集計処理
        /// </summary>
        public void DataAccumulation()
        {

            // 選択中のデータ集計とデバイスIDを取得し、呼出す
            if (m_ReportDataCollectionViewModel == null)
            {
                // Created lazily and kept for the lifetime of this view model.
                // LoadDataAccumulationData asks this same instance whether collection is still
                // running.
                m_ReportDataCollectionViewModel = new ReportDataCollectionViewModel(this);
            }

            List<DataAccumulationData> selectedList = new List<DataAccumulationData>();
            // SelectedItems holds objects, so each is cast with as. Anything that is not a
            // DataAccumulationData is added as null.
            foreach (var accum in View.dataGridControl_DataAccumulationList.SelectedItems)
            {
                selectedList.Add(accum as DataAccumulationData);
            }

            List<string> deviceIDList = new List<string>();
            // Device IDs come only from the first selected accumulation. With two selected, the
            // devices of the second one are not added to deviceIDList.
            foreach (var device in selectedList[0].DeviceList)
            {
                deviceIDList.Add(device.ID);
            }

            m_ReportDataCollectionViewModel.Execute(selectedList, deviceIDList);
        }

        /// <summary>
        /// スケジュール作成
        /// </summary>
        public void GenerateReport()
        {
            // Report generation is refused with an information box when no device group exists
            // under GroupTree[1], and no dialog opens.
            if (!IsGroupRegisterd())
            {
                MessageBox.Show(Resources.Index1371, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Create mode passes null as the source schedule, unlike EditSchedule, which passes
            // the selected one.
            GenerateReport generateRepoert = new GenerateReport(GenerateReportMode.CreateReport, null);
            generateRepoert.Owner = MainViewModel.View;
            bool? reault = generateRepoert.ShowDialog();
            
            if (reault != null && reault == true)
            {
                // Reads a static flag on the dialog class that records whether the run also
                // created a schedule. The new schedule comes from the static
                // GenerateReportViewModel.Data and is selected and shown.
                if (ElnoVan.View.GenerateReport.IsCreateSchedule)
                {
                    UpdateScheduledReportView(GenerateReportViewModel.Data);
                }

                // In archive view the visible list is refreshed only if the manager detects a
                // change, and the tree name is updated only then. In the other views the archive
                // list is reloaded unconditionally.
                if (this.ViewMode == ReportViewMode.ArchivedReport)
                {
                    // 表示中の出力済みレポートを更新する。
                    if (DataManager.UpdateArchivedReportIfChanged())
                    {
                        MainViewModel.ReportTreeViewModel.UpdateArchivedReportItemName();
                    }
                }
                else
                {
                    // 出力済みレポートを取得し直す。
                    DataManager.LoadArchivedReportDataFromDatabase();
                    MainViewModel.ReportTreeViewModel.UpdateArchivedReportItemName();
                }
            }
        }

        /// <summary>
        /// スケジュール編集
        /// </summary>
        public void EditSchedule()
        {
            // The dialog edits SelectedScheduledReport. On OK the whole schedule list is reloaded
            // from the database rather than patched in place.
            GenerateReport generateRepoert = new GenerateReport(GenerateReportMode.EditSchedule, SelectedScheduledReport);
            generateRepoert.Owner = MainViewModel.View;
            bool? reault = generateRepoert.ShowDialog();
            if (reault != null && reault == true)
            {
                UpdateScheduledReportView();
            }
        }

        /// <summary>
        /// スケジュールを複製する。
        /// </summary>
        public void DuplicateSchedule()
        {
            // The copy constructor is applied to the selection first, so edits below change only
            // the duplicate. Cancelling the dialog discards it with no database call.
            ScheduledReportData data = new ScheduledReportData(SelectedScheduledReport);

            DuplicateReport duplicate = new DuplicateReport();
            duplicate.Owner = MainViewModel.View;
            string DefName = DataManager.MakeDuplicateReportName(data.Schedule.ReportName);
            // The suggested name is cut to its first 1024 characters before it goes into the text
            // box. For example, a 1030-character suggestion keeps characters 0 to 1023.
            if (DefName.Length > 1024)
            {
                DefName = DefName.Substring(0, 1024);
            }
            duplicate.textBoxReportName.Text = DefName; 
            bool? reault = duplicate.ShowDialog();
            if (reault != null && reault == true)
            {
                    // The report format, schedule link and schedule ids are set to "0" and
                    // LastExecDate to new DateTime(0), a zero tick count. The copy therefore
                    // carries none of the source's identifiers or run history, and is saved with
                    // SetSchedule's flag set to true.
                    data.ReportFormat.ReportFormatId = "0";
                    data.ReportFormat.ScheduleId = "0";
                    data.Schedule.ScheduleId = "0";
                    data.Schedule.ReportName = duplicate.textBoxReportName.Text;
                    data.Schedule.LastExecDate = new DateTime(0);

                    if (DataManager.SetSchedule(data, true))
                    {
                        // On success the duplicate is made the current and selected row before the
                        // list reloads. On failure a message is shown and the view is left as it
                        // was.
                        UpdateScheduledReportView(data);
                    }
                    else
                    {
                        // Failed
                        MessageBox.Show(Resources.Index542, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
            }
        }

        /// <summary>
        /// Deletes Schedule
        /// </summary>
        public void DeleteSchedule()
        {
            // The one Delete command branches on ViewMode. In any other mode, such as data
            // accumulation, the call does nothing.
            if (ViewMode == ReportViewMode.ScheduledReport)
            {
                // Confirm Deletion
                if (MessageBox.Show(Resources.Index1373, Resources.Index1937,
                    MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                {
                    return;
                }

                // Delete
                if (View.dataGridControl_ScheduledReportList.SelectedItems.Count > 0)
                {
                    // Each pass deletes the first remaining selected schedule. The loop runs until
                    // the grid's selection is empty or a delete returns false; a failure is
                    // logged, reported and ends the loop, leaving the rest selected.
                    while (View.dataGridControl_ScheduledReportList.SelectedItems.Count > 0)
                    {
                        ScheduledReportData tempData = (ScheduledReportData)View.dataGridControl_ScheduledReportList.SelectedItems[0];
                        if (DataManager.DeleteSchedule(tempData) == false)
                        {
                            logger.InfoFormat("[Report] Delete Schedule: {0} Failed", tempData.Schedule.ReportName);
                            MessageBox.Show(Resources.Index547, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                            break;
                        }
                        else
                        {
                            logger.InfoFormat("[Report] Delete Schedule: {0} Succeeded", tempData.Schedule.ReportName);
                        }
                    }
                }
                // Update View
                UpdateScheduledReportView((ScheduledReportData)View.dataGridControl_ScheduledReportList.CurrentItem);
            }
            else if (ViewMode == ReportViewMode.ArchivedReport)
            {
                DeleteArchivedReport();
            }
        }

        /// <summary>
        /// レポートをメール送付
        /// </summary>
        public void SendEmailArchivedReport()
        {
            // Nothing happens without a selection. The CanExecute check also requires at least one
            // selected item in archive view.
            if (View.dataGridControl_ArchivedReportList.SelectedItems.Count <= 0)
            {
                return;
            }

            // 出力済みレポート形式の取得（HTML | CSV | PDF）
            long hasArchiveCond = 7L;
            foreach (var select in View.dataGridControl_ArchivedReportList.SelectedItems)
            {
                if (select != null)
                {
                    // Starts from 7, with bits 1 HTML, 2 CSV and 4 PDF all set, and ANDs in each
                    // selected report's HasArchive, leaving only the formats every selection has.
                    // For example, 5 (HTML+PDF) & 3 (HTML+CSV) = 1, so only HTML is offered. Null
                    // entries are skipped.
                    hasArchiveCond &= ((ArchivedReportData)select).HasArchive;
                }
            }

            // 形式選択ダイアログ表示
            SendArchivedReport archivedReport = new SendArchivedReport((int)hasArchiveCond);
            archivedReport.Owner = MainViewModel.View;
            bool? result = archivedReport.ShowDialog();
            if (result != null && result == true)
            {
                // Re-reads the proxy setting before the mail configuration checks run.
                OptionSettings.GetInstance().GetAppWebProxySetting();
                // The two account modes are validated differently. SMTP needs a host and a
                // successful TestSMTPHost probe. Service mode needs a host, a probe and both a
                // sender address and a login expiration. Each failure shows a warning and sends
                // nothing.
                if(Option.SMTPSetting.MailAccountSetting == (int)MailAccount.SMTP)
                {
                    // SMTP設定の確認
                    if (Argument.IsNullOrEmpty(this.Option.SMTPSetting.SMTPHostName))
                    {
                        MessageBox.Show(Resources.Index1369, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    else if(!ConnectionHelper.TestSMTPHost(Option.SMTPSetting.SMTPHostName, Option.SMTPSetting.SMTPPortNumber, ((Option.SMTPSetting.SecureSMTP == (int)ConnectSMTP.USE_SECURE_CONNECTION) ? Option.SMTPSetting.SecSMTPMethod : -1)))
                    {
                        MessageBox.Show(Resources.Index1369, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
                else
                {
                    // Service設定の確認
                    if (Argument.IsNullOrEmpty(this.Option.SMTPSetting.SvcSMTPHostName))
                    {
                        MessageBox.Show(Resources.Index2909 + "\r\n" + Resources.Index2910, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    else if (!ConnectionHelper.TestSMTPHost(Option.SMTPSetting.SvcSMTPHostName, Option.SMTPSetting.SvcSMTPPortNumber, 0))
                    {
                        MessageBox.Show(Resources.Index2909 + "\r\n" + Resources.Index2910, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    if(Argument.IsNullOrEmpty(this.Option.SMTPSetting.SvcSrcMailAddr) || Argument.IsNullOrEmpty(this.Option.SMTPSetting.SvcLogInExpiration))
                    {
                        MessageBox.Show(Resources.Index2909 + "\r\n" + Resources.Index2910, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }                        

                // 送付情報設定
                Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchiveMail archives = new Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchiveMail();
                archives.Mail = archivedReport.textBoxEmailAddress.Text;
                archives.Subject = archivedReport.textBoxEmailSubject.Text;
                // The format comes from the dialog's radio buttons: CSV, then HTML, and PDF when
                // neither is checked.
                if (Argument.IsNotNull(archives))
                {
                    if (archivedReport.radioButtonCsv.IsChecked == true)
                    {
                        archives.Type = (int)SendArchiveType.CSV;
                    }
                    else if (archivedReport.radioButtonHtml.IsChecked == true)
                    {
                        archives.Type = (int)SendArchiveType.HTML;
                    }
                    else
                    {
                        archives.Type = (int)SendArchiveType.PDF;
                    }
                    // The id array is sized to the current selection, and ids are copied in
                    // selection order, one ReportArchiveId per selected archive.
                    archives.ReportArchiveList = new Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchiveId[View.dataGridControl_ArchivedReportList.SelectedItems.Count];
                    for (int i = 0; i < View.dataGridControl_ArchivedReportList.SelectedItems.Count; i++)
                    {
                        Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchiveId id = new Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchiveId();
                        id.Id = ((ArchivedReportData)View.dataGridControl_ArchivedReportList.SelectedItems[i]).Id;
                        archives.ReportArchiveList[i] = id;
                    }

                    ProgressingTitle = string.Format("{0}:{1}", Resources.Index312, Resources.Index1205);
                    ReportProgressWindow progress = new ReportProgressWindow(archives);
                    progress.Owner = MainViewModel.View;
                    // The progress window is bound to this view model. ShowDialogBox is a delegate
                    // this class does not assign; its true or false result chooses between the
                    // result-code messages and the failure message.
                    progress.DataContext = this;
                    if (this.ShowDialogBox())
                    {
                        // m_ResultCode is the value stored by the
                        // SendEmailArchivedReport(archives) overload below. One value and
                        // RESULT_CODE_FAILED_SEND_MAIL each get their own message, and every other
                        // code shows the third one.
                        if (this.m_ResultCode == 41)
                        {
                            MessageBox.Show(MainViewModel.View, Resources.Index720, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        else if (this.m_ResultCode == Common.EDAComClient.IFProcessingResultCode.RESULT_CODE_FAILED_SEND_MAIL)
                        {
                            MessageBox.Show(MainViewModel.View, Resources.Index1324, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            MessageBox.Show(MainViewModel.View, Resources.Index1405, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(MainViewModel.View, Resources.Index719, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    // TokenExpirationの表示
                    if (OptionSettings.GetInstance().SMTPSetting.MailAccountSetting == (int)MailAccount.SERVICE)
                    {
                        string usermail = "";
                        string expiration = "";
                        int tokenExpiration = -1;
                        int ret;
                        if ((int)Common.EDAComClient.GetInstance().GetTokenInfo(out ret, out usermail, out expiration, out tokenExpiration) == (int)Common.EDAComClient.DataSendToAgentResultCode.RESULT_CODE_COMPLETE_SUCCESS)
                       {
                            BindDataManager.Instance.SetTokenStatusText(tokenExpiration);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// レポートを名前を付けて保存
        /// </summary>
        public void SaveArchivedReport()
        {
            // Save-as works on exactly one archive, which matches its CanExecute rule. With none
            // selected, or several, it returns without a dialog.
            if (View.dataGridControl_ArchivedReportList.SelectedItems.Count != 1) return;

            string filter = "";
            long savedCond = ((ArchivedReportData)View.dataGridControl_ArchivedReportList.SelectedItem).HasArchive;
            // 1:HTML 2:CSV 4:PDF
            if ((savedCond & 2L) == 0 && (savedCond & 1L) == 0 && (savedCond & 4L) == 0)
            {
                return;
            }

            StringBuilder stringBuilder = new StringBuilder();
            string separator = "";
            // 優先度１：PDF形式保存対象
            if ((savedCond & 4L) != 0)
            {
                stringBuilder.Append(string.Format("{0} (*.pdf)|*.pdf", Resources.Index1836));
                separator = "|";
            }
            // 優先度２：HTML形式保存対象
            if ((savedCond & 1L) != 0)
            {
                stringBuilder.Append(separator);
                stringBuilder.Append(string.Format("{0} (*.htm,*.html)|*.htm;*.html", Resources.Index724));
                separator = "|";
            }
            // 優先度３：CSV形式保存対象
            if ((savedCond & 2L) != 0)
            {
                stringBuilder.Append(separator);
                stringBuilder.Append(string.Format("{0} (*.csv)|*.csv", Resources.Index723));
            }

            // A semicolon is appended after the last pattern, which extends that entry's pattern
            // list.
            stringBuilder.Append(";");
            filter = stringBuilder.ToString();

            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = filter;

            string fileName;
            // The stored file name is suggested when it is not empty, otherwise the dialog starts
            // blank.
            if (Argument.IsNotNullOrEmpty(((ArchivedReportData)View.dataGridControl_ArchivedReportList.SelectedItem).FileName))
            {
                fileName = ((ArchivedReportData)View.dataGridControl_ArchivedReportList.SelectedItem).FileName;
            }
            else
            {
                fileName = string.Empty;
            }

            dlg.FileName = fileName;

            if (dlg.ShowDialog() == true)
            {
                // The format is chosen from the extension of the name the user picked, compared
                // without regard to case, not from the filter index. Any other extension leaves
                // output empty, so nothing is written.
                string ext = Path.GetExtension(dlg.FileName);
                string output = string.Empty;
                ArchivedReportData reportData = View.dataGridControl_ArchivedReportList.SelectedItem as ArchivedReportData;
                if (ext.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    // Content already cached on the archive is used directly. Otherwise it is
                    // fetched from the agent by id with the matching format bit, 4 here, 1 for
                    // HTML and 2 for CSV below.
                    if (Argument.IsNullOrEmpty(reportData.PDFContent))
                    {
                        // 保存対象コンテンツの取得
                        Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchive archivedReport = GetArchivedReport(reportData.Id, 4L);
                        if (Argument.IsNotNull(archivedReport))
                        {
                            output = archivedReport.Pdf;
                        }
                    }
                    else
                    {
                        output = reportData.PDFContent;
                    }
                }
                else if (ext.Equals(".htm", StringComparison.OrdinalIgnoreCase) || ext.Equals(".html", StringComparison.OrdinalIgnoreCase))
                {
                    if (Argument.IsNullOrEmpty(reportData.HTMLContent))
                    {
                        // 保存対象コンテンツの取得
                        Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchive archivedReport = GetArchivedReport(reportData.Id, 1L);
                        if (Argument.IsNotNull(archivedReport))
                        {
                            output = archivedReport.Html;
                        }
                    }
                    else
                    {
                        output = reportData.HTMLContent;
                    }
                }
                else if (ext.Equals(".csv", StringComparison.OrdinalIgnoreCase))
                {
                    if (Argument.IsNullOrEmpty(reportData.CSVContent))
                    {
                        // 保存対象コンテンツの取得
                        Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchive archivedReport = GetArchivedReport(reportData.Id, 2L);
                        if (Argument.IsNotNull(archivedReport))
                        {
                            output = archivedReport.Csv;
                        }
                    }
                    else
                    {
                        output = reportData.CSVContent;
                    }
                }
                if (Argument.IsNotNullOrEmpty(output))
                {
                    FileStream fs = null;
                    StreamWriter sw = null;
                    try
                    {
                        // FileMode.Create truncates an existing file of the same name, and
                        // FileShare.None keeps others from opening it while it is written.
                        fs = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write, FileShare.None);
                        if (ext.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                        {
                            int fsLength = output.Length;
                            int fsPos = 0;

                            while(fsLength > 0)
                            {
                                // PDF content is a Base64 string decoded in 5242880-character
                                // slices. That size is a multiple of 4, so each full slice decodes
                                // on its own. For example, 12,000,000 characters decode as 5242880
                                // + 5242880 + 1514240.
                                int segSize = (fsLength > 5242880) ? 5242880 : fsLength;
                                byte[] buf = System.Convert.FromBase64String(output.Substring(fsPos, segSize));
                                fs.Write(buf, 0, buf.Length);
                                fsLength -= segSize;
                                fsPos += segSize;
                            }
                        }
                        else
                        {
                            //BOM付
                            sw = new StreamWriter(fs, new UTF8Encoding(true));
                            sw.Write(output);
                            sw.Flush();
                        }
                    }
                    catch
                    {
                        // Any exception while creating or writing the file shows one error box.
                        // The finally block still closes the writer and the stream.
                        MessageBox.Show(Resources.Index722, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    finally
                    {
                        // The writer is closed before the stream it wraps. After that, closing fs
                        // again is harmless for a FileStream.
                        if (sw != null)
                        {
                            sw.Close();
                            sw = null;
                        }
                        if (fs != null)
                        {
                            fs.Close();
                            fs = null;
                        }
                    }
                    try
                    {
                        //Csvハッシュ値算出
                        if (this.Option.DeviceDataCollection.UseHmac == (int)UseHMAC.USE_HMAC && ext.Equals(".csv", StringComparison.OrdinalIgnoreCase))
                        {
                            string hashValue = HashHelper.CalculateHMACSHA256(dlg.FileName, AuthenticationUtility.GetKey());
                            if (!string.IsNullOrEmpty(hashValue))
                            {
                                string fileName_temp = string.Format("{0}-({1}).csv", Path.GetFileNameWithoutExtension(dlg.FileName), hashValue);
                                string fileName_out = Path.Combine(Path.GetDirectoryName(dlg.FileName), fileName_temp);
                                File.Move(dlg.FileName, fileName_out);
                            }
                        }
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
            }
        }

        /// <summary>
        /// Deletes Archived Report
        /// </summary>
        public void DeleteArchivedReport()
        {
            // Confirm Deletion
            if (MessageBox.Show(Resources.Index1403, Resources.Index1936,
                MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
            {
                return;
            }
            // Held false while archives are removed one by one and set back to true after the
            // loop, so code that reads this flag sees false during the removals.
            UpdateArchivedReportHtmlView = false;
            // Delete
            if (View.dataGridControl_ArchivedReportList.SelectedItems.Count > 0)
            {
                // Each successful delete also removes the item from ArchivedReportList, which
                // drops it from the bound grid and its selection, so the loop moves on to the next
                // selected row. A failed delete logs, warns and ends the loop.
                while (View.dataGridControl_ArchivedReportList.SelectedItems.Count > 0)
                {
                    ArchivedReportData tempData = (ArchivedReportData)View.dataGridControl_ArchivedReportList.SelectedItems[0];
                    if (DataManager.DeleteArchivedReport(tempData) == false)
                    {
                        logger.InfoFormat("[Report] Delete Archive: {0} Failed", tempData.Name);
                        MessageBox.Show(Resources.Index547, MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                        break;
                    }
                    else
                    {
                        logger.InfoFormat("[Report] Delete Archive: {0} Succeeded", tempData.Name);
                        DataManager.ArchivedReportList.Remove(tempData);
                    }
                }
            }

            UpdateArchivedReportHtmlView = true;
            // An empty list clears the grid content and the selection. Otherwise the grid's
            // current row becomes both the grid selection and SelectedArchivedReport, and then the
            // name and tree label are refreshed.
            if (DataManager.ArchivedReportList.Count == 0)
            {
                View.SetDataGridControlArchivedReportNullContent();
                this.SelectedArchivedReport = null;
            }
            else
            {
                View.dataGridControl_ArchivedReportList.SelectedItem = View.dataGridControl_ArchivedReportList.CurrentItem;
                this.SelectedArchivedReport = (ArchivedReportData)View.dataGridControl_ArchivedReportList.CurrentItem;
            }
            UpdateArchivedReportView();
            MainViewModel.ReportTreeViewModel.UpdateArchivedReportItemName();
        }

        /// <summary>
        /// 指定IDの出力済みレポートを取得する。
        /// </summary>
        public Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchive GetArchivedReport(string archivedId, long format)
        {
            // The format bit is sent as text, for example 4L becomes "4" for PDF.
            String strFormat = format.ToString();
            Common.EDAComClient client = Common.EDAComClient.GetInstance();

            // Returns the first archive the client sends back, or null when the client or its
            // result array is null. SaveArchivedReport treats null as nothing to write.
            if (client != null)
            {
                Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchive[] array = client.GetArchivedReport(archivedId, strFormat);
                if (array != null)
                {
                    return array[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 描画を更新する。
        /// </summary>
        public void UpdateView()
        {
            // Only calls DoEvents so that pending screen updates are processed.
            DoEvents();
        }

        #endregion

        #region コマンドの実行可否チェック

        /// <summary>
        /// Returns the CanExecute answer for single-grid commands, using the given grid's selected
        /// count. Only the block for the current ViewMode can set the result. Afterwards a
        /// disconnected network forces false for mail sending and data accumulation in every mode.
        /// </summary>
        private bool IsCanExecuteCommand(Xceed.Wpf.DataGrid.DataGridControl control, ReportCommand command)
        {
            bool isCanExecuted = false;
            int selectedItemCount = control.SelectedItems.Count;

            // データ集計表示中
            if (this.ViewMode == ReportViewMode.DataAccumulation)
            {
                switch (command)
                {
                    case ReportCommand.DataAccumulation:    // データ（レポート）収集
                        {
                            // While device discovery or file opening is running, accumulation is
                            // masked and the method returns at once, skipping the later checks.
                            BindDataManager.ExcutingCommandType type = BindDataManager.Instance.ExecutingCommand;
                            if (type == BindDataManager.ExcutingCommandType.Discover || type == BindDataManager.ExcutingCommandType.OpenFile)
                            {
                                // デバイス検出or設定ファイル読込み中は、データ集計処理の起動をマスクする
                                return false;
                            }

                            // DM構成データ未取得状態の時は、データ集計処理の起動をマスクする
                            if (BindDataManager.Instance.DeviceListRefererDateCount == 0)
                            {
                                return false;
                            }

                            // 単一選択時は、実行できないデータ集計をマスクする
                            if (selectedItemCount == 1)
                            {
                                if (this.SelectedDataAccumulation.ReportCode == Mivolix.EDAdmin.ComLib.Dto.Report.ReportConditionCode.CONONLY)
                                {
                                    // オンデマンド処理が可能なカウント不足の時は、データ集計ボタンを非活性に
                                    //（そのまま実行するとエラーダイアログが出るので・・・
                                    return false;
                                }
                                else if (this.SelectedDataAccumulation.ReportCode == Mivolix.EDAdmin.ComLib.Dto.Report.ReportConditionCode.COMPACC)
                                {
                                    if (this.SelectedDataAccumulation.DeviceList.FirstOrDefault(x => x.IsDisplay == true) == null)
                                    {
                                        return false;
                                    }
                                }
                            }
                                
                            // 全てが＝０の時を除く
                            if (selectedItemCount > 0)
                            {
                                isCanExecuted = true;
                            }
                        }
                        break;
                    case ReportCommand.CraeteSchedule:
                    case ReportCommand.GenerateReport:
                        // Generating or creating a schedule needs no selection in any of the three
                        // modes.
                        isCanExecuted = true; // 選択中のリストがなくても実行可能
                        break;
                    case ReportCommand.SendEmailArchivedReport:
                    case ReportCommand.SaveArchivedReport:
                    case ReportCommand.DeleteArchivedReport:
                    default:
                        break;
                }
            }

            // スケジュール レポート表示中
            if (this.ViewMode == ReportViewMode.ScheduledReport)
            {
                switch (command)
                {
                    case ReportCommand.CraeteSchedule:
                    case ReportCommand.GenerateReport:
                        isCanExecuted = true; // 選択中のリストがなくても実行することが続くことが可能
                        break;
                    case ReportCommand.EditSchedule:
                    case ReportCommand.DuplicateSchedule:
                        // Edit and duplicate act on a single schedule, so exactly one selected row
                        // is required. For example, two selected rows disable both while Delete
                        // stays enabled.
                        if (selectedItemCount == 1)
                        {
                            isCanExecuted = true; // 一つ選択されてれば実行可能
                        }
                        break;
                    case ReportCommand.DeleteSchedule:
                        if (selectedItemCount > 0)
                        {
                            isCanExecuted = true; // 一つ以上選択されてれば実行可能
                        }
                        break;
                    default:
                        break;
                }
            }

            // レポート表示中
            if (this.ViewMode == ReportViewMode.ArchivedReport)
            {
                switch (command)
                {
                    case ReportCommand.DataAccumulation:
                        break;
                    case ReportCommand.CraeteSchedule:
                    case ReportCommand.GenerateReport:
                        isCanExecuted = true; // 選択中のリストがなくても実行可能
                        break;
                    case ReportCommand.SendEmailArchivedReport:
                    // In archive view the Delete button's DeleteSchedule command is enabled like
                    // the archive commands, and the handler routes it to DeleteArchivedReport.
                    case ReportCommand.DeleteSchedule:    // Deleteは表示上は存在しているが、無理やり実行 X press
                    case ReportCommand.DeleteArchivedReport:
                        if (selectedItemCount > 0)
                        {
                            isCanExecuted = true; // 一つ以上選択されてれば実行可能
                        }
                        break;
                    // Save-as writes a single file, so exactly one selected archive is required.
                    case ReportCommand.SaveArchivedReport:
                        if (selectedItemCount == 1)
                        {
                            isCanExecuted = true; // 一つ選択されてれば実行可能
                        }
                        break;
                    default:
                        break;

                }
            }

            //ネットワーク状態チェック
            if (BindDataManager.Instance.CurrentNetworkState == BindDataManager.NetworkStateType.Disconnected)
            {
                if (command == ReportCommand.SendEmailArchivedReport || command == ReportCommand.DataAccumulation)
                {
                    return false;
                }
            }

            return isCanExecuted;
        }

        /// <summary>
        /// Used by the shared Delete command. The first grid counts in schedule view and the second
        /// in archive view, and in any other mode the result is false.
        /// </summary>
        private bool IsCanExecuteCommand(Xceed.Wpf.DataGrid.DataGridControl control1, Xceed.Wpf.DataGrid.DataGridControl control2, ReportCommand command)
        {
            bool isCanExecuted = false;

            if (this.ViewMode == ReportViewMode.ScheduledReport)
            {
                if (control1.SelectedItems.Count > 0)
                {
                    isCanExecuted = true;
                }
            }
            else if (this.ViewMode == ReportViewMode.ArchivedReport)
            {
                if (control2.SelectedItems.Count > 0)
                {
                    isCanExecuted = true;
                }
            }

            return isCanExecuted;
        }
        #endregion

        #region レポート新規作成・編集時の更新要求応答
        /// <summary>
        /// レポートスケジュールの表示を更新する。
        /// </summary>
        /// <param name="data">新規作成・編集したレポートスケジュール</param>
        private void UpdateScheduledReportView(ScheduledReportData data)
        {
            // 実体変更無しの場合はContents破棄しないので、更新の際は必ず
            // 更新対象ScheduledReportDataをSelectedScheduledReportに設定する必要有
            if (ScheduledReportList.Count == 0)
            {
                SelectedScheduledReport = null;
            }
            else
            {
                View.dataGridControl_ScheduledReportList.CurrentItem = data;
                View.dataGridControl_ScheduledReportList.SelectedItem = data;
                SelectedScheduledReport = data;
            }

            UpdateScheduledReportView();
        }
        #endregion

        #region レポート作成前の事前チェック
        /// <summary>
        /// グループが登録されているか
        /// </summary>
        private bool IsGroupRegisterd()
        {
            ObservableCollection<DeviceGroup> devTreeList = new ObservableCollection<DeviceGroup>();
            // Collects the child groups of the entry at index 1 into a fresh list, and the result
            // is true only if at least one is found.
            BindDataManager.Instance.GroupTree[1].SearchChildGroupList(devTreeList, null, null);

            if (devTreeList.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Report Download
        /// <summary>
        /// These delegates let the progress dialog be shown and closed without this view model
        /// holding the window. SendEmailArchivedReport calls ShowDialogBox and reads its result as
        /// success.
        /// </summary>
        public Func<bool> ShowDialogBox { get; set; }
        public Action<bool> CloseDialogBox { get; set; }

        public string ProgressingTitle { get; set; }
        /// <summary>
        /// Holds the agent's result code from the last send. It is read after the progress dialog
        /// returns and is not reset between sends.
        /// </summary>
        public int m_ResultCode { get; set; }
        public bool SendEmailArchivedReport(Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchiveMail archives)
        {
            try
            {
                // A new client is opened for each send and disposed by the using block. Its result
                // code goes to m_ResultCode and its boolean result is returned.
                using (Common.EDAComClient client = new Common.EDAComClient(Common.EDAConstants.UseSecuredPort, Common.EDAConstants.AgentPort, 600000u))
                {
                    if (Argument.IsNotNull(client))
                    {
                        int sendResultCode;
                        bool ret = client.SendArchivedReport(archives, out sendResultCode);
                        m_ResultCode = sendResultCode;
                        return ret;
                    }
                }
            }
            catch
            {
                // Do Nothing
            }

            return false;
        }
        #endregion
    }
}
