/*
 * Keeps report-side state in one shared instance: five data-accumulation categories with
 * per-device lists, plus scheduled and archived report lists. Device rows come from
 * BindDataManager's database devices into m_DataAccumulateDeviceDict. They are copied in full into
 * the device-usage list and as identity-only rows into the other four, and dates and status arrive
 * later from the server or from collection results. Formats, schedules and archives go through
 * EDAComClient, and an on-demand report is polled on a background task.
 * ConstructCollectDeviceListFirstTime must run before the lists are used, and ExecutingCommand
 * blocks rebuilds during accumulation.
 */
using System;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ElnoVan.Common;
using Mivolix.EDAdmin.ComLib.IF;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using Mivolix.EDAdmin.ComLib.Dto.DataCollect;
using RunStatusCode = Mivolix.EDAdmin.ComLib.Dto.Report.RunStatusCode;
using ElnoVan.Data;
using ElnoVan.Properties;

namespace ElnoVan.ViewModel
{
	/// <summary>
	/// 帳票データ管理クラス
	/// </summary>
	public sealed class ReportDataManager : ViewModelBase
	{
		#region "Class variables"
		/// <summary>
		/// 帳票データ管理クラスの唯一のインスタンス
		/// </summary>
		static volatile ReportDataManager m_Instance;

		/// <summary>
		/// コマンド実行状態
		/// </summary>
		ExcutingCommandType m_ExecutingCommand;

		/// <summary>
		/// Holds the directory last accepted by the TmpPdfDirectory setter; it is deleted when a
		/// newer one is set or when DeleteTempPdfDirectory runs, and starts empty so the first
		/// deletion has nothing to do.
		/// </summary>
		private string m_LatestTmpPdfDirectory = string.Empty;
		/// <summary>
		/// Name prefix shared by TmpDirectoryFullPath and the search pattern in
		/// DeleteAllTempPdfDirectory; both must use the same value or startup cleanup stops finding
		/// old folders.
		/// </summary>
		private string m_TmpFileNamePart = "ElnoVan";

		/// <summary>
		/// 帳票データ排他処理用オブジェクト
		/// </summary>
		static readonly object m_SyncRoot = new Object();

		/// <summary>
		/// 累計取得対象一覧
		/// </summary>
		readonly ObservableCollection<DataAccumulationData> m_DataAccumulationList = new ObservableCollection<DataAccumulationData>();

		/// <summary>
		/// 累計の機器一覧
		/// </summary>
		Dictionary<string, DataAccumulationDeviceData> m_DataAccumulateDeviceDict = new Dictionary<string, DataAccumulationDeviceData>();

		/// <summary>
		/// スケジュール設定帳票一覧
		/// </summary>
		ObservableCollection<ScheduledReportData> m_ScheduledReportList = new ObservableCollection<ScheduledReportData>();

		/// <summary>
		/// アーカイブ帳票一覧
		/// </summary>
		ObservableCollection<ArchivedReportData> m_ArchivedReportList = new ObservableCollection<ArchivedReportData>();
		/// <summary>
		/// Collection switches and times for the five categories are read from here in
		/// SetDataAccumulationList and again in UpdateDataAcumulationSettings.
		/// </summary>
		readonly OptionSettings Option = OptionSettings.GetInstance();

		/// <summary>
		/// Indexed by the OffsetAccumulate values, so the entry order must stay in step with that
		/// enum.
		/// </summary>
		List<string> DataAccumulateListType = new List<string>()
		{
			Resources.Index195, //"機器ログ" 
			Resources.Index196, //"時間別peak" 
			Resources.Index1813, //"消耗品情報"
			Resources.Index1814, //"オプション（付属品）情報" 
			Resources.Index2307, //"ジョブログ情報" 
		};
		/// <summary>
		/// Indexed the same way as DataAccumulateListType; the n-th description belongs to the n-th
		/// name.
		/// </summary>
		List<string> DataAccumulateListDescript = new List<string>()
		{
			Resources.Index1811, //"機器に格納されている機器ログを収集します。" 
			Resources.Index1812, //"時間別peakファイルを収集します。"
			Resources.Index1088, //"機器から消耗情報や補給日を収集します。"
			Resources.Index1815, //"機器からoptionの状態を取得します。" 
			Resources.Index2310, //"ジョブログを機器から取得します。"
		};
		/// <summary>
		/// 機器の累計設定用enum
		/// </summary>
		enum OffsetAccumulate
		{
			/// 機器ログ情報
			INDEX_DEVICE_USAGE = 0,
			/// 時間別Peak情報
			INDEX_HOURLY = 1,
			/// 消耗品情報
			INDEX_CONSUMABLE = 2,
			/// オプション情報
			INDEX_ACCESSORY = 3,
			/// ジョブ情報
			INDEX_JOBLOG = 4,
		}
		#endregion

		#region "Constants"
		/// <summary>
		/// 帳票に出力する機器数の最大
		/// </summary>
		public const int MAX_DEVICE_COUNT_IN_REPORT = 2000;

		/// <summary>
		/// HTMLアーカイブの形式で格納されるデータのサイズ
		/// </summary>
		public const int MAX_HTML_ARCHIVE_BYTE_SIZE = 2 * 1024 * 1024; // 2Mbyte

		/// <summary>
		/// 成功以外の返却用コードでポーリング時に次のポーリングまでの待ち時間(単位:msec)
		/// </summary>
		private const int RETRY_WAIT_TIME_NORMAL = 1000;			// 1sec

		/// <summary>
		/// タイムアウト(ResultCode値=-3)でポーリング時に次のポーリングまでの待ち時間(単位:msec)
		/// </summary>
		private const int RETRY_WAIT_TIME_AFTER_TIMEOUT = 60000;	// 60sec

		/// <summary>
		/// 成功以外の返却用コードでポーリング時に、ポーリングを要求する最大回数
		/// （タイムアウト(ResultCode値=-3)は、タイムアウトしてもポーリングを継続）
		/// ・＝RETRY_MAX_ERROR_REPLY * RETRY_WAIT_TIME_NORMAL = 1800 * 1(sec) = 30(分)
		/// </summary>
		private const int RETRY_MAX_ERROR_REPLY = 1800;

		/// <summary>
		/// タイムアウト(ResultCode値=-3)でポーリング最大RETRY_MAX_TIMEOUT回タイムアウトしたら終了
		/// ・＝RETRY_MAX_TIMEOUT * RETRY_WAIT_TIME_AFTER_TIMEOUT = 10 * 60(sec) = 10(分)
		/// </summary>
		private const int RETRY_MAX_TIMEOUT = 10;

		/// <summary>
		/// Day is also used as the literal 1 in the round-up of CaluculateRepeatCount; month,
		/// quarter and year are fixed day counts, not calendar lengths.
		/// </summary>
		private const int Day = 1;
		private const int DaysInWeek = 7;
		private const int DaysIn2Week = 14;
		private const int DaysInMonth = 31;
		private const int DaysInQuarter = 91;
		private const int DaysInYear = 365;
		/// <summary>
		/// Used by CaluculateRepeatCountForHour as the hour count of a whole day and to wrap a time
		/// span that crosses midnight.
		/// </summary>
		private const int HoursInDay = 24;
		#endregion

		#region "Enum"
		/// <summary>
		/// コマンド実行状態
		/// </summary>
		public enum ExcutingCommandType : int
		{
			/// 非実行中
			Idle = 0,
			/// 累計取得処理を実行中
			AccumulateData = 1,
			/// その他の実行中
			Other = 2
		}
		#endregion

		#region "Constructor"
		/// <summary>
		/// Lazily creates the shared instance; the null test runs twice, once outside the lock for
		/// speed and once inside it so two threads racing here still create only one object.
		/// </summary>
		public static ReportDataManager Instance
		{
			get
			{
				if (m_Instance == null)
				{
					lock (m_SyncRoot)
					{
						if (m_Instance == null)
						{
							m_Instance = new ReportDataManager();
						}
					}
				}
				return m_Instance;
			}
		}

		/// <summary>
		/// コマンドの排他フラグを取得、設定
		/// </summary>
		/// 
		/// <remarts>
		/// 呼び出し主体の判別はメソッド内では行わず、呼出し主体が呼出し前にチェックすること
		/// </remarts>
		/// 
		public ExcutingCommandType ExecutingCommand
		{
			get
			{
				return m_ExecutingCommand;
			}
			set
			{
				// The new state is stored first so that anything reading ExecutingCommand during
				// the focus update below already sees it.
				m_ExecutingCommand = value;

				//-------------------------------

				// バックログフォーカス制御コード
				// （排他的な制御のため、ゲッター/セッター領域に実装。）
				BindDataManager bm = BindDataManager.Instance;
				// Only groups at the top level of GroupTree are checked here; child groups are not
				// visited.
				ObservableCollection<DeviceGroup> groups = bm.GroupTree;

				// Every top-level group whose DefaultGroupID is the backlog group becomes
				// unfocusable while any command runs and focusable again when the state returns to
				// Idle.
				for (int i = 0; i < groups.Count; i++)
				{
					//---------
					// 選択フォーカス制御
					//---------
					if (groups[i].DefaultGroupID == StandardConfigurationGroup.BackLogGroupID)
					{
						if (value == ExcutingCommandType.Idle)
						{
							groups[i].IsFocusable = true;
							// RaisePropertyChanged is called by hand so bound views pick up the
							// IsFocusable change.
							groups[i].RaisePropertyChanged("IsFocusable");
						}
						else
						{
							groups[i].IsFocusable = false;
							groups[i].RaisePropertyChanged("IsFocusable");
						}
					}
				}

				// The same collection object is assigned back to GroupTree after its items were
				// changed.
				bm.GroupTree = groups;

				Action action = () =>
				{
					// Makes WPF re-evaluate CanExecute of all commands, so buttons enable or
					// disable to match the new execution state.
					CommandManager.InvalidateRequerySuggested();
				};

				// Queued through BackgroundBeginInvoke, so the requery runs asynchronously rather
				// than inside this setter.
				BackgroundBeginInvoke(action);
			}
		}

