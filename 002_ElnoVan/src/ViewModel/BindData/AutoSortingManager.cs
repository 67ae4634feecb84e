/*
 * Decides which devices belong to groups whose membership comes from rules, and keeps those member
 * lists in step with the agent through EDAComClient. IsAutoSortingTargetDevice folds a group's
 * AutoSortingList conditions. IsMatchAutoSortingCondition turns each condition into one device
 * field, and CompareTargetItemValue compares that field. GetAutoSortingTargetDevices rebuilds one
 * group from the whole device list, while ApplyAutoSortingToDevice adds or drops a single device
 * across all rule-based groups. Groups not sent at once are gathered in m_WatingCommitGroupList;
 * CommitAutoSortingGroupMemberList sends them, updates the shared membership records and empties
 * the set.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElnoVan.Common;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.Properties;
using System;
using Mivolix.DeviceAdmin.Agent.Core;

namespace ElnoVan.ViewModel.BindData
{
    public class AutoSortingManager
    {
        #region インスタンス
        private BindDataManager m_BindDataManager;
        private OptionSettings m_OptionManager;
        /// <summary>
        /// Single shared instance, created on the first GetInstance call; the constructor is
        /// private, so every caller shares the same pending-commit set.
        /// </summary>
        private static AutoSortingManager m_instance;
        public static AutoSortingManager GetInstance()
        {
            if (m_instance == null)
                m_instance = new AutoSortingManager();
            return m_instance;
        }
        /// <summary>
        /// Taken only by CommitAutoSortingGroupMemberList, so two commits never walk and clear the
        /// pending set at the same time.
        /// </summary>
        private object thisLock = new object();
        private AutoSortingManager()
        {
            m_BindDataManager = BindDataManager.Instance;
            m_OptionManager = OptionSettings.GetInstance();
        }
        #endregion

        #region メンバー変数
        /// <summary> グループメンバーリストコミット待ち </summary>
        private HashSet<DeviceGroup> m_WatingCommitGroupList = new HashSet<DeviceGroup>();
        #endregion

        #region 自動振り分け適応判定
        /// <summary>
        /// このデバイスが自動振り分け対象かどうか
        /// 1つでもマッチする条件があればtrue
        /// </summary>
        public bool IsAutoSortingTargetDevice(DataGridDevice device, DeviceGroup group)
        {
            // A group with no conditions matches nothing, so an empty rule list never pulls
            // devices in.
            if (group.AutoSortingList.Count == 0)
            {
                return false;
            }
            // Conditions fold strictly left to right with no precedence: each item's AndOr (0 =
            // AND, otherwise OR) says how its result joins the running value. The first item seeds
            // the value and is applied again in the loop, which leaves it unchanged. Example:
            // A(AND), B(OR), C(AND) gives ((A & A) | B) & C, so a device failing C is rejected
            // even when B holds.
            var retBool = IsMatchAutoSortingCondition(device, group.AutoSortingList[0]);
            foreach (AutoSortingGroup isMatchItem in group.AutoSortingList)
            {
                if (isMatchItem.AndOr == 0)
                {
                    retBool &= IsMatchAutoSortingCondition(device, isMatchItem);
                }
                else
                {
                    retBool |= IsMatchAutoSortingCondition(device, isMatchItem);
                }
            }
            return retBool;
        }
        #endregion

        #region 個別プロパティ比較
        /// <summary>
        /// 自動振り分け条件にマッチするか判定
        /// </summary>
        private bool IsMatchAutoSortingCondition(DataGridDevice device, AutoSortingGroup autoSortingGroup)
        {
            // TargetItem selects which device field is compared. GROUP passes the device ID
            // because the group check looks the device up in the membership records. An unknown
            // code throws NotImplementedException.
            switch ((SortingTargetDeviceInfo)autoSortingGroup.TargetItem)
            {
                case SortingTargetDeviceInfo.IPADDRESS:
                    return IsMatchAutoSortingIPAddress(device.IPAddress, autoSortingGroup);
                case SortingTargetDeviceInfo.DEPARTMENT:
                    return IsMatchAutoSortingDepartment(device.Department, autoSortingGroup);
                case SortingTargetDeviceInfo.LOCATION:
                    return IsMatchAutoSortingLocation(device.Location, autoSortingGroup);
                case SortingTargetDeviceInfo.REMARK:
                    return IsMatchAutoSortingRemark(device.Remark, autoSortingGroup);
                case SortingTargetDeviceInfo.REMARK2:
                    return IsMatchAutoSortingRemark(device.Remark2, autoSortingGroup);
                case SortingTargetDeviceInfo.MODEL:
                    return CompareTargetItemValue(device.ModelName, autoSortingGroup);
                case SortingTargetDeviceInfo.GROUP:
                    return CompareTargetItemValue(device.DeviceID, autoSortingGroup);
                case SortingTargetDeviceInfo.CONNECTION:
                    // The connection method is compared by its ToString text, so rule values must
                    // match that text.
                    return CompareTargetItemValue(device.ConnectionMethod.ToString(), autoSortingGroup);
                case SortingTargetDeviceInfo.MANUFACTURER:
                    return CompareTargetItemValue(device.Manufacturer, autoSortingGroup);
                default:
                    throw new NotImplementedException();
            }
        }

        private bool IsMatchAutoSortingIPAddress(string ipAddress, AutoSortingGroup autoSortingGroup)
        {
            // The raw marker "NotSet" is replaced by the resource text Index1037 before
            // comparison, so a rule written against that text matches devices whose address is not
            // set.
            if (ipAddress == "NotSet")
            {
                ipAddress = Resources.Index1037;
            }
            return CompareTargetItemValue(ipAddress, autoSortingGroup);
        }

        private bool IsMatchAutoSortingDepartment(string department, AutoSortingGroup autoSortingGroup)
        {
            return CompareTargetItemValue(department, autoSortingGroup);
        }

        private bool IsMatchAutoSortingLocation(string location, AutoSortingGroup autoSortingGroup)
        {
            return CompareTargetItemValue(location, autoSortingGroup);
        }

        private bool IsMatchAutoSortingRemark(string remark, AutoSortingGroup autoSortingGroup)
        {
            return CompareTargetItemValue(remark, autoSortingGroup);
        }
        private bool CompareTargetItemValue(string value, AutoSortingGroup autoSortingGroup)
        {
            // Condition selects the operator applied against autoSortingGroup.Value. EQUAL and
            // NOTEQUAL use string equality. The INCLUDE, NOTINCLUDE, START and END cases call
            // methods on value, so value must not be null for them.
            switch ((SortingCondition)autoSortingGroup.Condition)
            {
                case SortingCondition.EQUAL:
                    return (value == autoSortingGroup.Value);
                case SortingCondition.NOTEQUAL:
                    return (value != autoSortingGroup.Value);
                case SortingCondition.INCLUDE:
                    return value.Contains(autoSortingGroup.Value);
                case SortingCondition.NOTINCLUDE:
                    return (value.Contains(autoSortingGroup.Value) == false);
                case SortingCondition.START:
                    return value.StartsWith(autoSortingGroup.Value);
                case SortingCondition.END:
                    return value.EndsWith(autoSortingGroup.Value);
                // The four ordered cases compare both sides as the numbers
                // IpAddressUtility.StrIpAddrToUint32 returns, not as text.
                case SortingCondition.EQAULORMORE:
                    return IpAddressUtility.StrIpAddrToUint32(value) >= IpAddressUtility.StrIpAddrToUint32(autoSortingGroup.Value);
                case SortingCondition.EQAULORLESS:
                    return IpAddressUtility.StrIpAddrToUint32(value) <= IpAddressUtility.StrIpAddrToUint32(autoSortingGroup.Value);
                case SortingCondition.MORE:
                    return IpAddressUtility.StrIpAddrToUint32(value) > IpAddressUtility.StrIpAddrToUint32(autoSortingGroup.Value);
                case SortingCondition.LESS:
                    return IpAddressUtility.StrIpAddrToUint32(value) < IpAddressUtility.StrIpAddrToUint32(autoSortingGroup.Value);
                // Membership is read from BindDataManager.Instance.AllGroupMemberList, which is
                // updated after each successful commit. Here value is a device ID and Value a
                // group ID. NOTGROUP is the exact negation of GROUP.
                case SortingCondition.GROUP:
                    foreach (GroupMember member in BindDataManager.Instance.AllGroupMemberList)
                    {
                        if (member.DeviceId == value && member.GroupId == autoSortingGroup.Value)
                        {
                            return true;
                        }
                    }
                    return false;
                case SortingCondition.NOTGROUP:
                    foreach (GroupMember member in BindDataManager.Instance.AllGroupMemberList)
                    {
                        if (member.DeviceId == value && member.GroupId == autoSortingGroup.Value)
                        {
                            return false;
                        }
                    }
                    return true;
                default:
                    throw new NotImplementedException();
            }
        }
        #endregion

        #region グループメンバー作成
        /// <summary>
        /// 自動振り分け適応対象デバイスをデバイスリストから再収集する
        /// </summary>
        /// <param name="isExecuteUpdateDB">DB更新とファイル更新の実行制御</param>
        public void GetAutoSortingTargetDevices(DeviceGroup group, bool isExecuteUpdateDB = false)
        {
            //自動振り分けメンバーリストをリセット
            group.GroupMemberList.Clear();
            //更新したメンバーリスト
            foreach (DataGridDevice device in m_BindDataManager.DeviceListRefererDate)
            {
                // Membership is recomputed from scratch over
                // m_BindDataManager.DeviceListRefererDate; since the list was cleared first,
                // devices that no longer match drop out.
                if(IsAutoSortingTargetDevice(device,group) == true)
                {
                    group.GroupMemberList.Add(device.DeviceID);
                }
            }

            // DeviceCount mirrors the size of the rebuilt list.
            group.DeviceCount = group.GroupMemberList.Count;

            // With isExecuteUpdateDB true nothing is sent yet: the group waits in the pending set
            // for CommitAutoSortingGroupMemberList. Otherwise only the ungrouped-device list is
            // refreshed for this group, and the agent is not contacted here.
            if (isExecuteUpdateDB)
            {
                m_WatingCommitGroupList.Add(group);
            }
            else
            {
                m_BindDataManager.UpdateUngroupDeviceMemberList(group);
            }

        }

        /// <summary>
        /// 全てのグループ、またはグループを指定し、そのデバイスを自動振り分けグループへ適応(グループへの自動振り分け/無条件で自動振り分けグループから外す)
        /// </summary>
        /// <param name="isExecuteUpdateDB">DB更新とファイル更新の実行制御</param>
        public void ApplyAutoSortingToDevice(DataGridDevice device, bool isExecuteUpdateDB = false)
        {
            var autoSortingGroup = new ObservableCollection<DeviceGroup>();
            // Collects every group below GroupTree[1] whose AutoFlag is set. If there are none,
            // only the ungrouped list is refreshed and no group changes.
            m_BindDataManager.GroupTree[1].SearchChildGroupList(autoSortingGroup, null, group => group.AutoFlag == true);
            if (autoSortingGroup.Count == 0)
            {
                m_BindDataManager.UpdateUngroupDeviceMemberList(null);
                return;
            }
            foreach (DeviceGroup group in autoSortingGroup)
            {
                // A matching device is added, and the full member list is sent with
                // ReplaceGroupDeviceList when a client exists and isExecuteUpdateDB is true;
                // otherwise the group is queued for a later commit.
                if(IsAutoSortingTargetDevice(device, group) == true)
                {
                    //メンバーリストに追加
                    group.GroupMemberList.Add(device.DeviceID);
                    group.DeviceCount = group.GroupMemberList.Count;
                    //DBと更新同期
                    EDAComClient edaComClient = EDAComClient.GetInstance();
                    if ((edaComClient != null) & isExecuteUpdateDB)
                    {
                        edaComClient.ReplaceGroupDeviceList(group.GroupID, group.GroupMemberList);
                    }
                    else
                    {
                        //コミット待受
                        m_WatingCommitGroupList.Add(group);
                    }
                }
                else
                {
                    // A non-matching device is acted on only if it is currently a member; groups
                    // it was never in stay untouched and are not queued.
                    if (group.GroupMemberList.Contains(device.DeviceID) == true)
                    {
                        //メンバーリストから削除
                        group.GroupMemberList.Remove(device.DeviceID);
                        group.DeviceCount = group.GroupMemberList.Count;
                        //DBと更新同期
                        EDAComClient edaComClient = EDAComClient.GetInstance();
                        if ((edaComClient != null) & isExecuteUpdateDB)
                        {
                            // When the removal empties the group, DeleteGroupDeviceList removes
                            // just this device instead of sending an empty replacement list.
                            if (group.GroupMemberList.Count == 0)
                            {
                                edaComClient.DeleteGroupDeviceList(group.GroupID, new List<string> { device.DeviceID });
                            }
                            else
                            {
                                edaComClient.ReplaceGroupDeviceList(group.GroupID, group.GroupMemberList);
                            }
                        }
                        else
                        {
                            //コミット待受
                            m_WatingCommitGroupList.Add(group);
                        }
                    }
                }
                // The ungrouped list is refreshed per group only on the immediate path; queued
                // groups get this at commit time.
                if (isExecuteUpdateDB)
                {
                    m_BindDataManager.UpdateUngroupDeviceMemberList(group);
                }
            }
        }
        #endregion

        #region DB保有グループメンバーとの差分を同期
        /// <summary>
        /// 自動振り分けとDBのグループメンバーリストに差分があればDBと同期
        /// </summary>
        public bool CommitAutoSortingGroupMemberList()
        {
            // Each queued group is sent once. An empty member list deletes every device that
            // AllGroupMemberList records for that group; otherwise the whole list replaces the
            // stored one. The display name is refreshed whether or not the call succeeded.
            lock (thisLock)
            {
                bool retBool = true;
                int? ret;
                foreach (DeviceGroup commitGroup in m_WatingCommitGroupList)
                {
                    EDAComClient edaComClient = EDAComClient.GetInstance();
                    // Without a client the group is not sent, but it still refreshes the ungrouped
                    // list, and retBool stays true.
                    if (edaComClient != null)
                    {
                        if (commitGroup.GroupMemberList.Count == 0)
                        {
                            var deleteDevices = m_BindDataManager.AllGroupMemberList
                                .Where(p => p.GroupId == commitGroup.GroupID)
                                .Select(p => p.DeviceId);
                            ret = edaComClient.DeleteGroupDeviceList(commitGroup.GroupID, deleteDevices.ToList());
                        }
                        else
                        {
                            ret = edaComClient.ReplaceGroupDeviceList(commitGroup.GroupID, commitGroup.GroupMemberList);
                        }
                        // The stored members follow the agent's, for the next commit and the GROUP conditions.
                        if (ret == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                        {
                            m_BindDataManager.UpdateAllGroupMemberList(commitGroup);
                        }
                        commitGroup.RaisePropertyChanged("GroupDisplayName");
                        //更新に失敗したらfalseにします
                        if (ret != null)
                        {
                            // A null result, or a code below RESULT_CODE_NO_OR_BROKEN_DB_FILE,
                            // counts as success; only codes at or above it make the method return
                            // false.
                            if (ret >= EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_OR_BROKEN_DB_FILE)
                            {
                                retBool = false;
                            }
                        }
                    }
                    m_BindDataManager.UpdateUngroupDeviceMemberList(commitGroup);
                }
                // With nothing queued, the ungrouped list is still refreshed once with null.
                if (m_WatingCommitGroupList.Count == 0)
                {
                    m_BindDataManager.UpdateUngroupDeviceMemberList(null);
                }
                //コミットが終わったらキャンセル
                m_WatingCommitGroupList.Clear();
                // The set was cleared even after a failure, so groups whose call failed leave the
                // queue. True means every group that was sent reported success.
                return retBool;
            }
        }
        #endregion
    }
}
