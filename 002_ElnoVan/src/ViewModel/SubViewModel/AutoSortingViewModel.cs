/*
 * Lets the user edit the auto-sorting conditions of one device group on a working copy, then
 * writes them back into the shared option settings. The constructor copies the group's stored
 * conditions into CopyAutoSortingList, and the list commands reorder or remove entries there. The
 * launch and edit commands open a condition window bound to this same object and preset its
 * selection properties. AddAutoSortingCondition then reads those properties back, either appending
 * a new entry or overwriting the entry being edited, through m_NewAutoSorting.
 * CommitAutoSortingCondition merges the copy with the other groups' conditions and sends the
 * settings through the communication client when one is available.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel.BindData;
using ElnoVan.View;
using System;
using Mivolix.DeviceAdmin.Agent.Core;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Input;

namespace ElnoVan.ViewModel.SubViewModel {
	public class AutoSortingViewModel : ViewModelBase {
		/// <summary>
		/// Used as the Owner of every condition window opened by the launch and edit commands.
		/// </summary>
		public GroupCreationWindow View { get; set; }
		
		/// <summary>
		/// Raised by the add command only after a condition has been stored, with this view model
		/// as sender; a failed IP check does not raise it.
		/// </summary>
		public event EventHandler<EventArgs> CloseView;
		
		/// <summary>
		/// Raised with the moved or newly added AutoSortingGroup as sender, not with this view
		/// model.
		/// </summary>
		public event EventHandler<EventArgs> BringItemIntoView;

		/// <summary>
		/// The sender is the string "Group", the string "Connection" or null, chosen by the
		/// SelectedDeviceInfo setter from the selected target.
		/// </summary>
		public event EventHandler<EventArgs> ChangeAutoFilterValueVisivility;
		
		/// <summary>
		/// Source of the display strings that ConnectionMethodList returns.
		/// </summary>
		DeviceConnectionMethod connection = new DeviceConnectionMethod();

		/// <summary>
		/// createComboBoxItemList must run first: ipConditionList is null until it does, so the
		/// next line would bind an empty condition list.
		/// </summary>
		public AutoSortingViewModel(DeviceGroup targetGroup) {
			createComboBoxItemList();
			AutoSortingConditionComboBoxItemList = ipConditionList;
			m_OptionSettingData = OptionSettings.GetInstance();
			CopyAutoSortingList = new ObservableCollection<AutoSortingGroup>();

			// When the group is null or no conditions are stored, the copy stays empty and
			// auto-sorting is off, even if the group's AutoFlag is true.
			if (targetGroup != null && m_OptionSettingData.AutoSortingCondition.Length != 0) {
				IsUseAutoSorting = targetGroup.AutoFlag;
				foreach (AutoSortingGroup item in m_OptionSettingData.AutoSortingCondition) {
					if (item.GroupID == targetGroup.GroupID) {
						// Copies field by field, so edits touch only the copy until commit;
						// GroupID is left unset here and stamped in CommitAutoSortingCondition.
						AutoSortingGroup autoSorting = new AutoSortingGroup();
						autoSorting.TargetItem = item.TargetItem;
						autoSorting.Condition = item.Condition;
						autoSorting.Value = item.Value;
						autoSorting.AndOr = item.AndOr;
						CopyAutoSortingList.Add(autoSorting);
					}
				}
			}
			else {
				IsUseAutoSorting = false;
			}
		}

		public bool IsUseAutoSorting {
			get { return isUseAutoSorting; }
			set {
				isUseAutoSorting = value;
				RaisePropertyChanged("IsUseAutoSorting");
			}
		}

		public ObservableCollection<AutoSortingGroup> CopyAutoSortingList { get; set; }
		public string Value {
			get { return valueText; }
			set {
				valueText = value;
				RaisePropertyChanged("Value");
			}
		}
		/// <summary>
		/// A NULL value is ignored and the previous choice kept, so casting a stored AndOr that
		/// maps to NULL during an edit leaves AndOr unchanged.
		/// </summary>
		public OperationType AndOr {
			get { return type; }
			set {
				if (value != OperationType.NULL) {
					type = value;
					RaisePropertyChanged("AndOr");
				}
			}
		}

		public AutoSortingDeviceInfoComboBoxItem SelectedDeviceInfo {
			get { return selectedDeviceInfo; }
			set {
				selectedDeviceInfo = value;
				RaisePropertyChanged("SelectedDeviceInfo");
				// Picks the condition list that matches the target: GROUP gives group membership,
				// CONNECTION gives equal or not equal, IPADDRESS gives comparisons, and every
				// other target gets the text conditions.
				if (selectedDeviceInfo != null && selectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.GROUP) {
					ChangeAutoFilterValueVisivility(("Group"), EventArgs.Empty);
					AutoSortingConditionComboBoxItemList = groupConditionList;
				}
				else if (selectedDeviceInfo != null && selectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.CONNECTION) {
					ChangeAutoFilterValueVisivility(("Connection"), EventArgs.Empty);
					AutoSortingConditionComboBoxItemList = connectionConditionList;
				}
				else {
					ChangeAutoFilterValueVisivility(null, EventArgs.Empty);
					if (selectedDeviceInfo != null && selectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.IPADDRESS) {
						AutoSortingConditionComboBoxItemList = ipConditionList;
					}
					else {
						AutoSortingConditionComboBoxItemList = otherConditionList;
					}
				}
			}
		}

		public AutoSortingConditionComboBoxItem SelectedSortingCondition {
			get { return selectedSortingCondition; }
			set {
				selectedSortingCondition = value;
				RaisePropertyChanged("SelectedSortingCondition");
			}
		}

		public ObservableCollection<AutoSortingDeviceInfoComboBoxItem> AutoSortingDeviceInfoComboBoxItemList {
			get { return deviceList; }
		}

		/// <summary>
		/// The reference check stops a notification when the same list is assigned again, for
		/// example when one IP target is replaced by another.
		/// </summary>
		public ObservableCollection<AutoSortingConditionComboBoxItem> AutoSortingConditionComboBoxItemList {
			get { return currentConditionList; }
			set {
				if (currentConditionList != value) {
					currentConditionList = value;
					RaisePropertyChanged("AutoSortingConditionComboBoxItemList");
				}
			}
		}

		/// <summary>
		/// A new collection is built on every read, holding groups found under GroupTree[1] that
		/// pass the predicate AutoFlag == false, so groups that sort themselves automatically are
		/// not offered.
		/// </summary>
		public ObservableCollection<DeviceGroup> AutoSortingDeviceGroupItemList {
			get {
				userGroupList = new ObservableCollection<DeviceGroup>();
				BindDataManager.Instance.GroupTree[1].SearchChildGroupList(userGroupList, null, delegate (DeviceGroup group) { return !(group.AutoFlag); });
				return userGroupList;
			}
		}

		/// <summary>
		/// Returns the dictionary's values in its enumeration order; SelectedConnectionMethod holds
		/// one of these strings.
		/// </summary>
		public List<string> ConnectionMethodList {
			get { return connection.GetDict.Values.ToList(); }
		}

		public DeviceGroup SelectedGroupItem {
			get { return selectedGroupItem; }
			set {
				selectedGroupItem = value;
				RaisePropertyChanged("SelectedGroupItem");
			}
		}
		public string SelectedConnectionMethod {
			get { return selectedConnectionMethod; }
			set {
				selectedConnectionMethod = value;
				RaisePropertyChanged("SelectedConnectionMethod");
			}
		}

		/// <summary>
		/// CONNECTION and the other targets get their own list instances, even though several items
		/// share the same enum values and resource texts with the IP list.
		/// </summary>
		private void createComboBoxItemList() {
			deviceList = new ObservableCollection<AutoSortingDeviceInfoComboBoxItem>();
			deviceList.Add(new AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo.MANUFACTURER, Properties.Resources.Index745));
			deviceList.Add(new AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo.MODEL, Properties.Resources.Index746));
			deviceList.Add(new AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo.IPADDRESS, Properties.Resources.Index743));
			deviceList.Add(new AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo.CONNECTION, Properties.Resources.Index1921));
			deviceList.Add(new AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo.DEPARTMENT, Properties.Resources.Index753));
			deviceList.Add(new AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo.LOCATION, Properties.Resources.Index754));
			deviceList.Add(new AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo.REMARK, Properties.Resources.Index755));
			deviceList.Add(new AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo.REMARK2, Properties.Resources.Index1961));
			deviceList.Add(new AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo.GROUP, Properties.Resources.Index45));

			ipConditionList = new ObservableCollection<AutoSortingConditionComboBoxItem>();
			ipConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.EQAULORMORE, Properties.Resources.Index644));
			ipConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.EQAULORLESS, Properties.Resources.Index645));
			ipConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.MORE, Properties.Resources.Index646));
			ipConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.LESS, Properties.Resources.Index647));
			ipConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.EQUAL, Properties.Resources.Index638));
			ipConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.NOTEQUAL, Properties.Resources.Index639));
			ipConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.START, Properties.Resources.Index642));

			groupConditionList = new ObservableCollection<AutoSortingConditionComboBoxItem>();
			groupConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.GROUP, Properties.Resources.Index1590));
			groupConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.NOTGROUP, Properties.Resources.Index1591));

			connectionConditionList = new ObservableCollection<AutoSortingConditionComboBoxItem>();
			connectionConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.EQUAL, Properties.Resources.Index638));
			connectionConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.NOTEQUAL, Properties.Resources.Index639));

			otherConditionList = new ObservableCollection<AutoSortingConditionComboBoxItem>();
			otherConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.EQUAL, Properties.Resources.Index638));
			otherConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.NOTEQUAL, Properties.Resources.Index639));
			otherConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.INCLUDE, Properties.Resources.Index640));
			otherConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.NOTINCLUDE, Properties.Resources.Index641));
			otherConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.START, Properties.Resources.Index642));
			otherConditionList.Add(new AutoSortingConditionComboBoxItem(SortingCondition.END, Properties.Resources.Index643));
		}

		/// <summary>
		/// Read only by the edit command to decide IsFirstCondition; no code in this class writes
		/// it.
		/// </summary>
		public int SelectedAutoSortIndex { get; set; }
		/// <summary>
		/// False for the first condition (an empty list when adding, index 0 when editing) and true
		/// otherwise.
		/// </summary>
		public bool IsFirstCondition {
			get { return isFirstCondition; }
			set {
				isFirstCondition = value;
				RaisePropertyChanged("IsFirstCondition");
			}
		}

		/// <summary>
		/// Created lazily and cached. Once the copy holds MaxAutoSortingCount entries, a message is
		/// shown instead of the window.
		/// </summary>
		public ICommand LaunchAutoSortingConditionWindow {
			get {
				if (launchAutoSortingConditionWindow == null) {
					return launchAutoSortingConditionWindow = new RelayCommand(delegate(object parameter) {
						if (CopyAutoSortingList.Count < MaxAutoSortingCount) {
							if (CopyAutoSortingList.Count == 0) {
								IsFirstCondition = false;
							}
							else {
								IsFirstCondition = true;
							}
							var addAutoSorting = new View.AutoSortingConditionWindow {
								Owner = this.View,
								DataContext = this
							};
							// Null puts AddAutoSortingCondition into add mode.
							m_NewAutoSorting = null;
							// Selecting the IP target through the setter first swaps in
							// ipConditionList, so the next line picks an item from the list the
							// window actually shows.
							foreach (AutoSortingDeviceInfoComboBoxItem item in AutoSortingDeviceInfoComboBoxItemList) {
								if (item.DeviceInfoIndex == SortingTargetDeviceInfo.IPADDRESS) {
									SelectedDeviceInfo = item;
									break;
								}
							}
							SelectedSortingCondition = ipConditionList[0];
							AndOr = OperationType.AND;
							Value = "";
							SelectedGroupItem = null;
							// Blocks until the window closes; the add command closes it through
							// CloseView.
							addAutoSorting.ShowDialog();
						}
						else {
							MessageBox.Show(Properties.Resources.Index1363, BindDataManager.Instance.ApplicationTitle);
						}
					});
				}
				else {
					return launchAutoSortingConditionWindow;
				}
			}
		}

		public ICommand EditAutoSortingCondition {
			get {
				if (editAutoSortingCondition == null) {
					// Loads the clicked entry into the selection properties so the shared window
					// shows its current values.
					return editAutoSortingCondition = new RelayCommand<AutoSortingGroup>(delegate(AutoSortingGroup auto) {
						if (SelectedAutoSortIndex == 0) {
							IsFirstCondition = false;
						}
						else {
							IsFirstCondition = true;
						}
						var addAutoSorting = new View.AutoSortingConditionWindow {
							Owner = this.View,
							DataContext = this
						};
						// Keeps a reference to the list item itself, so the add command edits it
						// in place and no Add or Remove is needed.
						m_NewAutoSorting = auto;
						// The target must be set before the condition search below, because its
						// setter replaces AutoSortingConditionComboBoxItemList.
						foreach (AutoSortingDeviceInfoComboBoxItem item in AutoSortingDeviceInfoComboBoxItemList) {
							if (item.DeviceInfoIndex == (SortingTargetDeviceInfo)auto.TargetItem) {
								SelectedDeviceInfo = item;
								break;
							}
						}
						foreach (AutoSortingConditionComboBoxItem item in AutoSortingConditionComboBoxItemList) {
							if (item.ConditionIndex == (SortingCondition)auto.Condition) {
								SelectedSortingCondition = item;
								break;
							}
						}
						AndOr = (OperationType)auto.AndOr;
						// Value holds a group ID for GROUP targets and a numeric connection code
						// as a string for CONNECTION targets. The code is turned back into its
						// display text so it can be matched against ConnectionMethodList.
						if (auto.TargetItem == (int)SortingTargetDeviceInfo.GROUP) {
							foreach (DeviceGroup group in AutoSortingDeviceGroupItemList) {
								if (group.GroupID == auto.Value) {
									SelectedGroupItem = group;
									break;
								}
							}
						}
						else if(auto.TargetItem == (int)SortingTargetDeviceInfo.CONNECTION) {
							SelectedConnectionMethod = new DeviceConnectionMethodTextConverter().Convert(auto.Value, typeof(string), null, CultureInfo.CurrentCulture) as string;
						}
						else {
							Value = auto.Value;
						}
						addAutoSorting.ShowDialog();
					},
					delegate(AutoSortingGroup auto) {
						// Edit and delete are disabled when nothing is selected or the copy is
						// empty.
						if (CopyAutoSortingList.Count == 0 || auto == null) {
							return false;
						}
						return true;
					});
				}
				else {
					return editAutoSortingCondition;
				}
			}
		}

		public ICommand DeleteAutoSortingCondition {
			get {
				if (deleteAutoSortingCondition == null) {
					return deleteAutoSortingCondition = new RelayCommand<AutoSortingGroup>(delegate(AutoSortingGroup auto) {
						// The entry is removed from the copy only; the stored settings change at
						// commit.
						if (MessageBox.Show(Properties.Resources.Index1362, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel) == MessageBoxResult.OK) {
							CopyAutoSortingList.Remove(auto);
						}
					},
					delegate(AutoSortingGroup auto) {
						if (CopyAutoSortingList.Count == 0 || auto == null) {
							return false;
						}
						return true;
					});
				}
				else {
					return deleteAutoSortingCondition;
				}
			}
		}

		public ICommand UpAutoSortingOrder {
			get {
				if (upAutoSortingOrder == null) {
					return upAutoSortingOrder = new RelayCommand<AutoSortingGroup>(delegate(AutoSortingGroup auto) {
						// With three entries, moving the entry at index 2 places it at index 1;
						// the can-execute check keeps index 0 from reaching -1.
						int autoSortingIndex = CopyAutoSortingList.IndexOf(auto);
						CopyAutoSortingList.Move(autoSortingIndex, autoSortingIndex - 1);
						BringItemIntoView(auto, EventArgs.Empty);
					},
					delegate(AutoSortingGroup auto) {
						// Disabled for the first entry, for a null argument and for lists with
						// fewer than two entries.
						if (CopyAutoSortingList.Count < 2 || auto == null || CopyAutoSortingList.IndexOf(auto) == 0) {
							return false;
						}
						return true;
					});
				}
				else {
					return upAutoSortingOrder;
				}
			}
		}

		public ICommand DownAutoSortingOrder {
			get {
				if (downAutoSortingOrder == null) {
					return downAutoSortingOrder = new RelayCommand<AutoSortingGroup>(delegate(AutoSortingGroup auto) {
						int autoSortingIndex = CopyAutoSortingList.IndexOf(auto);
						CopyAutoSortingList.Move(autoSortingIndex, autoSortingIndex + 1);
						BringItemIntoView(auto, EventArgs.Empty);
					},
					delegate(AutoSortingGroup auto) {
						// Mirrors the up check: the last entry cannot move down, so index + 1
						// always stays inside the list.
						if (CopyAutoSortingList.Count < 2 || auto == null || CopyAutoSortingList.IndexOf(auto) == (CopyAutoSortingList.Count - 1)) {
							return false;
						}
						return true;
					});
				}
				else {
					return downAutoSortingOrder;
				}
			}
		}

		public ICommand AddAutoSortingCondition {
			get {
				if (addAutoSortingCondition == null) {
					return addAutoSortingCondition = new RelayCommand(delegate(object parameter) {
						// The IP address check is skipped for START, so a value that
						// IsValidIpAddress rejects can still be saved with that condition.
						if (SelectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.IPADDRESS && !IpAddressUtility.IsValidIpAddress(Value) && SelectedSortingCondition.ConditionIndex != SortingCondition.START) {
							MessageBox.Show(Properties.Resources.Index1154, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
						}
						else {
							// Add mode appends a new entry and scrolls it into view; edit mode
							// overwrites the referenced entry's fields.
							if (m_NewAutoSorting == null) {
								AutoSortingGroup autoSorting = new AutoSortingGroup();
								autoSorting.TargetItem = (int)SelectedDeviceInfo.DeviceInfoIndex;
								autoSorting.Condition = (int)SelectedSortingCondition.ConditionIndex;
								autoSorting.AndOr = (int)AndOr;
								if (SelectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.GROUP) {
									autoSorting.Value = SelectedGroupItem.GroupID;
								}
								else if (SelectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.CONNECTION) {
									// If ConvertBack does not return an int, 0 is stored, so the
									// value becomes the string "0".
									int value = (new DeviceConnectionMethodTextConverter().ConvertBack(SelectedConnectionMethod, typeof(int), null, CultureInfo.CurrentCulture) as int? ?? 0);
									autoSorting.Value = value.ToString();
								}
								else {
									autoSorting.Value = Value;
								}
								CopyAutoSortingList.Add(autoSorting);
								BringItemIntoView(autoSorting, EventArgs.Empty);
							}
							else {
								// The edited object is already in CopyAutoSortingList, so writing
								// its fields is the whole update.
								m_NewAutoSorting.TargetItem = (int)SelectedDeviceInfo.DeviceInfoIndex;
								m_NewAutoSorting.Condition = (int)SelectedSortingCondition.ConditionIndex;
								m_NewAutoSorting.AndOr = (int)AndOr;
								if (SelectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.GROUP) {
									m_NewAutoSorting.Value = SelectedGroupItem.GroupID;
								}
								else if (SelectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.CONNECTION) {
									int value = (new DeviceConnectionMethodTextConverter().ConvertBack(SelectedConnectionMethod, typeof(int), null, CultureInfo.CurrentCulture) as int? ?? 0);
									m_NewAutoSorting.Value = value.ToString();
								}
								else {
									m_NewAutoSorting.Value = Value;
								}
							}
							// Reached only after a successful add or edit; a validation message
							// leaves the window open.
							if (CloseView != null) {
								CloseView(this, EventArgs.Empty);
							}
						}
					},
					delegate(object a) {
						// Both selections are required, plus one value that depends on the target:
						// a non-empty Value for ordinary targets, a group for GROUP, or a
						// connection method for CONNECTION.
						if (SelectedDeviceInfo == null || SelectedSortingCondition == null || !((SelectedDeviceInfo.DeviceInfoIndex != SortingTargetDeviceInfo.GROUP && SelectedDeviceInfo.DeviceInfoIndex != SortingTargetDeviceInfo.CONNECTION && Value != "") || (SelectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.GROUP && SelectedGroupItem != null) || (SelectedConnectionMethod != null && SelectedDeviceInfo.DeviceInfoIndex == SortingTargetDeviceInfo.CONNECTION))) {
							return false;
						}
						return true;
					});
				}
				else {
					return addAutoSortingCondition;
				}
			}
		}

		public void CommitAutoSortingCondition(string groupID) {
			// Stamps the owner ID on every copied entry, including those added in this session.
			foreach (AutoSortingGroup auto in CopyAutoSortingList) {
				auto.GroupID = groupID;
			}

			// The edited conditions come first, then every stored entry of other groups. For
			// example, stored [A1, B1, A2] committed for group A with copy [A3] becomes [A3, B1].
			ObservableCollection<AutoSortingGroup> allList = new ObservableCollection<AutoSortingGroup>(m_OptionSettingData.AutoSortingCondition);
			ObservableCollection<AutoSortingGroup> commitList = new ObservableCollection<AutoSortingGroup>(CopyAutoSortingList);
			foreach (AutoSortingGroup item in allList) {
				if (item.GroupID != groupID) {
					commitList.Add(item);
				}
			}
			// Replaces the whole array, so the old entries of this group are dropped.
			m_OptionSettingData.AutoSortingCondition = commitList.ToArray();
			ElnoVan.Common.EDAComClient comClient = ElnoVan.Common.EDAComClient.GetInstance();
			if (comClient != null) {
				int errorCode;
				// An error is shown when the transaction does not succeed, or when it succeeds but
				// errorCode is at or above the broken-database result code.
				if (comClient.SetOptionSettings(out errorCode) != Common.EDAComClient.TRANSACTION_STATUS.TRANSACTION_SUCCESSFUL ||
				   (errorCode >= Common.EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_OR_BROKEN_DB_FILE)) {
					var errMsg = Properties.Resources.Index613;
					MessageBox.Show(errMsg, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
				}
			}
		}

		/// <summary>
		/// Pairs a target enum value with its display text for the target combo box;
		/// DeviceInfoIndex is what the commands compare and store.
		/// </summary>
		public class AutoSortingDeviceInfoComboBoxItem {
			public AutoSortingDeviceInfoComboBoxItem(SortingTargetDeviceInfo index, string name) {
				this.DeviceInfoIndex = index;
				this.DisplayName = name;
			}

			public SortingTargetDeviceInfo DeviceInfoIndex { get; set; }
			public string DisplayName { get; set; }
		}

		/// <summary>
		/// Pairs a condition enum value with its display text; ConditionIndex is cast to int when
		/// saved into AutoSortingGroup.Condition.
		/// </summary>
		public class AutoSortingConditionComboBoxItem {
			public AutoSortingConditionComboBoxItem(SortingCondition index, string name) {
				this.ConditionIndex = index;
				this.DisplayName = name;
			}

			public SortingCondition ConditionIndex { get; set; }
			public string DisplayName { get; set; }
		}
		
		/// <summary>
		/// Limits only how many conditions the launch command will add; editing existing entries is
		/// not limited.
		/// </summary>
		private const int MaxAutoSortingCount = 20;

		private OptionSettings m_OptionSettingData;
		/// <summary>
		/// Null while adding; while editing, it is the CopyAutoSortingList entry being changed.
		/// </summary>
		private AutoSortingGroup m_NewAutoSorting;
		private bool isUseAutoSorting;
		private ObservableCollection<AutoSortingDeviceInfoComboBoxItem> deviceList;
		private ObservableCollection<AutoSortingConditionComboBoxItem> groupConditionList;
		private ObservableCollection<AutoSortingConditionComboBoxItem> ipConditionList;
		private ObservableCollection<AutoSortingConditionComboBoxItem> connectionConditionList;
		private ObservableCollection<AutoSortingConditionComboBoxItem> otherConditionList;
		private ObservableCollection<DeviceGroup> userGroupList;
		private OperationType type;
		private AutoSortingDeviceInfoComboBoxItem selectedDeviceInfo;
		private AutoSortingConditionComboBoxItem selectedSortingCondition;
		private DeviceGroup selectedGroupItem;
		private string selectedConnectionMethod;
		private string valueText;
		private bool isFirstCondition;
		/// <summary>
		/// Always one of the four lists built in createComboBoxItemList, chosen by the selected
		/// target.
		/// </summary>
		private ObservableCollection<AutoSortingConditionComboBoxItem> currentConditionList;
		private ICommand launchAutoSortingConditionWindow;
		private ICommand editAutoSortingCondition;
		private ICommand deleteAutoSortingCondition;
		private ICommand upAutoSortingOrder;
		private ICommand downAutoSortingOrder;
		private ICommand addAutoSortingCondition;
	}
}