		/// <summary>
		/// 作成中のPDFレポート用テンポラリディレクトリを設定
		/// </summary>
		public string TmpPdfDirectory
		{
			set
			{
				// A path that does not exist is ignored and the previous directory is kept, so
				// only real folders are ever tracked for deletion.
				if (Directory.Exists(value))
				{
					// The previous path is taken into a local before the field is overwritten, so
					// the background task deletes the old folder and not the one just set.
					string beforeTmpPdfDirectory = string.Copy(m_LatestTmpPdfDirectory);
					m_LatestTmpPdfDirectory = value;

					//---------
					// 前回のテンポラリディレクトリを削除
					//---------
					Task myTask = Task.Factory.StartNew(() => SafelyDeleteDirectory(beforeTmpPdfDirectory));
				}
			}
		}

		/// <summary>
		/// デフォルト・コンストラクタ
		/// </summary>
		public ReportDataManager()
		{
			// Starts as false; nothing in this class sets it, so callers outside manage this flag.
			IsDataLoadedFromDatabase = false;

			// Fills the five accumulation entries once; later calls only change their device
			// lists, flags and settings.
			SetDataAccumulationList();
		}

		/// <summary>
		/// 累計取得対象リストを初期化する．
		/// </summary>
		private void SetDataAccumulationList()
		{
			// Entries must be added in OffsetAccumulate order, because every later lookup uses an
			// enum value as the list index.
			DataAccumulationList.Add(new DataAccumulationData
			{
				ReportCode = ReportConditionCode.DeviceUsageRate,
				Name = DataAccumulateListType[(int)OffsetAccumulate.INDEX_DEVICE_USAGE],
				Description = DataAccumulateListDescript[(int)OffsetAccumulate.INDEX_DEVICE_USAGE],
				IsCollect = Option.DeviceDataCollection.CollectDeviceUsage,
				CollectionTime = Option.DeviceDataCollection.DeviceUsageCollectTime,
				DeviceList = new ObservableCollection<DataAccumulationDeviceData>(),
				Loaded = false,
			});
			
			// Hourly peak has no configured collection time, so it shows "-" here and
			// UpdateDataAcumulationSettings leaves it unchanged.
			DataAccumulationList.Add(new DataAccumulationData
			{
				ReportCode = ReportConditionCode.HourlyPeakUsageRate,
				Name = DataAccumulateListType[(int)OffsetAccumulate.INDEX_HOURLY],	// "時間別Peak"
				Description = DataAccumulateListDescript[(int)OffsetAccumulate.INDEX_HOURLY],
				IsCollect = Option.DeviceDataCollection.CollectHourlyPeak,
				CollectionTime = "-",
				DeviceList = new ObservableCollection<DataAccumulationDeviceData>(),
				Loaded = false,
			});


			DataAccumulationList.Add(new DataAccumulationData
			{
				ReportCode = ReportConditionCode.SupplyUsageRate,
				Name = DataAccumulateListType[(int)OffsetAccumulate.INDEX_CONSUMABLE],	// "消耗品情報"
				Description = DataAccumulateListDescript[(int)OffsetAccumulate.INDEX_CONSUMABLE],
				IsCollect = Option.DeviceDataCollection.CollectSupplyUsage,
				CollectionTime = Option.DeviceDataCollection.SupplyUsageCollectTime,
				DeviceList = new ObservableCollection<DataAccumulationDeviceData>(),
				Loaded = false,
			});

			// The accessory category is stored under ReportConditionCode.InventoryReport;
			// LoadCollection and DataAccumulateNow use the same code for it.
			DataAccumulationList.Add(new DataAccumulationData
			{
				ReportCode = ReportConditionCode.InventoryReport,
				Name = DataAccumulateListType[(int)OffsetAccumulate.INDEX_ACCESSORY],	//"オプション（付属品）情報"
				Description = DataAccumulateListDescript[(int)OffsetAccumulate.INDEX_ACCESSORY],
				IsCollect = Option.DeviceDataCollection.CollectAccessary,
				CollectionTime = Option.DeviceDataCollection.AccessaryCollectTime,
				DeviceList = new ObservableCollection<DataAccumulationDeviceData>(),
				Loaded = false,
			});

			//-------------------------------

			DataAccumulationList.Add(new DataAccumulationData
			{
				ReportCode = ReportConditionCode.JobLog,
				Name = DataAccumulateListType[(int)OffsetAccumulate.INDEX_JOBLOG],	// "ジョブログ情報"
				Description = DataAccumulateListDescript[(int)OffsetAccumulate.INDEX_JOBLOG],
				IsCollect = Option.DeviceDataCollection.CollectJobLog,
				CollectionTime = Option.DeviceDataCollection.JobLogCollectTime,
				DeviceList = new ObservableCollection<DataAccumulationDeviceData>(),
				Loaded = false,
			});
		}
		#endregion

		#region "public method"
		/// <summary>
		/// DBから帳票作成形式を一通り読み込む
		/// </summary>
		public void LoadReportFormatFromDatabase()
		{
			// Appends to ScheduledReportList without clearing it, so calling this twice lists each
			// stored format twice.
			EDAComClient client = EDAComClient.GetInstance();

			// データベースから帳票定義を引き継ぐ
			if (Argument.IsNotNull(client))
			{
				ReportFormatId[] ids = client.GetAllReportFormatList();

				if (Argument.IsNotNull(ids))
				{
					foreach (ReportFormatId id in ids)
					{
						ReportFormat[] formats = client.GetReportFormat(id);

						if (Argument.IsNotNull(formats))
						{
							// Only the first format returned for each id is used, and the schedule
							// is passed as null; LoadReportScheduleFromDatabase can fill schedules
							// afterwards by querying with the format's ids.
							SetScheduledReport(formats[0], null);
						}
					}
				}
			}
		}

		/// <summary>
		/// データベースからデータを読み込んだかどうか
		/// </summary>
		public bool IsDataLoadedFromDatabase { get; set; }

		/// <summary>
		/// テンポラリのE-MPSAdminフォルダのパス
		/// </summary>
		public string TmpDirectoryFullPath
		{
			// Each read builds a new path from a new Guid, so two reads never return the same
			// directory. Read it once and keep the value. The result looks like
			// "<temp>\ElnoVan_<ProductVersion>_<guid>".
			get
			{
				string productVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
				// The base is the machine TEMP folder or its fallback from GetReportTmpDirectory.
				string path = GetReportTmpDirectory();

				if (string.IsNullOrEmpty(path))
				{
					return string.Empty;
				}

				// Example: base "C:\Temp" becomes "C:\Temp\ElnoVan" here before the version and
				// Guid are appended by the format below.
				path = Path.Combine(path, m_TmpFileNamePart);

				path = string.Format("{0}_{1}_{2}", path, productVersion, Guid.NewGuid().ToString());

				return path;
			}
		}

		/// <summary>
		/// 累計取得対象リストを取得する．
		/// </summary>
		public ObservableCollection<DataAccumulationData> DataAccumulationList
		{
			// The list object is fixed for the instance's lifetime; only its entries' contents
			// change.
			get { return m_DataAccumulationList; }
		}

		/// <summary>
		/// データ累計対象機器リスト。機器IDを入れると対象のデータ累計機器が返ります。
		/// </summary>
		public Dictionary<string, DataAccumulationDeviceData> DataAccumulateDeviceDict
		{
			get
			{
				// Keyed by device ID and rebuilt by ConstructCollectDeviceDictionary; it holds the
				// master copy that the device-usage list is copied from.
				return m_DataAccumulateDeviceDict;
			}
		}

		/// <summary>
		/// スケジュール設定帳票一覧を取得、設定する
		/// </summary>
		public ObservableCollection<ScheduledReportData> ScheduledReportList
		{
			get { return m_ScheduledReportList; }
			// Replacing the collection drops any view binding to the old object; methods here
			// always go through the current field.
			set { m_ScheduledReportList = value; }
		}

		/// <summary>
		/// スケジュール設定帳票の登録数を取得する
		/// </summary>
		public int ScheduledReportCount
		{
			// Counts entries in whatever collection ScheduledReportList currently holds.
			get { return ScheduledReportList.Count; }
		}

		/// <summary>
		/// アーカイブ帳票一覧を取得、設定する
		/// </summary>
		public ObservableCollection<ArchivedReportData> ArchivedReportList
		{
			get { return m_ArchivedReportList; }
			set { m_ArchivedReportList = value; }
		}

		/// <summary>
		/// アーカイブ帳票の登録数を取得する
		/// </summary>
		public int ArchivedReportCount
		{
			get { return ArchivedReportList.Count; }
		}

		/// <summary>
		/// グループidからグループ名を解決して返します
		/// </summary>
		/// <param name="groupid">グループID</param>
		/// <returns></returns>
		public static string GetGroupName(string groupid)
		{
			// Builds a flat list of the groups found under GroupTree[1] with no filter, then scans
			// it for the requested ID.
			ObservableCollection<DeviceGroup> selectableDeviceGroupList = new ObservableCollection<DeviceGroup>();
			BindDataManager.Instance.GroupTree[1].SearchChildGroupList(selectableDeviceGroupList, null, null);

			for (int j = 0; j < selectableDeviceGroupList.Count; j++)
			{
				if (selectableDeviceGroupList[j].GroupID == groupid)
				{
					// The group's Path is returned rather than a bare name; null is returned when
					// no group under GroupTree[1] has this ID.
					return selectableDeviceGroupList[j].Path;
				}
			}
			return null;
		}

