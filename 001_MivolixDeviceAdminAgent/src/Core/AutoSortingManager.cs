/*
 * Keeps the groups whose AutoFlag is 1 and each group's member list in memory, and uses them to
 * add a device to those groups or remove it according to configured sorting conditions. Initialize
 * loads both from the database and must run first; until then ApplyAutoSortingToDevice finds no
 * groups and returns false. For each group, the device's manufacturer, model, IP address or
 * connection type is tested against the group's conditions. A change in membership is written to
 * both the dictionary and the database. One lock guards the dictionary and another guards database
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Mivolix.EDAdmin.ComLib.Dto.Option;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.DbAccess;

namespace Mivolix.DeviceAdmin.Agent.Core
{
	public class AutoSortingManager
	{
		private static AutoSortingManager m_Instance = null;
		private static object m_Lock = new Object();
		/// <summary>
		/// Taken around every DBAccessProcedure call. In the add path it is acquired while
		/// m_GroupMemberDicLock is held, so the dictionary lock comes first there.
		/// </summary>
		private static object m_DBAccessLock = new Object();
		/// <summary>
		/// Guards reads and replacements of the lists in m_GroupMemberDic. Lists are copied,
		/// changed, then stored back whole.
		/// </summary>
		private static object m_GroupMemberDicLock = new Object();
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private List<Group> m_AutoSortingGroups = new List<Group>();
		/// <summary>
		/// Maps a group id to its members. Initialize adds a key for every group it puts in
		/// m_AutoSortingGroups.
		/// </summary>
		private Dictionary<long, List<GroupMember>> m_GroupMemberDic = new Dictionary<long, List<GroupMember>>();

		private AutoSortingManager()
		{
		}

		/// <summary>
		/// 本クラスインスタンスを返す
		/// </summary>
		/// <returns>AutoSortingManagerインスタンス</returns>
		public static AutoSortingManager GetInstance()
		{
			lock (m_Lock)
			{
				if (m_Instance == null)
				{
					m_Instance = new AutoSortingManager();
				}

				return m_Instance;
			}
		}

		/// <summary>
		/// Returns false only when no auto-sorting groups are loaded, and true otherwise, whatever
		/// changed. A condition with an unknown target or comparison throws NotImplementedException
		/// out of this method.
		/// </summary>
		public bool ApplyAutoSortingToDevice(Device device)
		{
			if (m_AutoSortingGroups == null || m_AutoSortingGroups.Count() <= 0)
			{
				return false;
			}

			foreach (var autoSortingGroup in m_AutoSortingGroups)
			{
				GroupMember groupMember = new GroupMember()
				{
					GroupId = autoSortingGroup.Id,
					DeviceId = device.Id
				};

				// When the device is found, index holds its position in the copied list, and
				// RemoveAt uses it later.
				bool isExistGroupMember = false;
				int index = 0;
				List<GroupMember> groupMemberList = null;
				lock (m_GroupMemberDicLock)
				{
					groupMemberList = new List<GroupMember>(m_GroupMemberDic[autoSortingGroup.Id]);
				}

				foreach (GroupMember member in groupMemberList)
				{
					if (member.DeviceId == groupMember.DeviceId)
					{
						isExistGroupMember = true;
						break;
					}

					index++;
				}

				if (IsMatchAutoSortingGroup(device, autoSortingGroup))
				{
					if (!isExistGroupMember)
					{
						int nRet = 0;
						lock (m_GroupMemberDicLock)
						{
							// Re-read the stored list so members added by other threads are kept.
							groupMemberList = new List<GroupMember>(m_GroupMemberDic[autoSortingGroup.Id]);
							// The second check skips the write when the same device was added
							// between the two reads.
							if (!groupMemberList.Exists(m => m.DeviceId == groupMember.DeviceId))
							{
								groupMemberList.Add(groupMember);
								m_GroupMemberDic[autoSortingGroup.Id] = groupMemberList;

								lock (m_DBAccessLock)
								{
									nRet = DBAccessProcedure.DeleteInsertGroupMember(groupMemberList);
								}
							}
						}

						// nRet stays 0 when the device was already present, so nothing is logged
						// then.
						if (nRet != 0)
						{
							logger.DebugFormat("Successfully updated auto-sort group. "
												+ "(Type: Add, GroupID: {0}, DeviceID:{1})", autoSortingGroup.Id, device.Id);
						}
					}
				}
				else
				{
					// A device that no longer matches is dropped only if it was a member. A
					// non-member that does not match causes no change.
					if (isExistGroupMember)
					{
						lock (m_GroupMemberDicLock)
						{
							// Removes the entry from the copy taken before matching, at the
							// position found there, and stores that copy as the group's list.
							groupMemberList.RemoveAt(index);
							m_GroupMemberDic[autoSortingGroup.Id] = groupMemberList;
						}

						// The delete call receives only this one group-device pair, not the
						// group's remaining members.
						List<GroupMember> groupMemberListItem = new List<GroupMember>();
						groupMemberListItem.Add(groupMember);

						ResultCodeKind retCode = ResultCodeKind.DataNotFound;
						lock (m_DBAccessLock)
						{
							retCode = DBAccessProcedure.DeleteGroupMemberByDeviceId(groupMemberListItem);
						}

						if (retCode == 0)
						{
							logger.DebugFormat("Successfully updated auto-sort group. "
												+ "(Type: Delete, GroupID: {0}, DeviceID:{1})", autoSortingGroup.Id, device.Id);
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Clears and reloads both collections without taking m_GroupMemberDicLock.
		/// </summary>
		public void Initialize()
		{
			if (m_AutoSortingGroups == null)
			{
				m_AutoSortingGroups = new List<Group>();
			}
			else if (m_AutoSortingGroups.Count > 0)
			{
				m_AutoSortingGroups.Clear();
			}

			if (m_GroupMemberDic == null)
			{
				m_GroupMemberDic = new Dictionary<long, List<GroupMember>>();
			}

			if (m_GroupMemberDic.Count > 0)
			{
				m_GroupMemberDic.Clear();
			}

			List<Group> groupList = null;
			lock (m_DBAccessLock)
			{
				groupList = DBAccessProcedure.GetGroup(-1);
			}

			foreach (Group group in groupList)
			{
				// Groups with any other AutoFlag value are neither sorted into nor given a
				// dictionary entry.
				if (group.AutoFlag == 1)
				{
					m_AutoSortingGroups.Add(group);
					lock (m_DBAccessLock)
					{
						m_GroupMemberDic.Add(group.Id, DBAccessProcedure.GetGroupMember(group.Id));
					}
				}
			}

			return;
		}

		/// <summary>
		/// Combines conditions strictly left to right with no precedence, and never reads the first
		/// condition's AndOr. Example: A true, then B true with OR, then C false with AND gives
		/// (true | true) &amp; false = false. A group with no conditions never matches.
		/// </summary>
		private bool IsMatchAutoSortingGroup(Device device, Group group)
		{
			if (device == null || group == null)
			{
				return false;
			}

			// 自動振り分けグループの振り分け条件を取得
			var autoSortingConditionList = new List<AutoSortingGroup>();
			foreach (var autoSortingCondition in AppSettingAccessor.GetInstance().OptionSettings.AutoSortingCondition)
			{
				// Condition group ids are strings, so the numeric id is compared in its ToString
				// form.
				if (autoSortingCondition.GroupID == group.Id.ToString())
				{
					autoSortingConditionList.Add(autoSortingCondition);
				}
			}

			bool isMatch = false;
			bool first = true;

			foreach (var autoSortingCondition in autoSortingConditionList)
			{
				if (first)
				{
					isMatch = IsMatchAutoSortingCondition(device, autoSortingCondition);
					first = false;
				}
				else
				{
					if (autoSortingCondition.AndOr == (int)OperationType.AND)
					{
						isMatch &= IsMatchAutoSortingCondition(device, autoSortingCondition);
					}
					else
					{
						isMatch |= IsMatchAutoSortingCondition(device, autoSortingCondition);
					}
				}
			}

			return isMatch;
		}

		private bool IsMatchAutoSortingCondition(Device device, AutoSortingGroup autoSortingGroup)
		{
			switch (autoSortingGroup.TargetItem)
			{
			case (int)SortingTargetDeviceInfo.MANUFACTURER:
				return CompareAutoSortingConditionCommon(device.Manufacturer, autoSortingGroup);
			case (int)SortingTargetDeviceInfo.MODEL:
				return CompareAutoSortingConditionCommon(device.Modelname, autoSortingGroup);
			case (int)SortingTargetDeviceInfo.IPADDRESS:
				return CompareAutoSortingConditionIPAddress(device.Ip, autoSortingGroup);
			case (int)SortingTargetDeviceInfo.CONNECTION:
				int connectType = -1;
				// The network flag is tested first, so a device with both flags counts as network.
				// With neither flag set, -1 is the value compared.
				if ((device.AdditionalInformation & (Int32)ConnectType.DeviceAdminNET) == (Int32)ConnectType.DeviceAdminNET)
				{
					connectType = (int)ConnectType.Network;
				}
				else if ((device.AdditionalInformation & (Int32)ConnectType.DeviceAdminUSB) == (Int32)ConnectType.DeviceAdminUSB)
				{
					connectType = (Int32)ConnectType.USB;
				}
				else
				{
					connectType = -1;
				}

				// Connection is compared as text, so the condition value must hold the enum's
				// integer as a string.
				return CompareAutoSortingConditionConnection(connectType.ToString(), autoSortingGroup);
			default:
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// EQUAL and NOTEQUAL accept a null device value. The other cases call a method on that
		/// value and throw NullReferenceException when it is null.
		/// </summary>
		private bool CompareAutoSortingConditionCommon(string value, AutoSortingGroup autoSortingGroup)
		{
			switch (autoSortingGroup.Condition)
			{
			case (int)SortingCondition.EQUAL:
				return value == autoSortingGroup.Value;
			case (int)SortingCondition.NOTEQUAL:
				return value != autoSortingGroup.Value;
			case (int)SortingCondition.INCLUDE:
				return value.Contains(autoSortingGroup.Value);
			case (int)SortingCondition.NOTINCLUDE:
				return !value.Contains(autoSortingGroup.Value);
			case (int)SortingCondition.START:
				return value.StartsWith(autoSortingGroup.Value);
			case (int)SortingCondition.END:
				return value.EndsWith(autoSortingGroup.Value);
			default:
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Connection type supports only equality and inequality. Any other condition throws.
		/// </summary>
		private bool CompareAutoSortingConditionConnection(string value, AutoSortingGroup autoSortingGroup)
		{
			switch (autoSortingGroup.Condition)
			{
			case (int)SortingCondition.EQUAL:
				return value == autoSortingGroup.Value;
			case (int)SortingCondition.NOTEQUAL:
				return value != autoSortingGroup.Value;
			default:
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// EQUAL, NOTEQUAL and START compare addresses as text. The four range cases convert both
		/// addresses with IpAddressUtility.StrIpAddrToUint32 and compare the resulting unsigned
		/// numbers.
		/// </summary>
		private bool CompareAutoSortingConditionIPAddress(string value, AutoSortingGroup autoSortingGroup)
		{
			switch (autoSortingGroup.Condition)
			{
			case (int)SortingCondition.EQUAL:
				return value == autoSortingGroup.Value;
			case (int)SortingCondition.NOTEQUAL:
				return value != autoSortingGroup.Value;
			case (int)SortingCondition.START:
				return value.StartsWith(autoSortingGroup.Value);
			case (int)SortingCondition.EQAULORMORE:
				{
					uint ipValue;
					uint conditionValue;

					ipValue = IpAddressUtility.StrIpAddrToUint32(value);
					conditionValue = IpAddressUtility.StrIpAddrToUint32(autoSortingGroup.Value);

					return (ipValue >= conditionValue);
				}
			case (int)SortingCondition.EQAULORLESS:
				{
					uint ipValue;
					uint conditionValue;

					ipValue = IpAddressUtility.StrIpAddrToUint32(value);
					conditionValue = IpAddressUtility.StrIpAddrToUint32(autoSortingGroup.Value);

					return (ipValue <= conditionValue);
				}
			case (int)SortingCondition.MORE:
				{
					uint ipValue;
					uint conditionValue;

					ipValue = IpAddressUtility.StrIpAddrToUint32(value);
					conditionValue = IpAddressUtility.StrIpAddrToUint32(autoSortingGroup.Value);

					return (ipValue > conditionValue);
				}
			case (int)SortingCondition.LESS:
				{
					uint ipValue;
					uint conditionValue;

					ipValue = IpAddressUtility.StrIpAddrToUint32(value);
					conditionValue = IpAddressUtility.StrIpAddrToUint32(autoSortingGroup.Value);

					return (ipValue < conditionValue);
				}
			default:
				throw new NotImplementedException();
			}
		}
	}
}