		public string MakeDuplicateReportName(string name)
		{
			// count is the suffix to try next; zero means the plain name is tried first.
			int count = 0;
			bool duplicate = false;
			string AltReportName = name;
			do
			{
				if (count > 0)
				{
					// Example: with "Daily" and "Daily_1" already scheduled, the loop tries
					// "Daily", then "Daily_1", then returns "Daily_2".
					AltReportName = string.Format(name + "_{0}", count);
				}
				duplicate = false;
				// The whole schedule list is rescanned for each candidate name, since an earlier
				// entry may clash with the new suffix.
				foreach (ScheduledReportData scheduledData in ScheduledReportList)
				{
					if (scheduledData.Schedule.ReportName == AltReportName)
					{
						count++;
						duplicate = true;
						break;
					}
				}
			} while (duplicate);
			return AltReportName;
		}

		/// <summary>
		/// 帳票データをデータベースから読み込む
		/// </summary>
		public void LoadDataFromDatabase()
		{
			// Only archived reports are loaded here; scheduled reports and accumulation data have
			// their own loaders.
			EDAComClient client = EDAComClient.GetInstance();

			if (client != null)
			{
				LoadArchivedReportDataFromDatabase(client);
			}
		}

		/// <summary>
		/// データ累計対象機器を、DeviceDataのものと同期させるメソッド
		/// 起動時に呼び出す
		/// </summary>
		public void ConstructCollectDeviceListFirstTime()
		{
			// Clears and rebuilds the device dictionary and empties all five device lists,
			// resetting every Loaded flag to false.
			this.ConstructCollectDeviceDictionary();

			//---------
			// 機器利用率
			//---------
			ReportDevice _copyData = EDAComClient.GetInstance().GetReportDataAccumulation(ReportConditionCode.DeviceUsageRate);

			// Only when the server returns device-usage data are its dates copied into the
			// dictionary and that category marked loaded, so LoadDataAccumulationData will not
			// fetch it again.
			if (_copyData != null)
			{
				foreach (ReportDeviceInfo r in _copyData.DeviceUsageList)
				{
					// Server records for devices that are not in the local dictionary are skipped.
					if (m_DataAccumulateDeviceDict.ContainsKey(r.DeviceId))
					{
						// 機器累計情報(機器利用率)をコピー
						DataAccumulationDeviceData dad = m_DataAccumulateDeviceDict[r.DeviceId];
						// The dates go into the dictionary entries, and reach the visible list
						// only through the copy made in copyDeviceDictionaryToDeviceList below.
						dad.FirstCollectionDate = r.FirstCollectedTime;
						dad.LatestCollectionDate = r.LastCollectedTime;
						dad.Status = r.Status;
					}
				}
				// 機器累計情報（機器利用率）のロードフラグをtrueに
				m_DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].Loaded = true;
			}

			//---------
			// 機器一覧から、各コレクション(機器利用率/時間別peak/消耗品/付属品/ジョブログ)に入れ込む
			//---------
			copyDeviceDictionaryToDeviceList();
		}

		/// <summary>
		/// m_DataAccumulateDeviceDictからm_DataAccumulationListに機器一覧をコピー
		/// </summary>
		private void copyDeviceDictionaryToDeviceList()
		{
			// The device-usage list is the only one filled straight from the dictionary; it then
			// serves as the source for the other four lists.
			ObservableCollection<DataAccumulationDeviceData> daddList = m_DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].DeviceList;

			foreach (string id in m_DataAccumulateDeviceDict.Keys)
			{
				DataAccumulationDeviceData dad = new DataAccumulationDeviceData();

				dad.ID = m_DataAccumulateDeviceDict[id].ID;
				dad.IPAddress = m_DataAccumulateDeviceDict[id].IPAddress;
				dad.Model = m_DataAccumulateDeviceDict[id].Model;
				dad.SerialNumber = m_DataAccumulateDeviceDict[id].SerialNumber;
				dad.ConnectionMethod = m_DataAccumulateDeviceDict[id].ConnectionMethod;
				dad.Groups = m_DataAccumulateDeviceDict[id].Groups;
				dad.FirstCollectionDate = m_DataAccumulateDeviceDict[id].FirstCollectionDate;
				dad.LatestCollectionDate = m_DataAccumulateDeviceDict[id].LatestCollectionDate;
				dad.Status = m_DataAccumulateDeviceDict[id].Status;
				// Every device-usage row starts visible.
				dad.IsDisplay = true;

				// Fresh objects are added, not the dictionary entries themselves. Dates and status
				// read into the dictionary in ConstructCollectDeviceListFirstTime are copied into
				// them.
				daddList.Add(dad);
			}

			// 機器利用率に追加したのをコピー
			copyDeviceList(m_DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].DeviceList, m_DataAccumulationList[(int)OffsetAccumulate.INDEX_HOURLY].DeviceList, true);
			copyDeviceList(m_DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].DeviceList, m_DataAccumulationList[(int)OffsetAccumulate.INDEX_CONSUMABLE].DeviceList, true);
			copyDeviceList(m_DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].DeviceList, m_DataAccumulationList[(int)OffsetAccumulate.INDEX_ACCESSORY].DeviceList, true);
			// Job-log rows start hidden; LoadCollection makes a row visible only when the server
			// has a job-log record for that device.
			copyDeviceList(m_DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].DeviceList, m_DataAccumulationList[(int)OffsetAccumulate.INDEX_JOBLOG].DeviceList, false);
		}

		/// <summary>
		/// 機器情報データのコピー
		/// </summary>
		/// <param name="source">コピー元データ</param>
		/// <param name="destination">コピー先データ</param>
		private void copyDeviceList(ObservableCollection<DataAccumulationDeviceData> source, ObservableCollection<DataAccumulationDeviceData> destination, bool display = true)
		{
			// Only identity fields are copied, so dates and status start unset in the destination
			// and must be loaded per category; the destination is not cleared here, so callers
			// must empty it first.
			foreach (DataAccumulationDeviceData data in source)
			{
				DataAccumulationDeviceData dad = new DataAccumulationDeviceData();

				dad.ID = data.ID;
				dad.IPAddress = data.IPAddress;
				dad.Model = data.Model;
				dad.SerialNumber = data.SerialNumber;
				dad.ConnectionMethod = data.ConnectionMethod;
				dad.Groups = data.Groups;
				dad.IsDisplay = display;

				destination.Add(dad);
			}
		}

		private void ConstructCollectDeviceDictionary()
		{
			//----------
			// 機器累計情報の生成
			//----------
			m_DataAccumulateDeviceDict.Clear();

			// Every category's list is emptied and its Loaded flag reset, so each must be loaded
			// from the server again after a rebuild.
			foreach (DataAccumulationData data in m_DataAccumulationList)
			{
				data.DeviceList.Clear();
				data.Loaded = false;
			}

			// m_DataAccumulateDeviceDict と m_DataAccumulationList[0].DeviceList は中身が一致していなければならない
			foreach (Mivolix.EDAdmin.ComLib.Dto.Device.Device device in BindDataManager.Instance.DBDeviceDict.Values)
			{
				// One entry per device in BindDataManager's database device dictionary, so the
				// lists follow the devices known to that manager.
				DataAccumulationDeviceData dadd = new DataAccumulationDeviceData();
				{
					dadd.ID = device.DeviceId;
					dadd.IPAddress = device.Ip;
					dadd.Model = device.ModelName;
					dadd.SerialNumber = device.Sn;
					// USB-connected devices are marked as USB, every other device as IP.
					dadd.ConnectionMethod = USBDeviceUtility.IsUsbDevice(device) ? (int)ConnectionMethod.USB : (int)ConnectionMethod.IP;
					// A semicolon-separated list of the group paths the device belongs to; empty
					// when it is in no group.
					dadd.Groups = GetGroupsInclueDevice(device.DeviceId);
				};

				// Dictionary.Add throws if two devices share a DeviceId, which would stop the
				// rebuild partway through.
				m_DataAccumulateDeviceDict.Add(dadd.ID, dadd);
			}
		}

		/// <summary>
		/// BackGround用のデータ累計デバイスリストの再構築を行います
		/// </summary>
		/// <returns>
		/// 累計取得処理の実行中は本メソッドの処理を行わずfalseを返します。
		/// </returns>
		public bool ReConstructCollectDeviceList()
		{
			// 累計取得処理の実行中は機器リストを再構築しない
			if (ExecutingCommand == ExcutingCommandType.AccumulateData)
			{
				// Rebuilding now would replace the rows that accumulation results are being
				// written into, so the request is refused and the caller learns it through false.
				return false;
			}

			// Unlike ConstructCollectDeviceListFirstTime, no device-usage dates are read here, so
			// every category stays unloaded until LoadDataAccumulationData is called for it.
			ConstructCollectDeviceDictionary();

			copyDeviceDictionaryToDeviceList();

			return true;
		}

		/// <summary>
		/// データベースから累計取得情報を、各機器情報にコピー
		/// </summary>
		public void LoadDataAccumulationData(DataAccumulationData accumuType)
		{
			// A loaded category causes no server call, so repeated UI requests stay cheap.
			if (accumuType.Loaded)
			{
				return;
			}
			// A false result leaves the flag unset, so the next call tries the server again.
			accumuType.Loaded = LoadCollection(accumuType);
		}

		private bool LoadCollection(DataAccumulationData collection)
		{
			//-----
			// 機器情報データがない場合(あり得ないが念のため)
			//-----
			if (collection.DeviceList.Count <= 0)
			{
				// An empty device list is treated as a failed load, so the category stays
				// unloaded.
				return false;
			}

			// 累計取得情報を全件取得する
			ReportDevice data = EDAComClient.GetInstance().GetReportDataAccumulation(collection.ReportCode);

			// No data from the server also counts as a failed load.
			if (data != null)
			{
				ReportDeviceInfo[] deviceUsageList;

				ObservableCollection<DataAccumulationDeviceData> devices = collection.DeviceList;
				
				//---------
				// 累計情報から指定リストを取得
				//---------
				switch (collection.ReportCode)
				{
					// The ReportDevice holds one array per category; the case picks the array
					// matching this collection's code.
					case ReportConditionCode.DeviceUsageRate:
						deviceUsageList = data.DeviceUsageList;
						break;
					
					case ReportConditionCode.HourlyPeakUsageRate:
						deviceUsageList = data.HourlyPeakUsageList;
						break;
					
					case ReportConditionCode.SupplyUsageRate:
						deviceUsageList = data.ConsumableUsageList;
						break;
					
					case ReportConditionCode.InventoryReport:
						deviceUsageList = data.AccessaryInventoryList;
						break;
					
					case ReportConditionCode.JobLog:
						deviceUsageList = data.JobLogList;
						break;
					
					// A code outside the five categories is not loaded.
					default:
						return false;
				}
				
				// A missing array for the chosen category also counts as a failed load.
				if (deviceUsageList == null)
				{
					return false;
				}
				

				// 画面に表示している機器分ループ
				foreach (var dev in devices)
				{
					//----------
					// 累計情報から該当機器の情報を探す
					//----------
					var usage = deviceUsageList.FirstOrDefault(x => x.DeviceId == dev.ID);

					// Only the first server record with a matching DeviceId is applied; devices
					// with no record keep their current values.
					if (usage != null)
					{
						if (usage.DeviceId == dev.ID)
						{
							dev.FirstCollectionDate = usage.FirstCollectedTime;
							dev.LatestCollectionDate = usage.LastCollectedTime;
							dev.Status = usage.Status;

							// A job-log row becomes visible once the server holds a record for it;
							// other categories keep their display flag.
							if (collection.ReportCode == ReportConditionCode.JobLog)
							{
								dev.IsDisplay = true;
							}
						}
					}
				}

				// Success means the server answered with this category's array, even if no device
				// matched.
				return true;
			}
			return false;
		}

		/// <summary>
		/// アーカイブ帳票データを読み込む
		/// </summary>
		public void LoadArchivedReportDataFromDatabase()
		{
			EDAComClient client = EDAComClient.GetInstance();

			if (client != null)
			{
				LoadArchivedReportDataFromDatabase(client);
			}
		}

		/// <summary>
		/// アーカイブ帳票データを読み込む
		/// </summary>
		/// <param name="client">通信クライアント</param>
		public void LoadArchivedReportDataFromDatabase(EDAComClient client)
		{
			// The list is emptied before the request, so a null reply from the server leaves it
			// empty.
			ArchivedReportList.Clear();

			ReportArchive[] archives = client.GetAllArchivedReportList();

			if (archives != null)
			{
				foreach (ReportArchive archive in archives)
				{
					if (archive != null)
					{
						// Entries are added through SetArchivedReport, which skips any archive
						// whose data cannot be read.
						SetArchivedReport(archive);
					}
				}
			}
		}

		/// <summary>
		/// アーカイブ帳票データ一覧に増減がある場合のみサーバから再取得を行う。
		/// </summary>
		/// <returns></returns>
		public bool UpdateArchivedReportIfChanged()
		{
			EDAComClient client = EDAComClient.GetInstance();
			if (client == null)
			{
				return false;
			}

			ReportArchive[] archives = client.GetAllArchivedReportList();
			if (archives == null)
			{
				return false;
			}


			//---------------------
			// 個数が同じなら以下の方法で比較、違ったらリスト作り直し
			//---------------------
			bool isAllEqual = false;
			// Equal counts are needed for the item check; a different count always leads to a
			// rebuild. Two empty lists count as equal and nothing is refetched.
			if (this.ArchivedReportList.Count == archives.Count())
			{
				isAllEqual = true;
				foreach (var archive in archives)
				{
					var _isEqual = false;
					foreach (var archivedData in this.ArchivedReportList)
					{
						// An item matches only if both archive ID and creation date agree, so a
						// regenerated archive with the same ID still triggers a rebuild.
						if (archive.ArchiveId == archivedData.Id && archive.CreateDate == archivedData.CreationDay)
						{
							//------------
							// IDと時刻が同じアーカイブを見つけたらアイテムが同じとみなしbreak
							//------------
							_isEqual = true;
							break;
						}
					}
					if (_isEqual == false)
					{
						//------------
						// ひとつでも同じアイテムがなければ再作成にする
						//------------
						isAllEqual = false;
						break;
					}
				}
			}


			// Example: local list has 3 items, server returns 3 but one ID differs, so the list is
			// rebuilt and true is returned; true always means the list was replaced.
			if (isAllEqual == false)
			{
				ArchivedReportList.Clear();
				foreach (ReportArchive archive in archives)
				{
					if (archive != null)
					{
						SetArchivedReport(archive);
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 帳票を作成する
		/// </summary>
		/// <param name="data">帳票作成データ</param>
		/// <param name="isCreateSchedule">スケジュールを作成する場合はTrue</param>
		public bool CreateReport(ScheduledReportData data, bool isCreateSchedule, ref string runId)
		{
			// Starts as true, so when no client instance exists nothing is stored and true is
			// returned.
			bool result = true;
			EDAComClient client = EDAComClient.GetInstance();

			if (client != null)
			{
				// 帳票定義をデータベースに保存
				string formatId = SaveReportFormatToDatabase(client, data);

				// Without a format ID nothing else can be saved, so the method stops before
				// touching schedules or starting a report.
				if (Argument.IsNullOrEmpty(formatId))
				{
					return false;
				}
				
				// The new format ID is written back into the caller's data, which later deletes
				// and schedule calls rely on.
				data.ReportFormat.ReportFormatId = formatId;

				if (isCreateSchedule)
				{
					// スケジュールをデータベースに保存
					string scheduleId = SaveScheduleToDatabase(client, formatId, data);

					if (Argument.IsNullOrEmpty(scheduleId))
					{
						// The format saved above is deleted again so that a failed schedule does
						// not leave an orphaned format on the server.
						client.DeleteReportFormat(formatId);
						return false;
					}

					data.ReportFormat.ScheduleId = scheduleId;
					data.Schedule.ScheduleId = scheduleId;
					// Only scheduled reports are added to the local list; an on-demand report is
					// not listed here.
					m_ScheduledReportList.Add(data);
				}
				else
				{
					// スケジュールを作成せず、今すぐ作成する場合
					ManualReportParameter parameter = data.GetManualReportParameter();

					// The manual parameter is built from the same data; reportSvc carries the run
					// ID used for polling.
					result = client.CreateReport(parameter, out ReportService reportSvc);

					if (!result)
					{
						// On failure the stored format is removed, as in the schedule branch.
						client.DeleteReportFormat(formatId);
					}
					else
					{
						// runId is set only on success, so on failure the caller's value is left
						// as it was.
						runId = reportSvc.RunId;
						// Polling runs on a background task, so this method returns as soon as the
						// request is accepted.
						Task myTask = Task.Factory.StartNew(() =>
						{
							PollingGeneratedReport(reportSvc.RunId, parameter.ReportName);
						});
					}
				}
			}
			return result;
		}

		private void PollingGeneratedReport(string runId, string reportName)
		{
			// Without a run ID there is nothing to poll and no status message is shown.
			if (string.IsNullOrEmpty(runId))
			{
				return;
			}

			//--------------------
			// 帳票生成ステータスポーリング
			//--------------------
			if (EDAConstants.Language != "auto")
			{
				// マルチスレッドで作業している場合はスレッドのロケールが適切に行われないのでここで再度ロケールを行う
				Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
				// Resources strings read below use the UI culture, so setting it here makes the
				// final message use the configured language on this background thread.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
			}


			// Stays empty unless the run completes or reports a failure, so loops that end by
			// error or by running out of retries show no status text.
			string backMessage = string.Empty;
			EDAComClient client = EDAComClient.GetInstance();
			if (client != null)
			{


				// Counts down once per poll; it is reset to its start value while the server
				// reports Waiting or Running, so only polls without progress use it up.
				int mNetWorkErrorMaxRetry = RETRY_MAX_ERROR_REPLY;
				// Counts timeouts; any poll that was not a timeout resets it, so only consecutive
				// timeouts use it up.
				int mTimeoutMaxRetry      = RETRY_MAX_TIMEOUT;				
				int mWaitTime             = RETRY_WAIT_TIME_NORMAL;
				bool isRetry = true;
				do
				{
					ReportService reportService;
					// reportService is read only when the result code is Success.
					ResultCode retCode = client.GetGenerateReportStatus(runId, out reportService);


					// ServerError ends polling at once; other codes that are neither Success nor
					// timeout just wait one second and poll again.
					switch (retCode)
					{
						case ResultCode.ServerError:
							// エラー：終了
							isRetry = false;
							break;

						case ResultCode.ReportTimeOut:
							// タイムアウト：60秒間をおいてからポーリングを続行。
							// なお、リトライ回数は別途制限している。
							// （＝最大RETRY_MAX_TIMEOUT回タイムアウトしたら終了。）
							// ・＝RETRY_MAX_TIMEOUT * RETRY_WAIT_TIME_AFTER_TIMEOUT = 10 * 60(sec) = 10(分)
							mWaitTime = RETRY_WAIT_TIME_AFTER_TIMEOUT;
							// Example: ten timeouts in a row take this from 10 to 0, and the check
							// below ends polling after the tenth one without a message.
							mTimeoutMaxRetry--;
							break;

						default:
							break;
					}

					// Status is read only on Success; a run state not listed below keeps polling
					// at the normal interval.
					if (retCode == ResultCode.Success && reportService != null)
					{
						switch (reportService.RunStatus)
						{
							case RunStatusCode.Waiting:
							case RunStatusCode.Running:
								mNetWorkErrorMaxRetry = RETRY_MAX_ERROR_REPLY;
								// Progress from the server resets both counters, so a long-running
								// report keeps being polled for as long as it stays Waiting or
								// Running.
								mTimeoutMaxRetry      = RETRY_MAX_TIMEOUT;
								break;

							case RunStatusCode.Completed:
								// The completion text is formatted with the report name and shown
								// only after the loop ends.
								backMessage = string.Format(Resources.Index1930, reportName);
								isRetry = false;
								break;

							case RunStatusCode.ReportRecordNotFound:
							case RunStatusCode.SMProcessError:
								// Both a missing run record and a processing error end polling
								// with the same failure text.
								backMessage = reportName + " : " + Resources.Index714;
								isRetry = false;
								break;

							default:
								break;
						}
					}

					// Decremented on every poll, including the final one; example: 1800 polls that
					// only return non-timeout errors take about 30 minutes at one second each.
					mNetWorkErrorMaxRetry--;
					// Leaving through break skips the wait below and also skips any message, since
					// backMessage is still empty in that case.
					if ((mNetWorkErrorMaxRetry <= 0) || (mTimeoutMaxRetry <= 0))
					{
						// リトライ回数が上限に達したら終了
						break;
					}

					if (isRetry)
					{
						// mWaitTime holds the long wait only when this poll timed out, which is
						// how a timeout is told apart from other polls.
						if (mWaitTime == RETRY_WAIT_TIME_AFTER_TIMEOUT)
						{
							// 次のポーリングを行うまでの待ち時間がRETRY_WAIT_TIME_AFTER_TIMEOUTになるのは、
							// 「タイムアウト(retCode値: ResultCode.ReportTimeOut)」があるときのみ。
						}
						else
						{
							// タイムアウトが無いポーリングでは、タイムアウト回数をリセット
							mTimeoutMaxRetry = RETRY_MAX_TIMEOUT;
						}
						// Blocks only this background thread, not the caller of CreateReport.
						Thread.Sleep(mWaitTime);

						// The wait goes back to the normal one second, so a later timeout has to
						// set the long wait again.
						mWaitTime = RETRY_WAIT_TIME_NORMAL;
					}
				} while (isRetry);
			}

			if (!string.IsNullOrEmpty(backMessage))
			{
				// The message goes to the shared status text under the report-creation task type.
				BindDataManager.Instance.SetStatusText(BindDataManager.TaskType.ReportCreate, backMessage);
			}
		}

		/// <summary>
		/// スケジュールをデータベースに保存
		/// </summary>
		/// <param name="data">ScheduledReportData</param>
		/// <param name="create">true:新規 false:更新</param>
		public bool SetSchedule(ScheduledReportData data, bool create = false)
		{
			// Starts as false, so a missing client or any failed save returns false.
			bool result = false;
			EDAComClient client = EDAComClient.GetInstance();

			if (client != null)
			{
				// 帳票定義をデータベースに保存
				string formatId = SaveReportFormatToDatabase(client, data);
				// An empty ID means the format could not be saved, and nothing further is
				// attempted.
				if (formatId != "")
				{
					data.ReportFormat.ReportFormatId = formatId;

					// スケジュールをデータベースに保存
					string scheduleId = SaveScheduleToDatabase(client, formatId, data);
					// On success both the schedule and the format copy in the caller's data get
					// the new schedule ID.
					if (scheduleId != "")
					{
						data.Schedule.ScheduleId = scheduleId;
						data.ReportFormat.ScheduleId = scheduleId;

						// Only a new schedule is added to the list; an update changes the data
						// object already in it.
						if (create)
						{
							m_ScheduledReportList.Add(data);
						}
						result = true;
					}
					else if (create)
					{
						// Only a newly created format is removed after a failed schedule save; on
						// an update the existing format is kept.
						client.DeleteReportFormat(formatId);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// 帳票スケジュールを削除する
		/// </summary>
		/// <param name="data">帳票スケジュールデータ</param>
		public bool DeleteSchedule(ScheduledReportData data)
		{
			EDAComClient client = EDAComClient.GetInstance();

			if (client != null)
			{
				// The schedule is deleted first and the format second; if the format delete fails,
				// false is returned and the entry stays in the local list.
				if (client.DeleteReportSchedule(data.Schedule.ScheduleId, data.ReportFormat.ReportFormatId))
				{
					if (client.DeleteReportFormat(data.ReportFormat.ReportFormatId))
					{
						// Removal from the list happens only after both server deletions succeed.
						m_ScheduledReportList.Remove(data);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// アーカイブ帳票を削除する
		/// </summary>
		/// <param name="archivedData">削除対象</param>
		/// <returns>true:成功 false:失敗</returns>
		public bool DeleteArchivedReport(ArchivedReportData archivedData)
		{
			EDAComClient client = EDAComClient.GetInstance();

			if (client != null)
			{
				// Only the server copy is deleted; ArchivedReportList is not changed here and
				// shows the removal only after a reload such as UpdateArchivedReportIfChanged.
				if (client.DeleteArchivedReport(archivedData.Id))
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region "private method"

		/// <summary>
		/// 帳票定義をサーバーに送信
		/// </summary>
		/// <param name="client">EDAComClient</param>
		/// <param name="data">帳票登録用データ</param>
		/// <returns></returns>
		string SaveReportFormatToDatabase(EDAComClient client, ScheduledReportData data)
		{
			// レポート定義の新規作成、または更新
			ReportFormat format = data.GetReportFormat();
			// The data object builds the format; a null format returns an empty ID without
			// contacting the server.
			if (format != null)
			{
				// The same call creates or updates the format, and the ID taken from the server's
				// reply is returned.
				ReportFormat resultFormat = client.SetReportFormat(format);
				if (resultFormat != null)
				{
					return resultFormat.FormatId;
				}
			}
			// An empty string marks failure; CreateReport tests it with IsNullOrEmpty and
			// SetSchedule compares it with "".
			return string.Empty;
			
		}

		/// <summary>
		/// スケジュールをサーバーに送信
		/// </summary>
		/// <param name="client">EDAComClient</param>
		/// <param name="formatId">スケジュールを作成するレポートのフォーマットID</param>
		/// <param name="data">帳票登録用データ</param>
		/// <returns></returns>
		string SaveScheduleToDatabase(EDAComClient client, string formatId, ScheduledReportData data)
		{
			//データベースに登録済みのレポートのスケジュールの更新
			// スケジュール新規作成
			Schedule schedule = data.GetSchedule(formatId);
			// A null schedule returns an empty ID without contacting the server.
			if (schedule != null)
			{
				// The ID comes from the schedule the server returns, not from the one sent.
				Schedule resultSchedule = client.SetReportSchedule(schedule);
				if (resultSchedule != null)
				{
					return resultSchedule.ScheduleId;
				}
			}
			return string.Empty;			
		}

		/// <summary>
		/// 機器利用率情報の一覧を更新
		/// </summary>
		/// <param name="list">機器利用率情報一覧</param>
		public void UpdateDeviceUsage(List<CollectingStatus> list)
		{
			// Each result is matched by device ID against the device-usage rows; results for
			// unknown devices are ignored.
			foreach (CollectingStatus data in list)
			{
				foreach (DataAccumulationDeviceData deviceData in m_DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].DeviceList)
				{
					if (deviceData.ID == data.DeviceId)
					{
						// The device-usage list object is the lock, so result updates for the same
						// category do not interleave.
						lock (m_DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].DeviceList)
						{

							// Only a completed collection moves the latest date forward; other
							// statuses change the status code alone.
							if (data.Status == CollectingStatusCode.Completed)
							{
								deviceData.LatestCollectionDate = data.CollectedTime;
								if (m_DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].Loaded)
								{
									// The first date is filled only when the category was loaded
									// from the server and the device still had none, so a server
									// value is never overwritten.
									if (deviceData.FirstCollectionDateString == null)
									{
										deviceData.FirstCollectionDate = data.CollectedTime;
									}
								}
							}

							if (data.Status == CollectingStatusCode.Fail)	// 失敗の場合は、収集失敗(90)のステータスコードを設定する
							{
								deviceData.Status = 90;
								break;
							}

							// break leaves the inner loop, so only the first row with this ID is
							// updated for each result.
							deviceData.Status = (int)data.Status;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// サービス/消耗情報の一覧を更新
		/// </summary>
		/// <param name="list">消耗情報一覧</param>
		public void UpdateSupplyUsage(List<CollectingStatus> list)
		{
			// Same steps as UpdateDeviceUsage, applied to the consumable rows.
			foreach (CollectingStatus data in list)
			{
				foreach (DataAccumulationDeviceData deviceData in m_DataAccumulationList[(int)OffsetAccumulate.INDEX_CONSUMABLE].DeviceList)
				{
					if (deviceData.ID == data.DeviceId)
					{
						lock (m_DataAccumulationList[(int)OffsetAccumulate.INDEX_CONSUMABLE].DeviceList)
						{
							if (data.Status == CollectingStatusCode.Completed)
							{
								deviceData.LatestCollectionDate = data.CollectedTime;

								if (m_DataAccumulationList[(int)OffsetAccumulate.INDEX_CONSUMABLE].Loaded)
								{
									if (deviceData.FirstCollectionDateString == null)
									{
										deviceData.FirstCollectionDate = data.CollectedTime;
									}
								}
							}

							if (data.Status == CollectingStatusCode.Fail)	// 失敗の場合は、収集失敗(90)のステータスコードを設定する
							{
								deviceData.Status = 90;
								break;
							}

							deviceData.Status = (int)data.Status;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// オプション情報の一覧を更新
		/// </summary>
		/// <param name="list">オプション情報一覧</param>
		public void UpdateAccessory(List<CollectingStatus> list)
		{
			// Same steps as UpdateDeviceUsage, applied to the accessory rows.
			foreach (CollectingStatus data in list)
			{
				foreach (DataAccumulationDeviceData deviceData in m_DataAccumulationList[(int)OffsetAccumulate.INDEX_ACCESSORY].DeviceList)
				{
					if (deviceData.ID == data.DeviceId)
					{
						lock (m_DataAccumulationList[(int)OffsetAccumulate.INDEX_ACCESSORY].DeviceList)
						{
							if (data.Status == CollectingStatusCode.Completed)
							{
								deviceData.LatestCollectionDate = data.CollectedTime;

								if (m_DataAccumulationList[(int)OffsetAccumulate.INDEX_ACCESSORY].Loaded)
								{
									if (deviceData.FirstCollectionDateString == null)
									{
										deviceData.FirstCollectionDate = data.CollectedTime;
									}
								}
							}

							if (data.Status == CollectingStatusCode.Fail)	// 失敗の場合は、収集失敗(90)のステータスコードを設定する
							{
								deviceData.Status = 90;
								break;
							}

							deviceData.Status = (int)data.Status;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// ジョブログ情報の一覧を更新
		/// </summary>
		/// <param name="list">ジョブログ情報一覧</param>
		public void UpdateJobLog(List<CollectingStatus> list)
		{
			// Same steps as UpdateDeviceUsage, applied to the job-log rows, including hidden ones.
			foreach (CollectingStatus data in list)
			{
				foreach (DataAccumulationDeviceData deviceData in m_DataAccumulationList[(int)OffsetAccumulate.INDEX_JOBLOG].DeviceList)
				{
					if (deviceData.ID == data.DeviceId)
					{
						lock (m_DataAccumulationList[(int)OffsetAccumulate.INDEX_JOBLOG].DeviceList)
						{
							if (data.Status == CollectingStatusCode.Completed)
							{
								deviceData.LatestCollectionDate = data.CollectedTime;

								if (m_DataAccumulationList[(int)OffsetAccumulate.INDEX_JOBLOG].Loaded)
								{
									if (deviceData.FirstCollectionDateString == null)
									{
										deviceData.FirstCollectionDate = data.CollectedTime;
									}
								}
							}

							if (data.Status == CollectingStatusCode.Fail)	// 失敗の場合は、収集失敗(90)のステータスコードを設定する
							{
								deviceData.Status = 90;
								break;
							}

							deviceData.Status = (int)data.Status;
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// 「今すぐデータ収集」ボタン押下時の状態設定
		/// （機器情報の一覧に「採取中」をセットする）
		/// </summary>
		/// <param name="code">帳票形式</param>
		public void DataAccumulateNow(ReportConditionCode code)
		{
			// Stays null for codes with no case below, such as hourly peak, and then no row is
			// changed.
			DataAccumulationData accumulation = null;

			//---------
			// ジョブログの場合は表示中の機器のみ
			//---------
			if (code == ReportConditionCode.JobLog)
			{
				accumulation = DataAccumulationList[(int)OffsetAccumulate.INDEX_JOBLOG];

				// 画面に表示している機器分ループ
				foreach (DataAccumulationDeviceData data in accumulation.DeviceList)
				{
					// Hidden job-log rows keep their old status text; only visible devices are
					// marked as collecting.
					if (data.IsDisplay)
					{
						// Msg_Collecting="採取中..."
						data.StatusText = Resources.Index1277;
					}
				}
				return;
			}


			//---------
			// 帳票定義コードから対象の累計取得情報を決定
			//---------
			switch (code)
			{
				// For these three categories every row is marked, whether visible or not.
				case ReportConditionCode.DeviceUsageRate:
					accumulation = DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE];
					break;
				case ReportConditionCode.SupplyUsageRate:
					accumulation = DataAccumulationList[(int)OffsetAccumulate.INDEX_CONSUMABLE];
					break;
				case ReportConditionCode.InventoryReport:
					accumulation = DataAccumulationList[(int)OffsetAccumulate.INDEX_ACCESSORY];
					break;
			}

			if (accumulation != null)
			{
				// 対象機器一覧ループ
				foreach (DataAccumulationDeviceData data in accumulation.DeviceList)
				{
					// Msg_Collecting="採取中..."
					data.StatusText = Resources.Index1277;
				}
			}
		}

		/// <summary>
		/// データ累計取得情報のパラメータを更新
		/// </summary>
		public void UpdateDataAcumulationSettings()
		{
			// Switches are copied from the current options, so this must run after the options
			// change for the accumulation view to follow them.
			DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].IsCollect = Option.DeviceDataCollection.CollectDeviceUsage;
			DataAccumulationList[(int)OffsetAccumulate.INDEX_HOURLY].IsCollect = Option.DeviceDataCollection.CollectHourlyPeak;
			DataAccumulationList[(int)OffsetAccumulate.INDEX_CONSUMABLE].IsCollect = Option.DeviceDataCollection.CollectSupplyUsage;
			DataAccumulationList[(int)OffsetAccumulate.INDEX_ACCESSORY].IsCollect = Option.DeviceDataCollection.CollectAccessary;
			DataAccumulationList[(int)OffsetAccumulate.INDEX_JOBLOG].IsCollect = Option.DeviceDataCollection.CollectJobLog;

			// Times are normalised through TimeFormatting here, while the constructor stores the
			// raw option strings; hourly peak keeps "-".
			string deviceUsageTime = TimeFormatting(this.Option.DeviceDataCollection.DeviceUsageCollectTime);
			DataAccumulationList[(int)OffsetAccumulate.INDEX_DEVICE_USAGE].CollectionTime = deviceUsageTime;

			string supplyUsageTime = TimeFormatting(this.Option.DeviceDataCollection.SupplyUsageCollectTime);
			DataAccumulationList[(int)OffsetAccumulate.INDEX_CONSUMABLE].CollectionTime = supplyUsageTime;

			string accessaryTime = TimeFormatting(this.Option.DeviceDataCollection.AccessaryCollectTime);
			DataAccumulationList[(int)OffsetAccumulate.INDEX_ACCESSORY].CollectionTime = accessaryTime;

			string jobLogTime = TimeFormatting(this.Option.DeviceDataCollection.JobLogCollectTime);
			DataAccumulationList[(int)OffsetAccumulate.INDEX_JOBLOG].CollectionTime = jobLogTime;
		}

		private string TimeFormatting(string time)
		{
			TimeSpan t;
			// When parsing fails the result of TryParse is ignored and t is TimeSpan.Zero, so an
			// unreadable value shows as "00:00".
			TimeSpan.TryParse(time, out t);
			// Only hours and minutes are kept; example: "9:05" becomes "09:05" and any seconds are
			// dropped.
			return t.ToString(@"hh\:mm");
		}

		/// <summary>
		/// クライアント終了時にテンポラリフォルダを削除する
		/// </summary>
		public void DeleteTempPdfDirectory()
		{
			// Runs synchronously, so it can block for a few seconds if the folder is locked and
			// retries are needed.
			SafelyDeleteDirectory(m_LatestTmpPdfDirectory);
		}

		/// <summary>
		/// アプリケーション起動時にテンポラリフォルダを全て削除する
		/// </summary>
		public void DeleteAllTempPdfDirectory()
		{
			// Uses the same base folder as TmpDirectoryFullPath, so the search finds the folders
			// that property named.
			string directory = GetReportTmpDirectory();

			if (string.IsNullOrEmpty(directory))
			{
				return;
			}

			try
			{
				string productVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;

				// Only directories whose names begin with "ElnoVan_<current ProductVersion>" are
				// matched. Folders left by another product version stay. This pattern must keep
				// matching the names built in TmpDirectoryFullPath.
				string searchPattern = string.Format("{0}_{1}*", m_TmpFileNamePart, productVersion);

				// GetDirectories throws if the base folder does not exist; the empty catch below
				// makes that a no-op.
				string[] directories = Directory.GetDirectories(directory, searchPattern);

				foreach (string directoryPath in directories)
				{
					// Each folder gets its own retries; a folder that still fails is left in place
					// and the loop moves on.
					SafelyDeleteDirectory(directoryPath);
				}
			}
			catch { }
		}

		/// <summary>
		/// 機器が所属しているグループのパスを取得する。
		/// </summary>
		/// <param name="deviceid">機器ID</param>
		/// <returns>機器が所属しているグループのパスを取得する。</returns>
		private string GetGroupsInclueDevice(string deviceid)
		{
			string path = string.Empty;
			bool colonFlag = true;
			// Filled by SearchChildGroupList with groups under GroupTree[1] whose member list
			// contains the device.
			ObservableCollection<DeviceGroup> selectableDeviceGroupList = new ObservableCollection<DeviceGroup>();
			BindDataManager.Instance.GroupTree[1].SearchChildGroupList(selectableDeviceGroupList,
				null,
				group =>
				{
					return group.GroupMemberList.Contains(deviceid);
				}
			);

			foreach (DeviceGroup group in selectableDeviceGroupList)
			{
				// A separator is written before every path except the first; example: groups "A"
				// and "B" give "A;B".
				if (!colonFlag)
				{
					path += ";";
				}
				path += group.Path;
				colonFlag = false;
			}

			return path;
		}

		/// <summary>
		/// サーバーから帳票スケジュールを取得
		/// </summary>
		public void LoadReportScheduleFromDatabase()
		{
			// Fetches the current schedule for every listed report by its format and schedule IDs.
			ElnoVan.Common.EDAComClient client = ElnoVan.Common.EDAComClient.GetInstance();

			foreach (ScheduledReportData data in ScheduledReportList)
			{
				Schedule schedule = client.GetReportSchedule(data.ReportFormat.ReportFormatId, data.ReportFormat.ScheduleId);
				if (Argument.IsNotNull(schedule))
				{
					// The schedule object is replaced only when the server returns one; otherwise
					// the old schedule data stays.
					data.Schedule = new ScheduleData(schedule);
				}
			}			
		}

		/// <summary>
		/// スケジュール設定帳票情報を作成する
		/// </summary>
		/// <param name="format">帳票定義情報</param>
		/// <param name="schedule">帳票スケジュール</param>
		/// <returns></returns>
		private void SetScheduledReport(ReportFormat format, Schedule schedule)
		{
			try
			{
				// Any exception while building the entry is swallowed, so one unreadable format is
				// skipped and loading continues.
				ScheduledReportData data = new ScheduledReportData(format, schedule);
				ScheduledReportList.Add(data);
			}
			catch { }			
		}

		/// <summary>
		/// アーカイブ帳票情報を作成する
		/// </summary>
		/// <param name="report">帳票アーカイブ情報</param>
		/// <returns></returns>
		private void SetArchivedReport(ReportArchive report)
		{
			try
			{
				// Copies five archive fields; an exception here skips this archive without
				// stopping the loader.
				ArchivedReportData data = new ArchivedReportData
				{
					Id = report.ArchiveId,
					Name = report.ReportName,
					CreationDay = report.CreateDate,
					FileName = report.FileName,
					HasArchive = report.HasArchive,
				};

				ArchivedReportList.Add(data);
			}
			catch { }
		}

		/// <summary>
		/// ディレクトリを削除
		/// </summary>
		/// <param name="directoryPath">削除対象ディレクトリPath</param>
		/// <returns>true:成功 false:失敗</returns>
		private bool SafelyDeleteDirectory(string directoryPath)
		{
			bool ret = true;
			// At most three attempts, with one second of sleep before each retry, so a locked
			// folder costs about two seconds before giving up.
			int retryMax = 3;
			for (int i = 0; i < retryMax; i++)
			{
				// No sleep before the first attempt, since ret starts as true.
				if (!ret)
				{
					Thread.Sleep(RETRY_WAIT_TIME_NORMAL);
				}

				try
				{
					// An empty path or a folder that is already gone counts as success, so callers
					// need not check first.
					if (string.IsNullOrEmpty(directoryPath))
					{
						ret = true;
					}
					else if (!Directory.Exists(directoryPath))
					{
						ret = true;
					}
					else
					{
						// Deletes recursively, including every file inside the folder.
						Directory.Delete(directoryPath, true);
						ret = true;
					}
				}
				catch
				{
					// Any exception, such as a file still held open, marks the attempt as failed
					// and leads to a retry.
					ret = false;
				}

				if (ret)
				{
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// テンポラリフォルダのパスを取得する
		/// </summary>
		/// <returns></returns>
		private string GetReportTmpDirectory()
		{
			// The machine-level TEMP is used, not the per-user one, so every user's client uses
			// the same base folder. If it is not set, the fallback is
			// CommonApplicationData\MIVOLIX.
			string path = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.Machine);

			// The fallback is used only when the machine TEMP variable is unset or empty.
			if (string.IsNullOrEmpty(path))
			{
				path = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MIVOLIX");
			}
			return path;
		}

		/// <summary>
		/// 繰り返しがある帳票の1部数ぶんのページ数を計算
		/// </summary>
		/// <param name="reportParam">期間指定情報</param>
		/// <returns></returns>
		private int CaluculateRepeatCount(DataRangeData reportParam)
		{
			int repeatInterval = 0;

			// Picks the day length of one report interval; example: weekly gives 7.
			switch ((DataRangeData.ReportIntervalIndex)reportParam.IntervalIndex)
			{
				case DataRangeData.ReportIntervalIndex.IndexReportIntervalPerDay:
					repeatInterval = Day;
					break;

				case DataRangeData.ReportIntervalIndex.IndexReportIntervalPerWeek:
					repeatInterval = DaysInWeek;
					break;

				case DataRangeData.ReportIntervalIndex.IndexReportIntervalPer2Week:
					repeatInterval = DaysIn2Week;
					break;

				case DataRangeData.ReportIntervalIndex.IndexReportIntervalPerMonth:
					repeatInterval = DaysInMonth;
					break;

				case DataRangeData.ReportIntervalIndex.IndexReportIntervalPerQuarter:
					repeatInterval = DaysInQuarter;
					break;

				case DataRangeData.ReportIntervalIndex.IndexReportIntervalPerYear:
					repeatInterval = DaysInYear;
					break;

				default:
					break;
			}

			int range = 0;

			// Picks the day length of one period unit; the period covered is PreviousValue of
			// these units.
			switch ((DataRangeData.ScheduleDateRangeUnit)reportParam.PreviousType)
			{
				case DataRangeData.ScheduleDateRangeUnit.UnitDay:
					range = Day;
					break;

				case DataRangeData.ScheduleDateRangeUnit.UnitWeek:
					range = DaysInWeek;
					break;

				case DataRangeData.ScheduleDateRangeUnit.UnitMonth:
					range = DaysInMonth;
					break;

				case DataRangeData.ScheduleDateRangeUnit.UnitYear:
					range = DaysInYear;
					break;

				default:
					break;
			}

			// Example: 2 months give 2 × 31 = 62 days.
			int calcDays = reportParam.PreviousValue * range;

			// Rounds up; example: 62 days with a weekly interval give 62 / 7 = 8 with remainder 6,
			// so 9 repeats.
			return (calcDays / repeatInterval) + ((calcDays % repeatInterval == 0) ? 0 : Day);
		}

		/// <summary>
		/// 繰り返しがある帳票の1部数ぶんのページ数を計算(hour)
		/// </summary>
		/// <param name="reportParam">期間指定情報</param>
		/// <returns></returns>
		private int CaluculateRepeatCountForHour(DataRangeData reportParam)
		{
			int repeatTime = 0;

			// A whole-day report spans 24 hours; otherwise the span is ToTime minus FromTime.
			if (reportParam.IsWholeDay)
			{
				repeatTime = HoursInDay;
			}
			else
			{
				repeatTime = reportParam.ToTime - reportParam.FromTime;
				if (repeatTime < 0)
				{
					// A span crossing midnight is wrapped; example: from 22 to 6 gives -16 + 24 =
					// 8 hours.
					repeatTime += HoursInDay;
				}
			}

			int range = 0;

			switch ((DataRangeData.ScheduleDateRangeUnit)reportParam.PreviousType)
			{
				case DataRangeData.ScheduleDateRangeUnit.UnitDay:
					range = Day;
					break;

				case DataRangeData.ScheduleDateRangeUnit.UnitWeek:
					range = DaysInWeek;
					break;

				case DataRangeData.ScheduleDateRangeUnit.UnitMonth:
					range = DaysInMonth;
					break;

				case DataRangeData.ScheduleDateRangeUnit.UnitYear:
					range = DaysInYear;
					break;

				default:
					break;
			}

			// Example: 1 week of whole days gives 1 × 7 × 24 = 168 repeats, one per hour.
			return reportParam.PreviousValue * range * repeatTime;
		}

		/// <summary>
		/// 機器利用率帳票仕様書に記載の数式に従ってPDFファイルサイズを計算
		/// </summary>
		/// <param name="reportFormat">帳票定義情報</param>
		/// <param name="scheduleData">スケジュール情報</param>
		/// <returns></returns>
		public long CaluculateDeviceUsageSize(ReportFormatData reportFormat, ScheduleData scheduleData)
		{
			// Estimated size grows with group count, devices per group, column counts and the
			// repeat count from CaluculateRepeatCount.
			long countGroup = scheduleData.Groups.Count;				// グループ数
			long countTotalDeviceUsage = 0;								// 出力対象機器総数(重複する機器あり)
			long repeatCount = CaluculateRepeatCount(scheduleData.DataRange);	// repeat回数
			List<int> deviceCountList = new List<int>(scheduleData.DeviceCountInGroup.Values);

			long columnCountDeviceInfo = 0;								// 機器情報項目数
			long columnCountDeviceUsage = 0;							// 機器利用率項目数

			const long ROW_HEIGHT = 30;
			const long LINE_HEIGHT_DEVICE_USAGE = 19;
			const long LINE_HEIGHT_DEVICE_INFO = 25;
			const long GROUP_BLOCK_DEVICE_HEIGHT = 9;
			const long GROUP_BLOCK_MARGIN = 10;

			const long FIRST_BLOCK_STATIC_SIZE = 6517;

			foreach (int device in deviceCountList)
			{
				// 重複含む機器数
				countTotalDeviceUsage += (device == 0) ? 1 : device;
			}

			// One is added for the group column that each row carries besides the selected device
			// information items.
			columnCountDeviceInfo = reportFormat.DeviceInformation.Count + 1;// グループ列も含む
			columnCountDeviceUsage = reportFormat.DataColumns.Count;

			// The constants are fixed per-part amounts added up by the formula; nothing here
			// measures a real PDF.
			long sizeTotalItemName = ROW_HEIGHT * (columnCountDeviceInfo + columnCountDeviceUsage) * countGroup;
			long sizeTotalDevice = LINE_HEIGHT_DEVICE_USAGE * columnCountDeviceInfo * countTotalDeviceUsage * repeatCount;
			long sizeTotalUsage = LINE_HEIGHT_DEVICE_INFO * columnCountDeviceUsage * countTotalDeviceUsage * repeatCount;
			// The three block terms share one block size, scaled by the repeat count, by the group
			// count and by one.
			long sizeGroupBlock = (GROUP_BLOCK_DEVICE_HEIGHT * columnCountDeviceInfo + LINE_HEIGHT_DEVICE_INFO * columnCountDeviceUsage + GROUP_BLOCK_MARGIN) * repeatCount;
			long sizeGroupBlockAdd = (GROUP_BLOCK_DEVICE_HEIGHT * columnCountDeviceInfo + LINE_HEIGHT_DEVICE_INFO * columnCountDeviceUsage + GROUP_BLOCK_MARGIN) * countGroup;
			long sizeGroupBlockLastAdd = (GROUP_BLOCK_DEVICE_HEIGHT * columnCountDeviceInfo + LINE_HEIGHT_DEVICE_INFO * columnCountDeviceUsage + GROUP_BLOCK_MARGIN);

			// Example: 1 group with 0 devices, 2 info items, 4 data columns and 1 repeat give 6517
			// + 210 + 57 + 100 + 137 + 137 + 137 = 7295.
			return FIRST_BLOCK_STATIC_SIZE 
				+ sizeTotalItemName 
				+ sizeTotalDevice 
				+ sizeTotalUsage 
				+ sizeGroupBlock 
				+ sizeGroupBlockAdd 
				+ sizeGroupBlockLastAdd;
		}

		/// <summary>
		/// 時間別機器利用率帳票仕様書に記載の数式に従ってPDFファイルサイズを計算
		/// </summary>
		/// <param name="reportFormat">帳票定義情報</param>
		/// <param name="scheduleData">スケジュール情報</param>
		/// <returns></returns>
		public long CaluculateEvery1hDeviceUsageSize(ReportFormatData reportFormat, ScheduleData scheduleData)
		{
			long countGroup = scheduleData.Groups.Count;                                 // グループ数
			long countTotalDeviceUsage = 0;                              // 出力対象機器総数(重複する機器あり)
			List<int> deviceCountList = new List<int>(scheduleData.DeviceCountInGroup.Values);
			long columnCountDeviceInfo = 0;                              // 機器情報項目数
			long columnCountDeviceUsage = 0;                             // 機器利用率項目数
			// The period value is used here directly as a block count, not converted to days or
			// hours.
			long countHour = scheduleData.DataRange.PreviousValue;      // 対象日数
			// Repeats come from the hourly formula, so one row set per covered hour enters the
			// device and usage terms.
			long repeatCount = CaluculateRepeatCountForHour(scheduleData.DataRange); // repeat回数

			const long ROW_HEIGHT = 30;
			const long LINE_HEIGHT_DEVICE_USAGE = 19;
			const long LINE_HEIGHT_DEVICE_INFO = 25;
			const long GROUP_BLOCK_DEVICE_HEIGHT = 9;
			const long GROUP_BLOCK_MARGIN = 10;

			// Same formula as CaluculateDeviceUsageSize with a different base amount.
			const long FIRST_BLOCK_STATIC_SIZE = 6422;

			foreach (int device in deviceCountList)
			{
				// 重複含む機器数
				countTotalDeviceUsage += (device == 0) ? 1 : device;
			}

			columnCountDeviceInfo = reportFormat.DeviceInformation.Count + 1;// グループ列も含む
			columnCountDeviceUsage = reportFormat.DataColumns.Count;

			long sizeTotalItemName = ROW_HEIGHT * (columnCountDeviceInfo + columnCountDeviceUsage) * countGroup;
			long sizeTotalDevice = LINE_HEIGHT_DEVICE_USAGE * columnCountDeviceInfo * countTotalDeviceUsage * repeatCount;
			long sizeTotalUsage = LINE_HEIGHT_DEVICE_INFO * columnCountDeviceUsage * countTotalDeviceUsage * repeatCount;
			// Unlike the daily version, the first block term is scaled by the period value instead
			// of the repeat count.
			long sizeGroupBlock = (GROUP_BLOCK_DEVICE_HEIGHT * columnCountDeviceInfo + LINE_HEIGHT_DEVICE_INFO * columnCountDeviceUsage + GROUP_BLOCK_MARGIN) * countHour;
			long sizeGroupBlockAdd = (GROUP_BLOCK_DEVICE_HEIGHT * columnCountDeviceInfo + LINE_HEIGHT_DEVICE_INFO * columnCountDeviceUsage + GROUP_BLOCK_MARGIN) * countGroup;
			long sizeGroupBlockLastAdd = (GROUP_BLOCK_DEVICE_HEIGHT * columnCountDeviceInfo + LINE_HEIGHT_DEVICE_INFO * columnCountDeviceUsage + GROUP_BLOCK_MARGIN);

			return FIRST_BLOCK_STATIC_SIZE 
				+ sizeTotalItemName
				+ sizeTotalDevice
				+ sizeTotalUsage
				+ sizeGroupBlock
				+ sizeGroupBlockAdd
				+ sizeGroupBlockLastAdd;
		}

		/// <summary>
		/// 消耗品帳票仕様書に記載の数式に従ってPDFファイルサイズを計算
		/// </summary>
		/// <param name="reportFormat">帳票定義情報</param>
		/// <param name="scheduleData">スケジュール情報</param>
		/// <returns></returns>
		public long CaluculateSupplyUsageSize(ReportFormatData reportFormat, ScheduleData scheduleData)
		{
			long countGroup = scheduleData.Groups.Count;						// グループ数
			long countTotalDeviceUsage = 0;									// 出力対象機器総数(重複する機器あり)
			List<int> deviceCountList = new List<int>(scheduleData.DeviceCountInGroup.Values);

			long columnCountDeviceInfo = 0;									// 機器情報項目数
			long columnCountDeviceUsage = 0;									// 機器利用率項目数
			long repeatCount = CaluculateRepeatCount(scheduleData.DataRange);// repeat回数

			const long ROW_HEIGHT = 30;
			const long USAGE_NAME_HEIGHT = 68;
			const long LINE_HEIGHT = 100;
			const long CHAR_HEIGHT_DEVICE_INFO = 9;
			const long DEVICE_CELL_PADDING = 19;

			// The base amount for this report is far larger than for the other report kinds.
			const long FIRST_BLOCK_STATIC_SIZE = 80324;

			foreach (int device in deviceCountList)
			{
				// 重複含む機器数
				countTotalDeviceUsage += (device == 0) ? 1 : device;
			}

			columnCountDeviceInfo = reportFormat.DeviceInformation.Count + 1;// グループ列も含む
			columnCountDeviceUsage = reportFormat.DataColumns.Count;

			// Header cells for device items and for usage columns use different heights and are
			// counted per group.
			long sizeTotalItemName = ROW_HEIGHT * columnCountDeviceInfo * countGroup;
			long sizeTotalUsageName = USAGE_NAME_HEIGHT * columnCountDeviceUsage * countGroup;
			long sizeTotalDevice = DEVICE_CELL_PADDING * columnCountDeviceInfo * countTotalDeviceUsage * repeatCount;
			long sizeTotalUsage = LINE_HEIGHT * columnCountDeviceUsage * countTotalDeviceUsage * repeatCount;
			// One extra strip per repeat, sized by the total column count.
			long sizeRepeatGroup = (columnCountDeviceInfo + columnCountDeviceUsage) * CHAR_HEIGHT_DEVICE_INFO * repeatCount;

			return FIRST_BLOCK_STATIC_SIZE
				+ sizeTotalItemName
				+ sizeTotalUsageName
				+ sizeTotalDevice
				+ sizeTotalUsage
				+ sizeRepeatGroup;
		}

		/// <summary>
		/// 付属品情報帳票仕様書に記載の数式に従ってPDFファイルサイズを計算
		/// </summary>
		/// <param name="reportFormat">帳票定義情報</param>
		/// <param name="scheduleData">スケジュール情報</param>
		/// <returns></returns>
		public long CaluculateAccessorySize(ReportFormatData reportFormat, ScheduleData scheduleData)
		{
			// The group count is read and discarded; groups affect this estimate only through the
			// device counts below.
			_ = scheduleData.Groups.Count; // グループ数
			long countTotalDeviceUsage = 0;			// 出力対象機器総数(重複する機器あり)
			List<int> deviceCountList = new List<int>(scheduleData.DeviceCountInGroup.Values);
			long columnCountDeviceInfo = 0;			// 機器情報項目数
			long columnCountDeviceUsage = 0;			// 機器利用率項目数


			// No column is added for the group here, and no repeat count is used, so the estimate
			// depends only on columns and devices.
			columnCountDeviceInfo = reportFormat.DeviceInformation.Count;
			columnCountDeviceUsage = reportFormat.DataColumns.Count;
			const long CELL_BIGGER_HEIGHT = 32;
			const long CELL_SMALLER_HEIGHT = 30;

			const long FIRST_BLOCK_STATIC_SIZE = 6516;

			foreach (int device in deviceCountList)
			{
				// 重複含む機器数
				countTotalDeviceUsage += (device == 0) ? 1 : device;
			}

			// Example: 2 devices, 3 info items and 2 data columns give (32 × 3 + 30 × 2) × 2 =
			// 312.
			long deviceSize = (CELL_BIGGER_HEIGHT * columnCountDeviceInfo + CELL_SMALLER_HEIGHT * columnCountDeviceUsage) * countTotalDeviceUsage;
			long groupKomokuSize = 200 * countTotalDeviceUsage;
			long groupKomokuNandomoSize = 600 * countTotalDeviceUsage;

			// Continuing the example: 6516 + 312 + 400 + 1200 = 8428.
			return FIRST_BLOCK_STATIC_SIZE + deviceSize + groupKomokuSize + groupKomokuNandomoSize;
		}

		#endregion
	}
}
